using System;
using System.IO;
using System.Threading.Tasks;
using Cliente;
using ConexaoServidor;
using Xunit;

namespace Testes
{
    public class DownloadTestes
    {
        [Fact]
        public void Download_ArquivoDoServidorChegaEmResultado()
        {
            byte[] emails = new byte[2005];
            new Random(7).NextBytes(emails);
            File.WriteAllBytes("H:\\emails.txt", emails);
            File.Delete("H:\\RESULTADO.txt");

            // Como o Main do ConexaoServidor inicia o servidor de download (porta 9000)
            Worker worker = new Worker(null, null, null, null);
            Rede.Iniciar(worker.DoWorkDown);
            Assert.True(Rede.PortaUdpEscutando(9000));

            DownClient cliente = new DownClient("127.0.0.1");
            Assert.True(Task.Run(cliente.Conectar).Wait(TimeSpan.FromSeconds(30)));

            Assert.Equal(emails, File.ReadAllBytes("H:\\RESULTADO.txt"));
            // um tempo por pacote de dados: 1000 + 1000 + 5
            Assert.Equal(3, cliente.getVetorVi().Length);
            Assert.All(cliente.getVetorVi(), tempo => Assert.True(tempo > 0));

            // o mesmo servidor atende o pedido seguinte, depois de um último pacote menor que um cabeçalho
            File.Delete("H:\\RESULTADO.txt");
            Assert.True(Task.Run(new DownClient("127.0.0.1").Conectar).Wait(TimeSpan.FromSeconds(30)));
            Assert.Equal(emails, File.ReadAllBytes("H:\\RESULTADO.txt"));
        }
    }
}
