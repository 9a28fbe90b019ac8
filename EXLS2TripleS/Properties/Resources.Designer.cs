namespace EXLS2TripleS.Properties {
    /// <summary>
    ///   En klasse med fortifikationer for søgning, lokalisering m.v.
    ///   Denne er en fortifikationsklasse, der automatisk er genereret
    ///   af StronglyTypedResourceBuilder via Visual Studio.
    ///   For at tilføje eller fjerne fortifikationer skal du redigere .ResX-filen
    ///   og derefter køre ResGen igen med /str-indstillingerne, eller slette
    ///   og tilføje .ResX-filen til dit VS-projekt.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returnerer det cachelagrede ResourceManager-objekt, der anvendes af denne klasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EXLS2TripleS.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Tilsidesætter den aktuelle tråds CurrentUICulture-egenskab for alle
        ///   ressourcefortifikationssøgninger ved brug af denne fortifikationsklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Søger efter en lokaliseret ressource af typen System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap OR_Logo_navn {
            get {
                object obj = ResourceManager.GetObject("OR Logo navn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
