namespace School.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("School.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap _checked {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_checked")));
            }
        }

        internal static global::System.Drawing.Bitmap _unchecked {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_unchecked")));
            }
        }

        internal static global::System.Drawing.Bitmap ch1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ch1")));
            }
        }

        internal static global::System.Drawing.Bitmap ch2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ch2")));
            }
        }

        internal static global::System.Drawing.Bitmap down {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("down")));
            }
        }

        internal static global::System.Drawing.Bitmap fanni {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("fanni")));
            }
        }

        internal static global::System.Drawing.Bitmap filter {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("filter")));
            }
        }

        internal static global::System.Drawing.Bitmap up {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("up")));
            }
        }

        internal static global::System.Drawing.Bitmap vezarat {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("vezarat")));
            }
        }
    }
}
