using Xunit;

namespace AssinadorDigitalPELDALIO.Tests {
    public class InicioTests {
        // Sem argumentos: "Erro ao abrir o Módulo…"; ação desconhecida: "Ação solicitada não reconhecida…".
        [Theory]
        [InlineData("")]
        [InlineData("H 2 123 10 XYZ")]
        public void ArgumentosInvalidos_MostraErroEEncerra(string strArgumentos) {
            System.Diagnostics.Process objPrograma = Auxiliar.Iniciar(strArgumentos);
            Auxiliar.FecharMensagem("^Erro$");
            Auxiliar.Terminou(objPrograma, 60);
        }
    }
}
