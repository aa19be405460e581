/*
 * Listens for UDP datagrams on a given port on every IPv4 interface and appends each payload, in
 * arrival order, to one file that is emptied at start. Main passes the port and path; Receber
 * binds once and then loops without end, so it never returns.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace Server.Server
{
    public class SimpleUdpSrvr
    {
        private int recv;
        private IPEndPoint ipep;
        private Socket newsock;
        private int porta;

        private Byte[] data = new Byte[1024 * 100];

        public SimpleUdpSrvr(int porta)
        {
            this.porta = porta;
        }

        public void Receber(string caminhoDoArquivoASerEscrito)
        {
            ipep = new IPEndPoint(IPAddress.Any, porta);
            newsock = new Socket(AddressFamily.InterNetwork,
                           SocketType.Dgram, ProtocolType.Udp);

            newsock.Bind(ipep);


            IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
            EndPoint Remote = sender;
            // Each receive uses a fresh 7806-byte buffer, so a datagram larger than that does not
            // fit.
            int tamanhoDoArrayDeBytes = 7806;
            // o arquivo guarda os datagramas desta execucao, um depois do outro
            File.WriteAllBytes(caminhoDoArquivoASerEscrito, new Byte[0]);
            while (true)
            {

                data = new Byte[tamanhoDoArrayDeBytes];
                recv = newsock.ReceiveFrom(data, ref Remote);

                // The file is opened and closed per datagram, so each payload is on disk before
                // the next wait.
                using (FileStream arquivo = new FileStream(caminhoDoArquivoASerEscrito, FileMode.Append))
                {
                    // Only recv bytes are written, so a 100-byte datagram adds 100 bytes, not
                    // 7806.
                    arquivo.Write(data, 0, recv);
                }

            }
        }

        // Uso: ServerServer.exe <porta> <arquivo de saida>
        public static void Main(string[] args)
        {
            new SimpleUdpSrvr(int.Parse(args[0])).Receber(args[1]);
        }

    }
}
