using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AssinadorDigitalPELDALIO.Tests {
    // Auxiliares dos testes: inicia o programa pelo script dos stand-ins, cria PDFs e certificados de teste.
    static class Auxiliar {
        public static readonly string strRaiz = ObterRaiz();
        public static readonly string strDados = Path.Combine(strRaiz, "stubs", "dados");
        public const string CPF = "12345678909";

        /// <summary>
        /// Walks up from the binaries folder until one contains stubs/iniciar.sh. TrimEnd is needed
        /// because GetDirectoryName of "/r/bin/" returns "/r/bin", which would not move up.
        /// </summary>
        static string ObterRaiz() {
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(strDir, "stubs", "iniciar.sh"))) {
                strDir = Path.GetDirectoryName(strDir.TrimEnd('/'));
            }
            return strDir;
        }

        /// <summary>
        /// Standard output is read to the end before WaitForExit, so a child that fills the pipe
        /// cannot block. Standard error and the exit code are not captured.
        /// </summary>
        public static string Executar(string strArquivo, string strArgumentos) {
            ProcessStartInfo objInfo = new ProcessStartInfo(strArquivo, strArgumentos) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process objProcesso = Process.Start(objInfo)) {
                string strSaida = objProcesso.StandardOutput.ReadToEnd();
                objProcesso.WaitForExit();
                return strSaida;
            }
        }

        // Inicia o programa como o README manda (stubs/iniciar.sh com os argumentos).
        public static Process Iniciar(params string[] vetArgumentos) {
            // Arguments are joined with single spaces, so one containing a space reaches the
            // script as several. The method does not wait for the process.
            return Process.Start(new ProcessStartInfo("bash", "stubs/iniciar.sh " + string.Join(" ", vetArgumentos)) { UseShellExecute = false, WorkingDirectory = strRaiz });
        }

        // Espera o programa terminar sozinho.
        public static void Terminou(Process objProcesso, int intSegundos = 180) {
            // On timeout the process is killed before the assertion fails, so a hung program does
            // not outlive the test.
            bool bolTerminou = objProcesso.WaitForExit(intSegundos * 1000);
            if (!bolTerminou) {
                objProcesso.Kill();
            }
            Assert.True(bolTerminou, "O programa não terminou sozinho.");
        }

        // Espera a caixa de mensagem com este título e a fecha com Enter.
        public static void FecharMensagem(string strTitulo) {
            // Polls up to 600 times, 200 ms apart (about two minutes). xdotool treats the title as
            // a regular expression and the first window id found is used; half a second passes
            // before Return is sent.
            for (int x = 0; x < 600; x++) {
                string strJanela = Executar("xdotool", "search --name \"" + strTitulo + "\"").Split('\n')[0].Trim();
                if (strJanela.Length > 0) {
                    System.Threading.Thread.Sleep(500);
                    Executar("xdotool", "key --window " + strJanela + " Return");
                    return;
                }
                System.Threading.Thread.Sleep(200);
            }
            Assert.Fail("A mensagem '" + strTitulo + "' não apareceu.");
        }

        public static void LimparDados(string strPrefixo) {
            foreach (string strArquivo in Directory.GetFiles(strDados, strPrefixo + "*")) {
                File.Delete(strArquivo);
            }
        }

        // PDF de teste: páginas da largura pedida; bolGrande junta uma imagem de ruído de mais de 1 MB.
        public static void CriarPDF(string strArquivo, int intPaginas, double dblLargura = 595, bool bolGrande = false) {
            PdfDocument objDocumento = new PdfDocument();
            for (int x = 0; x < intPaginas; x++) {
                PdfPage objPagina = objDocumento.AddPage();
                objPagina.Width = XUnit.FromPoint(dblLargura);
                objPagina.Height = XUnit.FromPoint(842);
                using (XGraphics gfx = XGraphics.FromPdfPage(objPagina)) {
                    gfx.DrawRectangle(XBrushes.Gray, 50, 50, 100, 20 * (x + 1));
                    if (bolGrande && x == 0) {
                        // A fixed seed gives the same noise every run, and random pixels keep the
                        // PNG from compressing.
                        Random objAleatorio = new Random(1);
                        Bitmap bmpRuido = new Bitmap(700, 600);
                        for (int i = 0; i < 700; i++) {
                            for (int j = 0; j < 600; j++) {
                                bmpRuido.SetPixel(i, j, Color.FromArgb(objAleatorio.Next(256), objAleatorio.Next(256), objAleatorio.Next(256)));
                            }
                        }
                        MemoryStream objStream = new MemoryStream();
                        bmpRuido.Save(objStream, System.Drawing.Imaging.ImageFormat.Png);
                        gfx.DrawImage(XImage.FromStream(objStream), 50, 200, 400, 340);
                    }
                }
            }
            objDocumento.Save(strArquivo);
        }

        public static double[] LargurasPaginas(string strArquivo) {
            // Widths are rounded to whole points, e.g. a page of 612.0 reads as 612.
            return PdfReader.Open(strArquivo, PdfDocumentOpenMode.Import).Pages.Cast<PdfPage>().Select(p => Math.Round(p.Width.Point)).ToArray();
        }

        public static string Pdfsig(string strArquivo) {
            return Executar("pdfsig", "\"" + strArquivo + "\"");
        }

        // Confere que o stand-in gravou o PDF assinado, com assinatura válida, e devolve o que gravou junto.
        public static string AssinadoValido(string strNome) {
            string strArquivo = Path.Combine(strDados, strNome + "_assinado.pdf");
            Assert.True(File.Exists(strArquivo), strNome + " não foi gravado assinado.");
            Assert.Contains("Signature is Valid", Pdfsig(strArquivo));
            return File.ReadAllText(Path.Combine(strDados, strNome + "_assinado.txt"));
        }

        // Certificado de teste (stubs/certificado.sh), sem importá-lo no repositório.
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 CriarCertificado(string strOid = "2.16.76.1.3.1") {
            // A unique temporary .p12 is produced by the script, loaded into memory and deleted.
            // strOid is passed to the script; ObterLinhaCPFTests uses the default value and one
            // other.
            string strArquivo = Path.Combine(Path.GetTempPath(), "teste_" + Guid.NewGuid().ToString("N") + ".p12");
            Executar("bash", "\"" + Path.Combine(strRaiz, "stubs", "certificado.sh") + "\" \"" + strArquivo + "\" " + strOid);
            System.Security.Cryptography.X509Certificates.X509Certificate2 objCertificado = new System.Security.Cryptography.X509Certificates.X509Certificate2(strArquivo, "teste");
            File.Delete(strArquivo);
            return objCertificado;
        }
    }
}
