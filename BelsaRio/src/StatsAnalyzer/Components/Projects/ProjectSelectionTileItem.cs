/*
 * Wraps a ProjectModel so it can be turned into a DevExpress TileItem for picking a project, and
 * turned back again. The implicit conversion builds a wide tile and stores the project in its Tag.
 * It then appends name, speed-limit, notes and date text elements, and sets a background color
 * from the project's data counts. The explicit conversion reads Tag back into a new wrapper. Each
 * element is placed by a fixed pixel offset or an alignment, so the tile's layout depends on those
 * numbers staying consistent with one another.
 */
using System;
using System.Drawing;
using BelsaRio.Models.Configuration;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Components.Projects
{
   /// <summary>
   /// Used for the TileItem control to allow implicit and explicit conversion
   /// </summary>
   public class ProjectSelectionTileItem
   {
      /// <summary>
      /// Set only by the public constructor. The conversion operator and the element builders read
      /// it directly, with no null check.
      /// </summary>
      private readonly ProjectModel AssociatedProject;


      /// <summary>
      /// Constructor
      /// </summary>
      private ProjectSelectionTileItem()
      {
      }


      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="associatedProject"></param>
      public ProjectSelectionTileItem(ProjectModel associatedProject)
      {
         AssociatedProject = associatedProject;
      }


      /// <summary>
      /// cast a TileItem to the item
      /// </summary>
      /// <param name="tile"></param>
      /// <returns></returns>
      public static explicit operator ProjectSelectionTileItem(TileItem tile)
      {
         // Tag must hold a ProjectModel or null, or the cast throws InvalidCastException. A null
         // Tag yields a wrapper whose later conversion to a tile fails when it reads the project's
         // fields.
         return new ProjectSelectionTileItem((ProjectModel)tile.Tag);
      }


      /// <summary>
      /// cast the item to a TileItem
      /// </summary>
      /// <param name="item"></param>
      /// <returns></returns>
      public static implicit operator TileItem(ProjectSelectionTileItem item)
      {
         // Tag carries the project so that the explicit cast back to the wrapper can recover it
         // from the tile.
         TileItem tileItem = new TileItem()
         {
            Tag = item.AssociatedProject,
            ItemSize = TileItemSize.Wide,
         };

         // Each Create method appends one element to item.Elements, so this call order is the
         // order of the tile's element collection. The color is applied last and changes only the
         // normal-state background.
         item.CreateNameElement(tileItem);
         item.CreateSpeedLimitElement(tileItem);
         item.CreateProjectNotesElement(tileItem);
         item.CreateDateElement(tileItem);
         item.SetItemColor(tileItem);

         return tileItem;
      }


      /// <summary>
      /// Set the color of the tile control based on the type of data that has been collected
      /// </summary>
      /// <param name="item"></param>
      public void SetItemColor(TileItem item)
      {
         // The first positive count wins, checked in the order speed lane, cross fire, bike track.
         // For example, SpeedLaneCount 0, CrossFireCount 3 and BikeTrackCount 5 gives blue. If no
         // count is above zero, the back color is left untouched.
         if (this.AssociatedProject.SpeedLaneCount > 0)
         {
            // The three-argument FromArgb gives an opaque color, here equal red and blue with no
            // green.
            item.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(128, 0, 128);
         }
         else
         if (this.AssociatedProject.CrossFireCount > 0)
         {
            item.AppearanceItem.Normal.BackColor = System.Drawing.Color.Blue;
         }
         else
         if (this.AssociatedProject.BikeTrackCount > 0)
         {
            item.AppearanceItem.Normal.BackColor = System.Drawing.Color.DarkCyan;
         }
      }


      /// <summary>
      /// Create the events
      /// </summary>
      /// <param name="item"></param>
      public void CreateAttachEvents(TileItem item)
      {
      }


      /// <summary>
      /// Create the elements
      /// </summary>
      /// <param name="item"></param>
      private void CreateImageElement(TileItem item)
      {
         TileItemElement imageElement = new TileItemElement()
         {
            Image = BelsaRio.StatsAnalyzer.Properties.Resources.pageorientationlandscape_32x32,
            ImageAlignment = TileItemContentAlignment.Manual,
            ImageLocation = new System.Drawing.Point(172, -2),
            ImageScaleMode = TileItemImageScaleMode.StretchHorizontal,
            ImageSize = new System.Drawing.Size(48, 64)
         };

         item.Elements.Add(imageElement);
      }


      /// <summary>
      /// create the name element
      /// </summary>
      /// <param name="item"></param>
      private void CreateNameElement(TileItem item)
      {
         string fontName = CodeStrings.HARD_Segoe_UI_Light;

         // A null or empty name falls back to the not-named resource string. MaxWidth 170 with
         // ellipsis trimming and no wrap keeps the name on one line, so a name wider than 170 ends
         // in an ellipsis. TextLocation (3, 0) puts it at the top edge, since the alignment is
         // manual.
         TileItemElement nameElement = new TileItemElement()
         {
            MaxWidth = 170,
            Text = String.IsNullOrEmpty(this.AssociatedProject.Name) ? StringResources.STR_NotNamed : this.AssociatedProject.Name,
            TextAlignment = TileItemContentAlignment.Manual,
            TextLocation = new Point(3, 0)
         };

         // The same font and text options are set for the hovered, normal and selected states, so
         // the name keeps its look when the pointer or selection changes. The UseFont and
         // UseTextOptions flags must be true for these settings to take effect.
         nameElement.Appearance.Hovered.Font = new Font(fontName, 14);
         nameElement.Appearance.Hovered.Options.UseFont = true;
         nameElement.Appearance.Hovered.Options.UseTextOptions = true;
         nameElement.Appearance.Hovered.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
         nameElement.Appearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;

         nameElement.Appearance.Normal.Font = new Font(fontName, 14);
         nameElement.Appearance.Normal.Options.UseFont = true;
         nameElement.Appearance.Normal.Options.UseTextOptions = true;
         nameElement.Appearance.Normal.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
         nameElement.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;

         nameElement.Appearance.Selected.Font = new Font(fontName, 14);
         nameElement.Appearance.Selected.Options.UseFont = true;
         nameElement.Appearance.Selected.Options.UseTextOptions = true;
         nameElement.Appearance.Selected.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
         nameElement.Appearance.Selected.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;

         item.Elements.Add(nameElement);
      }


      /// <summary>
      /// create the date element
      /// </summary>
      /// <param name="item"></param>
      private void CreateDateElement(TileItem item)
      {
         string fontName = CodeStrings.HARD_Segoe_UI;

         // The date is formatted by its own parameterless ToString, after the localized label and
         // a colon. The alignment is bottom-left, and the (3, 5) offset is applied from that
         // corner. Width is 230 but MaxWidth is 160, so text past 160 is wrapped rather than drawn
         // to the full width.
         TileItemElement dateElement = new TileItemElement()
         {
            MaxWidth = 160,
            Text = StringResources.STR_Created + ":" + this.AssociatedProject.Date.ToString(),
            TextAlignment = TileItemContentAlignment.BottomLeft,
            TextLocation = new Point(3, 5),
            Width = 230
         };

         // Unlike the name element, wrapping is on in every state, so a long date string can take
         // a second line before ellipsis trimming applies.
         dateElement.Appearance.Hovered.Font = new Font(fontName, 9);
         dateElement.Appearance.Hovered.Options.UseFont = true;
         dateElement.Appearance.Hovered.Options.UseTextOptions = true;
         dateElement.Appearance.Hovered.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
         dateElement.Appearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;

         dateElement.Appearance.Normal.Font = new Font(fontName, 9);
         dateElement.Appearance.Normal.Options.UseFont = true;
         dateElement.Appearance.Normal.Options.UseTextOptions = true;
         dateElement.Appearance.Normal.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
         dateElement.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;

         dateElement.Appearance.Selected.Font = new Font(fontName, 9);
         dateElement.Appearance.Selected.Options.UseFont = true;
         dateElement.Appearance.Selected.Options.UseTextOptions = true;
         dateElement.Appearance.Selected.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
         dateElement.Appearance.Selected.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;

         item.Elements.Add(dateElement);
      }


      /// <summary>
      /// create the project notes element
      /// </summary>
      /// <param name="item"></param>
      private void CreateProjectNotesElement(TileItem item)
      {
         string fontName = CodeStrings.HARD_Tahoma;

         // The label joins the localized notes and location strings with a slash, then adds a
         // colon and the notes text. A null ProjectNotes makes the ToString call throw
         // NullReferenceException. The offset (3, 56) places it below the speed-limit line at 28,
         // which sits below the name at 0.
         TileItemElement notesElement = new TileItemElement()
         {
            Text = StringResources.STR_Notes + "/" + StringResources.STR_Location + ":" + this.AssociatedProject.ProjectNotes.ToString(),
            TextAlignment = TileItemContentAlignment.TopLeft,
            TextLocation = new Point(3, 56),
         };

         // Only the font is set for each state, so trimming and wrapping follow the tile's default
         // text options.
         notesElement.Appearance.Hovered.Font = new Font(fontName, 9);
         notesElement.Appearance.Hovered.Options.UseFont = true;

         notesElement.Appearance.Normal.Font = new Font(fontName, 9);
         notesElement.Appearance.Normal.Options.UseFont = true;

         notesElement.Appearance.Selected.Font = new Font(fontName, 9);
         notesElement.Appearance.Selected.Options.UseFont = true;

         item.Elements.Add(notesElement);
      }


      /// <summary>
      /// create the speed limit element
      /// </summary>
      /// <param name="item"></param>
      private void CreateSpeedLimitElement(TileItem item)
      {
         string fontName = CodeStrings.HARD_Tahoma;

         // The speed limit is converted with its parameterless ToString after the localized label
         // and a colon.
         TileItemElement speedLimitElement = new TileItemElement()
         {
            Text = StringResources.STR_SpeedLimit + ":" + this.AssociatedProject.SpeedLimit.ToString(),
            TextAlignment = TileItemContentAlignment.TopLeft,
            TextLocation = new Point(3, 28),
         };

         // As with the notes element, only the font is overridden in the three states, so text
         // options stay at their defaults.
         speedLimitElement.Appearance.Hovered.Font = new Font(fontName, 9);
         speedLimitElement.Appearance.Hovered.Options.UseFont = true;

         speedLimitElement.Appearance.Normal.Font = new Font(fontName, 9);
         speedLimitElement.Appearance.Normal.Options.UseFont = true;

         speedLimitElement.Appearance.Selected.Font = new Font(fontName, 9);
         speedLimitElement.Appearance.Selected.Options.UseFont = true;

         item.Elements.Add(speedLimitElement);
      }
   }
}
