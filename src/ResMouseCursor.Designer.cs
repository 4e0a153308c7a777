namespace IXVOTEC.MSRP.BaseMapOperator {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResMouseCursor {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResMouseCursor() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXVOTEC.MSRP.BaseMapOperator.ResMouseCursor", typeof(ResMouseCursor).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Icon FixZoomIn32IcoM {
            get {
                object obj = ResourceManager.GetObject("FixZoomIn32IcoM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon FixZoomOut32IcoM {
            get {
                object obj = ResourceManager.GetObject("FixZoomOut32IcoM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Identify32IcoM {
            get {
                object obj = ResourceManager.GetObject("Identify32IcoM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Measure32IcoM {
            get {
                object obj = ResourceManager.GetObject("Measure32IcoM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OtherSelect32IcoM {
            get {
                object obj = ResourceManager.GetObject("OtherSelect32IcoM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Pan32IcoM {
            get {
                object obj = ResourceManager.GetObject("Pan32IcoM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Pointer32IcoM {
            get {
                object obj = ResourceManager.GetObject("Pointer32IcoM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Select32IcoM {
            get {
                object obj = ResourceManager.GetObject("Select32IcoM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ZoomIn32IcoM {
            get {
                object obj = ResourceManager.GetObject("ZoomIn32IcoM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ZoomOut32IcoM {
            get {
                object obj = ResourceManager.GetObject("ZoomOut32IcoM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 地图平移工具 {
            get {
                object obj = ResourceManager.GetObject("地图平移工具", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon 平移 {
            get {
                object obj = ResourceManager.GetObject("平移", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
