/*
 * Client window for choosing a server address, uploading or downloading a file, and plotting
 * per-packet values of either transfer. ON stores the address and port from the text boxes and
 * sets conectado. While conectado is set and no upload is pending, UPLOAD opens a file dialog,
 * builds a ClienteUpload and moves contadorUpload to 1. PLAY then runs that upload's Conectar on a
 * new thread and resets the counter when it returns. DOWNLOAD builds a DownClient from the stored
 * address, and each graph button passes its transfer's array to MostrarGrafico, which plots it in
 * a separate window.
 */
using System;
using System.Windows.Forms;
using Cliente;

namespace GUICliente
{
    public partial class FormClient : Form
    {
        /// <summary>
        /// Upload em andamento: 0 nenhum, 1 preparado pelo UPLOAD, 2 enviando depois do PLAY;
        /// volta a 0 quando o envio acaba.
        /// </summary>
        private int contadorUpload = 0;

        /// <summary>
        /// Filled by ON from the text boxes; DOWNLOAD builds its DownClient from ip.
        /// </summary>
        private int porta;
        private string ip = string.Empty;
        private bool conectado = false;
        /// <summary>
        /// Full path and bare file name picked in UPLOAD; the bare name is shown in the label, and
        /// both are passed to ClienteUpload.
        /// </summary>
        private string nomeDoArquivoUpload = "Nadinha";
        private string nomeDoArquivoUploadBonitinho = "Nadinha";


        /// <summary>
        /// Replaced by each accepted UPLOAD and by each DOWNLOAD; the graph buttons read whichever
        /// was created last and return early while it is still null.
        /// </summary>
        private ClienteUpload cliente = null;
        private DownClient downClient = null;

