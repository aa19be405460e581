namespace GUICliente
{
    partial class FormClient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClient));
            this.btnOn = new System.Windows.Forms.Button();
            this.btnOff = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnGerarGraficoDownload = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnGerarGraficoUpload = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txbIP = new System.Windows.Forms.TextBox();
            this.txbPorta = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNumeroPacotesPerdidosUpload = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTempoEstimadoUpload = new System.Windows.Forms.Label();
            this.lblTempoEstimado = new System.Windows.Forms.Label();
            this.btnPausarUpload = new System.Windows.Forms.Button();
            this.btnReiniciarUpload = new System.Windows.Forms.Button();
            this.btnStopUpload = new System.Windows.Forms.Button();
            this.btnPlayUpload = new System.Windows.Forms.Button();
            this.progressBarUpload = new System.Windows.Forms.ProgressBar();
            this.lblNomeDoArquivoUpload = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblLabelDownload = new System.Windows.Forms.Label();
            this.lblPacotesPerdidosDownload = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTempoEstimadoDownload = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnPauseDownload = new System.Windows.Forms.Button();
            this.btnReiniciarDownload = new System.Windows.Forms.Button();
            this.btnStopDownload = new System.Windows.Forms.Button();
            this.btnPlayDownload = new System.Windows.Forms.Button();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.lblNomeDoArquivoDownload = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOn
            // 
            this.btnOn.Location = new System.Drawing.Point(338, 12);
            this.btnOn.Name = "btnOn";
            this.btnOn.Size = new System.Drawing.Size(75, 23);
            this.btnOn.TabIndex = 2;
            this.btnOn.Text = "ON";
            this.btnOn.UseVisualStyleBackColor = true;
            this.btnOn.Click += new System.EventHandler(this.btnOn_Click);
            // 
            // btnOff
            // 
            this.btnOff.Location = new System.Drawing.Point(445, 12);
            this.btnOff.Name = "btnOff";
            this.btnOff.Size = new System.Drawing.Size(75, 23);
            this.btnOff.TabIndex = 3;
            this.btnOff.Text = "OFF";
            this.btnOff.UseVisualStyleBackColor = true;
            this.btnOff.Click += new System.EventHandler(this.btnOff_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(93, 228);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(98, 23);
            this.btnDownload.TabIndex = 4;
            this.btnDownload.Text = "DOWNLOAD";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnGerarGraficoDownload
            // 
            this.btnGerarGraficoDownload.Location = new System.Drawing.Point(26, 260);
            this.btnGerarGraficoDownload.Name = "btnGerarGraficoDownload";
            this.btnGerarGraficoDownload.Size = new System.Drawing.Size(240, 23);
            this.btnGerarGraficoDownload.TabIndex = 5;
            this.btnGerarGraficoDownload.Text = "Gerar Gráfico de Transferência do Download";
            this.btnGerarGraficoDownload.UseVisualStyleBackColor = true;
            this.btnGerarGraficoDownload.Click += new System.EventHandler(this.btnGerarGraficoDownload_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(416, 228);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.TabIndex = 6;
            this.btnUpload.Text = "UPLOAD";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnGerarGraficoUpload
            // 
            this.btnGerarGraficoUpload.Location = new System.Drawing.Point(337, 260);
            this.btnGerarGraficoUpload.Name = "btnGerarGraficoUpload";
            this.btnGerarGraficoUpload.Size = new System.Drawing.Size(219, 23);
            this.btnGerarGraficoUpload.TabIndex = 7;
            this.btnGerarGraficoUpload.Text = "Gerar Gráfico de Transferência do Upload";
            this.btnGerarGraficoUpload.UseVisualStyleBackColor = true;
            this.btnGerarGraficoUpload.Click += new System.EventHandler(this.btnGerarGraficoUpload_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "IP :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(191, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Porta :";
            // 
            // txbIP
            // 
            this.txbIP.Location = new System.Drawing.Point(50, 13);
            this.txbIP.Name = "txbIP";
            this.txbIP.Size = new System.Drawing.Size(100, 20);
            this.txbIP.TabIndex = 10;
            // 
            // txbPorta
            // 
            this.txbPorta.Location = new System.Drawing.Point(232, 14);
            this.txbPorta.Name = "txbPorta";
            this.txbPorta.Size = new System.Drawing.Size(70, 20);
            this.txbPorta.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblNumeroPacotesPerdidosUpload);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblTempoEstimadoUpload);
            this.groupBox1.Controls.Add(this.lblTempoEstimado);
            this.groupBox1.Controls.Add(this.btnPausarUpload);
            this.groupBox1.Controls.Add(this.btnReiniciarUpload);
            this.groupBox1.Controls.Add(this.btnStopUpload);
            this.groupBox1.Controls.Add(this.btnPlayUpload);
            this.groupBox1.Controls.Add(this.progressBarUpload);
            this.groupBox1.Controls.Add(this.lblNomeDoArquivoUpload);
            this.groupBox1.Location = new System.Drawing.Point(291, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 162);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Upload";
            // 
            // lblNumeroPacotesPerdidosUpload
            // 
            this.lblNumeroPacotesPerdidosUpload.AutoSize = true;
            this.lblNumeroPacotesPerdidosUpload.Location = new System.Drawing.Point(111, 86);
            this.lblNumeroPacotesPerdidosUpload.Name = "lblNumeroPacotesPerdidosUpload";
            this.lblNumeroPacotesPerdidosUpload.Size = new System.Drawing.Size(35, 13);
            this.lblNumeroPacotesPerdidosUpload.TabIndex = 19;
            this.lblNumeroPacotesPerdidosUpload.Text = "label1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Pacotes Perdidos: ";
            // 
            // lblTempoEstimadoUpload
            // 
            this.lblTempoEstimadoUpload.AutoSize = true;
            this.lblTempoEstimadoUpload.Location = new System.Drawing.Point(105, 67);
            this.lblTempoEstimadoUpload.Name = "lblTempoEstimadoUpload";
            this.lblTempoEstimadoUpload.Size = new System.Drawing.Size(35, 13);
            this.lblTempoEstimadoUpload.TabIndex = 17;
            this.lblTempoEstimadoUpload.Text = "label1";
            // 
            // lblTempoEstimado
            // 
            this.lblTempoEstimado.AutoSize = true;
            this.lblTempoEstimado.Location = new System.Drawing.Point(17, 67);
            this.lblTempoEstimado.Name = "lblTempoEstimado";
            this.lblTempoEstimado.Size = new System.Drawing.Size(91, 13);
            this.lblTempoEstimado.TabIndex = 16;
            this.lblTempoEstimado.Text = "Tempo estimado: ";
            // 
            // btnPausarUpload
            // 
            this.btnPausarUpload.Image = ((System.Drawing.Image)(resources.GetObject("btnPausarUpload.Image")));
            this.btnPausarUpload.Location = new System.Drawing.Point(75, 105);
            this.btnPausarUpload.Name = "btnPausarUpload";
            this.btnPausarUpload.Size = new System.Drawing.Size(39, 33);
            this.btnPausarUpload.TabIndex = 15;
            this.btnPausarUpload.UseVisualStyleBackColor = true;
            this.btnPausarUpload.Click += new System.EventHandler(this.btnPausarUpload_Click);
            // 
            // btnReiniciarUpload
            // 
            this.btnReiniciarUpload.Location = new System.Drawing.Point(137, 105);
            this.btnReiniciarUpload.Name = "btnReiniciarUpload";
            this.btnReiniciarUpload.Size = new System.Drawing.Size(31, 23);
            this.btnReiniciarUpload.TabIndex = 14;
            this.btnReiniciarUpload.Text = "Reiniciar";
            this.btnReiniciarUpload.UseVisualStyleBackColor = true;
            this.btnReiniciarUpload.Click += new System.EventHandler(this.btnReiniciarUpload_Click);
            // 
            // btnStopUpload
            // 
            this.btnStopUpload.Image = ((System.Drawing.Image)(resources.GetObject("btnStopUpload.Image")));
            this.btnStopUpload.Location = new System.Drawing.Point(193, 105);
            this.btnStopUpload.Name = "btnStopUpload";
            this.btnStopUpload.Size = new System.Drawing.Size(41, 43);
            this.btnStopUpload.TabIndex = 13;
            this.btnStopUpload.UseVisualStyleBackColor = true;
            this.btnStopUpload.Click += new System.EventHandler(this.btnStopUpload_Click);
            // 
            // btnPlayUpload
            // 
            this.btnPlayUpload.Image = ((System.Drawing.Image)(resources.GetObject("btnPlayUpload.Image")));
            this.btnPlayUpload.Location = new System.Drawing.Point(21, 105);
            this.btnPlayUpload.Name = "btnPlayUpload";
            this.btnPlayUpload.Size = new System.Drawing.Size(36, 33);
            this.btnPlayUpload.TabIndex = 12;
            this.btnPlayUpload.UseVisualStyleBackColor = true;
            this.btnPlayUpload.Click += new System.EventHandler(this.btnPlayUpload_Click);
            // 
            // progressBarUpload
            // 
            this.progressBarUpload.Location = new System.Drawing.Point(16, 32);
            this.progressBarUpload.Name = "progressBarUpload";
            this.progressBarUpload.Size = new System.Drawing.Size(233, 23);
            this.progressBarUpload.TabIndex = 11;
            // 
            // lblNomeDoArquivoUpload
            // 
            this.lblNomeDoArquivoUpload.AutoSize = true;
            this.lblNomeDoArquivoUpload.Location = new System.Drawing.Point(22, 15);
            this.lblNomeDoArquivoUpload.Name = "lblNomeDoArquivoUpload";
            this.lblNomeDoArquivoUpload.Size = new System.Drawing.Size(35, 13);
            this.lblNomeDoArquivoUpload.TabIndex = 10;
            this.lblNomeDoArquivoUpload.Text = "label1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblLabelDownload);
            this.groupBox2.Controls.Add(this.lblPacotesPerdidosDownload);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.lblTempoEstimadoDownload);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.btnPauseDownload);
            this.groupBox2.Controls.Add(this.btnReiniciarDownload);
            this.groupBox2.Controls.Add(this.btnStopDownload);
            this.groupBox2.Controls.Add(this.btnPlayDownload);
            this.groupBox2.Controls.Add(this.progressBarDownload);
            this.groupBox2.Controls.Add(this.lblNomeDoArquivoDownload);
            this.groupBox2.Location = new System.Drawing.Point(14, 44);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(271, 164);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Download";
            // 
            // lblLabelDownload
            // 
            this.lblLabelDownload.AutoSize = true;
            this.lblLabelDownload.Location = new System.Drawing.Point(15, 17);
            this.lblLabelDownload.Name = "lblLabelDownload";
            this.lblLabelDownload.Size = new System.Drawing.Size(35, 13);
            this.lblLabelDownload.TabIndex = 20;
            this.lblLabelDownload.Text = "label1";
            // 
            // lblPacotesPerdidosDownload
            // 
            this.lblPacotesPerdidosDownload.AutoSize = true;
            this.lblPacotesPerdidosDownload.Location = new System.Drawing.Point(110, 90);
            this.lblPacotesPerdidosDownload.Name = "lblPacotesPerdidosDownload";
            this.lblPacotesPerdidosDownload.Size = new System.Drawing.Size(35, 13);
            this.lblPacotesPerdidosDownload.TabIndex = 19;
            this.lblPacotesPerdidosDownload.Text = "label1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Pacotes Perdidos: ";
            // 
            // lblTempoEstimadoDownload
            // 
            this.lblTempoEstimadoDownload.AutoSize = true;
            this.lblTempoEstimadoDownload.Location = new System.Drawing.Point(104, 71);
            this.lblTempoEstimadoDownload.Name = "lblTempoEstimadoDownload";
            this.lblTempoEstimadoDownload.Size = new System.Drawing.Size(35, 13);
            this.lblTempoEstimadoDownload.TabIndex = 17;
            this.lblTempoEstimadoDownload.Text = "label1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 71);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Tempo estimado: ";
            // 
            // btnPauseDownload
            // 
            this.btnPauseDownload.Image = ((System.Drawing.Image)(resources.GetObject("btnPauseDownload.Image")));
            this.btnPauseDownload.Location = new System.Drawing.Point(74, 109);
            this.btnPauseDownload.Name = "btnPauseDownload";
            this.btnPauseDownload.Size = new System.Drawing.Size(39, 33);
            this.btnPauseDownload.TabIndex = 15;
            this.btnPauseDownload.UseVisualStyleBackColor = true;
            this.btnPauseDownload.Click += new System.EventHandler(this.btnPauseDownload_Click);
            // 
            // btnReiniciarDownload
            // 
            this.btnReiniciarDownload.Location = new System.Drawing.Point(136, 109);
            this.btnReiniciarDownload.Name = "btnReiniciarDownload";
            this.btnReiniciarDownload.Size = new System.Drawing.Size(31, 23);
            this.btnReiniciarDownload.TabIndex = 14;
            this.btnReiniciarDownload.Text = "Reiniciar";
            this.btnReiniciarDownload.UseVisualStyleBackColor = true;
            this.btnReiniciarDownload.Click += new System.EventHandler(this.btnReiniciarDownload_Click);
            // 
            // btnStopDownload
            // 
            this.btnStopDownload.Image = ((System.Drawing.Image)(resources.GetObject("btnStopDownload.Image")));
            this.btnStopDownload.Location = new System.Drawing.Point(192, 109);
            this.btnStopDownload.Name = "btnStopDownload";
            this.btnStopDownload.Size = new System.Drawing.Size(41, 43);
            this.btnStopDownload.TabIndex = 13;
            this.btnStopDownload.UseVisualStyleBackColor = true;
            this.btnStopDownload.Click += new System.EventHandler(this.btnStopDownload_Click);
            // 
            // btnPlayDownload
            // 
            this.btnPlayDownload.Image = ((System.Drawing.Image)(resources.GetObject("btnPlayDownload.Image")));
            this.btnPlayDownload.Location = new System.Drawing.Point(20, 109);
            this.btnPlayDownload.Name = "btnPlayDownload";
            this.btnPlayDownload.Size = new System.Drawing.Size(36, 33);
            this.btnPlayDownload.TabIndex = 12;
            this.btnPlayDownload.UseVisualStyleBackColor = true;
            this.btnPlayDownload.Click += new System.EventHandler(this.btnPlayDownload_Click);
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Location = new System.Drawing.Point(15, 36);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(233, 23);
            this.progressBarDownload.TabIndex = 11;
            // 
            // lblNomeDoArquivoDownload
            // 
            this.lblNomeDoArquivoDownload.AutoSize = true;
            this.lblNomeDoArquivoDownload.Location = new System.Drawing.Point(21, 19);
            this.lblNomeDoArquivoDownload.Name = "lblNomeDoArquivoDownload";
            this.lblNomeDoArquivoDownload.Size = new System.Drawing.Size(0, 13);
            this.lblNomeDoArquivoDownload.TabIndex = 10;
            // 
            // FormClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 305);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txbPorta);
            this.Controls.Add(this.txbIP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnGerarGraficoUpload);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnGerarGraficoDownload);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnOff);
            this.Controls.Add(this.btnOn);
            this.Name = "FormClient";
            this.Text = "Protocolo Seguro e Rapidinho  -  CLIENTE";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOn;
        private System.Windows.Forms.Button btnOff;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnGerarGraficoDownload;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnGerarGraficoUpload;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbIP;
        private System.Windows.Forms.TextBox txbPorta;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblNumeroPacotesPerdidosUpload;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTempoEstimadoUpload;
        private System.Windows.Forms.Label lblTempoEstimado;
        private System.Windows.Forms.Button btnPausarUpload;
        private System.Windows.Forms.Button btnReiniciarUpload;
        private System.Windows.Forms.Button btnStopUpload;
        private System.Windows.Forms.Button btnPlayUpload;
        private System.Windows.Forms.ProgressBar progressBarUpload;
        private System.Windows.Forms.Label lblNomeDoArquivoUpload;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblPacotesPerdidosDownload;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTempoEstimadoDownload;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnPauseDownload;
        private System.Windows.Forms.Button btnReiniciarDownload;
        private System.Windows.Forms.Button btnStopDownload;
        private System.Windows.Forms.Button btnPlayDownload;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.Label lblNomeDoArquivoDownload;
        private System.Windows.Forms.Label lblLabelDownload;

        }
}
