/*
 * These tests start servers on background threads through Rede.Iniciar and then exercise them over
 * loopback UDP or through a FormClient, checking replies, written files and control state. The
 * ServerFodao tests use ports 9998 and 9996, SimpleUdpSrvr uses 9997, and the form is pointed at
 * 9999. The tests write to fixed paths under D:\AreaDeTransferencia\ and to the working directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using GUICliente;
using ProtocoloSeguroERapidinho;
using Server.Server;
using Util;
using Xunit;

namespace Testes
{
    // abre um FormClient, como os UploadTestes: a mesma coleção não roda junto
    [Collection("FormClient")]
    public class ProgramasTestes
    {
        /// <summary>
        /// Sends the type 8 sync until a reply of exactly 12 bytes arrives, then checks that byte 9
        /// of the rebuilt reply reads as 5.
        /// </summary>
        [Fact]
        public void ServerFodao_RespondeOSyncComTipo5()
        {
            // Como o Main do ServerFodao, noutra porta para não disputar a 9999 com o upload
            Rede.Iniciar(new ServerFodao.Servidor(9998).Conectar);

            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // A short timeout makes each attempt inside Esperar fail fast and resend. That
                // covers the server thread not having bound its port yet, and Esperar gives up
                // after its 100 tries.
                socket.ReceiveTimeout = 500;
                // o mesmo sync (tipo 8) que o conexaocliente manda
                PSR sync = new PSR(1, 0, 0, 0, 8, new byte[2], new byte[0]);
                IPEndPoint servidor = new IPEndPoint(IPAddress.Loopback, 9998);
                // The buffer is larger than the expected reply, so a datagram of any other length
                // still fits and counts as a failed attempt instead of passing.
                byte[] resposta = new byte[1012];
                Assert.True(Rede.Esperar(() =>
                {
                    socket.SendTo(sync.Pacotao, servidor);
                    // A timed-out Receive throws SocketException, which returns false so Esperar
                    // sleeps and tries again.
                    try { return socket.Receive(resposta) == 12; }
                    catch (SocketException) { return false; }
                }));
                Assert.Equal(5, MetodosEmGeral.GetInt(new PSR(resposta).Pacotao[9]));
            }
        }

        /// <summary>
        /// The protocol exchange is a type 0 announcement, type 1 data chunks and a closing type
        /// 10. Each send waits for one reply before the next, so the chunks arrive at the server in
        /// order.
        /// </summary>
        [Fact]
        public void ServerFodao_ArquivoEmPacotesDe500BytesChegaInteiro()
        {
            Directory.CreateDirectory(@"D:\AreaDeTransferencia\");
            string destino = Path.Combine(@"D:\AreaDeTransferencia\", "fodao.bin");
            File.Delete(destino);
            // 1020 bytes: três pacotes de até 500 bytes, mas só dois de 512
            byte[] arquivo = new byte[1020];
            new Random(3).NextBytes(arquivo);
            Rede.Iniciar(new ServerFodao.Servidor(9996).Conectar);
            Assert.True(Rede.PortaUdpEscutando(9996));

            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // If the server stops replying, Receive throws after five seconds and fails the
                // test instead of hanging.
                socket.ReceiveTimeout = 5000;
                IPEndPoint servidor = new IPEndPoint(IPAddress.Loopback, 9996);
                byte[] resposta = new byte[12];
                // One file, whose name length 9 matches the nine characters of "fodao.bin", with
                // the announced size equal to the bytes sent below.
                byte[] carga = ProtocoloTestes.CargaTipo0(1, 9, "fodao.bin", arquivo.Length);
                socket.SendTo(new PSR(1, 1, 0, 0, 0, new byte[2], carga).Pacotao, servidor);
                socket.Receive(resposta);
                // With 1020 bytes the loop sends chunks of 500, 500 and 20 bytes, at inicio 0, 500
                // and 1000.
                for (int inicio = 0; inicio < arquivo.Length; inicio += 500)
                {
                    byte[] pedaco = new byte[Math.Min(500, arquivo.Length - inicio)];
                    Array.Copy(arquivo, inicio, pedaco, 0, pedaco.Length);
                    socket.SendTo(new PSR(1, 1, 0, 0, 1, new byte[2], pedaco).Pacotao, servidor);
                    socket.Receive(resposta);
                }
                socket.SendTo(new PSR(1, 1, 0, 0, 10, new byte[2], new byte[0]).Pacotao, servidor);
                socket.Receive(resposta);
                // The reply to the closing packet must carry type 10 before the written file is
                // compared.
                Assert.Equal(10, new PSR(resposta).Bits);
            }
            Assert.Equal(arquivo, File.ReadAllBytes(destino));
        }

        /// <summary>
        /// Two datagrams of 7 and 2 bytes must end up in the file back to back, in sending order.
        /// </summary>
        [Fact]
        public void ServerServer_DatagramaRecebidoEEscritoNoArquivo()
        {
            // A full path so the server and the assertions refer to the same file whatever the
            // current directory.
            string arquivo = Path.GetFullPath("udp_recebido.bin");
            File.Delete(arquivo);
            Rede.Iniciar(() => new SimpleUdpSrvr(9997).Receber(arquivo));

            Assert.True(Rede.PortaUdpEscutando(9997));

            // cada datagrama vai depois dos que já chegaram
            byte[] datagrama = { 1, 2, 3, 4, 5, 6, 7 };
            byte[] segundo = { 8, 9 };
            using (UdpClient cliente = new UdpClient())
            {
                cliente.Send(datagrama, datagrama.Length, "127.0.0.1", 9997);
                cliente.Send(segundo, segundo.Length, "127.0.0.1", 9997);
                // Waiting for length 9, not just existence, avoids reading the file when only the
                // first datagram has been written.
                Assert.True(Rede.Esperar(() => File.Exists(arquivo) && new FileInfo(arquivo).Length == 9));
            }
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, File.ReadAllBytes(arquivo));
        }

        /// <summary>
        /// Builds the form, fills IP and port, and clicks ON then OFF through reflection.
        /// </summary>
        [Fact]
        public void FormClient_AbreComAsImagensDosBotoes()
        {
            // precisa de um DISPLAY (Xvfb); sem o FormClient.resx lança MissingManifestResourceException
            using (FormClient form = new FormClient())
            {
                Assert.Equal("Protocolo Seguro e Rapidinho  -  CLIENTE", form.Text);

                // ON, depois OFF (fechando o aviso): o ON fica disponível para conectar de novo
                form.Controls.Find("txbIP", true)[0].Text = "127.0.0.1";
                form.Controls.Find("txbPorta", true)[0].Text = "9999";
                UploadTestes.Clicar(form, "btnOn_Click");
                // A Windows Forms timer ticks on the message loop, so it still fires while a modal
                // notice from the OFF handler is open. It closes that notice and lets the click
                // return.
                using (Timer fecharAviso = new Timer())
                {
                    fecharAviso.Interval = 200;
                    fecharAviso.Tick += (s, e) =>
                    {
                        // ToArray copies the list first, because closing a form removes it from
                        // Application.OpenForms during the loop.
                        foreach (Form aberto in Application.OpenForms.Cast<Form>().ToArray())
                        {
                            if (aberto != form) aberto.Close();
                        }
                    };
                    fecharAviso.Start();
                    UploadTestes.Clicar(form, "btnOff_Click");
                }
                // After OFF, ON must be enabled again so a new connection can be started.
                Assert.True(form.Controls.Find("btnOn", true)[0].Enabled);
            }
        }
    }
}
