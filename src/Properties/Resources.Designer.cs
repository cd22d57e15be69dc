namespace VALSAVIO.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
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
                    resourceMan = new global::System.Resources.ResourceManager("VALSAVIO.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap Logo {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Logo", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Tormevio72dpi {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Tormevio72dpi", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap exchange {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("exchange", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap icn128 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("icn128", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap icn24_detaylar {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("icn24_detaylar", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap icn24_trasfer {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("icn24_trasfer", resourceCulture)));
            }
        }
    }
}
