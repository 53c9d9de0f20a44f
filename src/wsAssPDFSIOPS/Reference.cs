namespace AssinadorDigitalPELDALIO.wsAssPDFSIOPS {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EntPDFDoc {
        
        private int ufField;
        
        private int municipioField;
        
        private int processoField;
        
        private int deliberacaoField;
        
        private byte[] pDFPrincipalArrayBytesField;
        
        private byte[] pDFAnexoArrayBytesField;
        
        private byte[] pDFAssinadoArrayBytesField;
        
        private System.DateTime dataAssinaturaField;
        
        private string cPFAssinanteField;
        
        private System.DateTime dataValidadeCertificadoField;
        
        private string statusDeliberacaoField;
        
        /// <remarks/>
        public int UF {
            get {
                return this.ufField;
            }
            set {
                this.ufField = value;
            }
        }
        
        /// <remarks/>
        public int Municipio {
            get {
                return this.municipioField;
            }
            set {
                this.municipioField = value;
            }
        }
        
        /// <remarks/>
        public int Processo {
            get {
                return this.processoField;
            }
            set {
                this.processoField = value;
            }
        }
        
        /// <remarks/>
        public int Deliberacao {
            get {
                return this.deliberacaoField;
            }
            set {
                this.deliberacaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PDFPrincipalArrayBytes {
            get {
                return this.pDFPrincipalArrayBytesField;
            }
            set {
                this.pDFPrincipalArrayBytesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PDFAnexoArrayBytes {
            get {
                return this.pDFAnexoArrayBytesField;
            }
            set {
                this.pDFAnexoArrayBytesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PDFAssinadoArrayBytes {
            get {
                return this.pDFAssinadoArrayBytesField;
            }
            set {
                this.pDFAssinadoArrayBytesField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DataAssinatura {
            get {
                return this.dataAssinaturaField;
            }
            set {
                this.dataAssinaturaField = value;
            }
        }
        
        /// <remarks/>
        public string CPFAssinante {
            get {
                return this.cPFAssinanteField;
            }
            set {
                this.cPFAssinanteField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DataValidadeCertificado {
            get {
                return this.dataValidadeCertificadoField;
            }
            set {
                this.dataValidadeCertificadoField = value;
            }
        }
        
        /// <remarks/>
        public string StatusDeliberacao {
            get {
                return this.statusDeliberacaoField;
            }
            set {
                this.statusDeliberacaoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EntAutorizacao {
        
        private int ufField;
        
        private int municipioField;
        
        private int protocoloField;
        
        private byte[] pDFArrayBytesField;
        
        private byte[] pDFAssinadoArrayBytesField;
        
        private System.DateTime dataAssinaturaField;
        
        private string cPFAssinanteField;
        
        private System.DateTime dataValidadeCertificadoField;
        
        /// <remarks/>
        public int UF {
            get {
                return this.ufField;
            }
            set {
                this.ufField = value;
            }
        }
        
        /// <remarks/>
        public int Municipio {
            get {
                return this.municipioField;
            }
            set {
                this.municipioField = value;
            }
        }
        
        /// <remarks/>
        public int Protocolo {
            get {
                return this.protocoloField;
            }
            set {
                this.protocoloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PDFArrayBytes {
            get {
                return this.pDFArrayBytesField;
            }
            set {
                this.pDFArrayBytesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PDFAssinadoArrayBytes {
            get {
                return this.pDFAssinadoArrayBytesField;
            }
            set {
                this.pDFAssinadoArrayBytesField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DataAssinatura {
            get {
                return this.dataAssinaturaField;
            }
            set {
                this.dataAssinaturaField = value;
            }
        }
        
        /// <remarks/>
        public string CPFAssinante {
            get {
                return this.cPFAssinanteField;
            }
            set {
                this.cPFAssinanteField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DataValidadeCertificado {
            get {
                return this.dataValidadeCertificadoField;
            }
            set {
                this.dataValidadeCertificadoField = value;
            }
        }
    }
}
