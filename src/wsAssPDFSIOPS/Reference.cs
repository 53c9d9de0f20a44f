namespace AssinadorDigitalPELDALIO.wsAssPDFSIOPS {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1015")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServicePDFSoap", Namespace="http://tempuri.org/")]
    public partial class WebServicePDF : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WebServicePDF() {
            this.Url = global::AssinadorDigitalPELDALIO.Properties.Settings.Default.AssinadorDigitalPELDALIO_wsAssPDFSIOPS_WebServicePDF;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ObterArquivoCondicionamento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ObterArquivoCondicionamento(string Senha, TipoEnteFederacao TipoEnte, int UFMunicipio, int NumeroSequencial, int TipoArquivo) {
            object[] results = this.Invoke("ObterArquivoCondicionamento", new object[] {
                        Senha,
                        TipoEnte,
                        UFMunicipio,
                        NumeroSequencial,
                        TipoArquivo});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ObterArquivoCondicionamento2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ObterArquivoCondicionamento2(string Senha, TipoEnteFederacao TipoEnte, int Municipio, int NumeroSequencial) {
            object[] results = this.Invoke("ObterArquivoCondicionamento2", new object[] {
                        Senha,
                        TipoEnte,
                        Municipio,
                        NumeroSequencial});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ObterDataHoraBanco", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime ObterDataHoraBanco(string Solicitante, string Senha, TipoEnteFederacao TipoEnte) {
            object[] results = this.Invoke("ObterDataHoraBanco", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte});
            return ((System.DateTime)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/VerificarPermissaoAssinaturaCondicionamento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool VerificarPermissaoAssinaturaCondicionamento(string Senha, TipoEnteFederacao TipoEnte, string CPFAssinante, int UFMunicipio) {
            object[] results = this.Invoke("VerificarPermissaoAssinaturaCondicionamento", new object[] {
                        Senha,
                        TipoEnte,
                        CPFAssinante,
                        UFMunicipio});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AlterarPDFCondicionamento", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AlterarPDFCondicionamento(string Senha, TipoEnteFederacao TipoEnte, int UFMunicipio, int NumeroSequencial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] PDFAssinado) {
            this.Invoke("AlterarPDFCondicionamento", new object[] {
                        Senha,
                        TipoEnte,
                        UFMunicipio,
                        NumeroSequencial,
                        PDFAssinado});
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AlterarPDFCondicionamento2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AlterarPDFCondicionamento2(string Senha, TipoEnteFederacao TipoEnte, int Municipio, int NumeroSequencial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] PDFAssinado) {
            this.Invoke("AlterarPDFCondicionamento2", new object[] {
                        Senha,
                        TipoEnte,
                        Municipio,
                        NumeroSequencial,
                        PDFAssinado});
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/obterAutorizacao", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntAutorizacao obterAutorizacao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Protocolo) {
            object[] results = this.Invoke("obterAutorizacao", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        Protocolo});
            return ((EntAutorizacao)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/VerificarPermissaoAssinaturaAutorizacao", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool VerificarPermissaoAssinaturaAutorizacao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Protocolo, string CPFAssinante) {
            object[] results = this.Invoke("VerificarPermissaoAssinaturaAutorizacao", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        Protocolo,
                        CPFAssinante});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AdicionarAutorizacaoPDFAssinada", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AdicionarAutorizacaoPDFAssinada(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Protocolo, string CPFAssinante, System.DateTime DataAssinatura, System.DateTime DataValidadeCertificado, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] PDFAssinado, int Municipio, int UF) {
            this.Invoke("AdicionarAutorizacaoPDFAssinada", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        Protocolo,
                        CPFAssinante,
                        DataAssinatura,
                        DataValidadeCertificado,
                        PDFAssinado,
                        Municipio,
                        UF});
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/obterPDFAutorizacaoTransmissao", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] obterPDFAutorizacaoTransmissao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int CodigoUniao, int Ano, int Periodo, int NumeroSequencial) {
            object[] results = this.Invoke("obterPDFAutorizacaoTransmissao", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        CodigoUniao,
                        Ano,
                        Periodo,
                        NumeroSequencial});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/VerificarPermissaoAssinaturaAutorizacaoTransmissao", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool VerificarPermissaoAssinaturaAutorizacaoTransmissao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, string CPFAssinante) {
            object[] results = this.Invoke("VerificarPermissaoAssinaturaAutorizacaoTransmissao", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        CPFAssinante});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AlterarAutorizacaoTransmissao", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AlterarAutorizacaoTransmissao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int CodigoUniao, int Ano, int Periodo, int NumeroSequencial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] PDFAssinado, string CPFAssinante, System.DateTime DataValidadeCertificado) {
            this.Invoke("AlterarAutorizacaoTransmissao", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        CodigoUniao,
                        Ano,
                        Periodo,
                        NumeroSequencial,
                        PDFAssinado,
                        CPFAssinante,
                        DataValidadeCertificado});
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/obterPDFAutorizacaoTransmissaoEM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] obterPDFAutorizacaoTransmissaoEM(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int UF, int Municipio, int Ano, int Periodo, int NumeroSequencial) {
            object[] results = this.Invoke("obterPDFAutorizacaoTransmissaoEM", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        UF,
                        Municipio,
                        Ano,
                        Periodo,
                        NumeroSequencial});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/obterPDFRecibo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] obterPDFRecibo(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int UF, int Municipio, int Ano, int Periodo, int NumeroSequencial) {
            object[] results = this.Invoke("obterPDFRecibo", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        UF,
                        Municipio,
                        Ano,
                        Periodo,
                        NumeroSequencial});
            return ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/VerificarPermissaoAssinaturaAutorizacaoTransmissaoEM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool VerificarPermissaoAssinaturaAutorizacaoTransmissaoEM(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, string CPFAssinante, int UF, int Municipio) {
            object[] results = this.Invoke("VerificarPermissaoAssinaturaAutorizacaoTransmissaoEM", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        CPFAssinante,
                        UF,
                        Municipio});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AlterarAutorizacaoTransmissaoEM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AlterarAutorizacaoTransmissaoEM(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int UF, int Municipio, int Ano, int Periodo, int NumeroSequencial, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] PDFAssinado, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] PDFReciboAssinado, string CPFAssinante, System.DateTime DataValidadeCertificado, string EmissorCertificado, System.DateTime DataAssinatura) {
            this.Invoke("AlterarAutorizacaoTransmissaoEM", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        UF,
                        Municipio,
                        Ano,
                        Periodo,
                        NumeroSequencial,
                        PDFAssinado,
                        PDFReciboAssinado,
                        CPFAssinante,
                        DataValidadeCertificado,
                        EmissorCertificado,
                        DataAssinatura});
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ObterBlocoDeliberacao", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] ObterBlocoDeliberacao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Processo) {
            object[] results = this.Invoke("ObterBlocoDeliberacao", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        Processo});
            return ((string[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/obterPDFs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntPDFDoc obterPDFs(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Processo, int Deliberacao) {
            object[] results = this.Invoke("obterPDFs", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        Processo,
                        Deliberacao});
            return ((EntPDFDoc)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/VerificarPermissaoAssinaturaDeliberacao", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool VerificarPermissaoAssinaturaDeliberacao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Processo, int Deliberacao, string CPFAssinante) {
            object[] results = this.Invoke("VerificarPermissaoAssinaturaDeliberacao", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        Processo,
                        Deliberacao,
                        CPFAssinante});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/LimparPDFAssinado", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LimparPDFAssinado(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Processo, int Deliberacao) {
            this.Invoke("LimparPDFAssinado", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        Processo,
                        Deliberacao});
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AlterarInfoPDFs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AlterarInfoPDFs(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, EntPDFDoc objPDF) {
            this.Invoke("AlterarInfoPDFs", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        objPDF});
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AdicionarFracaoPDF", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AdicionarFracaoPDF(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Processo, int Deliberacao, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] FracaoPDF, string IndFimRegistro) {
            this.Invoke("AdicionarFracaoPDF", new object[] {
                        Solicitante,
                        Senha,
                        TipoEnte,
                        Processo,
                        Deliberacao,
                        FracaoPDF,
                        IndFimRegistro});
        }

    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum TipoEnteFederacao {
        
        /// <remarks/>
        Estados,
        
        /// <remarks/>
        Municipios,
    }
    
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
