using System;
using Util;
using ProtocoloSeguroERapidinho;
using System.Net;
using System.Net.Sockets;

namespace conexaocliente
{
    class Program
    {
        static void Main(string[] args)
        {

            int tamanhoBuffer = 12;//tamanho bufet
            // Receive buffer holds a 12-byte header plus up to 1000 payload bytes; a larger
            // datagram arriving at ReceiveFrom raises a SocketException.
            int max_Payload_Size = 1000 + tamanhoBuffer; //tamanho bufet + max payload
            byte[] vazio = new byte[0];
            byte[] CheckSumVazio = new byte[2];
            int j = 0;
            int NumBytesRecebidos;
            byte[] PaginaRecebida = new byte[max_Payload_Size];



            // Gerenciamento da conexão UDP


            IPEndPoint connect_ep = new IPEndPoint(IPAddress.Parse(args.Length > 0 ? args[0] : "192.168.1.100"), 9999);
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);



            IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
            EndPoint remote_ep = connect_ep;



            while (true)
            {




                Console.WriteLine("Digite alguma merda...:");
                string arquivox = Console.ReadLine();





                // sync = flag 1, seq number = J, ack num = 0, rec = 0, janela = 8, payload sem tamanho
                PSR psr = new PSR(1, j, 0, 0, 8, CheckSumVazio, vazio);
                // No Bind precedes this; the first SendTo binds the socket to an ephemeral local
                // port, which ReceiveFrom then listens on.
                socket.SendTo(psr.Pacotao, psr.Pacotao.Length, SocketFlags.None, connect_ep);



                // esperando receber a mensagem de sync ack



                NumBytesRecebidos = socket.ReceiveFrom(PaginaRecebida, ref remote_ep); // RECEBIMENTO

                // The whole buffer is parsed, not just NumBytesRecebidos bytes, so a short reply
                // leaves stale bytes from an earlier reply in place.
                PSR psrGetHeader = new PSR(PaginaRecebida);// criar synack




                // Byte 9 of the received header is read as the sync-ack value.
                Console.WriteLine("SYNACK: " + MetodosEmGeral.GetInt(psrGetHeader.Pacotao[9]));



            }
        }
    }
}
