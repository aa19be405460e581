using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GUICliente;
using ProtocoloSeguroERapidinho;
using Server.Server;
using Util;
using Xunit;

namespace Testes
{
    public class ProgramasTestes
    {
        [Fact]
        public void ServerFodao_RespondeOSyncComTipo5()
        {
            // Como o Main do ServerFodao, noutra porta para não disputar a 9999 com o upload
            Rede.Iniciar(new ServerFodao.Servidor(9998).Conectar);

            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.ReceiveTimeout = 500;
                // o mesmo sync (tipo 8) que o conexaocliente manda
                PSR sync = new PSR(1, 0, 0, 0, 8, new byte[2], new byte[0]);
                IPEndPoint servidor = new IPEndPoint(IPAddress.Loopback, 9998);
                byte[] resposta = new byte[1012];
                Assert.True(Rede.Esperar(() =>
                {
                    socket.SendTo(sync.Pacotao, servidor);
                    try { return socket.Receive(resposta) == 12; }
                    catch (SocketException) { return false; }
                }));
                Assert.Equal(5, MetodosEmGeral.GetInt(new PSR(resposta).Pacotao[9]));
            }
        }

        [Fact]
        public void ServerServer_DatagramaRecebidoEEscritoNoArquivo()
        {
            string arquivo = Path.GetFullPath("udp_recebido.bin");
            File.Delete(arquivo);
            Rede.Iniciar(() => new SimpleUdpSrvr(9997).Receber(arquivo));

            byte[] datagrama = { 1, 2, 3, 4, 5, 6, 7 };
            using (UdpClient cliente = new UdpClient())
            {
                Assert.True(Rede.Esperar(() =>
                {
                    cliente.Send(datagrama, datagrama.Length, "127.0.0.1", 9997);
                    return File.Exists(arquivo) && File.ReadAllBytes(arquivo).Length == datagrama.Length;
                }));
            }
            Assert.Equal(datagrama, File.ReadAllBytes(arquivo));
        }

        [Fact]
        public void FormClient_AbreComAsImagensDosBotoes()
        {
            // precisa de um DISPLAY (Xvfb); sem o FormClient.resx lança MissingManifestResourceException
            using (FormClient form = new FormClient())
            {
                Assert.Equal("Protocolo Seguro e Rapidinho  -  CLIENTE", form.Text);
            }
        }
    }
}
