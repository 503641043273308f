namespace Bralerio.PelvaFen.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Bralerio.PelvaFen.Properties.Resources", typeof(Resources).Assembly);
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

        internal static global::System.Drawing.Icon car {
            get {
                object obj = ResourceManager.GetObject("car", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap Client {
            get {
                object obj = ResourceManager.GetObject("Client", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Icon Config {
            get {
                object obj = ResourceManager.GetObject("Config", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Contact {
            get {
                object obj = ResourceManager.GetObject("Contact", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] duplikatfaktury {
            get {
                object obj = ResourceManager.GetObject("duplikatfaktury", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Faktura {
            get {
                object obj = ResourceManager.GetObject("Faktura", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Icon Faktura_16_16 {
            get {
                object obj = ResourceManager.GetObject("Faktura_16_16", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static byte[] faktury {
            get {
                object obj = ResourceManager.GetObject("faktury", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static global::System.Drawing.Icon Flota {
            get {
                object obj = ResourceManager.GetObject("Flota", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon Folder {
            get {
                object obj = ResourceManager.GetObject("Folder", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon IClient {
            get {
                object obj = ResourceManager.GetObject("IClient", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon IClientDisabled {
            get {
                object obj = ResourceManager.GetObject("IClientDisabled", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon IContact {
            get {
                object obj = ResourceManager.GetObject("IContact", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon ILinkContact {
            get {
                object obj = ResourceManager.GetObject("ILinkContact", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon IMain {
            get {
                object obj = ResourceManager.GetObject("IMain", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon IRCPItem {
            get {
                object obj = ResourceManager.GetObject("IRCPItem", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static byte[] listaFaktur {
            get {
                object obj = ResourceManager.GetObject("listaFaktur", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] listaKontrahentow {
            get {
                object obj = ResourceManager.GetObject("listaKontrahentow", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] listaPodwyze {
            get {
                object obj = ResourceManager.GetObject("listaPodwyze", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] listaWydatkow {
            get {
                object obj = ResourceManager.GetObject("listaWydatkow", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] listaWydatkowMiesiacami {
            get {
                object obj = ResourceManager.GetObject("listaWydatkowMiesiacami", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static global::System.Drawing.Icon Opcje {
            get {
                object obj = ResourceManager.GetObject("Opcje", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon Plans {
            get {
                object obj = ResourceManager.GetObject("Plans", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        internal static global::System.Drawing.Icon PrivDocs {
            get {
                object obj = ResourceManager.GetObject("PrivDocs", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon PubDocs {
            get {
                object obj = ResourceManager.GetObject("PubDocs", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon RCP {
            get {
                object obj = ResourceManager.GetObject("RCP", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static global::System.Drawing.Icon Show {
            get {
                object obj = ResourceManager.GetObject("Show", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static string StringPolaczeniaNEXO {
            get {
                return ResourceManager.GetString("StringPolaczeniaNEXO", resourceCulture);
            }
        }

        internal static string StringPolaczeniaNEXOOld {
            get {
                return ResourceManager.GetString("StringPolaczeniaNEXOOld", resourceCulture);
            }
        }

        internal static global::System.Drawing.Icon Tools {
            get {
                object obj = ResourceManager.GetObject("Tools", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static string wprowadzenieEmail {
            get {
                return ResourceManager.GetString("wprowadzenieEmail", resourceCulture);
            }
        }

        internal static string wprowadzenieEmailMonit {
            get {
                return ResourceManager.GetString("wprowadzenieEmailMonit", resourceCulture);
            }
        }
    }
}
