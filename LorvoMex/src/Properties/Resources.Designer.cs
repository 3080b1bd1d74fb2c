namespace LorvoMex.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the texts of the string resource editor (Resources.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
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
                    resourceMan = new global::System.Resources.ResourceManager("LorvoMex.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string ErrorMessageCantLoadFile {
            get {
                return ResourceManager.GetString("ErrorMessageCantLoadFile", resourceCulture);
            }
        }

        internal static string FileFilterXmlOrAll {
            get {
                return ResourceManager.GetString("FileFilterXmlOrAll", resourceCulture);
            }
        }

        internal static string MainTitleSufixToFilename {
            get {
                return ResourceManager.GetString("MainTitleSufixToFilename", resourceCulture);
            }
        }

        internal static string MainTitleUnnamed {
            get {
                return ResourceManager.GetString("MainTitleUnnamed", resourceCulture);
            }
        }

        internal static string MenuItemCopy {
            get {
                return ResourceManager.GetString("MenuItemCopy", resourceCulture);
            }
        }

        internal static string MenuItemDelete {
            get {
                return ResourceManager.GetString("MenuItemDelete", resourceCulture);
            }
        }

        internal static string MenuItemRename {
            get {
                return ResourceManager.GetString("MenuItemRename", resourceCulture);
            }
        }

        internal static string QuestionDiscardChanges {
            get {
                return ResourceManager.GetString("QuestionDiscardChanges", resourceCulture);
            }
        }

        internal static string QuestionOverwriteFile {
            get {
                return ResourceManager.GetString("QuestionOverwriteFile", resourceCulture);
            }
        }

        internal static string TitleDiscardChanges {
            get {
                return ResourceManager.GetString("TitleDiscardChanges", resourceCulture);
            }
        }

        internal static string TitleNewEntry {
            get {
                return ResourceManager.GetString("TitleNewEntry", resourceCulture);
            }
        }

        internal static string TitleNewLanguage {
            get {
                return ResourceManager.GetString("TitleNewLanguage", resourceCulture);
            }
        }

        internal static string TitleSave {
            get {
                return ResourceManager.GetString("TitleSave", resourceCulture);
            }
        }
    }
}
