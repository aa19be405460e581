using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System;
using ProtocoloSeguroERapidinho;
using Util;

namespace Cliente
{
	/// <summary>
	/// Sends one file to the server over UDP, one packet at a time. For each packet it records a
	/// rate in bytes per millisecond (arrayTempo) and a round trip in milliseconds (arrayRtt).
	/// </summary>
	public class ClienteUpload
	{
		public double arrayRttUpload;
		/// <summary>
		/// After Conectar, this holds the number of data chunks sent.
		/// </summary>
		public int contador;
		private string arquivo;
		private string ip;
		private string diretorio;
		private double[] arrayTempo;

		/// <summary>
		/// Returns the number of data chunks of at most 1000 bytes, rounded up: 2500 bytes gives 2
		/// + 1 = 3. It gives 0 until Conectar has read the file size.
		/// </summary>
		public int getQuantidadeDePacotes()
		{
			int quantidadeDePacotes;
			quantidadeDePacotes = this.tamanhototal/1000;
			if(tamanhototal%1000 != 0)
			quantidadeDePacotes ++;
			return quantidadeDePacotes;
		}

		public double[] getArrayTempo()
		{
			return this.arrayTempo;
		}

		public ClienteUpload(String nomeDoArquivo, String ipDaGui,string diretorioTodoDoArquivo)
		{
			this.arquivo = nomeDoArquivo;
			this.ip = ipDaGui;
			this.diretorio = diretorioTodoDoArquivo;
		}

		private double[] arrayRtt;

		private int tamanhototal;

		private double taxaDeTransmissao;

