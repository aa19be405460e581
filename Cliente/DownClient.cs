using System;
using System.Net;
using System.Net.Sockets;
using ProtocoloSeguroERapidinho;
using Util;

namespace Cliente
{
	/// <summary>
	/// Downloads one file from the server over UDP on port 9000 and times the gap between arriving
	/// data datagrams.
	/// </summary>
	public class DownClient
	{
		public DownClient (String ipDaGui)
		{
			this.ip = ipDaGui;
		}
		private string ip; // ip do servidor, vindo da GUI
		private int tamanho; // tamanho do arquivo a ser recebido
		// Vetor para velocidade instatanea de transferencia
		private double[] vetor_vi;

		public double[] getVetorVi()
		{
			return this.vetor_vi;
		}
		
		/// <summary>
		/// This is a weighted average with weight 1/8 on the new sample. An old mean of 0 counts as
		/// no history, so the first sample is taken as is. Old 100 and sample 20 give 87.5 + 2.5 =
		/// 90.
		/// </summary>
		public static double RttEstimado(double media_antiga, double amostra_atual)
		{
			double media = 0;			
			
			if(media_antiga == 0)
				media = amostra_atual;
			else
				media = 0.875 * media_antiga + 0.125 * amostra_atual;

			return media;
		}
		
		/*
		 * Tempo para acabar de receber um determinado arquivo
			    (total de bytes do arquivo - bytes recebidos) / bytes por pacote * rtt estimado
		*/
		public static double TempoParaAcabar(int tamanho_total, int recebido, int tamanho_cada_pacote, double tempo_estimado)
		{
			// Remaining packets, rounded up, times the estimate: 2500 total, 1000 received, 1000
			// per packet and 10 ms give ceil(1.5) * 10 = 20. A packet size of 0 yields infinity or
			// NaN, not an exception.
			return Math.Ceiling((double)(tamanho_total - recebido) / tamanho_cada_pacote) * tempo_estimado;
		}

