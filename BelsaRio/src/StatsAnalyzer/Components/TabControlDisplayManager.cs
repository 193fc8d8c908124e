/*
 * Shows managed controls as closable pages of a tab control that sits inside a backstage tab. The
 * constructor docks the tab control and the first control, adds a page for that control, makes
 * itself the control's DisplayManager and watches the page collection for removals. Each control
 * added through CreatePageWithManagedControl goes into Children, and its page goes into a cache
 * keyed by caption. When a page is removed, the managed controls on it drop their event
 * registrations and leave both collections. Commands are sent to every child.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using BelsaRio.GUICore;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab.Buttons;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Components
{
    public class TabControlDisplayManager
    {
        private IManagedControl _control;
        private int _index;

        public IManagedControl Control => _control;

        public int Index
        {
            get => _index;
            set => _index = value;
        }

        private readonly BackstageViewTabItem _parentTab;
        public readonly XtraTabControl TabControl;

        /// <summary>
        /// Keyed by DisplayCaption, so adding a second control with the same caption makes
        /// Dictionary.Add throw.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, XtraTabPage> _tabbedItemsCache =
            new System.Collections.Generic.Dictionary<string, XtraTabPage>();

        /// <summary>
        /// Receives every SendCommand and RemoveAllEventRegistrations call.
        /// </summary>
        private readonly System.Collections.Generic.IList<IManagedControl> Children =
            new System.Collections.Generic.List<IManagedControl>() ;
        private TabControlDisplayManager()
        {
            
        }
        public TabControlDisplayManager(BackstageViewTabItem parentTab, IManagedControl control, XtraTabControl tabControl, int index)
        {
            
            _index = index;
            _parentTab = parentTab;
            TabControl = tabControl;
            // The chained assignment docks both the tab control and the control to Fill; the cast
            // throws InvalidCastException if the control is not a Windows Forms Control.
            TabControl.Dock = ((System.Windows.Forms.Control) control).Dock = DockStyle.Fill;
            
            CreatePageWithManagedControl(control);
            control.DisplayManager = this;
            TabControl.TabPages.CollectionChanged += TabPages_CollectionChanged;
            _control = control;
        }

        void TabPages_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            // Only removals need handling; additions are recorded in CreatePageWithManagedControl.
            if (e.Action != System.ComponentModel.CollectionChangeAction.Remove)
                return;

            var tabPage = (XtraTabPage) e.Element;
            foreach (var managedControl in tabPage.Controls.OfType<IManagedControl>())
            {
                managedControl.RemoveEventRegistrations();
                Children.Remove(managedControl);
            }

            // The cache is cleared by the page's current text, so the page text must still match
            // the caption it was added under.
            _tabbedItemsCache.Remove(tabPage.Text);
        }

        public void RemoveAllEventRegistrations()
        {
            foreach (var child in Children)
            {
                child.RemoveEventRegistrations();
            }
        }
        public void CreatePageWithManagedControl(IManagedControl control)
        {
            var tab = UIUtility.CreateInitializeUiElement<XtraTabPage>(tabPage =>
            {
                tabPage.Text = control.DisplayCaption;
                tabPage.Controls.Add((System.Windows.Forms.Control) control);
                tabPage.ShowCloseButton = DefaultBoolean.True;
            });

            Children.Add(control);
            _tabbedItemsCache.Add(control.DisplayCaption, tab);
            TabControl.TabPages.Add(tab);
        }


        /// <summary>
        /// These pages bypass Children and the cache, so their controls receive no SendCommand.
        /// </summary>
        public void DisplayChildTabs(XtraTabPageCollection tabs)
        {
            foreach (XtraTabPage tabPage in tabs)
            {
                TabControl.TabPages.Add(tabPage);
            }
        }

        public void ShowControl()
        {
            // Selecting the parent backstage tab brings the whole tab control into view.
            _parentTab.Selected = true;
        }

        public bool CloseCurrentTab()
        {
            // Close goes to every child, not only the selected page, and the method always returns
            // false.
            this.SendCommand(MenuCommands.Close);
            return false;
        }

        public void SendCommand(MenuCommands theCommand)
        {
            foreach (var child in Children)
            {
                child.Command(theCommand);
            }
                

        }
    }
}
