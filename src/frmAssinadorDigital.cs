/*
 * Runs as a small progress window launched with command-line arguments. It downloads one or more
 * PDFs from a SOAP web service, has PDFTools sign them, asks the service whether the signer may
 * sign, and uploads the signed result before closing itself. Load parses the arguments into fields
 * and enables timer1, whose tick picks a signing routine by action code; each routine paints its
 * steps on the status labels, red while a step runs and dark green when it is done. Block signing
 * hands deliberations to up to three background threads that share the certificate, a progress
 * counter and stop markers, and timer2 closes the form once they have all ended. Temporary PDFs
 * are written next to the executable and swept again when the form closes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography.X509Certificates;

namespace AssinadorDigitalPELDALIO {
    public partial class frmAssinadorDigital : Form {
        /// <summary>
        /// Has the same signature as SetControlPropertyValue, so that method can pass itself to
        /// Control.Invoke and run again on the UI thread.
        /// </summary>
        private delegate void SetControlValueCallback(Control oControl, string propName, object propValue);

        /// <summary>
        /// Identifiers read from the command line. The value -1 means the argument layout in use
        /// did not supply it. Which of them are filled depends on the argument count handled in
        /// frmAssinadorDigital_Load.
        /// </summary>
        int intUF = -1;
        int intMunicipio = -1;
        int intProcesso = -1;
        int intProtocolo = -1;

        /// <summary>
        /// Stays -1 when the deliberation argument is not an integer. In that case
        /// bolDeliberacaoBloco is set and the whole block of the process is signed instead of one
        /// deliberation.
        /// </summary>
        int intDeliberacao = -1;
        /// <summary>
        /// Environment code taken from the first argument. "P" and "P_nocheck" select the
        /// production service URL and any other value selects the homologation URL. The code is
        /// also handed to PDFTools unchanged.
        /// </summary>
        string Ambiente = "";
        string Solicitante = "";
        /// <summary>
        /// Action code from the last argument; timer1_Tick dispatches on it.
        /// </summary>
        string Acao = "";
        /// <summary>
        /// Chosen from the second argument: "1" gives Estados and anything else gives Municipios.
        /// In AssinarCondicionamento it also decides whether intUF or intMunicipio identifies the
        /// entity.
        /// </summary>
        AssinadorDigitalPELDALIO.wsAssPDFSIOPS.TipoEnteFederacao TipoEntePublico;
        bool bolDeliberacaoBloco;

        /// <summary>
        /// Sent as the credential argument of every web-service call in this form.
        /// </summary>
        string Senha = "SENHA_DO_SERVICO_PLACEHOLDER";

        /// <summary>
        /// Certificate shared by every AssinarDocPDF call in the block flow. The first successful
        /// signing stores PDFTools.card here, and later calls, including those on the worker
        /// threads, build PDFTools from it. The single-document methods declare a local of the same
        /// name, so they neither read nor set this field.
        /// </summary>
        System.Security.Cryptography.X509Certificates.X509Certificate2 objCertificado;

        /// <summary>
        /// One slot per worker list. A slot stays null when its list is empty, and timer2_Tick
        /// treats null slots as finished.
        /// </summary>
        System.Threading.Thread[] vetThread = new System.Threading.Thread[3];
        /// <summary>
        /// Stop markers that each worker reads before starting a deliberation; 1000 means stop. A
        /// worker sets its own marker when its list is done and sets all three when it fails, so
        /// one failure halts the others after their current document.
        /// </summary>
        int intMarcadorDeliberacaoBloco1 = -1;
        int intMarcadorDeliberacaoBloco2 = -1;
        int intMarcadorDeliberacaoBloco3 = -1;
        /// <summary>
        /// Deliberation numbers, as strings, given round-robin to the three workers by
        /// AssinarDeliberacaoBloco. A list stays null when its worker gets nothing.
        /// </summary>
        string[] vetDeliberacoes1;
        string[] vetDeliberacoes2;
        string[] vetDeliberacoes3;

        /// <summary>
        /// Count of deliberations finished in the block flow, shown on pgbThreads. The workers
        /// change it only inside a lock on objBloqueioProgressGeral, so two increments cannot
        /// interleave.
        /// </summary>
        int intContProgressGeral;
        object objBloqueioProgressGeral = new object();
        
        /// <summary>
        /// Extra identifiers for the transmission-authorization actions (the 9- and 10-item
        /// layouts). intNumeroSequencial is also used by both condicionamento actions.
        /// </summary>
        int intCodigoUniao = -1;
        int intAno = -1;
        int intNumeroSequencial = -1;
        int intPeriodo = -1;

        /// <summary>
        /// Executable directory with a trailing backslash. Every temp file path is built by
        /// appending a file name to it.
        /// </summary>
        string strDir = Path.GetDirectoryName(Application.ExecutablePath) + "\\";

        public frmAssinadorDigital() {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the window and turns the command-line arguments into fields.
        /// Environment.GetCommandLineArgs puts the executable path at index 0, so a count of 7
        /// means six user arguments. Counts of 7, 6, 9 and 10 each select a layout and enable
        /// timer1; any other count shows an error and closes the form.
        /// </summary>
        private void frmAssinadorDigital_Load(object sender, EventArgs e) {
            // Shows the product version read from the executable file's version resource.
            this.lblVersao.Text = "V." + System.Diagnostics.FileVersionInfo.GetVersionInfo(this.strDir + "AssinadorDigitalPELDALIO.exe").ProductVersion;
            this.lblVersao.Refresh();
            // The designer places pnlPrincipal and pnlBloco side by side in a 662-pixel client
            // area. Halving the width leaves room for one panel, and pnlBloco is then moved onto
            // pnlPrincipal's spot so either can fill the visible area.
            this.Width = this.Width / 2;

            this.CenterToScreen();

            pnlPrincipal.Visible = true;
            pnlPrincipal.BringToFront();

            // Single-document mode is the default. The block panel is shown only when the
            // deliberation argument fails to parse.
            pnlBloco.Visible = false;
            pnlBloco.Top = pnlPrincipal.Top;
            pnlBloco.Left = pnlPrincipal.Left;

            string[] vetArgs = Environment.GetCommandLineArgs();

            // Seven items: environment, entity type, requester, process, deliberation and action.
            // This is the layout used for deliberation signing.
            if (vetArgs.Length == 7) {
                Ambiente = vetArgs[1];
                if (vetArgs[2] == "1") {
                    this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Estados;
                } else {
                    this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Municipios;
                }
                Solicitante = vetArgs[3];
                intProcesso = int.Parse(vetArgs[4]);
                // A non-integer deliberation argument is how block mode is requested. The
                // exception is swallowed, intDeliberacao stays -1 and the block panel replaces the
                // main one. Example: the arguments P 2 user 123 X ADPDFs request every
                // deliberation of process 123.
                try {
                    intDeliberacao = int.Parse(vetArgs[5]);
                } catch (System.Exception) {
                    bolDeliberacaoBloco = true;
                    pnlPrincipal.Visible = false;
                    pnlBloco.Visible = true;
                    pnlBloco.BringToFront();
                }
                Acao = vetArgs[6];
                vetArgs = null;
                // Enabling timer1 defers the work to its first tick, which the message loop
                // delivers only after Load has returned.
                this.timer1.Enabled = true;
            } else if (vetArgs.Length == 6) {
                // ACON: index 4 is the UF code for states or the municipality code otherwise, and
                // index 3 is the sequence number.
                if (vetArgs[5] == "ACON") {
                    Ambiente = vetArgs[1];
                    if (vetArgs[2] == "1") {
                        this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Estados;
                        intUF = int.Parse(vetArgs[4]);
                    } else {
                        this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Municipios;
                        intMunicipio = int.Parse(vetArgs[4]);
                    }
                    intNumeroSequencial = int.Parse(vetArgs[3]);
                } else if (vetArgs[5] == "ACON2") {
                    Ambiente = vetArgs[1];
                    if (vetArgs[2] == "1") {
                        this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Estados;
                    } else {
                        this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Municipios;
                    }
                    intNumeroSequencial = int.Parse(vetArgs[3]);
                    intMunicipio = int.Parse(vetArgs[4]);
                } else {
                    Ambiente = vetArgs[1];
                    if (vetArgs[2] == "1") {
                        this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Estados;
                    } else {
                        this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Municipios;
                    }
                    Solicitante = vetArgs[3];
                    intProtocolo = int.Parse(vetArgs[4]);
                }
                Acao = vetArgs[5];
                vetArgs = null;
                this.timer1.Enabled = true;
            } else if (vetArgs.Length == 9) {
                Ambiente = vetArgs[1];
                if (vetArgs[2] == "1") {
                    this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Estados;
                } else {
                    this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Municipios;
                }
                Solicitante = vetArgs[3];
                intCodigoUniao = int.Parse(vetArgs[4]);
                intAno = int.Parse(vetArgs[5]);
                intPeriodo = int.Parse(vetArgs[6]);
                intNumeroSequencial = int.Parse(vetArgs[7]);
                Acao = vetArgs[8];
                vetArgs = null;
                this.timer1.Enabled = true;
            } else if (vetArgs.Length == 10) {
                //AssinadorDigitalPELDALIO.exe producao 1 5640 0 125 2011 2 1 ADATEM
                Ambiente = vetArgs[1];
                if (vetArgs[2] == "1") {
                    this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Estados;
                } else {
                    this.TipoEntePublico = wsAssPDFSIOPS.TipoEnteFederacao.Municipios;
                }
                Solicitante = vetArgs[3];
                intUF = int.Parse(vetArgs[4]);
                // A municipality argument that is not an integer leaves intMunicipio at -1 instead
                // of aborting. The UF, year, period and sequence number must still parse.
                try {
                    intMunicipio = int.Parse(vetArgs[5]);
                } catch {
                    intMunicipio = -1;
                }
                intAno = int.Parse(vetArgs[6]);
                intPeriodo = int.Parse(vetArgs[7]);
                intNumeroSequencial = int.Parse(vetArgs[8]);
                Acao = vetArgs[9];
                vetArgs = null;
                this.timer1.Enabled = true;
            } else {
                System.Windows.Forms.MessageBox.Show(this, "Erro ao abrir o Módulo Assinador Digital PELDALIO. O Módulo será encerrado", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        /// <summary>
        /// Runs once per launch. The timer is disabled first so further ticks cannot re-enter the
        /// long signing call that blocks the UI thread. Every action except block signing closes
        /// the form as soon as its routine returns. Block signing returns right after starting the
        /// workers, and timer2 closes the form later.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            this.timer1.Enabled = false;

            if (Acao == "ADPDFs") {//Assinatura de PDFs (Deliberações)
                if (bolDeliberacaoBloco) {
                    this.AssinarDeliberacaoBloco();
                } else {
                    this.AssinarDeliberacao();
                    this.Close();
                }
            } else if (Acao == "ADA") {//Assinatura de PDFs (Autorização da Aplicação Financeira)
                this.AssinarAutorizacaoPDF();
                this.Close();
            } else if (Acao == "ADAT") {//Assinatura do PDF (Autorização de Transmissão)
                this.AssinarAutorizacaoTransmissaoPDF();
                this.Close();
            } else if (Acao == "ADATEM") {//Assinatura dos PDFs (Autorização de Transmissão e Recibo)
                this.AssinarAutorizacaoTransmissaoPDF_EM();
                this.Close();
            } else if (Acao == "ACON") {//Assinatura do PDF (Comprovação do Condicionamento)
                this.AssinarCondicionamento();
                this.Close();
            } else if (Acao == "ACON2") {//Assinatura do PDF (Comprovação do Condicionamento)
                this.AssinarCondicionamento2();
                this.Close();
            } else {
                System.Windows.Forms.MessageBox.Show(this, "Ação solicitada não reconhecida pelo sistema. O Módulo será encerrado", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        /// <summary>
        /// Signs the condicionamento pair: the PDFs fetched with kind 1 and kind 2 are merged into
        /// one file, signed, and uploaded only if the service accepts the signer. Files follow the
        /// chain temp_N_1 and temp_N_2 (downloads), temp_N_3 (merged) and temp_N_4 (signed), where
        /// N is the UI thread id. Errors are shown in message boxes and not rethrown, so
        /// timer1_Tick goes on to close the form.
        /// </summary>
        private void AssinarCondicionamento() {
            // Every single-document flow runs on the UI thread, so these names are the same on
            // each run; leftovers are cleared before new files are written.
            string strThreadIdentificador = Thread.CurrentThread.ManagedThreadId.ToString();
            string strDirTemp = strDir + "temp_" + strThreadIdentificador + "_1.pdf";
            string strDirTemp1 = strDir + "temp_" + strThreadIdentificador + "_2.pdf";
            string strDirTemp2 = strDir + "temp_" + strThreadIdentificador + "_3.pdf";
            string strDirTemp3 = strDir + "temp_" + strThreadIdentificador + "_4.pdf";
            try {
                // The labels are rewritten because the designer texts describe the deliberation
                // flow. Refresh repaints each label at once, since the work runs on the UI thread
                // and no paint message is processed until it returns.
                this.lblStatus1.Text = "Obtendo Arquivos PDFs.";
                this.lblStatus2.Text = "Unificando Arquivos PDFs.";
                this.lblStatus3.Text = "Assinando Arquivo PDF Unificado.";
                this.lblStatus4.Text = "Gravando Arquivo PDF Assinado.";
                this.lblStatus1.Refresh();
                this.lblStatus2.Refresh();
                this.lblStatus3.Refresh();
                this.lblStatus4.Refresh();
                X509Certificate2 objCertificado = null;

                this.timer1.Enabled = false;
                this.lblStatus6.ForeColor = Color.Red;
                this.lblStatus6.Refresh();
                // Clears leftover downloads and merge output with the same names, so a stale file
                // is not reused by the merge.
                this.ExcluirArquivo(strDirTemp);
                this.ExcluirArquivo(strDirTemp1);
                this.ExcluirArquivo(strDirTemp2);

                AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF WebServicePDF = new AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF();
                if (Ambiente == "P" || Ambiente == "P_nocheck") {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Prd;
                } else {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Hml;
                }
                // A timeout of -1 removes the proxy's request time limit, so a slow download or
                // upload waits instead of failing.
                WebServicePDF.Timeout = -1;

                this.lblStatus6.ForeColor = Color.DarkGreen;
                this.lblStatus6.Refresh();
                this.lblStatus1.ForeColor = Color.Red;
                this.lblStatus1.Refresh();

                // The service identifies the entity by a single code: the UF for states and the
                // municipality otherwise. The same code is reused for the permission check and the
                // upload.
                int intUFMunic = 0;
                if (this.TipoEntePublico == wsAssPDFSIOPS.TipoEnteFederacao.Estados) {
                    intUFMunic = this.intUF;
                } else {
                    intUFMunic = this.intMunicipio;
                }
                // Kind 1 and kind 2 are both fetched before either result is checked, so the
                // second request runs even when the first returns null.
                byte[] objArquivoParecer = WebServicePDF.ObterArquivoCondicionamento(Senha, this.TipoEntePublico, intUFMunic, this.intNumeroSequencial, 1);
                byte[] objArquivoComprovante = WebServicePDF.ObterArquivoCondicionamento(Senha, this.TipoEntePublico, intUFMunic, this.intNumeroSequencial, 2);

                // A null from either download stops the flow with a warning. Nothing is written or
                // signed in that case.
                if (objArquivoParecer == null) {
                    MessageBox.Show(this, "Não foi possível obter o PDF com a declaração do condicionamento a ser assinado.", "Problemas na Obtenção do PDF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else if (objArquivoComprovante == null) {
                    MessageBox.Show(this, "Não foi possível obter o PDF com o comprovante de depósito do condicionamento a ser assinado.", "Problemas na Obtenção do PDF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {

                    // FileMode.Create overwrites any existing file of that name.
                    FileStream objFile = new FileStream(strDirTemp, FileMode.Create);
                    objFile.Write(objArquivoParecer, 0, objArquivoParecer.Length);
                    objFile.Close();
                    objFile = null;

                    FileStream objFile1 = new FileStream(strDirTemp1, FileMode.Create);
                    objFile1.Write(objArquivoComprovante, 0, objArquivoComprovante.Length);
                    objFile1.Close();
                    objFile1 = null;

                    this.lblStatus1.ForeColor = Color.DarkGreen;
                    this.lblStatus1.Refresh();
                    this.lblStatus2.ForeColor = Color.Red;
                    this.lblStatus2.Refresh();

                    // One PDFTools instance merges, signs, and afterwards exposes through card the
                    // certificate it signed with.
                    PDFTools.PDFTools CNV_PDFTools = new PDFTools.PDFTools(Ambiente, false);
                    CNV_PDFTools.UnirPDFs(strDirTemp, strDirTemp1, strDirTemp2);

                    this.lblStatus2.ForeColor = Color.DarkGreen;
                    this.lblStatus2.Refresh();
                    this.lblStatus3.ForeColor = Color.Red;
                    this.lblStatus3.Refresh();

                    // The signing time comes from the service through ObterDataHoraBanco, not from
                    // the workstation clock, and is passed to AssinarPDF.
                    DateTime dataAssinatura = WebServicePDF.ObterDataHoraBanco(Solicitante, Senha, this.TipoEntePublico);

                    CNV_PDFTools.AssinarPDF(
                        Ambiente,
                        strDirTemp2,
                        strDirTemp3,
                        this.imgPELDALIO80.Image,
                        3,
                        37,
                        dataAssinatura,
                        this.imgPELDALIO80.Image,
                        AssinadorDigitalPELDALIO.Properties.Settings.Default.ChancelaTodasPgs);

                    // card is read after AssinarPDF because it holds the certificate used for that
                    // signing. The signer's CPF for the permission check is taken from it.
                    objCertificado = CNV_PDFTools.card;
                    CNV_PDFTools = null;

                    // This call can throw for a corporate certificate (see ObterLinhaCPF). The
                    // catch below matches that exact message to show it under its own title.
                    string strCPFAssinante = ObterLinhaCPF(objCertificado);

                    this.lblStatus3.ForeColor = Color.DarkGreen;
                    this.lblStatus3.Refresh();

                    // The permission check needs the signer's CPF, which exists only after
                    // signing. A refused signer has therefore already produced a signed temp file;
                    // it is not uploaded and is deleted below.
                    if (WebServicePDF.VerificarPermissaoAssinaturaCondicionamento(Senha, this.TipoEntePublico, strCPFAssinante, intUFMunic)) {
                        this.lblStatus4.ForeColor = Color.Red;
                        this.lblStatus4.Refresh();
                        // The StreamReader is used only for its BaseStream. ReadToEnd copies the
                        // raw bytes, so no text decoding touches the PDF.
                        StreamReader objFileAssinado = new StreamReader(strDirTemp3);
                        byte[] arrPdfAssinado = ReadToEnd(objFileAssinado.BaseStream);
                        objFileAssinado.Close();
                        objFileAssinado = null;
                        WebServicePDF.AlterarPDFCondicionamento(Senha, this.TipoEntePublico, intUFMunic, this.intNumeroSequencial, arrPdfAssinado);
                        arrPdfAssinado = null;
                    } else {
                        MessageBox.Show(this, "Esta pessoa não possui privilégios para assinar este documento.", "Permissão de Assinatura Negada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }

                    // The cleanup below runs whether or not the upload happened. Only an exception
                    // skips it, leaving the temp files for the sweep in
                    // frmAssinadorDigital_FormClosing.
                    Thread.Sleep(500);
                    this.lblStatus5.BringToFront();
                    WebServicePDF.Abort();
                    WebServicePDF.Dispose();
                    this.lblStatus4.ForeColor = Color.DarkGreen;
                    this.lblStatus4.Refresh();
                    this.lblStatus5.ForeColor = Color.Red;
                    this.lblStatus5.Refresh();
                    this.ExcluirArquivo(strDirTemp);
                    this.ExcluirArquivo(strDirTemp1);
                    this.ExcluirArquivo(strDirTemp2);
                    this.ExcluirArquivo(strDirTemp3);
                    this.lblStatus5.ForeColor = Color.DarkGreen;
                    this.lblStatus5.Refresh();
                }
            } catch (System.Exception ex) {
                // Exceptions are told apart by exact message text. The network branch matches only
                // when the message is exactly this English text, and the corporate-certificate
                // branch matches the message thrown by ObterLinhaCPF. Anything else is shown with
                // its stack trace.
                if (ex.Message == "Unable to connect to the remote server") {
                    MessageBox.Show(this, "Não foi possível conectar com os servidores do SOLBEREN. Verifique se o seu computador encontra-se conectado a internet, caso esteja tente mais tarde.", "Problemas na Conexão", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else if (ex.Message == "Não é permitido, pelo Ministério da Saúde, a assinatura digital de documentos utilizando um cartão ou token criptográfico corporativo (e-CNPJ).") {
                    MessageBox.Show(this, ex.Message, "Certificado Corporativo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show(this, "Houve um erro durante a execução do sistema: " + ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Single-file variant of AssinarCondicionamento: one PDF from
        /// ObterArquivoCondicionamento2, no merge step (lblStatus2 is greyed out), signed from
        /// temp_N_1 into temp_N_2. The fetch, the permission check and the upload all send
        /// intMunicipio as the entity code, whatever TipoEntePublico is.
        /// </summary>
        private void AssinarCondicionamento2() {
            string strThreadIdentificador = Thread.CurrentThread.ManagedThreadId.ToString();
            string strDirTemp = strDir + "temp_" + strThreadIdentificador + "_1.pdf";
            string strDirTemp1 = strDir + "temp_" + strThreadIdentificador + "_2.pdf";
            try {
                this.lblStatus1.Text = "Obtendo Arquivos PDFs.";
                this.lblStatus2.Text = "Unificando Arquivos PDFs.";
                this.lblStatus2.ForeColor = Color.DarkGray;
                this.lblStatus3.Text = "Assinando Arquivo PDF Unificado.";
                this.lblStatus4.Text = "Gravando Arquivo PDF Assinado.";
                this.lblStatus1.Refresh();
                this.lblStatus2.Refresh();
                this.lblStatus3.Refresh();
                this.lblStatus4.Refresh();
                X509Certificate2 objCertificado = null;

                this.timer1.Enabled = false;
                this.lblStatus6.ForeColor = Color.Red;
                this.lblStatus6.Refresh();
                this.ExcluirArquivo(strDirTemp);
                this.ExcluirArquivo(strDirTemp1);

                AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF WebServicePDF = new AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF();
                if (Ambiente == "P" || Ambiente == "P_nocheck") {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Prd;
                } else {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Hml;
                }
                WebServicePDF.Timeout = -1;

                this.lblStatus6.ForeColor = Color.DarkGreen;
                this.lblStatus6.Refresh();
                this.lblStatus1.ForeColor = Color.Red;
                this.lblStatus1.Refresh();

                byte[] objArquivoParecer = WebServicePDF.ObterArquivoCondicionamento2(Senha, this.TipoEntePublico, this.intMunicipio, this.intNumeroSequencial);

                if (objArquivoParecer == null) {
                    MessageBox.Show(this, "Não foi possível obter o PDF com a declaração do condicionamento a ser assinado.", "Problemas na Obtenção do PDF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {
                    FileStream objFile = new FileStream(strDirTemp, FileMode.Create);
                    objFile.Write(objArquivoParecer, 0, objArquivoParecer.Length);
                    objFile.Close();
                    objFile = null;
                    this.lblStatus1.ForeColor = Color.DarkGreen;
                    this.lblStatus1.Refresh();
                    PDFTools.PDFTools CNV_PDFTools = new PDFTools.PDFTools(Ambiente, false);
                    this.lblStatus3.ForeColor = Color.Red;
                    this.lblStatus3.Refresh();
                    DateTime dataAssinatura = WebServicePDF.ObterDataHoraBanco(Solicitante, Senha, this.TipoEntePublico);

                    CNV_PDFTools.AssinarPDF(
                        Ambiente,
                        strDirTemp,
                        strDirTemp1,
                        this.imgPELDALIO80.Image,
                        3,
                        37,
                        dataAssinatura,
                        this.imgPELDALIO80.Image,
                        AssinadorDigitalPELDALIO.Properties.Settings.Default.ChancelaTodasPgs);

                    objCertificado = CNV_PDFTools.card;
                    CNV_PDFTools = null;

                    string strCPFAssinante = ObterLinhaCPF(objCertificado);

                    this.lblStatus3.ForeColor = Color.DarkGreen;
                    this.lblStatus3.Refresh();

                    if (WebServicePDF.VerificarPermissaoAssinaturaCondicionamento(Senha, this.TipoEntePublico, strCPFAssinante, this.intMunicipio)) {
                        this.lblStatus4.ForeColor = Color.Red;
                        this.lblStatus4.Refresh();
                        StreamReader objFileAssinado = new StreamReader(strDirTemp1);
                        byte[] arrPdfAssinado = ReadToEnd(objFileAssinado.BaseStream);
                        objFileAssinado.Close();
                        objFileAssinado = null;
                        WebServicePDF.AlterarPDFCondicionamento2(Senha, this.TipoEntePublico, this.intMunicipio, this.intNumeroSequencial, arrPdfAssinado);
                        arrPdfAssinado = null;
                    } else {
                        MessageBox.Show(this, "Esta pessoa não possui privilégios para assinar este documento.", "Permissão de Assinatura Negada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }

                    Thread.Sleep(500);
                    this.lblStatus5.BringToFront();
                    WebServicePDF.Abort();
                    WebServicePDF.Dispose();
                    this.lblStatus4.ForeColor = Color.DarkGreen;
                    this.lblStatus4.Refresh();
                    this.lblStatus5.ForeColor = Color.Red;
                    this.lblStatus5.Refresh();
                    this.ExcluirArquivo(strDirTemp);
                    this.ExcluirArquivo(strDirTemp1);
                    this.lblStatus5.ForeColor = Color.DarkGreen;
                    this.lblStatus5.Refresh();
                }
            } catch (System.Exception ex) {
                if (ex.Message == "Unable to connect to the remote server") {
                    MessageBox.Show(this, "Não foi possível conectar com os servidores do SOLBEREN. Verifique se o seu computador encontra-se conectado a internet, caso esteja tente mais tarde.", "Problemas na Conexão", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else if (ex.Message == "Não é permitido, pelo Ministério da Saúde, a assinatura digital de documentos utilizando um cartão ou token criptográfico corporativo (e-CNPJ).") {
                    MessageBox.Show(this, ex.Message, "Certificado Corporativo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show(this, "Houve um erro durante a execução do sistema: " + ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Signs the authorization identified by intProtocolo (the six-argument layout). The
        /// service returns an EntAutorizacao that holds the PDF bytes, the UF and the municipality.
        /// The method fills in the signing date, certificate expiry and signer CPF on that same
        /// object and sends them back with the signed file.
        /// </summary>
        private void AssinarAutorizacaoPDF() {
            string strThreadIdentificador = Thread.CurrentThread.ManagedThreadId.ToString();
            string strDirTemp = strDir + "temp_" + strThreadIdentificador + "_1.pdf";
            string strDirTemp1 = strDir + "temp_" + strThreadIdentificador + "_2.pdf";
            try {
                // Labels for a single-file flow; the merge step (lblStatus2) is greyed out.
                this.lblStatus1.Text = "Obtendo Arquivo PDF.";
                this.lblStatus2.ForeColor = Color.LightGray;
                this.lblStatus3.Text = "Assinando Arquivo PDF.";
                this.lblStatus4.Text = "Gravando Arquivo PDF Assinado.";
                X509Certificate2 objCertificado = null;

                this.timer1.Enabled = false;
                this.lblStatus6.ForeColor = Color.Red;
                this.lblStatus6.Refresh();
                this.ExcluirArquivo(strDirTemp);
                this.ExcluirArquivo(strDirTemp1);

                AssinadorDigitalPELDALIO.wsAssPDFSIOPS.EntAutorizacao objPDFAss = new AssinadorDigitalPELDALIO.wsAssPDFSIOPS.EntAutorizacao();

                AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF WebServicePDF = new AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF();
                if (Ambiente == "P" || Ambiente == "P_nocheck") {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Prd;
                } else {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Hml;
                }
                WebServicePDF.Timeout = -1;

                this.lblStatus6.ForeColor = Color.DarkGreen;
                this.lblStatus6.Refresh();
                this.lblStatus1.ForeColor = Color.Red;
                this.lblStatus1.Refresh();

                // A null result is treated as nothing to sign: the user is warned and no file is
                // written.
                objPDFAss = WebServicePDF.obterAutorizacao(Solicitante, Senha, this.TipoEntePublico, intProtocolo);
                if (objPDFAss == null) {
                    MessageBox.Show(this, "Não foi possível obter o PDF com a autorização a ser assinada. ", "Problemas na Obtenção do PDF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {
                    FileStream objFile = new FileStream(strDirTemp, FileMode.Create);
                    objFile.Write(objPDFAss.PDFArrayBytes, 0, objPDFAss.PDFArrayBytes.Length);
                    objFile.Close();
                    objFile = null;
                    this.lblStatus1.ForeColor = Color.DarkGreen;
                    this.lblStatus1.Refresh();
                    this.lblStatus3.ForeColor = Color.Red;
                    this.lblStatus3.Refresh();
                    // Stored on the entity so the same server time reaches both the PDF signature
                    // and AdicionarAutorizacaoPDFAssinada.
                    objPDFAss.DataAssinatura = WebServicePDF.ObterDataHoraBanco(Solicitante, Senha, this.TipoEntePublico);
                    PDFTools.PDFTools CNV_PDFTools = new PDFTools.PDFTools(Ambiente, false);
                    CNV_PDFTools.AssinarPDF(
                        Ambiente,
                        strDirTemp,
                        strDirTemp1,
                        this.imgPELDALIO80.Image,
                        3,
                        37,
                        objPDFAss.DataAssinatura,
                        this.imgPELDALIO80.Image,
                        AssinadorDigitalPELDALIO.Properties.Settings.Default.ChancelaTodasPgs);

                    objCertificado = CNV_PDFTools.card;
                    CNV_PDFTools = null;

                    // GetExpirationDateString returns the expiry as local-time text in the current
                    // culture, and DateTime.Parse reads it back in that culture. The result is the
                    // validity date sent with the upload.
                    objPDFAss.DataValidadeCertificado = DateTime.Parse(objCertificado.GetExpirationDateString());

                    objPDFAss.CPFAssinante = ObterLinhaCPF(objCertificado);

                    this.lblStatus3.ForeColor = Color.DarkGreen;
                    this.lblStatus3.Refresh();

                    // Permission is checked for this protocol and CPF, after signing, because the
                    // CPF comes from the signing certificate.
                    if (WebServicePDF.VerificarPermissaoAssinaturaAutorizacao(Solicitante, Senha, this.TipoEntePublico, intProtocolo, objPDFAss.CPFAssinante)) {
                        this.lblStatus4.ForeColor = Color.Red;
                        this.lblStatus4.Refresh();
                        StreamReader objFileAssinado = new StreamReader(strDirTemp1);
                        byte[] arrPdfAssinado = ReadToEnd(objFileAssinado.BaseStream);
                        objFileAssinado.Close();
                        objFileAssinado = null;
                        WebServicePDF.AdicionarAutorizacaoPDFAssinada(
                            Solicitante,
                            Senha,
                            this.TipoEntePublico,
                            intProtocolo,
                            objPDFAss.CPFAssinante,
                            objPDFAss.DataAssinatura,
                            objPDFAss.DataValidadeCertificado,
                            arrPdfAssinado,
                            objPDFAss.Municipio,
                            objPDFAss.UF);
                    } else {
                        MessageBox.Show(this, "Esta pessoa não possui privilégios para assinar este documento.", "Permissão de Assinatura Negada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                    Thread.Sleep(500);
                    this.lblStatus5.BringToFront();
                    WebServicePDF.Abort();
                    WebServicePDF.Dispose();
                    this.lblStatus4.ForeColor = Color.DarkGreen;
                    this.lblStatus4.Refresh();
                    this.lblStatus5.ForeColor = Color.Red;
                    this.lblStatus5.Refresh();
                    this.ExcluirArquivo(strDirTemp);
                    this.ExcluirArquivo(strDirTemp1);
                    this.lblStatus5.ForeColor = Color.DarkGreen;
                    this.lblStatus5.Refresh();
                    objPDFAss = null;
                }
            } catch (System.Exception ex) {
                if (ex.Message == "Unable to connect to the remote server") {
                    MessageBox.Show(this, "Não foi possível conectar com os servidores do SOLBEREN. Verifique se o seu computador encontra-se conectado a internet, caso esteja tente mais tarde.", "Problemas na Conexão", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else if (ex.Message == "Não é permitido, pelo Ministério da Saúde, a assinatura digital de documentos utilizando um cartão ou token criptográfico corporativo (e-CNPJ).") {
                    MessageBox.Show(this, ex.Message, "Certificado Corporativo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show(this, "Houve um erro durante a execução do sistema: " + ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Signs the transmission authorization keyed by union code, year, period and sequence
        /// number (the nine-argument layout). It follows the same download, sign, check and upload
        /// chain on temp_N_1 and temp_N_2, and the upload carries the signer CPF and the
        /// certificate expiry. Its catch has no branch for the corporate-certificate message, so
        /// that error is shown as a generic failure.
        /// </summary>
        private void AssinarAutorizacaoTransmissaoPDF() {
            string strThreadIdentificador = Thread.CurrentThread.ManagedThreadId.ToString();
            string strDirTemp = strDir + "temp_" + strThreadIdentificador + "_1.pdf";
            string strDirTemp1 = strDir + "temp_" + strThreadIdentificador + "_2.pdf";
            try {
                this.lblStatus1.Text = "Obtendo Arquivo PDF.";
                this.lblStatus2.ForeColor = Color.LightGray;
                this.lblStatus3.Text = "Assinando Arquivo PDF.";
                this.lblStatus4.Text = "Gravando Arquivo PDF Assinado.";
                X509Certificate2 objCertificado = null;

                this.timer1.Enabled = false;
                this.lblStatus6.ForeColor = Color.Red;
                this.lblStatus6.Refresh();
                this.ExcluirArquivo(strDirTemp);
                this.ExcluirArquivo(strDirTemp1);

                byte[] objArquivo = null;

                AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF WebServicePDF = new AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF();
                if (Ambiente == "P" || Ambiente == "P_nocheck") {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Prd;
                } else {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Hml;
                }
                WebServicePDF.Timeout = -1;

                this.lblStatus6.ForeColor = Color.DarkGreen;
                this.lblStatus6.Refresh();
                this.lblStatus1.ForeColor = Color.Red;
                this.lblStatus1.Refresh();

                objArquivo = WebServicePDF.obterPDFAutorizacaoTransmissao(Solicitante, Senha, this.TipoEntePublico, intCodigoUniao, intAno, intPeriodo, intNumeroSequencial);
                if (objArquivo == null) {
                    MessageBox.Show(this, "Não foi possível obter o PDF com a autorização a ser assinada. ", "Problemas na Obtenção do PDF", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {
                    FileStream objFile = new FileStream(strDirTemp, FileMode.Create);
                    objFile.Write(objArquivo, 0, objArquivo.Length);
                    objFile.Close();
                    objFile = null;
                    this.lblStatus1.ForeColor = Color.DarkGreen;
                    this.lblStatus1.Refresh();
                    this.lblStatus3.ForeColor = Color.Red;
                    this.lblStatus3.Refresh();
                    DateTime objDataAssinatura = WebServicePDF.ObterDataHoraBanco(Solicitante, Senha, this.TipoEntePublico);
                    PDFTools.PDFTools CNV_PDFTools = new PDFTools.PDFTools(Ambiente, false);
                    CNV_PDFTools.AssinarPDF(
                        Ambiente,
                        strDirTemp,
                        strDirTemp1,
                        this.imgPELDALIO80.Image,
                        2,
                        0,
                        objDataAssinatura,
                        this.imgPELDALIO80.Image,
                        AssinadorDigitalPELDALIO.Properties.Settings.Default.ChancelaTodasPgs);

                    objCertificado = CNV_PDFTools.card;

                    CNV_PDFTools = null;

                    DateTime objDataValidadeCertificado = DateTime.Parse(objCertificado.GetExpirationDateString());

                    string strCPFAssinante = ObterLinhaCPF(objCertificado);

                    this.lblStatus3.ForeColor = Color.DarkGreen;
                    this.lblStatus3.Refresh();

                    // Unlike the other checks, this one is not tied to a document key, only to
                    // requester, entity type and CPF.
                    if (WebServicePDF.VerificarPermissaoAssinaturaAutorizacaoTransmissao(Solicitante, Senha, this.TipoEntePublico, strCPFAssinante)) {
                        this.lblStatus4.ForeColor = Color.Red;
                        this.lblStatus4.Refresh();
                        StreamReader objFileAssinado = new StreamReader(strDirTemp1);
                        byte[] arrPdfAssinado = ReadToEnd(objFileAssinado.BaseStream);
                        objFileAssinado.Close();
                        objFileAssinado = null;
                        WebServicePDF.AlterarAutorizacaoTransmissao(Solicitante, Senha, this.TipoEntePublico, intCodigoUniao, intAno, intPeriodo, intNumeroSequencial, arrPdfAssinado, strCPFAssinante, objDataValidadeCertificado);
                    } else {
                        MessageBox.Show(this, "Esta pessoa não possui privilégios para assinar este documento.", "Permissão de Assinatura Negada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                    Thread.Sleep(500);
                    this.lblStatus5.BringToFront();
                    WebServicePDF.Abort();
                    WebServicePDF.Dispose();
                    this.lblStatus4.ForeColor = Color.DarkGreen;
                    this.lblStatus4.Refresh();
                    this.lblStatus5.ForeColor = Color.Red;
                    this.lblStatus5.Refresh();
                    this.ExcluirArquivo(strDirTemp);
                    this.ExcluirArquivo(strDirTemp1);
                    this.lblStatus5.ForeColor = Color.DarkGreen;
                    this.lblStatus5.Refresh();
                    objArquivo = null;
                }
            } catch (System.Exception ex) {
                if (ex.Message == "Unable to connect to the remote server") {
                    MessageBox.Show(this, "Não foi possível conectar com os servidores do SOLBEREN. Verifique se o seu computador encontra-se conectado a internet, caso esteja tente mais tarde.", "Problemas na Conexão", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show(this, "Houve um erro durante a execução do sistema: " + ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }
        
        /// <summary>
        /// Signs two documents for one transmission (the ten-argument layout): the authorization
        /// and its receipt, fetched with the same key of UF, municipality, year, period and
        /// sequence number. One PDFTools instance signs both with the same server time. Both signed
        /// files go to the service in a single AlterarAutorizacaoTransmissaoEM call, together with
        /// CPF, expiry, issuer and signing time.
        /// </summary>
        private void AssinarAutorizacaoTransmissaoPDF_EM() {
            string strThreadIdentificador = Thread.CurrentThread.ManagedThreadId.ToString();
            string strDirTemp = strDir + "temp_" + strThreadIdentificador + "_1.pdf";
            string strDirTemp1 = strDir + "temp_" + strThreadIdentificador + "_2.pdf";
            // The tempRecibo_ prefix keeps the receipt files apart from the authorization files
            // while still matching the temp*.pdf sweep at closing.
            string strDirTemp2 = strDir + "tempRecibo_" + strThreadIdentificador + "_1.pdf";
            string strDirTemp3 = strDir + "tempRecibo_" + strThreadIdentificador + "_2.pdf";

            try {
                this.lblStatus1.Text = "Obtendo Arquivos PDF.";
                this.lblStatus2.ForeColor = Color.LightGray;
                this.lblStatus3.Text = "Assinando Arquivos PDF.";
                this.lblStatus4.Text = "Gravando Arquivos PDF Assinados.";
                X509Certificate2 objCertificado = null;

                this.timer1.Enabled = false;
                this.lblStatus6.ForeColor = Color.Red;
                this.lblStatus6.Refresh();
                this.ExcluirArquivo(strDirTemp);
                this.ExcluirArquivo(strDirTemp1);
                this.ExcluirArquivo(strDirTemp2);
                this.ExcluirArquivo(strDirTemp3);

                byte[] objArquivoAutorizacaoTransmissao = null;
                byte[] objArquivoRecibo = null;

                AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF WebServicePDF = new AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF();
                if (Ambiente == "P" || Ambiente == "P_nocheck") {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Prd;
                } else {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Hml;
                }
                WebServicePDF.Timeout = -1;

                this.lblStatus6.ForeColor = Color.DarkGreen;
                this.lblStatus6.Refresh();
                this.lblStatus1.ForeColor = Color.Red;
                this.lblStatus1.Refresh();

                objArquivoAutorizacaoTransmissao = WebServicePDF.obterPDFAutorizacaoTransmissaoEM(Solicitante, Senha, this.TipoEntePublico, this.intUF, this.intMunicipio, intAno, intPeriodo, intNumeroSequencial);
                objArquivoRecibo = WebServicePDF.obterPDFRecibo(Solicitante, Senha, this.TipoEntePublico, this.intUF, this.intMunicipio, intAno, intPeriodo, intNumeroSequencial);
                // Both downloads must succeed; if either is null, neither file is written.
                if (objArquivoAutorizacaoTransmissao == null || objArquivoRecibo == null) {
                    MessageBox.Show(this, "Não foi possível obter os PDFs com a autorização e/ou o Recibo a serem assinados. ", "Problemas na Obtenção dos PDFs", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {
                    FileStream objFile = new FileStream(strDirTemp, FileMode.Create);
                    objFile.Write(objArquivoAutorizacaoTransmissao, 0, objArquivoAutorizacaoTransmissao.Length);
                    objFile.Close();
                    objFile = null;
                    FileStream objFileRecibo = new FileStream(strDirTemp2, FileMode.Create);
                    objFileRecibo.Write(objArquivoRecibo, 0, objArquivoRecibo.Length);
                    objFileRecibo.Close();
                    objFileRecibo = null;
                    this.lblStatus1.ForeColor = Color.DarkGreen;
                    this.lblStatus1.Refresh();
                    this.lblStatus3.ForeColor = Color.Red;
                    this.lblStatus3.Refresh();
                    DateTime objDataAssinatura = WebServicePDF.ObterDataHoraBanco(Solicitante, Senha, this.TipoEntePublico);
                    PDFTools.PDFTools CNV_PDFTools = new PDFTools.PDFTools(Ambiente, false);
                    CNV_PDFTools.AssinarPDF(
                        Ambiente,
                        strDirTemp,
                        strDirTemp1,
                        this.imgPELDALIO80.Image,
                        2,
                        0,
                        objDataAssinatura,
                        this.imgPELDALIO80.Image,                        
                        AssinadorDigitalPELDALIO.Properties.Settings.Default.ChancelaTodasPgs);
                    CNV_PDFTools.AssinarPDF(
                        Ambiente,
                        strDirTemp2,
                        strDirTemp3,
                        this.imgPELDALIO80.Image,
                        3,
                        0,
                        objDataAssinatura,
                        this.imgPELDALIO80.Image,
                        AssinadorDigitalPELDALIO.Properties.Settings.Default.ChancelaTodasPgs);
                    // card is read once, after both signings. The CPF, expiry and issuer all come
                    // from it, so both documents are reported under that one certificate.
                    objCertificado = CNV_PDFTools.card;
                    CNV_PDFTools = null;
                    DateTime objDataValidadeCertificado = DateTime.Parse(objCertificado.GetExpirationDateString());
                    // The issuer distinguished name, as text, is sent to the service with the
                    // upload.
                    string strEmissorCertificado = objCertificado.Issuer;
                    string strCPFAssinante = ObterLinhaCPF(objCertificado);
                    this.lblStatus3.ForeColor = Color.DarkGreen;
                    this.lblStatus3.Refresh();
                    if (WebServicePDF.VerificarPermissaoAssinaturaAutorizacaoTransmissaoEM(Solicitante, Senha, this.TipoEntePublico, strCPFAssinante, this.intUF, this.intMunicipio)) {
                        this.lblStatus4.ForeColor = Color.Red;
                        this.lblStatus4.Refresh();
                        StreamReader objFileAssinado = new StreamReader(strDirTemp1);
                        byte[] arrPdfAssinado = ReadToEnd(objFileAssinado.BaseStream);
                        objFileAssinado.Close();
                        objFileAssinado = null;
                        StreamReader objFileAssinadoRecibo = new StreamReader(strDirTemp3);
                        byte[] arrPdfAssinadoRecibo = ReadToEnd(objFileAssinadoRecibo.BaseStream);
                        objFileAssinadoRecibo.Close();
                        objFileAssinadoRecibo = null;
                        // If either signed file reads back empty, neither document is uploaded and
                        // a warning is shown; the cleanup below still runs.
                        if (arrPdfAssinado.Length == 0 || arrPdfAssinadoRecibo.Length == 0) {
                            MessageBox.Show(this, "Não foi possível obter os PDFs Assinados da autorização e/ou do Recibo. ", "Problemas na Gravação dos PDFs", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        } else {
                            WebServicePDF.AlterarAutorizacaoTransmissaoEM(Solicitante, Senha, this.TipoEntePublico, this.intUF, this.intMunicipio, intAno, intPeriodo, intNumeroSequencial, arrPdfAssinado, arrPdfAssinadoRecibo, strCPFAssinante, objDataValidadeCertificado, strEmissorCertificado, objDataAssinatura);
                        }
                    } else {
                        MessageBox.Show(this, "Esta pessoa não possui privilégios para assinar estes documentos.", "Permissão de Assinatura Negada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                    Thread.Sleep(500);
                    this.lblStatus5.BringToFront();
                    WebServicePDF.Abort();
                    WebServicePDF.Dispose();
                    this.lblStatus4.ForeColor = Color.DarkGreen;
                    this.lblStatus4.Refresh();
                    this.lblStatus5.ForeColor = Color.Red;
                    this.lblStatus5.Refresh();
                    this.ExcluirArquivo(strDirTemp);
                    this.ExcluirArquivo(strDirTemp1);
                    this.ExcluirArquivo(strDirTemp2);
                    this.ExcluirArquivo(strDirTemp3);
                    this.lblStatus5.ForeColor = Color.DarkGreen;
                    this.lblStatus5.Refresh();
                    objArquivoAutorizacaoTransmissao = null;
                    objArquivoRecibo = null;
                }
            } catch (Exception ex) {
                if (ex.Message == "Unable to connect to the remote server") {
                    MessageBox.Show(this, "Não foi possível conectar com os servidores do SOLBEREN. Verifique se o seu computador encontra-se conectado a internet, caso esteja tente mais tarde.", "Problemas na Conexão", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show(this, "Houve um erro durante a execução do sistema: " + ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Signs the single deliberation given on the command line through AssinarDocPDF on the UI
        /// thread, with the permission check on and progressBar1 for chunked uploads. The label
        /// argument can be null because the "Principal" section never uses it. AssinarDocPDF wraps
        /// its own errors, so the text shown here already carries that method's prefix.
        /// </summary>
        private void AssinarDeliberacao() {
            timer1.Enabled = false;
            try {
                this.AssinarDocPDF(Thread.CurrentThread.ManagedThreadId.ToString(), "Principal", this.intProcesso, this.intDeliberacao, true, this.progressBar1, null);
            } catch (System.Exception ex) {
                if (ex.Message == "Unable to connect to the remote server") {
                    MessageBox.Show(this, "Não foi possível conectar com os servidores do SOLBEREN. Verifique se o seu computador encontra-se conectado a internet, caso esteja tente mais tarde.", "Problemas na Conexão", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show(this, "Houve um erro durante a execução do sistema: " + ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Block mode. Fetches every deliberation number of intProcesso, signs the first on the UI
        /// thread with the permission check, then hands the rest to up to three background workers.
        /// The first signing also stores the certificate in objCertificado, so the workers reuse it
        /// and skip the permission check. Every exit path, including errors and empty results,
        /// enables timer2, which is what closes the form in this mode.
        /// </summary>
        private void AssinarDeliberacaoBloco() {
            timer1.Enabled = false;
            try {
                string[] vetBlocoDeliberacao = null;
                AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF WebServicePDF = new AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF();
                if (Ambiente == "P" || Ambiente == "P_nocheck") {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Prd;
                } else {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Hml;
                }
                WebServicePDF.Timeout = -1;
                vetBlocoDeliberacao = WebServicePDF.ObterBlocoDeliberacao(Solicitante, Senha, TipoEntePublico, intProcesso);
                // A null result and an empty array both end in a warning with timer2 enabled, so
                // the form closes through the same path as a normal run.
                if (vetBlocoDeliberacao != null) {
                    if (vetBlocoDeliberacao.Length > 0) {
                        this.pgbThreads.Minimum = 0;
                        // The bar's maximum counts every returned entry, empty strings included,
                        // while only non-empty entries are signed and counted.
                        this.pgbThreads.Maximum = vetBlocoDeliberacao.Length;
                        this.pgbThreads.Value = 0;
                        int intContRotacao = 0;
                        int intDelibPrincipal = 0;
                        // The first non-empty entry becomes the principal deliberation, then
                        // entries go to lists 1, 2, 3, 1, 2, 3 and so on. Empty entries are
                        // skipped without advancing the rotation. Example: 10, 11, empty, 12, 13,
                        // 14 gives principal 10, list 1 = 11 and 14, list 2 = 12, list 3 = 13.
                        for (int intB = 0; intB < vetBlocoDeliberacao.Length; intB++) {
                            if (vetBlocoDeliberacao[intB].Length > 0) {
                                if (intContRotacao == 0) {
                                    intDelibPrincipal = int.Parse(vetBlocoDeliberacao[intB]);

                                } else if (intContRotacao == 1) {
                                    // Lists grow one element at a time with Array.Resize, starting
                                    // from null, so a worker with no entries keeps a null list.
                                    if (vetDeliberacoes1 == null) {
                                        vetDeliberacoes1 = new string[1];
                                    } else {
                                        Array.Resize(ref vetDeliberacoes1, vetDeliberacoes1.Length + 1);
                                    }
                                    vetDeliberacoes1[vetDeliberacoes1.Length - 1] = vetBlocoDeliberacao[intB];

                                } else if (intContRotacao == 2) {
                                    if (vetDeliberacoes2 == null) {
                                        vetDeliberacoes2 = new string[1];
                                    } else {
                                        Array.Resize(ref vetDeliberacoes2, vetDeliberacoes2.Length + 1);
                                    }
                                    vetDeliberacoes2[vetDeliberacoes2.Length - 1] = vetBlocoDeliberacao[intB];

                                } else if (intContRotacao == 3) {
                                    if (vetDeliberacoes3 == null) {
                                        vetDeliberacoes3 = new string[1];
                                    } else {
                                        Array.Resize(ref vetDeliberacoes3, vetDeliberacoes3.Length + 1);
                                    }
                                    vetDeliberacoes3[vetDeliberacoes3.Length - 1] = vetBlocoDeliberacao[intB];
                                }
                                intContRotacao++;
                                // After the principal, the counter cycles through 1 to 3 and never
                                // returns to 0.
                                if (intContRotacao > 3) {
                                    intContRotacao = 1;
                                }
                            }
                        }

                        // intDelibPrincipal starts at 0, so this call also runs when no non-empty
                        // entry exists, and then asks for deliberation 0. A failure here goes to
                        // the catch below before any worker is started.
                        if (intDelibPrincipal > -1) {
                            this.AssinarDocPDF(Thread.CurrentThread.ManagedThreadId.ToString(), "1", this.intProcesso, intDelibPrincipal, true, this.pgbThread1, this.lblThread1);
                        }
                        // Counts the principal deliberation. No lock is needed yet because the
                        // workers are started only after this point.
                        this.intContProgressGeral++;
                        this.pgbThreads.Value = this.intContProgressGeral;
                        if (vetDeliberacoes1 != null && vetDeliberacoes1.Length > 0) {
                            // Workers are background threads, so they do not keep the process
                            // alive on their own; timer2 waits for them before closing the form.
                            vetThread[0] = new System.Threading.Thread(this.thread1_Tick);
                            vetThread[0].IsBackground = true;
                            vetThread[0].Start();
                        }
                        if (vetDeliberacoes2 != null && vetDeliberacoes2.Length > 0) {
                            vetThread[1] = new System.Threading.Thread(this.thread2_Tick);
                            vetThread[1].IsBackground = true;
                            vetThread[1].Start();
                        }
                        if (vetDeliberacoes3 != null && vetDeliberacoes3.Length > 0) {
                            vetThread[2] = new System.Threading.Thread(this.thread3_Tick);
                            vetThread[2].IsBackground = true;
                            vetThread[2].Start();
                        }
                        // timer2 polls every 2000 ms until none of the workers is alive.
                        this.timer2.Enabled = true;
                    } else {
                        System.Windows.Forms.MessageBox.Show(this, "Não existe Deliberação para este Processo (" + intProcesso.ToString() + "). O sistema será encerrado", "Problemas na Ontenção das Informações", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        this.timer2.Enabled = true;
                    }
                } else {
                    System.Windows.Forms.MessageBox.Show(this, "Não existe nenhuma deliberação para este Processo (" + intProcesso.ToString() + "). O sistema será encerrado", "Problemas na Ontenção das Informações", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    this.timer2.Enabled = true;
                }
            } catch (System.Exception ex) {
                // Errors from the fetch or from the principal signing arrive here before any
                // worker is started, so timer2 closes the form at its first check.
                if (ex.Message == "Unable to connect to the remote server") {
                    System.Windows.Forms.MessageBox.Show(this, "Não foi possível estabelacer conexão com o servidor PELDALIO. Verifique se a sua internet está operante e caso esteja tente mais tarde.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                } else {
                    System.Windows.Forms.MessageBox.Show(this, ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                this.timer2.Enabled = true;
            }
        }

        /// <summary>
        /// Deletes the file only when it exists. Each flow calls it before and after its work to
        /// clear its own temp names.
        /// </summary>
        private void ExcluirArquivo(string strNomeArquivo) {
            if (File.Exists(strNomeArquivo)) {
                File.Delete(strNomeArquivo);
            }
        }

        /// <summary>
        /// Deletes every file in strNomeCaminho that matches the wildcard pattern; for example,
        /// temp*.pdf covers both temp_ and tempRecibo_ files. A file that cannot be deleted throws
        /// out of the loop, and the remaining files are left in place.
        /// </summary>
        private void ExcluirArquivos(string strNomeCaminho, string strNomeArquivos) {
            string[] vetArquivos = Directory.GetFiles(strNomeCaminho, strNomeArquivos);
            if (vetArquivos != null && vetArquivos.Length > 0) {
                for (int x = 0; x < vetArquivos.Length; x++) {
                    File.Delete(vetArquivos[x]);
                }
            }
        }

        /// <summary>
        /// Signs one deliberation end to end. The UI thread and the three workers all call it,
        /// which is why every control change goes through SetControlPropertyValue. Section
        /// "Principal" reports on the step labels, and any other section reports on objLabelThread.
        /// It downloads the main PDF and the annex, merges or copies them into one file, signs it,
        /// optionally checks permission, then clears the stored signature and uploads the signed
        /// file in pieces of at most 1 MB. Errors are rethrown as new exceptions with display text.
        /// </summary>
        private void AssinarDocPDF(string strThreadIdentificador, string strThreadSecao, int intProcessoThread, int intDeliberacaoThread, bool bolVerificaPermissaoAssinatura, ProgressBar objProgressThread, Label objLabelThread) {
            // strThreadIdentificador must be unique among concurrent calls, since all four names
            // derive from it; the workers append a timestamp for that.
            string strDirTemp = strDir + "temp_" + strThreadIdentificador + "_1.pdf";
            string strDirTemp1 = strDir + "temp_" + strThreadIdentificador + "_2.pdf";
            string strDirTemp2 = strDir + "temp_" + strThreadIdentificador + "_3.pdf";
            string strDirTemp3 = strDir + "temp_" + strThreadIdentificador + "_4.pdf";

            try {
                if (strThreadSecao == "Principal") {
                    SetControlPropertyValue(this.lblStatus6, "ForeColor", Color.Red);
                } else {
                    SetControlPropertyValue(objLabelThread, "Text", "Iniciando");
                }
                this.ExcluirArquivo(strDirTemp);
                this.ExcluirArquivo(strDirTemp1);
                this.ExcluirArquivo(strDirTemp2);
                this.ExcluirArquivo(strDirTemp3);

                AssinadorDigitalPELDALIO.wsAssPDFSIOPS.EntPDFDoc objPDF = new AssinadorDigitalPELDALIO.wsAssPDFSIOPS.EntPDFDoc();
                AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF WebServicePDF = new AssinadorDigitalPELDALIO.wsAssPDFSIOPS.WebServicePDF();
                if (Ambiente == "P" || Ambiente == "P_nocheck") {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Prd;
                } else {
                    WebServicePDF.Url = AssinadorDigitalPELDALIO.Properties.Settings.Default.wsAssPDF_Hml;
                }
                WebServicePDF.Timeout = -1;

                if (strThreadSecao == "Principal") {
                    SetControlPropertyValue(this.lblStatus6, "ForeColor", Color.DarkGreen);
                    SetControlPropertyValue(this.lblStatus1, "ForeColor", Color.Red);
                } else {
                    SetControlPropertyValue(objLabelThread, "Text", "Obtendo PDFs");
                }

                objPDF = WebServicePDF.obterPDFs(Solicitante, Senha, this.TipoEntePublico, intProcessoThread, intDeliberacaoThread);

                if (objPDF != null) {
                    // A deliberation whose status is "1" is not processed: the principal section
                    // warns, while a worker skips it silently and its caller still counts it as
                    // done.
                    if (objPDF.StatusDeliberacao != "1") {


                        if (strThreadSecao == "Principal") {
                            SetControlPropertyValue(this.lblStatus1, "ForeColor", Color.DarkGreen);
                            SetControlPropertyValue(this.lblStatus2, "ForeColor", Color.Red);
                        } else {
                            SetControlPropertyValue(objLabelThread, "Text", "Unificando PDFs");
                        }

                        FileStream objFile = new FileStream(strDirTemp, FileMode.Create);
                        objFile.Write(objPDF.PDFPrincipalArrayBytes, 0, objPDF.PDFPrincipalArrayBytes.Length);
                        objFile.Close();
                        objFile = null;

                        // An empty annex is not written, so temp_N_2 exists only when there is
                        // annex content.
                        if (objPDF.PDFAnexoArrayBytes.Length > 0) {
                            FileStream objFile1 = new FileStream(strDirTemp1, FileMode.Create);
                            objFile1.Write(objPDF.PDFAnexoArrayBytes, 0, objPDF.PDFAnexoArrayBytes.Length);
                            objFile1.Close();
                            objFile1 = null;
                        }

                        // The first call builds PDFTools from the environment, and that instance
                        // supplies the certificate later read from card. Once objCertificado is
                        // set, later calls pass that certificate, so every deliberation in the run
                        // is signed with the same one.
                        PDFTools.PDFTools CNV_PDFTools;
                        if (this.objCertificado == null) {
                            CNV_PDFTools = new PDFTools.PDFTools(Ambiente, false);
                        } else {
                            CNV_PDFTools = new PDFTools.PDFTools(this.objCertificado);
                        }
                        bool bolResultUnirArquivos = false;
                        // When both parts have content they are merged. When only one does, it is
                        // copied unchanged into temp_N_3. When both are empty,
                        // bolResultUnirArquivos stays false and signing and upload are skipped
                        // without an error.
                        if (objPDF.PDFPrincipalArrayBytes.Length > 0 && objPDF.PDFAnexoArrayBytes.Length > 0) {
                            bolResultUnirArquivos = CNV_PDFTools.UnirPDFs(strDirTemp, strDirTemp1, strDirTemp2);
                        } else if (objPDF.PDFPrincipalArrayBytes.Length > 0) {
                            File.Copy(strDirTemp, strDirTemp2, true);
                            bolResultUnirArquivos = true;
                        } else if (objPDF.PDFAnexoArrayBytes.Length > 0) {
                            File.Copy(strDirTemp1, strDirTemp2, true);
                            bolResultUnirArquivos = true;
                        }

                        if (strThreadSecao == "Principal") {
                            SetControlPropertyValue(this.lblStatus2, "ForeColor", Color.DarkGreen);
                            SetControlPropertyValue(this.lblStatus3, "ForeColor", Color.Red);
                        } else {
                            SetControlPropertyValue(objLabelThread, "Text", "Assinando PDF");
                        }

                        if (bolResultUnirArquivos) {
                            objPDF.DataAssinatura = WebServicePDF.ObterDataHoraBanco(Solicitante, Senha, this.TipoEntePublico);
                            bool AssinaArquivo = true;
                            // Retry loop. AssinarPDF's result is negated at the end of each pass,
                            // so true ends the loop and false repeats it. All threads pass the
                            // same Image object; when GDI+ reports it in use elsewhere (English or
                            // Portuguese text), the flag is set to false, which after negation
                            // retries after 50 ms. Any other error propagates.
                            while (AssinaArquivo) {
                                try {
                                    AssinaArquivo = CNV_PDFTools.AssinarPDF(
                                        Ambiente,
                                        strDirTemp2,
                                        strDirTemp3,
                                        this.imgPELDALIO80.Image,
                                        2,
                                        37,
                                        objPDF.DataAssinatura,
                                        this.imgPELDALIO80.Image,
                                        AssinadorDigitalPELDALIO.Properties.Settings.Default.ChancelaTodasPgs);
                                } catch (System.Exception ex) {
                                    if (ex.Message == "Object is currently in use elsewhere." || ex.Message == "O objeto está sendo usado em outro lugar.") {
                                        AssinaArquivo = false;
                                        Thread.Sleep(50);
                                    } else {
                                        throw ex;
                                    }
                                }
                                AssinaArquivo = !AssinaArquivo;
                            }
                            // Only the first successful signing sets the shared certificate. The
                            // workers start after the principal call has returned, so in block
                            // mode it is already set when they run.
                            if (this.objCertificado == null) {
                                this.objCertificado = CNV_PDFTools.card;
                            }
                            CNV_PDFTools = null;

                            objPDF.DataValidadeCertificado = DateTime.Parse(this.objCertificado.GetExpirationDateString());

                            objPDF.CPFAssinante = ObterLinhaCPF(this.objCertificado);

                            if (strThreadSecao == "Principal") {
                                SetControlPropertyValue(this.lblStatus3, "ForeColor", Color.DarkGreen);
                                SetControlPropertyValue(this.lblStatus4, "ForeColor", Color.Red);
                            } else {
                                SetControlPropertyValue(objLabelThread, "Text", "Gravando PDF");
                            }

                            bool bolPermissaoValida = true;
                            // Workers pass false and skip this check; only the principal or
                            // single-deliberation call asks the service.
                            if (bolVerificaPermissaoAssinatura) {
                                bolPermissaoValida = WebServicePDF.VerificarPermissaoAssinaturaDeliberacao(Solicitante, Senha, this.TipoEntePublico, objPDF.Processo, objPDF.Deliberacao, objPDF.CPFAssinante);
                            }

                            if (bolPermissaoValida) {
                                StreamReader objFileAssinado = new StreamReader(strDirTemp3);
                                byte[] arrPdfAssinado = ReadToEnd(objFileAssinado.BaseStream);
                                objFileAssinado.Close();
                                objFileAssinado = null;

                                //1048576 == 1 MB em Bytes
                                int intKbsMaxRequisicao = 1048576;

                                // A signed file of 1 MB or less marks the entity with status "0"
                                // before AlterarInfoPDFs.
                                if (arrPdfAssinado.Length <= intKbsMaxRequisicao) {
                                    objPDF.PDFAssinadoArrayBytes = arrPdfAssinado;
                                    objPDF.StatusDeliberacao = "0"; //0 - Ok, 1 - Já se encontra assinada, 2 - Erro
                                }

                                // All three byte arrays are emptied before AlterarInfoPDFs, so
                                // that call carries only the entity's other fields. The signed
                                // content always goes through AdicionarFracaoPDF below.
                                objPDF.PDFPrincipalArrayBytes = new byte[] { };
                                objPDF.PDFAnexoArrayBytes = new byte[] { };
                                objPDF.PDFAssinadoArrayBytes = new byte[] { };

                                // The stored signed PDF is cleared before any fragment is sent.
                                // The fragments follow, each flagged "0" except the last, which is
                                // flagged "1".
                                WebServicePDF.LimparPDFAssinado(Solicitante, Senha, this.TipoEntePublico, objPDF.Processo, objPDF.Deliberacao);
                                WebServicePDF.AlterarInfoPDFs(Solicitante, Senha, this.TipoEntePublico, objPDF);

                                if (arrPdfAssinado.Length > intKbsMaxRequisicao) {
                                    // The piece count is the integer quotient plus one when there
                                    // is a remainder. Example: 2,500,000 bytes give 2 full pieces
                                    // and a remainder of 402,848, so 3 fragments; 2,097,152 bytes
                                    // give exactly 2.
                                    double dblTamRestanteArq = arrPdfAssinado.Length % intKbsMaxRequisicao;
                                    double dblTamIntegralArq = System.Math.Truncate((double)(arrPdfAssinado.Length / intKbsMaxRequisicao));

                                    if (dblTamRestanteArq > 0) {
                                        dblTamIntegralArq += 1;
                                    }

                                    // The thread's progress bar shows fragment x of n and is
                                    // hidden again after the upload.
                                    SetControlPropertyValue(objProgressThread, "Minimum", 0);
                                    SetControlPropertyValue(objProgressThread, "Maximum", (int)dblTamIntegralArq);
                                    SetControlPropertyValue(objProgressThread, "Value", 0);
                                    SetControlPropertyValue(objProgressThread, "Style", ProgressBarStyle.Blocks);
                                    SetControlPropertyValue(objProgressThread, "Visible", true);

                                    string strIndFimRegistro = "0";
                                    for (int x = 1; x <= (int)dblTamIntegralArq; x++) {
                                        SetControlPropertyValue(objProgressThread, "Value", x);
                                        if (x == (int)dblTamIntegralArq) {
                                            strIndFimRegistro = "1";
                                        }

                                        byte[] vetPDFFracionado = ObterFracaoPDF(arrPdfAssinado, intKbsMaxRequisicao, x);

                                        WebServicePDF.AdicionarFracaoPDF(Solicitante, Senha, this.TipoEntePublico, objPDF.Processo, objPDF.Deliberacao, vetPDFFracionado, strIndFimRegistro);

                                        vetPDFFracionado = null;
                                    }

                                    strIndFimRegistro = null;
                                } else {
                                    // A file of up to 1 MB is sent as one fragment with the end
                                    // flag set. ObterFracaoPDF with a piece size equal to the
                                    // length returns the whole array.
                                    byte[] vetPDFFracionado = ObterFracaoPDF(arrPdfAssinado, arrPdfAssinado.Length, 1);

                                    WebServicePDF.AdicionarFracaoPDF(Solicitante, Senha, this.TipoEntePublico, objPDF.Processo, objPDF.Deliberacao, vetPDFFracionado, "1");

                                    vetPDFFracionado = null;
                                }
                            } else {
                                // Thrown inside the try, so the catch below rewraps it with the
                                // generic error prefix.
                                throw new System.Exception("Esta pessoa não possui privilégios para assinar este documento.");
                            }

                            Thread.Sleep(500);

                            SetControlPropertyValue(objProgressThread, "Visible", false);

                            if (strThreadSecao == "Principal") {
                                SetControlPropertyValue(this.lblStatus4, "ForeColor", Color.DarkGreen);
                                SetControlPropertyValue(this.lblStatus5, "ForeColor", Color.Red);
                            } else {
                                SetControlPropertyValue(objLabelThread, "Text", "Excluindo Temporários");
                            }

                            WebServicePDF.Abort();
                            WebServicePDF.Dispose();

                            if (strThreadSecao == "Principal") {
                                SetControlPropertyValue(this.lblStatus5, "ForeColor", Color.DarkGreen);
                            } else {
                                SetControlPropertyValue(objLabelThread, "Text", "");
                            }
                        }
                    } else {
                        if (strThreadSecao == "Principal") {
                            MessageBox.Show(this, "A deliberação selecionada já encontra-se devidamente assinada.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        }
                    }
                    objPDF = null;
                } else {
                    // On a worker thread InvokeRequired is true and the box is shown without an
                    // owner, which avoids touching the form from that thread.
                    MessageBox.Show(this.InvokeRequired ? null : this, "O processo/deliberação (" + intProcessoThread.ToString() + "/" + intDeliberacaoThread.ToString() + ") não pôde ser encontrado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            } catch (System.Exception ex) {
                // Errors are rethrown as new exceptions whose message is the text the callers
                // display. The original exception object and its type are not kept.
                if (ex.Message == "Unable to connect to the remote server") {
                    throw new System.Exception("Não foi possível conectar com os servidores do SOLBEREN. Verifique se o seu computador encontra-se conectado a internet, caso esteja tente mais tarde.");
                } else {
                    throw new System.Exception("Houve um erro durante a execução do sistema: " + ex.Message + " " + ex.StackTrace);
                }
            } finally {
                // Runs after success, skip and failure alike, so each call ends with its four temp
                // files removed unless a delete itself fails.
                this.ExcluirArquivo(strDirTemp);
                this.ExcluirArquivo(strDirTemp1);
                this.ExcluirArquivo(strDirTemp2);
                this.ExcluirArquivo(strDirTemp3);
            }
        }

        /// <summary>
        /// Reads the whole stream into an array of exact size. It starts from position 0 when the
        /// stream can seek and restores the original position afterwards. The buffer starts at 4096
        /// bytes, and when it fills, one extra byte is probed; if that byte exists, the buffer
        /// doubles. Example: a 5000-byte file fills 4096 bytes, the probe moves byte 4097 into an
        /// 8192-byte buffer, later reads reach 5000, and a 5000-byte copy is returned.
        /// </summary>
        private static byte[] ReadToEnd(System.IO.Stream stream) {
            long originalPosition = 0;
            if (stream.CanSeek) {
                originalPosition = stream.Position;
                stream.Position = 0;
            }

            try {
                byte[] readBuffer = new byte[4096];

                int totalBytesRead = 0;
                int bytesRead;
                // Read may return fewer bytes than requested, so the offset advances by the count
                // actually read.
                while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0) {
                    totalBytesRead += bytesRead;

                    // A full buffer does not show whether the stream has ended, hence the one-byte
                    // probe. On -1 the next Read is asked for 0 bytes, returns 0, and the loop
                    // ends.
                    if (totalBytesRead == readBuffer.Length) {
                        int nextByte = stream.ReadByte();
                        if (nextByte != -1) {
                            byte[] temp = new byte[readBuffer.Length * 2];
                            Buffer.BlockCopy(readBuffer, 0, temp, 0, readBuffer.Length);
                            Buffer.SetByte(temp, totalBytesRead, (byte)nextByte);
                            readBuffer = temp;
                            totalBytesRead++;
                        }
                    }
                }

                byte[] buffer = readBuffer;
                // The array is trimmed only when needed; an exactly full buffer, such as for a
                // 4096-byte stream, is returned as is.
                if (readBuffer.Length != totalBytesRead) {
                    buffer = new byte[totalBytesRead];
                    Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalBytesRead);
                }
                return buffer;
            } finally {
                if (stream.CanSeek) {
                    stream.Position = originalPosition;
                }
            }
        }

        /// <summary>
        /// Returns fragment number intFracaoDesejada, counted from 1, of vetPDF split into pieces
        /// of intTamanhoMaxPacoteEnvio bytes. Fragments up to the number of whole pieces are full
        /// size, and the fragment after them holds the remainder. Example with 2,500,000 bytes and
        /// 1,048,576: fragment 1 copies bytes 0 to 1,048,575, and fragment 3 starts at 2,097,152
        /// and holds 402,848 bytes.
        /// </summary>
        private byte[] ObterFracaoPDF(byte[] vetPDF, int intTamanhoMaxPacoteEnvio, int intFracaoDesejada) {
            byte[] vetRetorno = new byte[] { };

            double dblTamRestanteArq = vetPDF.Length % intTamanhoMaxPacoteEnvio;
            double dblTamIntegralArq = System.Math.Truncate((double)(vetPDF.Length / intTamanhoMaxPacoteEnvio));

            // Start index of the fragment: (n - 1) times the piece size.
            int intPosicaoArray = (intTamanhoMaxPacoteEnvio * intFracaoDesejada) - intTamanhoMaxPacoteEnvio;
            int deslocamento = -1;
            // For the fragment after the whole pieces, the end index is the array length and the
            // fragment size is the remainder.
            if (intFracaoDesejada > dblTamIntegralArq) {
                deslocamento = ((int)dblTamIntegralArq * intTamanhoMaxPacoteEnvio) + (int)dblTamRestanteArq;
                vetRetorno = new byte[(int)dblTamRestanteArq];
            } else {
                deslocamento = intFracaoDesejada * intTamanhoMaxPacoteEnvio;
                vetRetorno = new byte[intTamanhoMaxPacoteEnvio];
            }

            int k = -1;
            for (int i = intPosicaoArray; i < deslocamento; i++) {
                k++;
                vetRetorno[k] = vetPDF[i];
            }

            return vetRetorno;
        }

        protected string ObterLinhaCPF(X509Certificate2 objCertificate) {
            string strRetorno = "";
            foreach (System.Security.Cryptography.X509Certificates.X509Extension extension in objCertificate.Extensions) {
                if (extension.Oid.Value == "2.5.29.17") {
                    strRetorno = extension.Format(true);
                    // The label replacement runs before spaces are stripped, because the text it
                    // searches for contains the newline and indentation produced by Format(true).
                    if (strRetorno.IndexOf("Outro Nome:\n     ICP-Brasil Pessoa Fisica=") > -1) {
                        strRetorno = strRetorno.Replace("Outro Nome:\n     ICP-Brasil Pessoa Fisica=", "Outro Nome:\n     2.16.76.1.3.1=");
                    }
                    // Rewrites the hexadecimal form of the entry, when the text shows it that way,
                    // into the same dotted marker. The captured digit keeps .1 and .4 apart.
                    strRetorno = System.Text.RegularExpressions.Regex.Replace(strRetorno, "0605604C01030([14])A0[0-9A-F]{2}", "2.16.76.1.3.$1=");
                    strRetorno = strRetorno.Replace(" ", "");
                    if (strRetorno.IndexOf("2.16.76.1.3.1") > -1) {
                        // Takes 22 characters starting 35 characters after the start of the marker
                        // in the space-free text; the slice is halved below.
                        strRetorno = strRetorno.Substring(strRetorno.IndexOf("2.16.76.1.3.1") + 35, 22);
                    } else if (strRetorno.IndexOf("2.16.76.1.3.4") > -1) {
                        throw new System.Exception("Não é permitido, pelo Ministério da Saúde, a assinatura digital de documentos utilizando um cartão ou token criptográfico corporativo (e-CNPJ).");
                    }
                    string strRetornoAux = "";
                    // Keeps the characters at even positions, since IEEERemainder(x, 2) is 0 for
                    // even x and ±1 for odd x. Example: a1b2c3 becomes abc, so a 22-character
                    // slice becomes 11 characters.
                    for (int x = 0; x < strRetorno.Length; x++) {
                        if (System.Math.IEEERemainder(x, 2) == 0) {
                            strRetornoAux += strRetorno.Substring(x, 1);
                        }
                    }
                    strRetorno = strRetornoAux;
                }
            }
            return strRetorno;
        }

        /// <summary>
        /// Worker 1. Signs each deliberation of vetDeliberacoes1 in order through AssinarDocPDF,
        /// with its own bar and label and no permission check. Before each item it checks its stop
        /// marker. When its list is done it sets that marker, and on any error it sets all three so
        /// the other workers stop before their next item. Errors are shown in a message box with no
        /// owner because this runs off the UI thread.
        /// </summary>
        private void thread1_Tick() {
            try {
                if (vetDeliberacoes1 != null && vetDeliberacoes1.Length > 0) {
                    for (int intB = 0; intB < vetDeliberacoes1.Length; intB++) {
                        if (intMarcadorDeliberacaoBloco1 != 1000) {
                            // The time of day to the millisecond (HHmmssfff) is appended to the
                            // thread id so each call gets its own temp names. Example: thread 7 at
                            // 14:03:09.045 uses temp_7_140309045_1.pdf.
                            string strThreadIdentificadorTempo = DateTime.Now.Hour.ToString().PadLeft(2, '0');
                            strThreadIdentificadorTempo += DateTime.Now.Minute.ToString().PadLeft(2, '0');
                            strThreadIdentificadorTempo += DateTime.Now.Second.ToString().PadLeft(2, '0');
                            strThreadIdentificadorTempo += DateTime.Now.Millisecond.ToString().PadLeft(3, '0');

                            this.AssinarDocPDF(Thread.CurrentThread.ManagedThreadId.ToString() + "_" + strThreadIdentificadorTempo, "1", this.intProcesso, Int32.Parse(vetDeliberacoes1[intB]), false, this.pgbThread1, this.lblThread1);
                            // The shared counter is incremented under the lock. Every finished
                            // call counts, including already-signed deliberations that were
                            // skipped.
                            lock (this.objBloqueioProgressGeral) {
                                this.intContProgressGeral++;
                                SetControlPropertyValue(this.pgbThreads, "Value", this.intContProgressGeral);
                            }
                        } else {
                            // Setting the index to the list length ends the for loop once a stop
                            // has been requested.
                            intB = vetDeliberacoes1.Length;
                        }
                    }
                }
                intMarcadorDeliberacaoBloco1 = 1000;
            } catch (System.Exception ex) {
                intMarcadorDeliberacaoBloco1 = 1000;
                intMarcadorDeliberacaoBloco2 = 1000;
                intMarcadorDeliberacaoBloco3 = 1000;
                System.Windows.Forms.MessageBox.Show(ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Worker 2, identical to thread1_Tick but for vetDeliberacoes2, pgbThread2, lblThread2 and
        /// its own marker.
        /// </summary>
        private void thread2_Tick() {
            try {
                if (vetDeliberacoes2 != null && vetDeliberacoes2.Length > 0) {
                    for (int intB = 0; intB < vetDeliberacoes2.Length; intB++) {
                        if (intMarcadorDeliberacaoBloco2 != 1000) {
                            string strThreadIdentificadorTempo = DateTime.Now.Hour.ToString().PadLeft(2, '0');
                            strThreadIdentificadorTempo += DateTime.Now.Minute.ToString().PadLeft(2, '0');
                            strThreadIdentificadorTempo += DateTime.Now.Second.ToString().PadLeft(2, '0');
                            strThreadIdentificadorTempo += DateTime.Now.Millisecond.ToString().PadLeft(3, '0');

                            this.AssinarDocPDF(Thread.CurrentThread.ManagedThreadId.ToString() + "_" + strThreadIdentificadorTempo, "2", this.intProcesso, Int32.Parse(vetDeliberacoes2[intB]), false, this.pgbThread2, this.lblThread2);
                            lock (this.objBloqueioProgressGeral) {
                                this.intContProgressGeral++;
                                SetControlPropertyValue(this.pgbThreads, "Value", this.intContProgressGeral);
                            }
                        } else {
                            intB = vetDeliberacoes2.Length;
                        }
                    }
                }
                intMarcadorDeliberacaoBloco2 = 1000;
            } catch (System.Exception ex) {
                intMarcadorDeliberacaoBloco1 = 1000;
                intMarcadorDeliberacaoBloco2 = 1000;
                intMarcadorDeliberacaoBloco3 = 1000;
                System.Windows.Forms.MessageBox.Show(ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Worker 3, identical to thread1_Tick but for vetDeliberacoes3, pgbThread3, lblThread3 and
        /// its own marker.
        /// </summary>
        private void thread3_Tick() {
            try {
                if (vetDeliberacoes3 != null && vetDeliberacoes3.Length > 0) {
                    for (int intB = 0; intB < vetDeliberacoes3.Length; intB++) {
                        if (intMarcadorDeliberacaoBloco3 != 1000) {
                            string strThreadIdentificadorTempo = DateTime.Now.Hour.ToString().PadLeft(2, '0');
                            strThreadIdentificadorTempo += DateTime.Now.Minute.ToString().PadLeft(2, '0');
                            strThreadIdentificadorTempo += DateTime.Now.Second.ToString().PadLeft(2, '0');
                            strThreadIdentificadorTempo += DateTime.Now.Millisecond.ToString().PadLeft(3, '0');

                            this.AssinarDocPDF(Thread.CurrentThread.ManagedThreadId.ToString() + "_" + strThreadIdentificadorTempo, "3", this.intProcesso, Int32.Parse(vetDeliberacoes3[intB]), false, this.pgbThread3, this.lblThread3);
                            lock (this.objBloqueioProgressGeral) {
                                this.intContProgressGeral++;
                                SetControlPropertyValue(this.pgbThreads, "Value", this.intContProgressGeral);
                            }
                        } else {
                            intB = vetDeliberacoes3.Length;
                        }
                    }
                }
                intMarcadorDeliberacaoBloco3 = 1000;
            } catch (System.Exception ex) {
                intMarcadorDeliberacaoBloco1 = 1000;
                intMarcadorDeliberacaoBloco2 = 1000;
                intMarcadorDeliberacaoBloco3 = 1000;
                System.Windows.Forms.MessageBox.Show(ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Sets a property on a control from any thread. Off the UI thread it calls itself again
        /// through Control.Invoke, which blocks the caller until the UI thread has applied the
        /// value. On the UI thread it finds the property by case-insensitive name through
        /// reflection and sets it. An unknown name does nothing, and a rejected value, such as a
        /// progress Value outside Minimum to Maximum, is shown in a message box instead of
        /// propagating.
        /// </summary>
        private void SetControlPropertyValue(Control oControl, string propName, object propValue) {
            try {
                if (oControl.InvokeRequired) {
                    SetControlValueCallback d = new SetControlValueCallback(SetControlPropertyValue);
                    oControl.Invoke(d, new object[] { oControl, propName, propValue });
                } else {
                    Type t = oControl.GetType();
                    System.Reflection.PropertyInfo[] props = t.GetProperties();
                    foreach (System.Reflection.PropertyInfo p in props) {
                        if (p.Name.ToUpper() == propName.ToUpper()) {
                            p.SetValue(oControl, propValue, null);
                        }
                    }
                }
            } catch (System.Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message + " " + ex.StackTrace, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Polls the workers every 2000 ms, with the timer off during the check so ticks cannot
        /// pile up. When no slot holds a live thread (null slots count as finished), the lists and
        /// the thread array are dropped and the form closes. Otherwise the timer is re-armed.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e) {
            timer2.Enabled = false;
            bool bEncerraProcesso = true;
            if (vetThread != null && vetThread.Length > 0) {
                for (int x = 0; x < vetThread.Length; x++) {
                    if (vetThread[x] != null && vetThread[x].IsAlive) {
                        bEncerraProcesso = false;
                    }
                }
            }
            if (bEncerraProcesso) {
                vetThread = null;
                vetDeliberacoes1 = null;
                vetDeliberacoes2 = null;
                vetDeliberacoes3 = null;
                GC.Collect();
                this.Close();
            } else {
                timer2.Enabled = true;
            }
        }

        /// <summary>
        /// Final sweep of every temp*.pdf in the executable directory. It removes files left behind
        /// when a flow ended with an exception before its own cleanup.
        /// </summary>
        private void frmAssinadorDigital_FormClosing(object sender, FormClosingEventArgs e) {
            this.ExcluirArquivos(this.strDir, "temp*.pdf");
        }
    }
}
