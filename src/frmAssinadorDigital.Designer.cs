namespace AssinadorDigitalPELDALIO {
    partial class frmAssinadorDigital {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssinadorDigital));
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imgPELDALIO = new System.Windows.Forms.PictureBox();
            this.imgPELDALIO80 = new System.Windows.Forms.PictureBox();
            this.pnlPrincipal = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblStatus6 = new System.Windows.Forms.Label();
            this.lblStatus5 = new System.Windows.Forms.Label();
            this.lblStatus4 = new System.Windows.Forms.Label();
            this.lblStatus3 = new System.Windows.Forms.Label();
            this.lblStatus2 = new System.Windows.Forms.Label();
            this.lblStatus1 = new System.Windows.Forms.Label();
            this.pnlBloco = new System.Windows.Forms.Panel();
            this.lblProcessamentoTotal = new System.Windows.Forms.Label();
            this.pgbThreads = new System.Windows.Forms.ProgressBar();
            this.lblThread2 = new System.Windows.Forms.Label();
            this.lblThread3 = new System.Windows.Forms.Label();
            this.lblThread1 = new System.Windows.Forms.Label();
            this.pgbThread3 = new System.Windows.Forms.ProgressBar();
            this.pgbThread2 = new System.Windows.Forms.ProgressBar();
            this.pgbThread1 = new System.Windows.Forms.ProgressBar();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.lblVersao = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imgPELDALIO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPELDALIO80)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlBloco.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(12, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(305, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Por Favor Aguarde...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // imgPELDALIO
            // 
            this.imgPELDALIO.BackColor = System.Drawing.Color.Transparent;
            this.imgPELDALIO.Image = global::AssinadorDigitalPELDALIO.Properties.Resources.PELDALIO;
            this.imgPELDALIO.Location = new System.Drawing.Point(100, 4);
            this.imgPELDALIO.Name = "imgPELDALIO";
            this.imgPELDALIO.Size = new System.Drawing.Size(128, 29);
            this.imgPELDALIO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgPELDALIO.TabIndex = 8;
            this.imgPELDALIO.TabStop = false;
            // 
            // imgPELDALIO80
            // 
            this.imgPELDALIO80.Image = global::AssinadorDigitalPELDALIO.Properties.Resources.PELDALIO_80;
            this.imgPELDALIO80.Location = new System.Drawing.Point(234, 4);
            this.imgPELDALIO80.Name = "imgPELDALIO80";
            this.imgPELDALIO80.Size = new System.Drawing.Size(33, 29);
            this.imgPELDALIO80.TabIndex = 9;
            this.imgPELDALIO80.TabStop = false;
            this.imgPELDALIO80.Visible = false;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.BackColor = System.Drawing.Color.Transparent;
            this.pnlPrincipal.Controls.Add(this.progressBar1);
            this.pnlPrincipal.Controls.Add(this.lblStatus6);
            this.pnlPrincipal.Controls.Add(this.lblStatus5);
            this.pnlPrincipal.Controls.Add(this.lblStatus4);
            this.pnlPrincipal.Controls.Add(this.lblStatus3);
            this.pnlPrincipal.Controls.Add(this.lblStatus2);
            this.pnlPrincipal.Controls.Add(this.lblStatus1);
            this.pnlPrincipal.Location = new System.Drawing.Point(2, 60);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(323, 123);
            this.pnlPrincipal.TabIndex = 11;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(31, 99);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(262, 19);
            this.progressBar1.TabIndex = 24;
            this.progressBar1.Visible = false;
            // 
            // lblStatus6
            // 
            this.lblStatus6.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblStatus6.Location = new System.Drawing.Point(9, 4);
            this.lblStatus6.Name = "lblStatus6";
            this.lblStatus6.Size = new System.Drawing.Size(305, 14);
            this.lblStatus6.TabIndex = 22;
            this.lblStatus6.Text = "Preparando Componentes.";
            this.lblStatus6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStatus5
            // 
            this.lblStatus5.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblStatus5.Location = new System.Drawing.Point(9, 104);
            this.lblStatus5.Name = "lblStatus5";
            this.lblStatus5.Size = new System.Drawing.Size(305, 14);
            this.lblStatus5.TabIndex = 20;
            this.lblStatus5.Text = "Excluindo Arquivos temporários.";
            this.lblStatus5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStatus4
            // 
            this.lblStatus4.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblStatus4.Location = new System.Drawing.Point(9, 84);
            this.lblStatus4.Name = "lblStatus4";
            this.lblStatus4.Size = new System.Drawing.Size(305, 14);
            this.lblStatus4.TabIndex = 18;
            this.lblStatus4.Text = "Gravando Arquivo PDF Unificado e Assinado.";
            this.lblStatus4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStatus3
            // 
            this.lblStatus3.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblStatus3.Location = new System.Drawing.Point(9, 64);
            this.lblStatus3.Name = "lblStatus3";
            this.lblStatus3.Size = new System.Drawing.Size(305, 14);
            this.lblStatus3.TabIndex = 16;
            this.lblStatus3.Text = "Assinando Arquivo PDF Unificado.";
            this.lblStatus3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStatus2
            // 
            this.lblStatus2.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblStatus2.Location = new System.Drawing.Point(9, 44);
            this.lblStatus2.Name = "lblStatus2";
            this.lblStatus2.Size = new System.Drawing.Size(305, 14);
            this.lblStatus2.TabIndex = 14;
            this.lblStatus2.Text = "Unificando Arquivos PDFs.";
            this.lblStatus2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStatus1
            // 
            this.lblStatus1.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblStatus1.Location = new System.Drawing.Point(9, 24);
            this.lblStatus1.Name = "lblStatus1";
            this.lblStatus1.Size = new System.Drawing.Size(305, 14);
            this.lblStatus1.TabIndex = 12;
            this.lblStatus1.Text = "Obtendo Arquivos PDFs.";
            this.lblStatus1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlBloco
            // 
            this.pnlBloco.BackColor = System.Drawing.Color.Transparent;
            this.pnlBloco.Controls.Add(this.lblProcessamentoTotal);
            this.pnlBloco.Controls.Add(this.pgbThreads);
            this.pnlBloco.Controls.Add(this.lblThread2);
            this.pnlBloco.Controls.Add(this.lblThread3);
            this.pnlBloco.Controls.Add(this.lblThread1);
            this.pnlBloco.Controls.Add(this.pgbThread3);
            this.pnlBloco.Controls.Add(this.pgbThread2);
            this.pnlBloco.Controls.Add(this.pgbThread1);
            this.pnlBloco.Location = new System.Drawing.Point(335, 60);
            this.pnlBloco.Name = "pnlBloco";
            this.pnlBloco.Size = new System.Drawing.Size(323, 123);
            this.pnlBloco.TabIndex = 12;
            // 
            // lblProcessamentoTotal
            // 
            this.lblProcessamentoTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblProcessamentoTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessamentoTotal.ForeColor = System.Drawing.Color.Black;
            this.lblProcessamentoTotal.Location = new System.Drawing.Point(11, 79);
            this.lblProcessamentoTotal.Name = "lblProcessamentoTotal";
            this.lblProcessamentoTotal.Size = new System.Drawing.Size(300, 14);
            this.lblProcessamentoTotal.TabIndex = 20;
            this.lblProcessamentoTotal.Text = "Processamento Geral";
            this.lblProcessamentoTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pgbThreads
            // 
            this.pgbThreads.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pgbThreads.Location = new System.Drawing.Point(12, 96);
            this.pgbThreads.Name = "pgbThreads";
            this.pgbThreads.Size = new System.Drawing.Size(300, 16);
            this.pgbThreads.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbThreads.TabIndex = 19;
            // 
            // lblThread2
            // 
            this.lblThread2.BackColor = System.Drawing.Color.Transparent;
            this.lblThread2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThread2.ForeColor = System.Drawing.Color.Black;
            this.lblThread2.Location = new System.Drawing.Point(3, 28);
            this.lblThread2.Name = "lblThread2";
            this.lblThread2.Size = new System.Drawing.Size(109, 14);
            this.lblThread2.TabIndex = 18;
            this.lblThread2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblThread3
            // 
            this.lblThread3.BackColor = System.Drawing.Color.Transparent;
            this.lblThread3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThread3.ForeColor = System.Drawing.Color.Black;
            this.lblThread3.Location = new System.Drawing.Point(3, 52);
            this.lblThread3.Name = "lblThread3";
            this.lblThread3.Size = new System.Drawing.Size(109, 14);
            this.lblThread3.TabIndex = 17;
            this.lblThread3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblThread1
            // 
            this.lblThread1.BackColor = System.Drawing.Color.Transparent;
            this.lblThread1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThread1.ForeColor = System.Drawing.Color.Black;
            this.lblThread1.Location = new System.Drawing.Point(3, 6);
            this.lblThread1.Name = "lblThread1";
            this.lblThread1.Size = new System.Drawing.Size(109, 14);
            this.lblThread1.TabIndex = 16;
            this.lblThread1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pgbThread3
            // 
            this.pgbThread3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pgbThread3.Location = new System.Drawing.Point(114, 50);
            this.pgbThread3.Name = "pgbThread3";
            this.pgbThread3.Size = new System.Drawing.Size(200, 16);
            this.pgbThread3.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbThread3.TabIndex = 2;
            this.pgbThread3.Visible = false;
            // 
            // pgbThread2
            // 
            this.pgbThread2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pgbThread2.Location = new System.Drawing.Point(114, 28);
            this.pgbThread2.Name = "pgbThread2";
            this.pgbThread2.Size = new System.Drawing.Size(200, 16);
            this.pgbThread2.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbThread2.TabIndex = 1;
            this.pgbThread2.Visible = false;
            // 
            // pgbThread1
            // 
            this.pgbThread1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pgbThread1.Location = new System.Drawing.Point(114, 6);
            this.pgbThread1.Name = "pgbThread1";
            this.pgbThread1.Size = new System.Drawing.Size(200, 16);
            this.pgbThread1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbThread1.TabIndex = 0;
            this.pgbThread1.Visible = false;
            // 
            // timer2
            // 
            this.timer2.Interval = 2000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // lblVersao
            // 
            this.lblVersao.BackColor = System.Drawing.Color.Transparent;
            this.lblVersao.Location = new System.Drawing.Point(225, 1);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(100, 15);
            this.lblVersao.TabIndex = 13;
            this.lblVersao.Text = "*";
            this.lblVersao.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // frmAssinadorDigital
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::AssinadorDigitalPELDALIO.Properties.Resources.SUS;
            this.ClientSize = new System.Drawing.Size(662, 184);
            this.ControlBox = false;
            this.Controls.Add(this.pnlBloco);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.imgPELDALIO80);
            this.Controls.Add(this.imgPELDALIO);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblVersao);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAssinadorDigital";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAssinadorDigital_FormClosing);
            this.Load += new System.EventHandler(this.frmAssinadorDigital_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgPELDALIO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPELDALIO80)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlBloco.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox imgPELDALIO;
        private System.Windows.Forms.PictureBox imgPELDALIO80;
        private System.Windows.Forms.Panel pnlPrincipal;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblStatus6;
        private System.Windows.Forms.Label lblStatus5;
        private System.Windows.Forms.Label lblStatus4;
        private System.Windows.Forms.Label lblStatus3;
        private System.Windows.Forms.Label lblStatus2;
        private System.Windows.Forms.Label lblStatus1;
        private System.Windows.Forms.Panel pnlBloco;
        private System.Windows.Forms.Label lblProcessamentoTotal;
        private System.Windows.Forms.ProgressBar pgbThreads;
        private System.Windows.Forms.Label lblThread2;
        private System.Windows.Forms.Label lblThread3;
        private System.Windows.Forms.Label lblThread1;
        private System.Windows.Forms.ProgressBar pgbThread3;
        private System.Windows.Forms.ProgressBar pgbThread2;
        private System.Windows.Forms.ProgressBar pgbThread1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label lblVersao;
    }
}
