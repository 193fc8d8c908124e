namespace ChartRecorder.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ChartRecorder.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap left_arrow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("left_arrow", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap right_arrow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("right_arrow", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap bidir_arrow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bidir_arrow", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ZoomIn {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ZoomIn", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap ZoomOut {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ZoomOut", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Menu {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Menu", resourceCulture)));
            }
        }
    }
}