		public void Conectar()
		{
			// Tamnaho em Byte do tamanho do pacote a ser enviado;
			int bufferSize = 12;

			// Buffer onde o pacote de envio será armazenado
			byte[] buffer = new byte[bufferSize];

			// IPEndPoint = endereço do servidor
			IPEndPoint endpoint = new 
				IPEndPoint(IPAddress.Parse(ip), 9999);

			// Socket  = que guarder as informações para serem enviadas
			Socket socket = new  Socket(AddressFamily.InterNetwork, 
				SocketType.Dgram, ProtocolType.Udp);
			// ReceiveFrom overwrites ep with the sender of each reply.
			EndPoint ep = endpoint;


			// int  = guardará o numero de bytes recebidos 
			int recv;
			// Pacote de enviar carregáveis no protocolo
			byte[] carregavel = new byte[0];
			byte[] auxFlagZero = new byte[2];
			auxFlagZero[0] = 8;
			auxFlagZero[1] = 1;

			BinaryReader input = new BinaryReader(new
				FileStream(diretorio, FileMode.Open, FileAccess.Read));

			// Armazenando o nome do arquivo em binario
			string nomeDoArquivoParaMandar = this.arquivo;
			int bytesNomeDoArquivo = nomeDoArquivoParaMandar.Length;

			// Armazenando o numero total de bytes do arquivo que sera enviado
			tamanhototal = (int)(input.BaseStream.Length);
			
			// The layout is type (4 bytes), name length (4), name, file size (4). The name part
			// reserves one byte per character of the name.
			byte[] buffer2 = new byte[ 4+ 4+4+bytesNomeDoArquivo];
			//valor 1 significa que ele está iniciando a conexao, como ta vindo de
			//1 bit eu converto pacote de byte
			byte[] tipo = MetodosEmGeral.GetBytes(1);
			byte[] tamanhoDoNomeConvertido = MetodosEmGeral.GetBytes(bytesNomeDoArquivo);
			byte[] nomeConvertidoParaByte = MetodosEmGeral.GetBytes(nomeDoArquivoParaMandar);
			byte[] tamanhoDoArquivo = MetodosEmGeral.GetBytes(tamanhototal);

			// buffer2 está sendo usado para armazenar os valores de tamanho total do nome e o proprio nome
			//4 para armazenar_4posicao para quando vir o pacote me
			int flagBuffer2 = 0;
			tipo.CopyTo(buffer2, flagBuffer2);
			flagBuffer2 = flagBuffer2 + tipo.Length;
			tamanhoDoNomeConvertido.CopyTo(buffer2, flagBuffer2);
			flagBuffer2 = flagBuffer2 + tamanhoDoNomeConvertido.Length;
			nomeConvertidoParaByte.CopyTo(buffer2, flagBuffer2);
			flagBuffer2 = flagBuffer2 + nomeConvertidoParaByte.Length;
			tamanhoDoArquivo.CopyTo(buffer2, flagBuffer2);

			//Salvando o tamanho de todo pacote em byte (para eu saber quando pacote #1 chegar )
			byte[] tamanhoDoTodoPacote = MetodosEmGeral.GetBytes(buffer2.Length);

			//ESSA conectando
			PSR Conectando = new
				PSR(1,2,0,0,8,auxFlagZero,carregavel);
			// The connect message gets no reply here, and the next send follows at once.
			socket.SendTo(Conectando.Pacotao,Conectando.Pacotao.Length,
				SocketFlags.None,endpoint);

			//Pacote #1
			PSR mandarPacote = new PSR(1,1,1,1,9,auxFlagZero,tamanhoDoTodoPacote);
			// recebe e guarda o tempo para manda o primeiro pacote
			DateTime tempoAntesDePacoteUm = DateTime.Now;
			socket.SendTo(mandarPacote.Pacotao,mandarPacote.Pacotao.Length,
				SocketFlags.None,endpoint);

			buffer = new byte[bufferSize];
			// recebi o pacote de ack do servidor e guarda o tempo 
			recv = socket.ReceiveFrom(buffer, ref ep);

			DateTime tempoDepoisDeChegarPacoteUm = DateTime.Now;

			//calcula quanto tempo durou e guarda
			TimeSpan tempoDoRTT = tempoDepoisDeChegarPacoteUm.Subtract(tempoAntesDePacoteUm);
			double tempoDoRttIniciada = tempoDoRTT.TotalMilliseconds;
			// calculo tempo estimimado que vai demora em mandar o pacote.length e voltar
			double tempoEstimadoValorUm = 0;
			// A reply within the clock resolution measures 0 ms, and clamping to 1 keeps the rate
			// finite.
			if(tempoDoRttIniciada == 0)
			tempoDoRttIniciada = 1;
			// This is bytes per millisecond: a 100-byte packet answered in 4 ms gives 25.
			tempoEstimadoValorUm = mandarPacote.Pacotao.Length/tempoDoRttIniciada;
			//aviso que o servidor chegou no ack
			PSR chegouRttInicial = new PSR(buffer);
			//pacote #2
			PSR mandarPacoteInicial = new PSR(1,1,1,1,0,auxFlagZero,buffer2);
			tempoAntesDePacoteUm = DateTime.Now;
			socket.SendTo(mandarPacoteInicial.Pacotao,mandarPacoteInicial.Pacotao.Length,
				SocketFlags.None,endpoint);

			buffer = new byte[bufferSize];
			// recebi o pacote de ack do servidor e guarda o tempo 

			recv = socket.ReceiveFrom(buffer, ref ep);
			tempoDepoisDeChegarPacoteUm = DateTime.Now;

			//calcula quanto tempo durou e guarda
			tempoDoRTT = tempoDepoisDeChegarPacoteUm.Subtract(tempoAntesDePacoteUm);
			double tempoDoRttIniciadaDois = tempoDoRTT.TotalMilliseconds;
			if(tempoDoRttIniciadaDois == 0)
			tempoDoRttIniciadaDois = 1;
			//que o servidor chegou no ack
			//GUARDANDO O TEMPO DE QUANTO TEMPO DURARA E GUARDANDO EM ARRAY.
			double tempoEstimadoValorDois = (mandarPacoteInicial.Pacotao.Length)/tempoDoRttIniciadaDois;

			chegouRttInicial = new PSR(buffer);
			buffer = new byte[bufferSize];
			contador = 0;
			int tamanhoMaximo = 1000;

			// Pacote para encerra conectado
			byte[] tipoEncerrar = new byte[0];


			// There are two slots for the handshake samples plus one per chunk. 2500 bytes gives
			// 2500/1000 + 3 = 5, which is 3 chunks + 2. 2000 bytes gives 2 + 2 = 4.
			if(tamanhototal%tamanhoMaximo == 0)
				arrayTempo =  new double[(tamanhototal/tamanhoMaximo) + 2];
			else
				arrayTempo =  new double[(tamanhototal/tamanhoMaximo) + 3];

			//arrayRtt gurda o rtt de varios tempos distintos
			arrayRtt = new double[arrayTempo.Length];
			arrayRtt[0] = tempoDoRttIniciada;
			arrayRtt[1] = tempoDoRttIniciadaDois;	

			arrayTempo[0] = tempoEstimadoValorUm;
			
			arrayTempo[1] = tempoEstimadoValorDois;

			int j = 2;
			double tempoDoRTTInicialcorrente;

			// Each pass sends one chunk and blocks until a 12-byte reply arrives before reading
			// the next one, so only one chunk is in flight at a time. Full chunks are 1000 bytes
			// and the last one carries the remainder.
			while(tamanhototal > tamanhoMaximo*contador)
			{
				if(tamanhototal > tamanhoMaximo*(contador+1))
				{
					buffer = null;
					buffer = new byte[tamanhoMaximo];
					input.BaseStream.Read(buffer, 0, tamanhoMaximo);
					PSR contarTempoAtualDetodoArquivo = new PSR(1,1,1,1,1,auxFlagZero,buffer);
					tempoAntesDePacoteUm = DateTime.Now;
					// This is sent to ep, which ReceiveFrom has overwritten with the address of
					// the last reply, not to the fixed endpoint.
					socket.SendTo(contarTempoAtualDetodoArquivo.Pacotao,contarTempoAtualDetodoArquivo.Pacotao.Length,
						SocketFlags.None,ep);

					// recebi o pacote de ack do servidor e guarda o tempo 
					byte[] buffer3 = new byte[bufferSize];
					recv = socket.ReceiveFrom(buffer3, ref ep);
					tempoDepoisDeChegarPacoteUm = DateTime.Now;

					//calcula quanto tempo durou e guarda
					tempoDoRTT = tempoDepoisDeChegarPacoteUm.Subtract(tempoAntesDePacoteUm);
					tempoDoRTTInicialcorrente = tempoDoRTT.TotalMilliseconds;
					if(tempoDoRTTInicialcorrente == 0)
					{
						tempoDoRTTInicialcorrente = 1;
					}
					arrayTempo[j] = (contarTempoAtualDetodoArquivo.Pacotao.Length)/tempoDoRTTInicialcorrente;
					//aviso que o servidor chegou no ack
					j++;
				}
				else
				{
					int bufferSizeRestante = (tamanhototal - (tamanhoMaximo*(contador))); 
					buffer = null;
					buffer = new byte[bufferSizeRestante];
					input.BaseStream.Read(buffer, 0, bufferSizeRestante);
					PSR contarTempoAtualDetodoArquivo = new PSR(1,1,1,1,1,auxFlagZero,buffer);
					tempoAntesDePacoteUm = DateTime.Now;
					socket.SendTo(contarTempoAtualDetodoArquivo.Pacotao,contarTempoAtualDetodoArquivo.Pacotao.Length,
						SocketFlags.None,ep);

					// recebi o pacote de ack do servidor e guarda o tempo 
					byte[] buffer3 = new byte[bufferSize];
					recv = socket.ReceiveFrom(buffer3, ref ep);
					tempoDepoisDeChegarPacoteUm = DateTime.Now;

					//calcula quanto tempo durou e guarda
					tempoDoRTT = tempoDepoisDeChegarPacoteUm.Subtract(tempoAntesDePacoteUm);
					tempoDoRTTInicialcorrente = tempoDoRTT.TotalMilliseconds;
					if(tempoDoRTTInicialcorrente == 0)
					{
						tempoDoRTTInicialcorrente = 1;
					}
					arrayTempo[j] =(contarTempoAtualDetodoArquivo.Pacotao.Length)/tempoDoRTTInicialcorrente;
					//aviso que o servidor chegou no ack
					j++;
				}
				// The index is offset by 2 because slots 0 and 1 hold the two handshake round
				// trips. j keeps the same offset for arrayTempo.
				arrayRtt[contador+ 2] = tempoDoRTTInicialcorrente;
				contador++;
			}
			// The type 10 message ends the transfer, and no reply is awaited before closing.
			PSR finalizar = new PSR(1,1,1,1,10,auxFlagZero,tipoEncerrar);
			socket.SendTo(finalizar.Pacotao,finalizar.Pacotao.Length,
				SocketFlags.None,ep);

			input.Close();
			socket.Close();
		}

		public static void Main()
		{

		}
	}
}
