/*
 * Receives one file over UDP on port 9999 and writes it to disk. Conectar binds a socket, then
 * loops: it receives a datagram, parses it with PSR and branches on its Bits value. Type 0 gives
 * the file name and size and sets up the buffer and packet count, type 1 appends content, and type
 * 10 saves the file; types 8 and 10 end the loop. Handled packets get a PSR reply that echoes the
 * incoming sequence number. A type 0 packet has to come before any type 1, or conteudoRecebido is
 * still null.
 */
using ProtocoloSeguroERapidinho;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ServerFodao
{
    public class Servidor
    {
        int porta;

        public Servidor(int porta)
        {
            this.porta = porta;
        }

        public static void Main()
        {
            new Servidor(9999).Conectar();
        }

        public void Conectar()
        {
            IPEndPoint endLocal = new IPEndPoint(IPAddress.Any, porta);
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(endLocal);

            IPEndPoint endCliente = new IPEndPoint(IPAddress.Any, porta);
            // ReceiveFrom overwrites remoto with the sender's address, so every SendTo below
            // replies to whoever sent the last datagram.
            EndPoint remoto = endLocal;

            byte[] recebe;
            int tamEntrada;
            int tam = 16;
            bool flag = false;

            string nomeArquivo = string.Empty;
            int tamTotalArquivo = 0;
            byte[] conteudoRecebido = null;
            int qtdBytesRecebidos = 0;
            int qtdPacotesTotal = 0;
            // A full datagram is 512 bytes: a 12-byte header and up to 500 bytes of file content.
            int qtdBytesPacote = 512;
            int seqAtual = 0;
            bool adicionado = false;
            do
            {
                if (adicionado)
                {
                    recebe = new byte[12];
                }
                // Before type 0 arrives, qtdPacotesTotal is 0, so this test is false and a full
                // 512-byte buffer is used. For the last packet, the buffer fits only the rest of
                // the file. For example, with 1200 bytes and 3 packets, at seqAtual 2 restante =
                // 1200 - 2*500 = 200, giving a 212-byte buffer.
                if (seqAtual == qtdPacotesTotal - 1)
                {
                    int restante = tamTotalArquivo - seqAtual * (qtdBytesPacote - 12);
                    recebe = new byte[restante + 12];
                    adicionado = true;
                }
                else
                {
                    recebe = new byte[qtdBytesPacote];
                }
                tamEntrada = socket.ReceiveFrom(recebe, ref remoto);

                PSR psrIn = new PSR(recebe);

                switch (psrIn.Bits)
                {
                    case 0:
                        nomeArquivo = psrIn.NomeDoArquivo[0];
                        tamTotalArquivo = psrIn.TamanhoDeCadaArquivo[0];
                        conteudoRecebido = new byte[tamTotalArquivo];
                        // cada pacote traz qtdBytesPacote - 12 bytes do arquivo, depois do cabecalho
                        qtdPacotesTotal = tamTotalArquivo / (qtdBytesPacote - 12);
                        // Rounds the packet count up. For example, 1200 / 500 = 2 with 200 left
                        // over, so the count becomes 3.
                        if (tamTotalArquivo % (qtdBytesPacote - 12) != 0)
                        {
                            qtdPacotesTotal++;
                        }
                        byte[] timestampT = { 1, 1 };
                        byte[] dadosT = { };
                        PSR psrOut = new PSR(1, psrIn.NumeroSequencia, 0, 0, 5, timestampT, dadosT);
                        socket.SendTo(psrOut.Pacotao, psrOut.Pacotao.Length, SocketFlags.None, remoto);
                        break;
                    case 1:
                        // Places the payload at the running offset. If the total would exceed
                        // tamTotalArquivo, CopyTo throws.
                        psrIn.Dados.CopyTo(conteudoRecebido, qtdBytesRecebidos);
                        qtdBytesRecebidos += psrIn.Dados.Length;
                        byte[] timestamp = { 1, 1 };
                        byte[] dados = { };
                        psrOut = new PSR(1, psrIn.NumeroSequencia, 0, 0, 5, timestamp, dados);
                        tam = qtdBytesPacote;
                        // Each type 1 packet advances seqAtual, which drives the last-packet
                        // sizing at the top of the loop.
                        seqAtual++;
                        socket.SendTo(psrOut.Pacotao, psrOut.Pacotao.Length, SocketFlags.None, remoto);
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                    case 6:
                        break;
                    case 7:
                        break;
                    case 8:
                        flag = true;
                        byte[] timestamp2 = { 1, 2 };
                        byte[] dados2 = { };
                        psrOut = new PSR(1, psrIn.NumeroSequencia, 0, 0, 5, timestamp2, dados2);
                        socket.SendTo(psrOut.Pacotao, psrOut.Pacotao.Length, SocketFlags.None, remoto);
                        break;
                    case 9:
                        tam = psrIn.TamanhoTipo9;
                        byte[] timestamp1 = { 1, 2 };
                        byte[] dados1 = { };
                        psrOut = new PSR(1, psrIn.NumeroSequencia, 0, 0, 5, timestamp1, dados1);
                        socket.SendTo(psrOut.Pacotao, psrOut.Pacotao.Length, SocketFlags.None, remoto);
                        break;
                    case 10:
                        flag = true;
                        byte[] timestamp3 = { 1, 2 };
                        byte[] dados3 = { };
                        // Path.GetFileName keeps only the final name component of the sender's
                        // name, so the file lands directly in the fixed folder. This reply carries
                        // 10 where the other replies carry 5.
                        File.WriteAllBytes(Path.Combine(@"D:\AreaDeTransferencia\", Path.GetFileName(nomeArquivo)), conteudoRecebido);
                        psrOut = new PSR(1, psrIn.NumeroSequencia, 0, 0, 10, timestamp3, dados3);
                        socket.SendTo(psrOut.Pacotao, psrOut.Pacotao.Length, SocketFlags.None, remoto);
                        break;
                    default:
                        break;
                }
            } while (!flag);
            // Reached only after a type 8 or type 10 packet sets flag.
            socket.Close();
        }
    }
}
