using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Cliente;
using ConexaoServidor;
using Servidor;
using Xunit;

namespace Testes
{
    // Os dois testes usam a porta 9999, fixa no ClienteUpload; na mesma classe, não rodam juntos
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

        [Fact]
        public void Upload_ArquivoChegaNaAreaDeTransferencia()
        {
            Directory.CreateDirectory(Area);
            string destino = Path.Combine(Area, "upload_teste.bin");
            File.Delete(destino);
            string origem = ArquivoDeOrigem("origem_upload.bin", 2500);

            using (Socket socket = SocketDoServidor())
            {
                // Como o Main do ConexaoServidor: o socket da 9999 entregue a um Worker que escuta numa thread
                Worker worker = new Worker(socket, new IPEndPoint(IPAddress.Any, 9999), new byte[1000], new IPEndPoint(IPAddress.Any, 0));
                Rede.Iniciar(worker.Escutar);

                ClienteUpload cliente = new ClienteUpload("upload_teste.bin", "127.0.0.1", origem);
                Assert.True(Task.Run(cliente.Conectar).Wait(TimeSpan.FromSeconds(30)));

                Assert.True(Rede.Esperar(() => File.Exists(destino) && new FileInfo(destino).Length == 2500));
                Assert.Equal(File.ReadAllBytes(origem), File.ReadAllBytes(destino));
                // pacotes 9 e 0, depois 3 de dados
                Assert.Equal(5, cliente.getArrayTempo().Length);
                Assert.All(cliente.getArrayTempo(), tempo => Assert.True(tempo > 0));
            }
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
