/*
 * Tests PDFTools on generated files in the temp folder. Merging order is checked by page widths,
 * and signing is checked with pdfsig and by scanning page renders for the stamp colours. Other
 * tests cover the chain check for Ambiente "P" and the store-reading constructor against an empty
 * store. Stamp images are solid-colour blocks, so each page's bottom strip can be tested for one
 * colour.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace AssinadorDigitalPELDALIO.Tests {
    public class PDFToolsTests {
        /// <summary>
        /// Fixed names, so each run overwrites the previous files.
        /// </summary>
        static string Temporario(string strNome) {
            return Path.Combine(Path.GetTempPath(), "pdftools_" + strNome + ".pdf");
        }

        static Bitmap Imagem(Color objCor) {
            Bitmap bmpImagem = new Bitmap(33, 29);
            using (Graphics gfx = Graphics.FromImage(bmpImagem)) {
                gfx.Clear(objCor);
            }
            return bmpImagem;
        }

        // Se a faixa inferior de cada página tem pixels da cor da imagem da chancela.
        static bool[] ChancelaPorPagina(string strArquivo, Color objCor) {
            string strPrefixo = Path.Combine(Path.GetTempPath(), "pagina_" + Guid.NewGuid().ToString("N"));
            // At 36 dpi an A4 page of 595x842 points renders as about 298x421 pixels. pdftoppm
            // numbers the files per page, so the name sort follows page order for these short
            // documents.
            Auxiliar.Executar("pdftoppm", "-r 36 -png \"" + strArquivo + "\" " + strPrefixo);
            string[] vetPaginas = Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(strPrefixo) + "*.png");
            Array.Sort(vetPaginas);
            bool[] vetChancela = new bool[vetPaginas.Length];
            for (int p = 0; p < vetPaginas.Length; p++) {
                using (Bitmap bmpPagina = new Bitmap(vetPaginas[p])) {
                    // Only the bottom 15% of rows is scanned (from y 357 of 421). A pixel matches
                    // when the channel differences sum below 30: (10,5,240) against blue gives
                    // 10+5+15 = 30, which does not match.
                    for (int y = bmpPagina.Height * 85 / 100; y < bmpPagina.Height; y++) {
                        for (int x = 0; x < bmpPagina.Width; x++) {
                            Color objPixel = bmpPagina.GetPixel(x, y);
                            if (Math.Abs(objPixel.R - objCor.R) + Math.Abs(objPixel.G - objCor.G) + Math.Abs(objPixel.B - objCor.B) < 30) {
                                vetChancela[p] = true;
                            }
                        }
                    }
                }
                File.Delete(vetPaginas[p]);
            }
            return vetChancela;
        }

        [Fact]
        public void UnirPDFs_PaginasDoPrimeiroDepoisDoSegundo() {
            Auxiliar.CriarPDF(Temporario("a"), 2, 595);
            Auxiliar.CriarPDF(Temporario("b"), 1, 612);
            Assert.True(new PDFTools.PDFTools(Auxiliar.CriarCertificado()).UnirPDFs(Temporario("a"), Temporario("b"), Temporario("ab")));
            // 595, 595, 612 shows both pages of the first file come before the page of the second.
            Assert.Equal(new double[] { 595, 595, 612 }, Auxiliar.LargurasPaginas(Temporario("ab")));
        }

        // A assinatura confere, leva a data informada e a chancela fica só na última página, ou em todas com a opção.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AssinarPDF_AssinaturaValidaComDataEChancela(bool bolChancelaTodasPaginas) {
            Auxiliar.CriarPDF(Temporario("entrada"), 3);
            PDFTools.PDFTools objPDFTools = new PDFTools.PDFTools(Auxiliar.CriarCertificado());
            DateTime dataAssinatura = new DateTime(2020, 5, 17, 10, 11, 12);
            // "H" skips the chain check, position 2 centres the stamp and the offset is 37. Blue
            // (signature) must be on the last page only; red (stamp) on the first two only when
            // the option is set.
            Assert.True(objPDFTools.AssinarPDF("H", Temporario("entrada"), Temporario("assinado"), Imagem(Color.Red), 2, 37, dataAssinatura, Imagem(Color.Blue), bolChancelaTodasPaginas));
            string strPdfsig = Auxiliar.Pdfsig(Temporario("assinado"));
            Assert.Contains("Signature is Valid", strPdfsig);
            Assert.Contains("Signing Time: May 17 2020 10:11:12", strPdfsig);
            Assert.Contains("Signing Hash Algorithm: SHA-256", strPdfsig);
            Assert.Equal(new[] { false, false, true }, ChancelaPorPagina(Temporario("assinado"), Color.Blue));
            Assert.Equal(new[] { bolChancelaTodasPaginas, bolChancelaTodasPaginas, false }, ChancelaPorPagina(Temporario("assinado"), Color.Red));
        }

        [Fact]
        public void AssinarPDF_ProducaoRecusaCertificadoSemCadeiaENocheckAssina() {
            Auxiliar.CriarPDF(Temporario("entrada"), 1);
            PDFTools.PDFTools objPDFTools = new PDFTools.PDFTools(Auxiliar.CriarCertificado());
            // "P" builds the chain, and the script-made certificate fails it.
            Exception ex = Assert.ThrowsAny<Exception>(() => objPDFTools.AssinarPDF("P", Temporario("entrada"), Temporario("assinado"), Imagem(Color.Red), 3, 0, DateTime.Now, Imagem(Color.Blue), false));
            Assert.Equal("O certificado digital selecionado não é válido.", ex.Message);
            // "P_nocheck" is not exactly "P", so AssinarPDF skips the check and signs.
            Assert.True(objPDFTools.AssinarPDF("P_nocheck", Temporario("entrada"), Temporario("assinado"), Imagem(Color.Red), 3, 0, DateTime.Now, Imagem(Color.Blue), false));
        }

        // Noutro AppDomain: o Mono guarda o caminho do repositório na primeira consulta.
        [Fact]
        public void SemCertificadoNoRepositorio_DaAMensagem() {
            string strOriginal = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // The test relies on a fresh XDG_CONFIG_HOME giving the new domain an empty user
            // store. The variable is restored only after the domain is unloaded.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "repositorio_vazio_" + Guid.NewGuid().ToString("N")));
            AppDomain objDominio = AppDomain.CreateDomain("RepositorioVazio", null, AppDomain.CurrentDomain.SetupInformation);
            try {
                objDominio.DoCallBack(ConstruirPDFTools);
                Assert.StartsWith("Nenhum certificado digital válido foi encontrado.", (string)objDominio.GetData("Mensagem"));
            } finally {
                AppDomain.Unload(objDominio);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", strOriginal);
            }
        }

        /// <summary>
        /// Runs inside the new domain and leaves the exception message as domain data under
        /// "Mensagem". If nothing throws, the caller reads null and StartsWith fails.
        /// </summary>
        static void ConstruirPDFTools() {
            try {
                new PDFTools.PDFTools("H", false);
            } catch (Exception ex) {
                AppDomain.CurrentDomain.SetData("Mensagem", ex.Message);
            }
        }
    }
}
