/*
 * Serves one file over UDP port 9000, repeating a fixed exchange for each incoming request. Enviar
 * opens the file once and then loops forever. In each round it announces the size of a 15-byte
 * menu packet, sends that packet and waits for two more datagrams. It then streams the file in
 * chunks, waiting for one acknowledgement per chunk, and ends with an empty closing packet. Every
 * receive blocks, and because ReceiveFrom rewrites Remote, each reply goes to whoever sent the
 * latest datagram.
 */
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using ProtocoloSeguroERapidinho;
using Util;
using System.IO;

namespace Servidor
{
    public class DownServ
    {
        public DownServ()
        {

        }
        public void Enviar()
        {
            int tamanhoCabecalho = 12;
            // Chunk size, lowered below to the file length when the file is shorter. A 700-byte
            // file goes out as one 700-byte chunk, and an empty file as no chunks at all.
            int tamanhoDosDados = 1000;

            byte[] vetorDyAux = new byte[tamanhoCabecalho];
            byte[] vetorUpld = new byte[tamanhoDosDados];

            int i = 0;

            byte[] opcaoDyPadrao = new byte[2];
            opcaoDyPadrao[0] = 2;
            opcaoDyPadrao[1] = 1;
            

            //método que pega o tamanho do arquivo
            BinaryReader b = new BinaryReader(new FileStream("H:\\emails.txt", FileMode.Open, FileAccess.Read));
            int tamTotal = (int)b.BaseStream.Length;
            if (tamTotal < tamanhoDosDados) tamanhoDosDados = tamTotal;
            byte[] dadosPadrao = new byte[0] ;
           
            IPEndPoint ipVdd = new IPEndPoint(IPAddress.Any, 9000);
            Socket socket = new Socket(AddressFamily.InterNetwork,
            SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(ipVdd);

            IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
            // Remote starts as the bound local endpoint, but every ReceiveFrom overwrites it with
            // the sender's address, and all the SendTo calls reply there.
            EndPoint Remote = ipVdd;

            while (true)
            {

                ////RECEBE O PEDIDO
                int R1 = socket.ReceiveFrom(vetorUpld, ref Remote);
                PSR entradaVdd = new PSR(vetorUpld);
                //prepara o envio com PSR com cabeçalho

                byte[] pktMenu = new byte[15];
                byte[] opcaoBy = Util.MetodosEmGeral.GetBytes(1);
                // aux is the write offset into pktMenu and runs from 0 to 15 across the four copy
                // loops (4 + 4 + 3 + 4 bytes); the file length fills offsets 11 to 14.
                int aux = 0;
                for (int j = 0; j < 4; j++)
                {
                    pktMenu[aux] = opcaoBy[j];
                    aux++;
                }             

                //preenche [IntMenu:4 bytes] - opção do menu = 3

                byte[] IntMenu = Util.MetodosEmGeral.GetBytes(3);
                for (int j = 0; j < 4; j++)
                {
                    pktMenu[aux] = IntMenu[j];
                    aux++;
                }

                //preenche [StrNomeArq:3 bytes]

                byte[] StrNomeArq = Util.MetodosEmGeral.GetBytes("abc");
                for (int j = 0; j < 3; j++)
                {
                    pktMenu[aux] = StrNomeArq[j];
                    aux++;
                }

                // preenche [StrTamanhoArquivo:4 bytes]

                byte[] StrTamanhoArquivo = Util.MetodosEmGeral.GetBytes(tamTotal);
                for (int j = 0; j < 4; j++)
                {
                    pktMenu[aux] = StrTamanhoArquivo[j];
                    aux++;
                }

                // cria o PSR tipo 0 com o conteúdo a ser retornado

                PSR pktMenuEnvio = new PSR(1, 1, 0, 0, 0, opcaoDyPadrao, pktMenu);

                // Cria outro PSR tipo 9 com os tamanhos dos dados

                byte[] tamanhoTT09 = Util.MetodosEmGeral.GetBytes(pktMenu.Length + tamanhoCabecalho);
                // Its payload is the size of the menu packet still to come: 15 payload bytes plus
                // the 12-byte header gives 27, so the client can size its buffer first.
                PSR pktPsrConfTT = new PSR(1, 1, 1, 1, 9, opcaoDyPadrao, tamanhoTT09);

                //prepara para o envio

                socket.SendTo(pktPsrConfTT.Pacotao, pktPsrConfTT.Pacotao.Length,
                SocketFlags.None, Remote);

                R1 = socket.ReceiveFrom(vetorUpld, ref Remote);
         
                    
                socket.SendTo(pktMenuEnvio.Pacotao, pktMenuEnvio.Pacotao.Length,
                SocketFlags.None, Remote);
                R1 = socket.ReceiveFrom(vetorUpld, ref Remote);
                // o pedido do arquivo (tipo 9), para que cada ack recebido abaixo seja o do seu pacote
                R1 = socket.ReceiveFrom(vetorUpld, ref Remote);


                // For 2500 bytes: at i = 0 and 1 the file is longer than 1000 and 2000, so full
                // chunks go out; at i = 2, 2500 > 3000 is false, so the last 500 bytes go out;
                // then 2500 > 3000 ends the loop.
                while (tamTotal > tamanhoDosDados * i)
                {
                    if (tamTotal > tamanhoDosDados * (i + 1))
                    {
                        // Full chunks reuse the request buffer, whose 1000 bytes always cover the
                        // chunk size. When the file is shorter than 1000 bytes, this branch is
                        // never taken.
                        b.BaseStream.Read(vetorUpld, 0, tamanhoDosDados);
                        PSR download = new PSR(1, 1, 1, 1, 1, opcaoDyPadrao, vetorUpld);
                        socket.SendTo(download.Pacotao, download.Pacotao.Length,
                        SocketFlags.None, Remote);

                        // Blocks for the client's acknowledgement before reading the next chunk,
                        // so only one chunk is in flight at a time.
                        int R3 = socket.ReceiveFrom(vetorDyAux, ref Remote);
                    }
                    else
                    {
                        //escreve o ultimo restante
                        int ultimoTamanho = tamTotal - (tamanhoDosDados * i);
                        byte[] vetorUltimo = new byte[ultimoTamanho];
                        b.BaseStream.Read(vetorUltimo, 0, ultimoTamanho);
                        PSR ultimoDownload = new PSR(1, 1, 1, 1, 1, opcaoDyPadrao, vetorUltimo);
                        socket.SendTo(ultimoDownload.Pacotao, ultimoDownload.Pacotao.Length,
                        SocketFlags.None, Remote);

                        int R4 = socket.ReceiveFrom(vetorDyAux, ref Remote);
                    }
                    i++;
                }

                PSR confirmacao = new PSR(1, 1, 1, 1, 10, opcaoDyPadrao, dadosPadrao);
                socket.SendTo(confirmacao.Pacotao, confirmacao.Pacotao.Length,
                SocketFlags.None, Remote);

                // o proximo pedido recebe o arquivo de novo, desde o inicio
                i = 0;
                // Without the rewind, the next round's reads would start at end of file.
                b.BaseStream.Position = 0;
            }



        }
    }
}