        public FormClient()
        {
            InitializeComponent();

            // The designer gives these labels placeholder text; blanking them needs the controls
            // that InitializeComponent has just created.
            this.lblNomeDoArquivoUpload.Text = "";
            this.lblLabelDownload.Text = "";
            this.lblNumeroPacotesPerdidosUpload.Text = "";
            this.lblPacotesPerdidosDownload.Text = "";
            this.lblTempoEstimadoDownload.Text = "";
            this.lblTempoEstimadoUpload.Text = "";
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {

                // A new DownClient is made on every click, and Conectar runs on the UI thread, so
                // this handler returns only after Conectar does.
                downClient = new DownClient(this.ip);
                downClient.Conectar();

        }


        private void btnGerarGraficoDownload_Click(object sender, EventArgs e)
        {
            if (downClient == null)
            {
                return;
            }
            MostrarGrafico("Gráfico de Transferência do Download", downClient.getVetorVi());
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Only a zero counter accepts a new file; counter values 1 and 2 fall through to the
            // warning below.
            if (contadorUpload == 0)
            {
                // Cancelling the dialog leaves the counter, the file names and cliente unchanged.
                if (this.openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                nomeDoArquivoUploadBonitinho = openFileDialog.SafeFileName;
                nomeDoArquivoUpload = openFileDialog.FileName;
                string opa = this.openFileDialog.DefaultExt;

                if (conectado == true)
                {
                    this.progressBarUpload.Minimum = 0;
                    this.progressBarUpload.Maximum = 100;
                    this.progressBarUpload.Step = 1;
                    this.lblNomeDoArquivoUpload.Text = nomeDoArquivoUploadBonitinho;
                    // The address is read from the text box at this moment, not from the ip saved
                    // by ON.
                    this.cliente = new ClienteUpload(nomeDoArquivoUploadBonitinho, this.txbIP.Text, nomeDoArquivoUpload);


                    // Counter goes from 0 to 1, the only state in which PLAY starts the transfer.
                    contadorUpload++;

                    System.Windows.Forms.MessageBox.Show("Aperte o PLAY para começar o UPLOAD...", "Aviso!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Infelizmente você não está conectado...");
                }

            }
            else
            {

                System.Windows.Forms.MessageBox.Show("Amiguinho... voce ja esta fazendo upload, espere acabar...", "Ow mula espera ai...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnGerarGraficoUpload_Click(object sender, EventArgs e)
        {
            if (cliente == null)
            {
                return;
            }
            double[] vetorTempo = cliente.getArrayTempo();
            MostrarGrafico("Gráfico de Transferência do Upload", vetorTempo);
        }

        /// <summary>
        /// Abre uma janela que desenha o valor de cada pacote como uma linha (System.Drawing,
        /// pois o Chart do DataVisualization não funciona no Mono). Sem valores, não faz nada.
        /// </summary>
        private void MostrarGrafico(string titulo, double[] valores)
        {
            if (valores == null || valores.Length == 0)
            {
                return;
            }
            Form grafico = new Form();
            grafico.Text = titulo;
            grafico.ClientSize = new System.Drawing.Size(500, 300);
            grafico.BackColor = System.Drawing.Color.White;
            // Paint recomputes everything from ClientSize, so invalidating on resize rescales the
            // plot to the new window size.
            grafico.Resize += (s, ev) => grafico.Invalidate();
            grafico.Paint += (s, ev) =>
            {
                // With the initial 500x300 client area, largura is 500 - 80 = 420 and altura is
                // 300 - 80 = 220.
                int margem = 40;
                int largura = grafico.ClientSize.Width - 2 * margem;
                int altura = grafico.ClientSize.Height - 2 * margem;
                // Starting at 0 means an all-zero or all-negative series leaves maximo at 0, which
                // is then replaced by 1 so the division below never divides by zero.
                double maximo = 0;
                foreach (double valor in valores)
                {
                    maximo = Math.Max(maximo, valor);
                }
                if (maximo == 0)
                {
                    maximo = 1;
                }
                System.Drawing.PointF[] pontos = new System.Drawing.PointF[valores.Length];
                for (int i = 0; i < valores.Length; i++)
                {
                    // Points are spread evenly across the width; for values [2, 4, 8], point 1
                    // lands at x = 40 + 1 * 420 / 2 = 250. A single value sits on the left axis.
                    float x = margem + (valores.Length == 1 ? 0 : i * largura / (float)(valores.Length - 1));
                    // Y is flipped so larger values sit higher: value 4 with maximo 8 gives y = 40
                    // + 220 - 110 = 150, and maximo itself reaches the top margin.
                    float y = margem + altura - (float)(valores[i] / maximo * altura);
                    pontos[i] = new System.Drawing.PointF(x, y);
                }
                ev.Graphics.DrawLine(System.Drawing.Pens.Black, margem, margem, margem, margem + altura);
                ev.Graphics.DrawLine(System.Drawing.Pens.Black, margem, margem + altura, margem + largura, margem + altura);
                ev.Graphics.DrawString(maximo.ToString("0.##"), grafico.Font, System.Drawing.Brushes.Black, 2, margem - 15);
                ev.Graphics.DrawString("pacotes: " + valores.Length, grafico.Font, System.Drawing.Brushes.Black, margem + largura - 80, margem + altura + 5);
                // DrawLines needs at least two points, so a single value draws only the axes and
                // labels.
                if (pontos.Length > 1)
                {
                    ev.Graphics.DrawLines(System.Drawing.Pens.Blue, pontos);
                }
            };
            grafico.Show();
        }

        private void btnOff_Click(object sender, EventArgs e)
        {
            // This only clears the flag that UPLOAD checks; cliente and downClient are left as
            // they are.
            MessageBox.Show("Você desconectou o servidor...");
            this.btnOn.Enabled = true;
            this.conectado = false;

        }

        private void btnOn_Click(object sender, EventArgs e)
        {
            this.ip = this.txbIP.Text;
            // int.Parse throws on non-numeric port text, and at that point ip has already been
            // updated while conectado keeps its old value.
            this.porta = int.Parse(this.txbPorta.Text);

            this.btnOn.Enabled = true;
            this.conectado = true;

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void btnPlayDownload_Click(object sender, EventArgs e)
        {

        }

        private void btnPauseDownload_Click(object sender, EventArgs e)
        {

        }

        private void btnReiniciarDownload_Click(object sender, EventArgs e)
        {

        }

        private void btnStopDownload_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Upload runs on a new foreground thread, so the process stays alive until
        /// cliente.Conectar returns. Only the upload prepared by UPLOAD starts, once.
        /// </summary>
        private void btnPlayUpload_Click(object sender, EventArgs e)
        {
            if (cliente == null || contadorUpload != 1)
            {
                return;
            }
            contadorUpload++;
            // The counter returns to 0 on the worker thread once Conectar returns, so UPLOAD will
            // then accept another file.
            System.Threading.Thread t = new System.Threading.Thread(() => { cliente.Conectar(); contadorUpload = 0; });
            t.Start();
        }

        private void btnPausarUpload_Click(object sender, EventArgs e)
        {

        }

        private void btnReiniciarUpload_Click(object sender, EventArgs e)
        {

        }

        private void btnStopUpload_Click(object sender, EventArgs e)
        {

        }
    }
}
