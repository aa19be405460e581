/*
 * Receives one uploaded file over a UDP socket set up by the caller and writes it under a fixed
 * base folder. Enviar first reads a packet whose parsed header gives the size of the next packet.
 * That second packet supplies the file name and total length, and the data chunks are then
 * gathered into one array. Every received packet gets an empty reply, and the enviado flag ends
 * the loop after the first file.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.IO;
using ProtocoloSeguroERapidinho;
using Util;

namespace Servidor
{
    public  class ServidorUpload
    {
        private Socket socket;
        private IPEndPoint sender;
        private EndPoint Remote;
        private int tamanhoTotal;

        /// <summary>
        /// Remote is a field passed by ref to each receive, so acknowledgements always go to the
        /// latest sender.
        /// </summary>
        public ServidorUpload(Socket socket1, IPEndPoint sender1, EndPoint remote)
        {
            socket = socket1;
            sender = sender1;
            Remote = remote;
        }

        public void Enviar()
        {
            int tamanhoCabecalho = 12;
            int tamanhoDosDados = 1000;
            int R1;

            byte[] vetorDyAux = new byte[tamanhoCabecalho];
            // The first packet fits 16 bytes, the header plus 4. The buffer is then reallocated
            // before each later receive at exactly the expected packet size.
            byte[] vetorConfEnv = new byte[tamanhoCabecalho+4];

            int i = 0;

            byte[] opcaoDyPadrao = new byte[2];
            opcaoDyPadrao[0] = 2;
            opcaoDyPadrao[1] = 1;
            byte[] dadosPadrao = new byte[0];
            PSR pktConfEnv = new PSR(1, 1, 1, 1, 5, opcaoDyPadrao, dadosPadrao);

            bool enviado = false;

            while (enviado == false)
            {
                R1 = socket.ReceiveFrom(vetorConfEnv, ref Remote);
                PSR confEnv = new PSR(vetorConfEnv);
                pktConfEnv = new PSR(1, 1, 1, 1, 5, opcaoDyPadrao, dadosPadrao);
                socket.SendTo(pktConfEnv.Pacotao, pktConfEnv.Pacotao.Length,
                SocketFlags.None, Remote);
                // Sizes the next receive buffer: a TamanhoTipo9 of 27 gives 27 + 12 = 39 bytes.
                int tamanhoPkt9 = confEnv.TamanhoTipo9;
                vetorConfEnv = new byte[tamanhoPkt9 + tamanhoCabecalho];
                R1 = socket.ReceiveFrom(vetorConfEnv, ref Remote);
                PSR confEnv1 = new PSR(vetorConfEnv);
                pktConfEnv = new PSR(1, 1, 1, 1, 5, opcaoDyPadrao, dadosPadrao);
                socket.SendTo(pktConfEnv.Pacotao, pktConfEnv.Pacotao.Length,
                SocketFlags.None, Remote);
                // Only the first entry of the parsed size and name arrays is used, so one file is
                // taken per call.
                tamanhoTotal = confEnv1.TamanhoDeCadaArquivo[0];
                byte[] dados = new byte[tamanhoTotal];

                PSR upload;
                int coordenadorArray = 0;
                // For 2500 bytes, chunks of 1000, 1000 and 500 land at offsets 0, 1000 and 2000. A
                // length of 0 skips the loop and writes an empty file.
                while (tamanhoTotal > tamanhoDosDados * i)
                {
                    if (tamanhoTotal > tamanhoDosDados * (i + 1))
                    {
                        vetorConfEnv = null;
                        vetorConfEnv = new byte[tamanhoDosDados + tamanhoCabecalho];
                        R1 = socket.ReceiveFrom(vetorConfEnv, ref Remote);
                        upload = new PSR(vetorConfEnv);
                        upload.Dados.CopyTo(dados, coordenadorArray);
                        coordenadorArray += tamanhoDosDados;
                        pktConfEnv = new PSR(1, 1, 1, 1, 5, opcaoDyPadrao, dadosPadrao);
                        socket.SendTo(pktConfEnv.Pacotao, pktConfEnv.Pacotao.Length,
                        SocketFlags.None, Remote);
                    }
                    else
                    {
                        //escreve o ultimo restante
                        int ultimoTamanho = tamanhoTotal - (tamanhoDosDados * i);
                        vetorConfEnv = null;
                        vetorConfEnv = new byte[ultimoTamanho + tamanhoCabecalho];
                        R1 = socket.ReceiveFrom(vetorConfEnv, ref Remote);
                        upload = new PSR(vetorConfEnv);
                        upload.Dados.CopyTo(dados, coordenadorArray);
                        coordenadorArray += ultimoTamanho;
                        pktConfEnv = new PSR(1, 1, 1, 1, 5, opcaoDyPadrao, dadosPadrao);
                        socket.SendTo(pktConfEnv.Pacotao, pktConfEnv.Pacotao.Length,
                        SocketFlags.None, Remote);
                    }
                    i++;
                }

                //escreve no arquivo no HD
                string pastaBase = Path.GetFullPath(@"D:\AreaDeTransferencia\");
                // GetFullPath resolves segments such as .. in the received name. A name like
                // ..\x.txt therefore resolves outside the base folder, fails the prefix check and
                // throws before anything is written.
                string caminhoArquivo = Path.GetFullPath(Path.Combine(pastaBase, confEnv1.NomeDoArquivo[0]));
                if (!caminhoArquivo.StartsWith(pastaBase, StringComparison.OrdinalIgnoreCase))
                {
                    throw new UnauthorizedAccessException("Nome de arquivo fora da área de transferência.");
                }
                // Creates the file, or replaces an existing one with the same name.
                File.WriteAllBytes(caminhoArquivo, dados);
                
                enviado = true;
            }


        }

        public static void Main()
        {
        }
    }
}
