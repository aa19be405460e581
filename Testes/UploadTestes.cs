using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Cliente;
using GUICliente;
using ConexaoServidor;
using Servidor;
using Xunit;

namespace Testes
{
    // Os testes usam a porta 9999, fixa no ClienteUpload; na mesma classe, não rodam juntos.
    // Um abre um FormClient: na coleção dos ProgramasTestes, pois o WinForms do Mono não aguenta
    // duas janelas criadas ao mesmo tempo
    [Collection("FormClient")]
    public class UploadTestes
    {
        private const string Area = @"D:\AreaDeTransferencia\";

        private static Socket SocketDoServidor()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(new IPEndPoint(IPAddress.Any, 9999));
            return socket;
        }

        private static string ArquivoDeOrigem(string nome, int tamanho)
        {
            byte[] conteudo = new byte[tamanho];
            new Random(tamanho).NextBytes(conteudo);
            File.WriteAllBytes(nome, conteudo);
            return Path.GetFullPath(nome);
        }

        // Como o Main do ConexaoServidor: o socket da 9999 entregue a um Worker que escuta numa thread;
        // o Worker escuta sem parar, até o teste fechar o socket
        private static void IniciarWorker(Socket socket)
        {
            Worker worker = new Worker(socket, new IPEndPoint(IPAddress.Any, 9999), new byte[1000], new IPEndPoint(IPAddress.Any, 0));
            Rede.Iniciar(() =>
            {
                try { worker.Escutar(); }
                catch (ObjectDisposedException) { }
                catch (SocketException) { }
            });
        }

        private static string Enviado(string nome)
        {
            string destino = Path.Combine(Area, nome);
            File.Delete(destino);
            return destino;
        }

        [Fact]
        public void Upload_ArquivoChegaNaAreaDeTransferencia()
        {
            Directory.CreateDirectory(Area);
            string destino = Enviado("upload_teste.bin");
            string origem = ArquivoDeOrigem("origem_upload.bin", 2500);
            string origem2 = ArquivoDeOrigem("origem_upload2.bin", 1200);

            using (Socket socket = SocketDoServidor())
            {
                IniciarWorker(socket);

                ClienteUpload cliente = new ClienteUpload("upload_teste.bin", "127.0.0.1", origem);
                Assert.True(Task.Run(cliente.Conectar).Wait(TimeSpan.FromSeconds(30)));

                Assert.True(Rede.Esperar(() => File.Exists(destino) && new FileInfo(destino).Length == 2500));
                Assert.Equal(File.ReadAllBytes(origem), File.ReadAllBytes(destino));
                // pacotes 9 e 0, depois 3 de dados
                Assert.Equal(5, cliente.getArrayTempo().Length);
                Assert.All(cliente.getArrayTempo(), tempo => Assert.True(tempo > 0));

                // o mesmo servidor atende os pedidos seguintes, também depois de usar as quatro vagas
                for (int pedido = 2; pedido <= 5; pedido++)
                {
                    string destino2 = Enviado("upload_teste2.bin");
                    ClienteUpload cliente2 = new ClienteUpload("upload_teste2.bin", "127.0.0.1", origem2);
                    Assert.True(Task.Run(cliente2.Conectar).Wait(TimeSpan.FromSeconds(30)));
                    Assert.True(Rede.Esperar(() => File.Exists(destino2) && new FileInfo(destino2).Length == 1200));
                    Assert.Equal(File.ReadAllBytes(origem2), File.ReadAllBytes(destino2));
                }
            }
        }

        [Fact]
        public void UploadPelaGui_PlayEnviaUmaVezEDepoisLiberaOUpload()
        {
            Directory.CreateDirectory(Area);
            string destino = Enviado("upload_gui.bin");
            string origem = ArquivoDeOrigem("origem_gui.bin", 3300);

            using (Socket socket = SocketDoServidor())
            using (FormClient form = new FormClient())
            {
                IniciarWorker(socket);

                // o que o UPLOAD deixa pronto depois de escolher o arquivo (o diálogo não é clicável aqui)
                Campo("cliente").SetValue(form, new ClienteUpload("upload_gui.bin", "127.0.0.1", origem));
                Campo("contadorUpload").SetValue(form, 1);

                // dois cliques no PLAY: um upload só
                Clicar(form, "btnPlayUpload_Click");
                Clicar(form, "btnPlayUpload_Click");

                Assert.True(Rede.Esperar(() => (int)Campo("contadorUpload").GetValue(form) == 0));
                Assert.True(Rede.Esperar(() => File.Exists(destino) && new FileInfo(destino).Length == 3300));
                Assert.Equal(File.ReadAllBytes(origem), File.ReadAllBytes(destino));
            }
        }

        private static FieldInfo Campo(string nome)
        {
            return typeof(FormClient).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        internal static void Clicar(FormClient form, string metodo)
        {
            typeof(FormClient).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Fact]
        public void Upload_NomeForaDaAreaDeTransferenciaERecusado()
        {
            Directory.CreateDirectory(Area);
            File.Delete("fora.bin");
            string origem = ArquivoDeOrigem("origem_fora.bin", 1500);

            using (Socket socket = SocketDoServidor())
            {
                EndPoint remoto = new IPEndPoint(IPAddress.Any, 0);
                // como o Worker: lê o pedido tipo 8 e entrega o socket e o remetente ao ServidorUpload
                Task servidor = Task.Run(() =>
                {
                    socket.ReceiveFrom(new byte[1000], ref remoto);
                    new ServidorUpload(socket, new IPEndPoint(IPAddress.Any, 0), remoto).Enviar();
                });

                ClienteUpload cliente = new ClienteUpload("../fora.bin", "127.0.0.1", origem);
                Assert.True(Task.Run(cliente.Conectar).Wait(TimeSpan.FromSeconds(30)));

                AggregateException erro = Assert.Throws<AggregateException>(() => servidor.Wait(TimeSpan.FromSeconds(30)));
                Assert.IsType<UnauthorizedAccessException>(erro.InnerException);
                Assert.False(File.Exists("fora.bin"));
            }
        }
    }
}
