/*
 * Each test drives one signing action end to end: it clears files under a name prefix in
 * Auxiliar.strDados, creates input PDFs there, starts the program with an argument list ending in
 * the action name, hands the process to Auxiliar.Terminou and then inspects the "_assinado"
 * output. Input file names carry the numbers passed as arguments, such as 9101 and 1 in
 * deliberacao_9101_1.pdf. All tests share the data folder, so each uses its own number from 9101
 * to 9108 to keep its files apart. The permission test rewrites the shared permissoes.txt for its
 * run and restores it in a finally block.
 */
using System;
using System.IO;
using Xunit;

namespace AssinadorDigitalPELDALIO.Tests {
    // Uma prova por ação, iniciada como o usuário a inicia, contra o stand-in do web service.
    public class TrabalhosTests {
        static string Dados(string strNome) {
            return Path.Combine(Auxiliar.strDados, strNome);
        }

        /// <summary>
        /// Every argument list passed here ends with the action name, for example ADPDFs or ADA,
        /// and the values before it match the numbers in the input file names.
        /// </summary>
        static void Executar(params string[] vetArgumentos) {
            Auxiliar.Terminou(Auxiliar.Iniciar(vetArgumentos));
        }

        [Fact]
        public void ADPDFs_UmaDeliberacao_GravaPrincipalEAnexoAssinadosEmFracoes() {
            // Old files with this prefix are cleared first, so outputs left by an earlier run
            // cannot satisfy the checks below.
            Auxiliar.LimparDados("deliberacao_9101_");
            Auxiliar.CriarPDF(Dados("deliberacao_9101_1.pdf"), 2, 595, true);
            Auxiliar.CriarPDF(Dados("deliberacao_9101_1_anexo.pdf"), 1, 612);
            Executar("H", "2", "123", "9101", "1", "ADPDFs");
            string strInfo = Auxiliar.AssinadoValido("deliberacao_9101_1");
            // 1048576 bytes is 1 MiB, so the signed file must be larger than one mebibyte.
            Assert.True(new FileInfo(Dados("deliberacao_9101_1_assinado.pdf")).Length > 1048576);
            // The principal has two 595-wide pages and the annex one 612-wide page, so 595, 595,
            // 612 proves the annex pages come after the principal pages.
            Assert.Equal(new double[] { 595, 595, 612 }, Auxiliar.LargurasPaginas(Dados("deliberacao_9101_1_assinado.pdf")));
            Assert.Contains("CPFAssinante=" + Auxiliar.CPF, strInfo);
            Assert.Contains("DataAssinatura=" + DateTime.Now.ToString("yyyy-MM-dd"), strInfo);
            // Only the year is compared, so a certificate validity date anywhere in next year
            // passes.
            Assert.Contains("DataValidadeCertificado=" + DateTime.Now.AddYears(1).ToString("yyyy"), strInfo);
            Assert.Contains("StatusDeliberacao=0", strInfo);
        }

        [Fact]
        public void ADPDFs_Bloco_AssinaTodasAsDeliberacoesEEncerra() {
            Auxiliar.LimparDados("deliberacao_9102_");
            for (int x = 1; x <= 7; x++) {
                Auxiliar.CriarPDF(Dados("deliberacao_9102_" + x + ".pdf"), 1);
            }
            // "bloco" takes the place of the single number used in the first test, and all seven
            // files numbered 1 to 7 must come out signed.
            Executar("H", "2", "123", "9102", "bloco", "ADPDFs");
            for (int x = 1; x <= 7; x++) {
                Assert.Contains("CPFAssinante=" + Auxiliar.CPF, Auxiliar.AssinadoValido("deliberacao_9102_" + x));
            }
        }

        [Fact]
        public void ADA_GravaAutorizacaoAssinada() {
            Auxiliar.LimparDados("autorizacao_9103");
            Auxiliar.CriarPDF(Dados("autorizacao_9103.pdf"), 1);
            Executar("H", "2", "123", "9103", "ADA");
            Assert.Contains("CPFAssinante=" + Auxiliar.CPF, Auxiliar.AssinadoValido("autorizacao_9103"));
        }

