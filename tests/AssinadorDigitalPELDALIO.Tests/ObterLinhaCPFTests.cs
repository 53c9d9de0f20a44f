/*
 * Calls ObterLinhaCPF through a subclass of the form: a certificate made with the default OID must
 * yield Auxiliar.CPF, and one made with another OID must throw with the Ministry refusal message.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace AssinadorDigitalPELDALIO.Tests {
    public class ObterLinhaCPFTests {
        class frmTeste : frmAssinadorDigital {
            public string CPF(X509Certificate2 objCertificado) {
                return ObterLinhaCPF(objCertificado);
            }
        }

        [Fact]
        public void CertificadoPessoaFisica_DaOCPF() {
            Assert.Equal(Auxiliar.CPF, new frmTeste().CPF(Auxiliar.CriarCertificado()));
        }

        [Fact]
        public void CertificadoECNPJ_ERecusado() {
            Exception ex = Assert.ThrowsAny<Exception>(() => new frmTeste().CPF(Auxiliar.CriarCertificado("2.16.76.1.3.4")));
            Assert.StartsWith("Não é permitido, pelo Ministério da Saúde,", ex.Message);
        }
    }
}
