// Stand-in for DevExpress Utils, LookAndFeel, Skins and DataAccess.ObjectBinding (not served here):
// appearance settings the controls keep and draw with, image collections, and the attributes that
// mark report data classes. Also declares the namespaces that the program names in using lines only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum WordWrap { Default, Wrap, NoWrap }

    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public Trimming Trimming { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Colours, font and image of one state of a control; the stand-ins draw with them.</summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Font Font { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    /// <summary>The appearances of a control by state.</summary>
    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Selected { get; } = new AppearanceObject();
    }

    /// <summary>Holds the streamed images of a designer's image collection.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public List<Image> Images { get; } = new List<Image>();
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }

        public Size ImageSize { get; set; } = new Size(16, 16);
        public Color TransparentColor { get; set; }
        public Images Images { get; } = new Images();

        public ImageCollectionStreamer ImageStream
        {
            get { var s = new ImageCollectionStreamer(); s.Images.AddRange(Images.List); return s; }
            set { Images.List.Clear(); if (value != null) Images.List.AddRange(value.Images); }
        }

        public void InsertImage(Image image, string name, Type resourceType, int index, string resourceName)
        {
            Images.List.Insert(Math.Min(index, Images.List.Count), image);
            Images.SetKeyName(index, name);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Images : IEnumerable
    {
        internal readonly List<Image> List = new List<Image>();
        readonly Dictionary<int, string> keys = new Dictionary<int, string>();

        public void SetKeyName(int index, string name) { keys[index] = name; }
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }
}

namespace DevExpress.Utils.Svg
{
    public class SvgImage { }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Keeps the skin name the program sets; the stand-in controls draw as WinForms does.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "";
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool FormSkinsEnabled { get; private set; }
        public static void EnableFormSkins() { FormSkinsEnabled = true; }
    }
}

namespace DevExpress.DataAccess.ObjectBinding
{
    /// <summary>Marks a class as a report data source.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class HighlightedClassAttribute : Attribute { }

    /// <summary>Marks a member that a report offers as a data field.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Constructor)]
    public class HighlightedMemberAttribute : Attribute { }
}

// Namespaces that the program names only in using lines.
namespace DevExpress.Data.ChartDataSources { internal class Placeholder { } }
namespace DevExpress.Data.Linq.Helpers { internal class Placeholder { } }
namespace DevExpress.DataAccess.Native { internal class Placeholder { } }
namespace DevExpress.Utils.Menu { internal class Placeholder { } }
namespace DevExpress.XtraBars.Alerter { internal class Placeholder { } }
namespace DevExpress.XtraBars.Docking2010.Customization { internal class Placeholder { } }
namespace DevExpress.XtraBars.Docking2010.Views { internal class Placeholder { } }
namespace DevExpress.XtraBars.Docking2010.Views.Widget { internal class Placeholder { } }
namespace DevExpress.XtraBars.Localization { internal class Placeholder { } }
namespace DevExpress.XtraBars.Ribbon.Gallery { internal class Placeholder { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal class Placeholder { } }
namespace DevExpress.XtraEditors.Mask { internal class Placeholder { } }
namespace DevExpress.XtraGrid { internal class Placeholder { } }
namespace DevExpress.XtraPrintingLinks { internal class Placeholder { } }
namespace DevExpress.XtraReports { internal class Placeholder { } }
namespace DevExpress.XtraReports.Parameters { internal class Placeholder { } }
namespace DevExpress.XtraRichEdit { internal class Placeholder { } }
namespace DevExpress.XtraSplashScreen { internal class Placeholder { } }
namespace DevExpress.XtraTab.Buttons { internal class Placeholder { } }
namespace DevExpress.XtraTab.ViewInfo { internal class Placeholder { } }
namespace DevExpress.XtraTabbedMdi { internal class Placeholder { } }