		public void Conectar()
		{
			//Tamanho Máximo do pacote de recebimento
			int maxPacote = 1000;
			//Tam Buffer
			int tamBuffer = maxPacote + 12;
			//Buffer de recebimento do arquivo
			byte[] bufferRecebimento = new byte[tamBuffer];
			//Buffer que guardara os bytes do arquivo
			byte[] rawData = null;
			//ipNoServer
			IPEndPoint endpoint = new 
				IPEndPoint(IPAddress.Parse(ip),9000);
			//Criacao do segundo Socket
			Socket socket = new Socket(AddressFamily.InterNetwork,
				SocketType.Dgram,ProtocolType.Udp);
			//EndPoint para ameaisas
			EndPoint ep = endpoint;
			//bytes recebidos
			int recv;
			//Pacote de envios carregaveis no protoclo
			byte[] carregavel = new byte[0];
			byte[] auxFlagZero = new byte[2];
			auxFlagZero[0] = 8;
			auxFlagZero[1] = 1;
			int flag_pc = 0; // flag para identificar o pai
			//Mandando avisando que quero Conectar
			PSR mensConectar = new
					PSR(1,flag_pc,0,0,8,auxFlagZero,carregavel); 
			socket.SendTo(mensConectar.Pacotao,mensConectar.Pacotao.Length,
				SocketFlags.None,endpoint);

			//variavel auxiliar
			int flag_abaixo = 11;
			//Mandando pedindo para olhar o Tamanho do meu evento
			PSR mensTamArquivo = new PSR(1,flag_pc,0,0,flag_abaixo,auxFlagZero,carregavel);
			socket.SendTo(mensTamArquivo.Pacotao,mensTamArquivo.Pacotao.Length,
				SocketFlags.None,endpoint);

			// buscando o valor do tamanho do evento
			int tamPSR1_2 = 12 + 4; // o 4 é a parte de 4 byte de tamanho_tipo_9
			byte[] bufferRecebimento1_2 = new byte[tamPSR1_2];
			// The reply is read into 16 bytes: a 12-byte header and a 4-byte size.
			recv = socket.ReceiveFrom(bufferRecebimento1_2, ref ep);
			PSR retornodoTam = new PSR(bufferRecebimento1_2);
			int tamanhoDoTipo9 = retornodoTam.TamanhoTipo9;
			// maior carga util de um datagrama UDP sobre IPv4
			const int maxDatagramaUdp = 65507;
			// Rejects a negative length, or one whose datagram with its 12-byte header would
			// exceed one IPv4 UDP payload, before that length sizes the next receive buffer.
			if(tamanhoDoTipo9 < 0 || tamanhoDoTipo9 > maxDatagramaUdp - 12)
				throw new System.IO.InvalidDataException("Tamanho do nome do arquivo invalido.");
			// pedindo o nome do arquivo
			byte[] carregavel2 = new byte[0];
			PSR mensPegarArquivo = new PSR(1,flag_pc,0,0,5,auxFlagZero,carregavel2);
			socket.SendTo(mensPegarArquivo.Pacotao,mensPegarArquivo.Pacotao.Length,
				SocketFlags.None,endpoint);
			// Recebendo o nome do arquivo
			int tamPSR1_1 = tamanhoDoTipo9 + 12; // o 12 é a parte do existente de tamanho, porta e ip
			byte[] bufferRecebimento1_1 = new byte[tamPSR1_1];
			// This buffer is sized from the length received above plus the 12-byte header.
			recv = socket.ReceiveFrom(bufferRecebimento1_1, ref ep);
			PSR retornoDoArquivo = new PSR(bufferRecebimento1_1);
			// criando o pacote
			int tam_carregavel_meu = 12 + 4 + 4 + 4 + retornoDoArquivo.NomeDoArquivo[0].Length;
			byte[] carregavel3 = new byte[tam_carregavel_meu];
			// The payload is a zero-filled block of 24 bytes plus the name length.
			PSR mensPedirArquivo = new PSR(1,flag_pc,0,0,9,auxFlagZero,carregavel3);
			socket.SendTo(mensPedirArquivo.Pacotao,mensPedirArquivo.Pacotao.Length,
				SocketFlags.None,endpoint);
			//Colocando o tamanho do arquivo no array rawData
			if(retornoDoArquivo.TamanhoDeCadaArquivo[0] < 0)
				throw new System.IO.InvalidDataException("Tamanho do arquivo invalido.");
			rawData = new byte[retornoDoArquivo.TamanhoDeCadaArquivo[0]];
			tamanho = retornoDoArquivo.TamanhoDeCadaArquivo[0];

			// Pegar ultimo tempo
			DateTime ultimo_tempo = DateTime.Now;

			// Pegar tempo agora
			DateTime tempo_agora = DateTime.Now;
			string ult = tempo_agora.ToString();

			//Colocando o tamanho que o cliente está disponivel para 
			// para receber no buffer
			bufferRecebimento = new byte[tamBuffer];
			
			int j = 0; // Qd atinge o valor de permitido_ate para o loop e mostra q acabou de receber todo o arquivo
			//Contador total de bytes recebidos
			int total_recebido = 0;
			//Media estimada do rtt
			double media = 0;
			// There is one slot per full 1000-byte packet plus one. That covers permitido_ate
			// entries and also the single pass made for a 0-byte file.
			vetor_vi = new double[tamanho/maxPacote + 1];			
			double conta;
			int total_guardado = 0;
			byte[] descarregavel2;
			
			int permitido_ate = tamanho/maxPacote;
			if(tamanho%maxPacote != 0)
				permitido_ate++;
				
			// A do-while always receives at least one datagram, even when permitido_ate is 0.
			do // enquanto não atingir numero máximo de pacotes a receber
			{
				recv = socket.ReceiveFrom(bufferRecebimento, ref ep);
				descarregavel2 = new byte[recv];
				
				System.Array.Copy(bufferRecebimento, descarregavel2, recv);
				
				// Each data datagram is answered by resending the type 5 message as the
				// acknowledgment.
				PSR pegarDadosDoArquivo = new PSR(descarregavel2);
				// enviando ack do meu arquivo
                socket.SendTo(mensPegarArquivo.Pacotao, mensPegarArquivo.Pacotao.Length,
                    SocketFlags.None, endpoint);
                //PEGANDO O RTT do tempo que chegou entre dois pacotes.
                //divide o tempo para mostrar o tempo em milisegundo
                DateTime tempoChegada = DateTime.Now;
                // The first interval starts from the time taken before the loop, so it includes
                // the wait for the first datagram.
                TimeSpan tempoEntrePacotes = tempoChegada.Subtract(ultimo_tempo);
                ultimo_tempo = DateTime.Now;
				vetor_vi[j] = (tempoEntrePacotes.TotalMilliseconds);
				//Aplicando formula rtt estimado
				media = RttEstimado(media,vetor_vi[j]);
				//aplicado formula
				conta = TempoParaAcabar(tamanho,total_recebido,recv,media);
				


                //copiando o array
                if(pegarDadosDoArquivo.Dados.Length > rawData.Length - total_recebido)
                    throw new System.IO.InvalidDataException("Dados recebidos excedem o tamanho do arquivo.");
                // The check above makes an oversized payload end the transfer with
                // InvalidDataException instead of overrunning rawData.
                pegarDadosDoArquivo.Dados.CopyTo(rawData, total_recebido);
                // dando valor ao contados de bytes rcebidos
                total_recebido = total_recebido + pegarDadosDoArquivo.Dados.Length;
                //contador do FOR que gerencia a quantidade de pacotes
                j++;
			}while(j < permitido_ate);

			// After the data, one more datagram is read into a 12-byte buffer, which has room for
			// a header without payload.
			bufferRecebimento = new byte[tamBuffer - maxPacote];
			recv = socket.ReceiveFrom(bufferRecebimento, ref ep);
			descarregavel2 = new byte[recv];
			System.Array.Copy(bufferRecebimento, descarregavel2, recv);
			PSR pegarDadosDoArquivo2 = new PSR(descarregavel2);

			
			//Criando arquivo
			
			System.IO.File.WriteAllBytes("H:\\RESULTADO.txt",rawData);
			//Pegando tempo agora
			DateTime tempo_agora2 = DateTime.Now;
			string agora = tempo_agora2.ToString();
			//Fechando socket 

			socket.Close();

		}
	}
}