        [Fact]
        public void ADAT_GravaAutorizacaoTransmissaoAssinada() {
            Auxiliar.LimparDados("transmissao_9104_");
            Auxiliar.CriarPDF(Dados("transmissao_9104_2011_2_1.pdf"), 1);
            Executar("H", "2", "123", "9104", "2011", "2", "1", "ADAT");
            Assert.Contains("CPFAssinante=" + Auxiliar.CPF, Auxiliar.AssinadoValido("transmissao_9104_2011_2_1"));
        }

        [Fact]
        public void ADATEM_GravaAutorizacaoEReciboAssinados() {
            Auxiliar.LimparDados("transmissaoEM_35_9105_");
            Auxiliar.LimparDados("recibo_35_9105_");
            Auxiliar.CriarPDF(Dados("transmissaoEM_35_9105_2011_2_1.pdf"), 1);
            Auxiliar.CriarPDF(Dados("recibo_35_9105_2011_2_1.pdf"), 1);
            // The extra 35 before 9105 matches the _35_ segment in both input file names.
            Executar("H", "1", "123", "35", "9105", "2011", "2", "1", "ADATEM");
            Assert.Contains("EmissorCertificado=C=BR, O=ICP-Brasil, CN=ASSINANTE DE TESTE:" + Auxiliar.CPF, Auxiliar.AssinadoValido("transmissaoEM_35_9105_2011_2_1"));
            Assert.Contains("CPFAssinante=" + Auxiliar.CPF, Auxiliar.AssinadoValido("recibo_35_9105_2011_2_1"));
        }

        [Fact]
        public void ACON_UneDeclaracaoEComprovanteNumPDFAssinado() {
            Auxiliar.LimparDados("condicionamento_9106_");
            Auxiliar.CriarPDF(Dados("condicionamento_9106_1_declaracao.pdf"), 1, 595);
            Auxiliar.CriarPDF(Dados("condicionamento_9106_1_comprovante.pdf"), 1, 612);
            Executar("H", "2", "1", "9106", "ACON");
            Auxiliar.AssinadoValido("condicionamento_9106_1");
            // Widths 595 then 612 show the declaration page is placed before the receipt page in
            // the merged output.
            Assert.Equal(new double[] { 595, 612 }, Auxiliar.LargurasPaginas(Dados("condicionamento_9106_1_assinado.pdf")));
        }

        [Fact]
        public void ACON2_GravaDeclaracaoAssinada() {
            Auxiliar.LimparDados("condicionamento2_9107_");
            Auxiliar.CriarPDF(Dados("condicionamento2_9107_1.pdf"), 1);
            Executar("H", "2", "1", "9107", "ACON2");
            Auxiliar.AssinadoValido("condicionamento2_9107_1");
        }

        [Fact]
        public void CPFSemPermissao_NaoGravaEMostraMensagem() {
            Auxiliar.LimparDados("autorizacao_9108");
            Auxiliar.CriarPDF(Dados("autorizacao_9108.pdf"), 1);
            string strPermissoes = Dados("permissoes.txt");
            string strOriginal = File.ReadAllText(strPermissoes);
            // Only one CPF is listed here, so Auxiliar.CPF is absent from the permissions file
            // during this run.
            File.WriteAllText(strPermissoes, "11111111111\n");
            try {
                System.Diagnostics.Process objPrograma = Auxiliar.Iniciar("H", "2", "123", "9108", "ADA");
                // The message titled "Assinatura Negada" is closed before Terminou is called with
                // 60 as its second argument.
                Auxiliar.FecharMensagem("Assinatura Negada");
                Auxiliar.Terminou(objPrograma, 60);
            } finally {
                // This runs even when a call above throws, so the original permissions are written
                // back for the other tests.
                File.WriteAllText(strPermissoes, strOriginal);
            }
            // This check runs after the restore and passes only if no signed file was written.
            Assert.False(File.Exists(Dados("autorizacao_9108_assinado.pdf")));
        }
    }
}
