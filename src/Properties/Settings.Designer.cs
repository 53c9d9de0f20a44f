namespace AssinadorDigitalPELDALIO.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:3745/WebServicePDF.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string AssinadorDigitalPELDALIO_wsAssPDFSIOPS_WebServicePDF {
            get {
                return ((string)(this["AssinadorDigitalPELDALIO_wsAssPDFSIOPS_WebServicePDF"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://homologacao.example/Assinador/WebServicePDF.asmx")]
        public string wsAssPDF_Hml {
            get {
                return ((string)(this["wsAssPDF_Hml"]));
            }
            set {
                this["wsAssPDF_Hml"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://producao.example/Assinador/WebServicePDF.asmx")]
        public string wsAssPDF_Prd {
            get {
                return ((string)(this["wsAssPDF_Prd"]));
            }
            set {
                this["wsAssPDF_Prd"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChancelaTodasPgs {
            get {
                return ((bool)(this["ChancelaTodasPgs"]));
            }
            set {
                this["ChancelaTodasPgs"] = value;
            }
        }
    }
}
