using System;
using System.Linq;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using ProtocoloSeguroERapidinho;
using Servidor;
namespace ConexaoServidor
{
    /// <summary>
    /// Entry point: binds the UDP socket on port 9999 and hands it to a single Worker thread;
    /// also starts the download server (DownServ, port 9000) on a thread of its own.
    /// </summary>
    class ServidorConexao
    {
        static void Main(string[] args)
        {
            //O servidor fica necessariamente rodando 
            //na porta 9999
            IPEndPoint PortaServidor = new IPEndPoint(IPAddress.Any, 9999);

            //O servidor só irá receber pacotes (sockets) que usam UDP (Datagram), datagramas
            Socket SocketServidor = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            //Vou passar para o Servidor todos os sockets que estão conectados nele, pela porta SocketServidor
            SocketServidor.Bind(PortaServidor);

            //rede que irá representar o roteamento do pacote, nesse caso, enviar o próprio pacote de resposta
            //para quem ele veio
            IPEndPoint ClientRequest = new IPEndPoint(IPAddress.Any, 0);
            // Only a starting value for ReceiveFrom, which replaces it with the client's address.
            EndPoint Remote = PortaServidor;

            //Tam de um pacote maximo que posso enviar
            int sizemessage = 1000;

            //Criando um pacote com o tamanho maximo a ser enviado
            byte[] data = new byte[sizemessage];

            // The data buffer is shared with the Worker, so whatever ReceiveFrom writes there is
            // what PSR later parses.
            Worker worker = new Worker(SocketServidor, Remote, data, ClientRequest);
            Thread _worker = new Thread(worker.Escutar);

            //Fica executando em uma Thread os metodos Escutar
            _worker.Start();

            //O servidor de download (porta 9000) fica rodando desde o inicio, ao lado do Worker
            Thread _down = new Thread(worker.DoWorkDown);
            _down.Start();

            //Aguarda uma linha do console antes de encerrar o Main
            string entrada = "";
            // Keeps the process open until Enter is pressed; the worker thread is a foreground
            // thread, so it also keeps the process alive on its own.
            entrada = Console.ReadLine();
        }
    }

    /// <summary>
    /// Holds the socket, client endpoint and receive buffer, and keeps four slots each for upload
    /// and download threads.
    /// </summary>
    public class Worker
    {
        private int receivedDataLength; //Representa a quantidade de bytes que o pacote, um packet, representa
        private Socket socket;
        private EndPoint Remote;
        private IPEndPoint sender;
        private byte[] data;
        bool thread_criada = false;

        //Um thread para cada tipo de busca do servidor iguais as do cliente
        System.Threading.Thread[] upload;
        System.Threading.Thread[] download;

        byte[] corpoPacoteDownload = new Byte[0];
        byte[] checkSum = new Byte[2];

        int indice = 0;
        int numeroDeSequencia = 0;

        // Nesse caso, o Worker é o server, por isso, no main, invoco Worker

        public Worker(Socket socket, EndPoint Remote, byte[] data, IPEndPoint sender)
        {
            //Se passo ele por referencia, No Main, qualquer alteração no pacote, vai afetar aqui também
            this.socket = socket;
            this.Remote = Remote;
            this.data = data;
            this.sender = sender;

            download = new System.Threading.Thread[4];
            upload = new System.Threading.Thread[4];

        }

        public void Escutar()
        {
            // Como sou Servidor, inicio o Worker com o ReceiveFrom, e vou esperar que alguem envie
            //algo para mim
            thread_criada = true;
            // Serve um pedido depois do outro, enquanto o servidor roda
            while (true)
            {
                // Blocks until one datagram arrives; Remote is overwritten with the sender's address,
                // so it stops being the server's own endpoint.
                receivedDataLength = socket.ReceiveFrom(this.data, ref Remote);

                //Tipo 8 => Solicita o Server para mandar pacote para o Cliente (download do Server)
                ProtocoloSeguroERapidinho.PSR PacoteRecebido = new ProtocoloSeguroERapidinho.PSR(this.data);

                Console.WriteLine("Servidor pacote 8");

                // Only a request of type 8 starts a worker; any other type is printed as "pacote 8"
                // and dropped.
                if (PacoteRecebido.Bits == 8)
                {
                    // A slot is reused once it is empty or its upload has ended.
                    if (upload[indice] == null || !upload[indice].IsAlive)
                    {
                        upload[indice] = new Thread(DoWorkUp);

                        upload[indice].Start();
                        // O upload le do mesmo socket: so escuta de novo quando ele acabar
                        upload[indice].Join();


                        download[indice] = new Thread(DoWorkDown);

                        // Cycles through the four slots: 0, 1, 2, 3, then back to 0.
                        indice = ((indice + 1) % 4);
                    }
                }
            }
        }
        public void DoWorkUp()
        {
            Console.WriteLine("Servidor UPLOAD CRIADO 1");
            // Passes the Remote filled in by ReceiveFrom, so the upload goes back to whoever sent
            // the request. The shared socket is handed over as well.
            ServidorUpload ServidorUp = new ServidorUpload(socket, sender, Remote);

            //Invocando um outro thread para o Servidor upar o arquivo de origem originData 
            ServidorUp.Enviar();

            Console.WriteLine("Servidor UPLOAD CRIADO 2");
        }

        public void DoWorkDown()
        {
            Console.WriteLine("Servidor DOWNLOAD CRIADO 1");
            DownServ ServidorDown = new DownServ();

            //Invocando um outro thread para o Servidor dar download do arquivo solicitado pelo Cliente
            ServidorDown.Enviar();

            Console.WriteLine("Servidor DOWNLOAD CRIADO 2");
        }
        public void set_retorna_thread_criada(bool setar)
        {
            thread_criada = setar;
        }
        public bool retorna_thread_criada()
        {
            return thread_criada;
        }
    }
}
