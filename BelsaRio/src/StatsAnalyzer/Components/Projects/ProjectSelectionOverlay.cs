/*
 * A borderless form that opens over a project tile and offers open, delete and favorite actions
 * for one ProjectModel. Show registers the form as an application-wide message filter, sets the
 * star state and starts a timer that fades the form in. Hide removes the filter and resets opacity
 * and the favorite flag. Button and star clicks become events that carry the project. A
 * mouse-wheel message hides the overlay and is forwarded to the parent's tile manager. The three
 * star picture boxes share one spot, and every handler shows just one of them.
 */
using DevExpress.XtraBars.Docking2010;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Properties;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer.Components.Projects
{
    public partial class ProjectSelectionOverlay : Form, IMessageFilter
    {
        private readonly Timer _animationTimer;
        private readonly ProjectSelectionControl projectSelectionControl;
        private ProjectModel _project;

        public ProjectModel Project { get {  return _project; } }

        public ProjectSelectionOverlay(ProjectSelectionControl parent, ProjectModel project)
        {
            _project = project;
            InitializeComponent();
            this.projectSelectionControl = parent;

            //replace button captions with String resource values.
            foreach (WindowsUIButton button in OverlayButtonManager.Buttons)
            {
                // Designer captions are matched against CodeStrings constants and replaced with
                // localized text. The click handler compares against the localized text, so Open
                // and Delete raise events only after this replacement.
                if (button.Caption.Equals(CodeStrings.HARD_Open))
                {
                    button.Caption = StringResources.STR_Open;
                }
                else if (button.Caption.Equals(CodeStrings.HARD_Delete))
                {
                    button.Caption = StringResources.STR_Delete;
                }
                else if (button.Caption.Equals(CodeStrings.HARD_Favorite))
                {
                    button.Caption = StringResources.STR_Favorite;
                }
            }
            // From opacity 0, each 20 ms tick adds 0.05 until 0.65 is reached: about 13 ticks,
            // roughly a quarter second.
            _animationTimer = new Timer { Interval = 20 }; // make animation work
            _animationTimer.Tick += Timer_Tick;
        }

        /// <summary>
        /// gets whether this project is a favorite.
        /// </summary>
        public bool IsFavorited { get; private set; }

        /// <summary>
        /// The bool carries the new favorite state: false when the filled star is clicked, true
        /// when the hover star is clicked.
        /// </summary>
        public event Action<ProjectModel, bool> ProjectFavorited;
        public event Action<ProjectModel> OpenProjectClick;
        public event Action<ProjectModel> DeleteProjectClick;

        /// <summary>
        /// Each Show adds the message filter and Hide removes it, so the two calls should
        /// alternate.
        /// </summary>
        public void Show(IWin32Window owner, bool isFavorited = false)
        {
            //add the global app filter for the mouse wheel
            Application.AddMessageFilter(this);
            IsFavorited = isFavorited;
            ApplyFavoriteImage();
            base.Show(owner);
            _animationTimer.Start(); // start this timer for fading animation
        }
        /// <summary>
        /// Shows the filled star when favorited, otherwise the empty star, and always hides the
        /// hover star.
        /// </summary>
        private void ApplyFavoriteImage()
        {
            if(this.IsFavorited)
            {
                NotFavoriteImage.Visible = FavoriteImageHover.Visible = false;
                FavoritedImage.Visible = !(NotFavoriteImage.Visible);
            }
            else
            {
                FavoritedImage.Visible = FavoriteImageHover.Visible = false;
                NotFavoriteImage.Visible = !(FavoritedImage.Visible);
            }
        }

        /// <summary>
        /// The new modifier hides Form.Hide, so this runs only through a ProjectSelectionOverlay
        /// reference. Resetting Opacity to 0 lets the next Show fade in again.
        /// </summary>
        new public void Hide()
        {
            //Hide this window, also remove the global app filter
            Application.RemoveMessageFilter(this);
            IsFavorited = false;
            Opacity = 0;

            base.Hide();
        }


        private void Timer_Tick(object sender, EventArgs e)
        {
            if (Opacity >= 0.65)
            {
                _animationTimer.Stop(); // stops the animation loop
            }
            else
            {
                this.Opacity += 0.05;
            }
        }

        /// <summary>
        /// The form hides before raising events. The Favorite caption matches neither branch, so
        /// that button raises nothing here.
        /// </summary>
        private void OverlayButtonManager_ButtonClick(object sender,
            ButtonEventArgs e)
        {
            WindowsUIButton theButton = (WindowsUIButton)e.Button;

            //hide this control no matter what we do
            this.Hide();

            if (theButton.Caption == StringResources.STR_Open)
            {
                OpenProjectClick?.Invoke(_project);
            }
            else if (theButton.Caption == StringResources.STR_Delete)
            {
                DeleteProjectClick?.Invoke(_project);
            }
        }

        /// <summary>
        /// After unfavoriting, the hover star stays shown because the pointer is still over it, and
        /// IsFavorited becomes false.
        /// </summary>
        private void FavoritedImage_Click(object sender, EventArgs e)
        {
            ProjectFavorited?.Invoke(_project,false); // star that was drawn gets deselected
            NotFavoriteImage.Visible = FavoritedImage.Visible
                = false; //set both hidden, show hover
                FavoriteImageHover.Visible = !(NotFavoriteImage.Visible);
            this.IsFavorited = !(FavoriteImageHover.Visible);
        }

        /// <summary>
        /// The hover star becomes the filled star and IsFavorited becomes true.
        /// </summary>
        private void FavoriteImageHover_Click(object sender, EventArgs e)
        {
            ProjectFavorited?.Invoke(_project, true);//star displays as selected
            FavoriteImageHover.Visible = NotFavoriteImage.Visible
                = false;
            FavoritedImage.Visible = !(FavoriteImageHover.Visible);
            this.IsFavorited = FavoritedImage.Visible;
        }

        private void NotFavoriteImage_MouseEnter(object sender, EventArgs e)
        {
            FavoritedImage.Visible = NotFavoriteImage.Visible
                = false;//the unfavored star is normally visible ; hover is visible
            FavoriteImageHover.Visible = !(FavoritedImage.Visible);
        }

        private void FavoriteImageHover_MouseLeave(object sender, EventArgs e)
        {
            // A favorited star stays filled when the pointer leaves.
            if (FavoritedImage.Visible)
                return;

            FavoriteImageHover.Visible = FavoritedImage.Visible
                = false;
            NotFavoriteImage.Visible = !(FavoriteImageHover.Visible);
        }

        #region feathershot methods

        #region windows message re-routing

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int message,
            IntPtr wparam, IntPtr lparam);

        #endregion
        /// <summary>
        /// Filters global messages in the application: a mouse wheel message
        /// hides this form and is passed on to the tile manager.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            try
            {
                // 0x020A is WM_MOUSEWHEEL. Other messages return false and pass through. A wheel
                // message is consumed and resent to the tile manager so scrolling continues
                // beneath the overlay. If an exception is thrown, it is swallowed and the message
                // is still consumed.
                if (m.Msg != 0x020A)
                {
                    return false;
                }
                this.Hide();
                SendMessage(this.projectSelectionControl.TileManager.Handle,
                    m.Msg, m.WParam, m.LParam);
            }
            catch (Exception) { }
            return true;
        }

        #endregion

        /// <summary>
        /// Moving the pointer off the form or losing focus closes the overlay.
        /// </summary>
        private void ProjectSelectionOverlay_MouseLeave(object sender, EventArgs e)
        {
            Hide();
        }

        private void ProjectSelectionOverlay_Deactivate(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
