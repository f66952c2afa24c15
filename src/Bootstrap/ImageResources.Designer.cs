namespace Bootstrap {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    class ImageResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ImageResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.GetString(46821), typeof(ImageResources).Assembly);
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
        
        internal static System.Drawing.Bitmap ArmMain {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(46892), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap backups {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(46907), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Boshkeh2 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(46922), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon briefcase {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(46939), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap briefcase_document {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(46958), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap camera {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(46995), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap documentation_2 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47008), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Evolution_tasks_old {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47039), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap graduate {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47078), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_my_account {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47095), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon788 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47126), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Kif64 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47141), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static byte[] latha {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47152), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] latha1 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47163), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] LHANDW {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47176), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] LHANDW1 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47189), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap line_chart {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47204), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap logo {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47225), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] LOTU__SF {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47234), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] LOTU__SF1 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47251), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] LOTUB_SF {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47270), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] LOTUB_SF1 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47287), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MITR__SF {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47306), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MITR__SF1 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47323), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MITRB_SF {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47342), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MITRB_SF1 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47359), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Network___iDisk {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47378), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProAdmin_64 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47409), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Title {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47432), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] TITRB_SF {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47443), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] TITRB_SF1 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47460), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Toolbar___Home {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47479), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap topic_security {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47508), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Tosifi {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(6801), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TosifiTit {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47537), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TosifiTitle {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47556), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap wi0054_48 {
            get {
                object obj = ResourceManager.GetObject(StringTable.GetString(47579), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
