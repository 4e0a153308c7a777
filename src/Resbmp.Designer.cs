namespace IXVOTEC.MSRP.BaseMapOperator {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resbmp {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resbmp() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXVOTEC.MSRP.BaseMapOperator.Resbmp", typeof(Resbmp).Assembly);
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
        
        internal static System.Drawing.Bitmap _1 {
            get {
                object obj = ResourceManager.GetObject("_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _152 {
            get {
                object obj = ResourceManager.GetObject("_152", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ExportAttri {
            get {
                object obj = ResourceManager.GetObject("ExportAttri", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ExportAttriAndFea {
            get {
                object obj = ResourceManager.GetObject("ExportAttriAndFea", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ExportFeature {
            get {
                object obj = ResourceManager.GetObject("ExportFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FixZoomIn24Ico {
            get {
                object obj = ResourceManager.GetObject("FixZoomIn24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FixZoomOut24Ico {
            get {
                object obj = ResourceManager.GetObject("FixZoomOut24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Full24Ico {
            get {
                object obj = ResourceManager.GetObject("Full24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Identify24Ico {
            get {
                object obj = ResourceManager.GetObject("Identify24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Identify24IcoS {
            get {
                object obj = ResourceManager.GetObject("Identify24IcoS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Measure24Ico {
            get {
                object obj = ResourceManager.GetObject("Measure24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Measure24IcoS {
            get {
                object obj = ResourceManager.GetObject("Measure24IcoS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Next24Ico {
            get {
                object obj = ResourceManager.GetObject("Next24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pan24Ico {
            get {
                object obj = ResourceManager.GetObject("Pan24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PickupXY {
            get {
                object obj = ResourceManager.GetObject("PickupXY", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pointer24Ico {
            get {
                object obj = ResourceManager.GetObject("Pointer24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pre24Ico {
            get {
                object obj = ResourceManager.GetObject("Pre24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrintPreviewAttribute {
            get {
                object obj = ResourceManager.GetObject("PrintPreviewAttribute", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrintPreviewAttributeAndFeature {
            get {
                object obj = ResourceManager.GetObject("PrintPreviewAttributeAndFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrintPreviewFeature {
            get {
                object obj = ResourceManager.GetObject("PrintPreviewFeature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Search24Ico {
            get {
                object obj = ResourceManager.GetObject("Search24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Select24Ico {
            get {
                object obj = ResourceManager.GetObject("Select24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SketchProp {
            get {
                object obj = ResourceManager.GetObject("SketchProp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ZoomIn24Ico {
            get {
                object obj = ResourceManager.GetObject("ZoomIn24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon ZoomIn24Ico1 {
            get {
                object obj = ResourceManager.GetObject("ZoomIn24Ico1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ZoomOut24Ico {
            get {
                object obj = ResourceManager.GetObject("ZoomOut24Ico", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon ZoomOut24Ico1 {
            get {
                object obj = ResourceManager.GetObject("ZoomOut24Ico1", resourceCulture);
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
        
        internal static System.Drawing.Bitmap 标尺 {
            get {
                object obj = ResourceManager.GetObject("标尺", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 测距 {
            get {
                object obj = ResourceManager.GetObject("测距", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
