// Stand-in for the ministry's web service WebServicePDF.asmx (SOAP 1.1, document/literal, namespace
// http://tempuri.org/), served with SoapCore. It keeps its data as files in one folder (--Dados, default
// stubs/dados): the PDFs to sign, named by their keys (see the README), permissoes.txt (one CPF a line)
// and, beside each document, what the program sends back signed (<nome>_assinado.pdf and .txt).
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.ConfigureKestrel(k => k.Limits.MaxRequestBodySize = null);
builder.Services.AddSoapCore();
string strDados = Path.GetFullPath(builder.Configuration["Dados"] ?? Path.Combine(builder.Environment.ContentRootPath, "..", "dados"));
builder.Services.AddSingleton(new WebServicePDF(strDados));
var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<WebServicePDF>("/WebServicePDF.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Run();

[XmlType(Namespace = "http://tempuri.org/")]
public enum TipoEnteFederacao { Estados, Municipios }

[XmlType(Namespace = "http://tempuri.org/")]
public class EntPDFDoc {
    public int UF { get; set; }
    public int Municipio { get; set; }
    public int Processo { get; set; }
    public int Deliberacao { get; set; }
    public byte[] PDFPrincipalArrayBytes { get; set; }
    public byte[] PDFAnexoArrayBytes { get; set; }
    public byte[] PDFAssinadoArrayBytes { get; set; }
    public DateTime DataAssinatura { get; set; }
    public string CPFAssinante { get; set; }
    public DateTime DataValidadeCertificado { get; set; }
    public string StatusDeliberacao { get; set; }
}

[XmlType(Namespace = "http://tempuri.org/")]
public class EntAutorizacao {
    public int UF { get; set; }
    public int Municipio { get; set; }
    public int Protocolo { get; set; }
    public byte[] PDFArrayBytes { get; set; }
    public byte[] PDFAssinadoArrayBytes { get; set; }
    public DateTime DataAssinatura { get; set; }
    public string CPFAssinante { get; set; }
    public DateTime DataValidadeCertificado { get; set; }
}

[ServiceContract(Namespace = "http://tempuri.org/")]
public class WebServicePDF {
    private readonly string strDados;

    public WebServicePDF(string strDados) {
        this.strDados = strDados;
    }

    private string Caminho(string strNome) => Path.Combine(strDados, strNome);

    private byte[] Ler(string strNome) => File.Exists(Caminho(strNome)) ? File.ReadAllBytes(Caminho(strNome)) : null;

    private bool Permitido(string CPFAssinante) =>
        File.Exists(Caminho("permissoes.txt")) && File.ReadAllLines(Caminho("permissoes.txt")).Any(l => l.Trim() == CPFAssinante);

    private void GravarAssinado(string strBase, byte[] PDFAssinado, params string[] vetInfo) {
        File.WriteAllBytes(Caminho(strBase + "_assinado.pdf"), PDFAssinado);
        File.WriteAllLines(Caminho(strBase + "_assinado.txt"), vetInfo);
    }

    [OperationContract(Action = "http://tempuri.org/ObterArquivoCondicionamento")]
    public byte[] ObterArquivoCondicionamento(string Senha, TipoEnteFederacao TipoEnte, int UFMunicipio, int NumeroSequencial, int TipoArquivo) =>
        Ler($"condicionamento_{UFMunicipio}_{NumeroSequencial}_{(TipoArquivo == 1 ? "declaracao" : "comprovante")}.pdf");

    [OperationContract(Action = "http://tempuri.org/ObterArquivoCondicionamento2")]
    public byte[] ObterArquivoCondicionamento2(string Senha, TipoEnteFederacao TipoEnte, int Municipio, int NumeroSequencial) =>
        Ler($"condicionamento2_{Municipio}_{NumeroSequencial}.pdf");

    [OperationContract(Action = "http://tempuri.org/ObterDataHoraBanco")]
    public DateTime ObterDataHoraBanco(string Solicitante, string Senha, TipoEnteFederacao TipoEnte) => DateTime.Now;

    [OperationContract(Action = "http://tempuri.org/VerificarPermissaoAssinaturaCondicionamento")]
    public bool VerificarPermissaoAssinaturaCondicionamento(string Senha, TipoEnteFederacao TipoEnte, string CPFAssinante, int UFMunicipio) => Permitido(CPFAssinante);

    [OperationContract(Action = "http://tempuri.org/AlterarPDFCondicionamento")]
    public void AlterarPDFCondicionamento(string Senha, TipoEnteFederacao TipoEnte, int UFMunicipio, int NumeroSequencial, byte[] PDFAssinado) =>
        GravarAssinado($"condicionamento_{UFMunicipio}_{NumeroSequencial}", PDFAssinado, $"TipoEnte={TipoEnte}");

    [OperationContract(Action = "http://tempuri.org/AlterarPDFCondicionamento2")]
    public void AlterarPDFCondicionamento2(string Senha, TipoEnteFederacao TipoEnte, int Municipio, int NumeroSequencial, byte[] PDFAssinado) =>
        GravarAssinado($"condicionamento2_{Municipio}_{NumeroSequencial}", PDFAssinado, $"TipoEnte={TipoEnte}");

    [OperationContract(Action = "http://tempuri.org/obterAutorizacao")]
    public EntAutorizacao obterAutorizacao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Protocolo) {
        byte[] vetPDF = Ler($"autorizacao_{Protocolo}.pdf");
        return vetPDF == null ? null : new EntAutorizacao { Protocolo = Protocolo, PDFArrayBytes = vetPDF };
    }

    [OperationContract(Action = "http://tempuri.org/VerificarPermissaoAssinaturaAutorizacao")]
    public bool VerificarPermissaoAssinaturaAutorizacao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Protocolo, string CPFAssinante) => Permitido(CPFAssinante);

    [OperationContract(Action = "http://tempuri.org/AdicionarAutorizacaoPDFAssinada")]
    public void AdicionarAutorizacaoPDFAssinada(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Protocolo, string CPFAssinante, DateTime DataAssinatura, DateTime DataValidadeCertificado, byte[] PDFAssinado, int Municipio, int UF) =>
        GravarAssinado($"autorizacao_{Protocolo}", PDFAssinado, $"CPFAssinante={CPFAssinante}", $"DataAssinatura={DataAssinatura:s}", $"DataValidadeCertificado={DataValidadeCertificado:s}", $"Municipio={Municipio}", $"UF={UF}");

    [OperationContract(Action = "http://tempuri.org/obterPDFAutorizacaoTransmissao")]
    public byte[] obterPDFAutorizacaoTransmissao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int CodigoUniao, int Ano, int Periodo, int NumeroSequencial) =>
        Ler($"transmissao_{CodigoUniao}_{Ano}_{Periodo}_{NumeroSequencial}.pdf");

    [OperationContract(Action = "http://tempuri.org/VerificarPermissaoAssinaturaAutorizacaoTransmissao")]
    public bool VerificarPermissaoAssinaturaAutorizacaoTransmissao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, string CPFAssinante) => Permitido(CPFAssinante);

    [OperationContract(Action = "http://tempuri.org/AlterarAutorizacaoTransmissao")]
    public void AlterarAutorizacaoTransmissao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int CodigoUniao, int Ano, int Periodo, int NumeroSequencial, byte[] PDFAssinado, string CPFAssinante, DateTime DataValidadeCertificado) =>
        GravarAssinado($"transmissao_{CodigoUniao}_{Ano}_{Periodo}_{NumeroSequencial}", PDFAssinado, $"CPFAssinante={CPFAssinante}", $"DataValidadeCertificado={DataValidadeCertificado:s}");

    [OperationContract(Action = "http://tempuri.org/obterPDFAutorizacaoTransmissaoEM")]
    public byte[] obterPDFAutorizacaoTransmissaoEM(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int UF, int Municipio, int Ano, int Periodo, int NumeroSequencial) =>
        Ler($"transmissaoEM_{UF}_{Municipio}_{Ano}_{Periodo}_{NumeroSequencial}.pdf");

    [OperationContract(Action = "http://tempuri.org/obterPDFRecibo")]
    public byte[] obterPDFRecibo(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int UF, int Municipio, int Ano, int Periodo, int NumeroSequencial) =>
        Ler($"recibo_{UF}_{Municipio}_{Ano}_{Periodo}_{NumeroSequencial}.pdf");

    [OperationContract(Action = "http://tempuri.org/VerificarPermissaoAssinaturaAutorizacaoTransmissaoEM")]
    public bool VerificarPermissaoAssinaturaAutorizacaoTransmissaoEM(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, string CPFAssinante, int UF, int Municipio) => Permitido(CPFAssinante);

    [OperationContract(Action = "http://tempuri.org/AlterarAutorizacaoTransmissaoEM")]
    public void AlterarAutorizacaoTransmissaoEM(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int UF, int Municipio, int Ano, int Periodo, int NumeroSequencial, byte[] PDFAssinado, byte[] PDFReciboAssinado, string CPFAssinante, DateTime DataValidadeCertificado, string EmissorCertificado, DateTime DataAssinatura) {
        string strChave = $"{UF}_{Municipio}_{Ano}_{Periodo}_{NumeroSequencial}";
        string[] vetInfo = { $"CPFAssinante={CPFAssinante}", $"DataValidadeCertificado={DataValidadeCertificado:s}", $"EmissorCertificado={EmissorCertificado}", $"DataAssinatura={DataAssinatura:s}" };
        GravarAssinado("transmissaoEM_" + strChave, PDFAssinado, vetInfo);
        GravarAssinado("recibo_" + strChave, PDFReciboAssinado, vetInfo);
    }

    [OperationContract(Action = "http://tempuri.org/ObterBlocoDeliberacao")]
    public string[] ObterBlocoDeliberacao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Processo) {
        string[] vetDeliberacoes = Directory.GetFiles(strDados, $"deliberacao_{Processo}_*.pdf")
            .Select(f => Regex.Match(Path.GetFileName(f), $@"^deliberacao_{Processo}_(\d+)\.pdf$"))
            .Where(m => m.Success).Select(m => int.Parse(m.Groups[1].Value)).OrderBy(d => d).Select(d => d.ToString()).ToArray();
        return vetDeliberacoes.Length == 0 ? null : vetDeliberacoes;
    }

    [OperationContract(Action = "http://tempuri.org/obterPDFs")]
    public EntPDFDoc obterPDFs(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Processo, int Deliberacao) {
        string strBase = $"deliberacao_{Processo}_{Deliberacao}";
        byte[] vetPrincipal = Ler(strBase + ".pdf");
        if (vetPrincipal == null) {
            return null;
        }
        return new EntPDFDoc {
            Processo = Processo,
            Deliberacao = Deliberacao,
            PDFPrincipalArrayBytes = vetPrincipal,
            PDFAnexoArrayBytes = Ler(strBase + "_anexo.pdf") ?? new byte[0],
            StatusDeliberacao = File.Exists(Caminho(strBase + "_assinado.pdf")) ? "1" : "0"
        };
    }

    [OperationContract(Action = "http://tempuri.org/VerificarPermissaoAssinaturaDeliberacao")]
    public bool VerificarPermissaoAssinaturaDeliberacao(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Processo, int Deliberacao, string CPFAssinante) => Permitido(CPFAssinante);

    [OperationContract(Action = "http://tempuri.org/LimparPDFAssinado")]
    public void LimparPDFAssinado(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Processo, int Deliberacao) {
        File.Delete(Caminho($"deliberacao_{Processo}_{Deliberacao}_assinado.pdf"));
        File.Delete(Caminho($"deliberacao_{Processo}_{Deliberacao}_assinado.parcial"));
    }

    [OperationContract(Action = "http://tempuri.org/AlterarInfoPDFs")]
    public void AlterarInfoPDFs(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, EntPDFDoc objPDF) =>
        File.WriteAllLines(Caminho($"deliberacao_{objPDF.Processo}_{objPDF.Deliberacao}_assinado.txt"), new[] {
            $"CPFAssinante={objPDF.CPFAssinante}", $"DataAssinatura={objPDF.DataAssinatura:s}",
            $"DataValidadeCertificado={objPDF.DataValidadeCertificado:s}", $"StatusDeliberacao={objPDF.StatusDeliberacao}" });

    [OperationContract(Action = "http://tempuri.org/AdicionarFracaoPDF")]
    public void AdicionarFracaoPDF(string Solicitante, string Senha, TipoEnteFederacao TipoEnte, int Processo, int Deliberacao, byte[] FracaoPDF, string IndFimRegistro) {
        string strParcial = Caminho($"deliberacao_{Processo}_{Deliberacao}_assinado.parcial");
        using (FileStream objArquivo = new FileStream(strParcial, FileMode.Append)) {
            objArquivo.Write(FracaoPDF, 0, FracaoPDF.Length);
        }
        if (IndFimRegistro == "1") {
            File.Move(strParcial, Caminho($"deliberacao_{Processo}_{Deliberacao}_assinado.pdf"), true);
        }
    }
}
