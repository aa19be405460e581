/*
 * Encodes and decodes packets that have a fixed 12-byte header followed by a payload whose layout
 * depends on the Bits field. One constructor takes a raw byte array, keeps it in Pacotao, and
 * moves an offset through it to fill the header properties and, for types 0, 1 and 9, the payload
 * properties. The other constructor builds Pacotao from separate values and sets no other
 * property. Short fields are read by padding them to four bytes with trailing zeros before
 * MetodosEmGeral.GetInt, and written by keeping the leading bytes of MetodosEmGeral.GetBytes, so
 * both directions depend on those helpers using the same byte order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Util;


namespace ProtocoloSeguroERapidinho
{
    /// <summary>
    /// Estrutura do pacote: 
    /// *  versão: 1byte 
    /// *  numero de sequencia: 4bytes
    /// *  porta de origem: 2bytes
    /// *  porta de destino: 2bytes
    /// *  bits: 1byte
    /// *  checksum: 2bytes
    /// *  dados: ...bytes
    /// </summary>
    public class PSR
    {
        private int _versao;
        public int Versao
        {
            get { return _versao; }
            set { _versao = value; }
        }
        private int _numeroSequencia;
        private int _portaOrigem;
        private int _portaDestino;
        private int _bits;
        /// <summary>
        /// Two raw header bytes; neither constructor computes or checks them.
        /// </summary>
        private byte[] _checksum;
        private byte[] _dados;
        private byte[] _pacotao;
        /// <summary>
        /// Filled together with TamanhoDeCadaArquivo only when Bits is 0; index k in both arrays
        /// describes the same entry.
        /// </summary>
        private string[] _nomeDoArquivo;
        private int[] _tamanhoDeCadaArquivo;
        /// <summary>
        /// Filled only when Bits is 9.
        /// </summary>
        private int _tamanhoTipo9;

        public int TamanhoTipo9
        {
            get { return _tamanhoTipo9; }
            set { _tamanhoTipo9 = value; }
        }

        public int[] TamanhoDeCadaArquivo
        {
            get { return _tamanhoDeCadaArquivo; }
            set { _tamanhoDeCadaArquivo = value; }
        }

        public string[] NomeDoArquivo
        {
            get { return _nomeDoArquivo; }
            set { _nomeDoArquivo = value; }
        }

        public int NumeroSequencia
        {
            get { return _numeroSequencia; }
            set { _numeroSequencia = value; }
        }
        public int PortaOrigem
        {
            get { return _portaOrigem; }
            set { _portaOrigem = value; }
        }
        public int PortaDestino
        {
            get { return _portaDestino; }
            set { _portaDestino = value; }
        }
        public int Bits
        {
            get { return _bits; }
            set { _bits = value; }
        }
        public byte[] CheckSum
        {
            get { return _checksum; }
            set { _checksum = value; }
        }
        public byte[] Dados
        {
            get { return _dados; }
            set { _dados = value; }
        }
        public byte[] Pacotao
        {
            get { return _pacotao; }
            set { _pacotao = value; }
        }
        

        #region QUEBRAR PACOTAO
        /// <summary>
        /// The packet must hold at least the 12 header bytes, or an index exception is thrown.
        /// </summary>
        public PSR(byte[] pacote)
        {
            int i = 0;
            Pacotao = pacote;
            // A one-byte field is widened to four bytes with zeros after it so GetInt can read it.
            byte[] b = new byte[] { pacote[i], 0, 0, 0 };
            Versao = MetodosEmGeral.GetInt(b);
            i++;
            byte[] nseq = new byte[4];
            for (int j = 0; j < 4; j++)
            {
                nseq[j] = pacote[i];
                i++;
            }
            NumeroSequencia = MetodosEmGeral.GetInt(nseq);
            byte[] pOrig = new byte[] { pacote[i], pacote[i + 1], 0, 0 };
            i += 2;
            PortaOrigem = MetodosEmGeral.GetInt(pOrig);
            byte[] pDest = new byte[] { pacote[i], pacote[i + 1], 0, 0 };
            i += 2;
            PortaDestino = MetodosEmGeral.GetInt(pDest);
            byte[] bit = new byte[] { pacote[i], 0, 0, 0 };
            Bits = MetodosEmGeral.GetInt(bit);
            i++;
            // The checksum is kept as bytes rather than converted, and the two increments leave i
            // at 12, the start of the payload.
            CheckSum = new byte[] { pacote[i], pacote[i + 1] };
            i++;
            i++;

            // Bits selects the payload layout; every other value, including 2 to 8, 10 and 11,
            // leaves the payload properties at null or zero.
            switch (Bits)
            {
                case 0:
                    byte[] qtdArqBytes = new byte[] { pacote[i], pacote[i + 1], pacote[i + 2], pacote[i + 3]};
                    i += 4;
                    int qtdArq = MetodosEmGeral.GetInt(qtdArqBytes);
                    // Each entry needs at least 8 bytes (a 4-byte name length and a 4-byte size),
                    // so a 40-byte packet with i at 16 allows at most 24 / 8 = 3 entries.
                    if (qtdArq < 0 || qtdArq > (pacote.Length - i) / 8)
                        throw new ArgumentException("Quantidade de arquivos inválida no pacote.", "pacote");

                    NomeDoArquivo = new string[qtdArq];
                    TamanhoDeCadaArquivo = new int[qtdArq];

                    for (int k = 0; k < qtdArq; k++)
                    {
                        byte[] nomeArqTam = new byte[] { pacote[i], pacote[i + 1], pacote[i + 2], pacote[i + 3]};
                        i += 4;
                        int tamanhoNomeArq = MetodosEmGeral.GetInt(nomeArqTam);
                        // Four bytes are held back for the size that follows the name; with Length
                        // 30 and i at 20, the name may be at most 6 bytes.
                        if (tamanhoNomeArq < 0 || tamanhoNomeArq > pacote.Length - i - 4)
                            throw new ArgumentException("Tamanho de nome de arquivo inválido no pacote.", "pacote");
                        byte[] nomeArq = new byte[tamanhoNomeArq];

                        for (int j = 0; j < tamanhoNomeArq; j++)
                        {
                            nomeArq[j] = pacote[i];
                            i++;
                        }
                        NomeDoArquivo[k] = MetodosEmGeral.GetString(nomeArq);

                        byte[] tamanhoArq = new byte[] { pacote[i], pacote[i + 1], pacote[i + 2], pacote[i + 3] };
                        i += 4;
                        TamanhoDeCadaArquivo[k] = MetodosEmGeral.GetInt(tamanhoArq);
                    }
                    break;
                case 1:
                    // Everything after the 12-byte header becomes Dados; a 20-byte packet gives 8
                    // bytes, and a packet of exactly 12 bytes gives an empty array.
                    Dados = new byte[pacote.Length - 12];
                    int u = 0;
                    for (int w = 12; w < pacote.Length; w++)
                    {
                        Dados[u] = pacote[w];
                        u++;
                    }
                    break;
                case 2: break;
                case 3: break;
                case 4: break;
                case 5: break;
                case 6: break;
                case 7: break;
                case 8: break;
                case 9:
                    // Reads the four bytes at offset 12 without moving i; any bytes after them are
                    // ignored.
                    byte[] tam9 = new byte[] { pacote[i], pacote[i + 1], pacote[i + 2], pacote[i + 3] };
                    TamanhoTipo9 = MetodosEmGeral.GetInt(tam9);
                    break;
                case 10: break;
                case 11: break;
            }
        }
        #endregion

        #region CONSTRUIR PACOTAO
        /// <summary>
        /// dados and checksum must not be null, and checksum needs at least two bytes; the result
        /// can be parsed back by passing Pacotao to the other constructor.
        /// </summary>
        public PSR(int versao, int numeroSequencia, int portaOrigem, int portaDestino, int bits, byte[] checksum, byte[] dados)
        {
            Pacotao = new byte[12 + dados.Length];

            // The version occupies only offset 0.
            Pacotao[0] = MetodosEmGeral.GetByte(versao);

            byte[] nseq = MetodosEmGeral.GetBytes(numeroSequencia);
            int i = 1;
            for (int j = 0; j < 4; j++)
            {
                Pacotao[i] = nseq[j];
                i++;
            }
            byte[] portaOrig = MetodosEmGeral.GetBytes(portaOrigem);
            // Only the first two of the four bytes from GetBytes are kept, which mirrors the zero
            // padding used when parsing ports.
            for (int j = 0; j < 2; j++)
            {
                Pacotao[i] = portaOrig[j];
                i++;
            }
            byte[] portaDest = MetodosEmGeral.GetBytes(portaDestino);
            for (int j = 0; j < 2; j++)
            {
                Pacotao[i] = portaDest[j];
                i++;
            }
            byte[] bit = MetodosEmGeral.GetBytes(bits);
            // Only the first byte of the type value is stored at offset 9.
            Pacotao[i] = bit[0];
            i++;
            Pacotao[i] = checksum[0];
            i++;
            Pacotao[i] = checksum[1];
            i++;

            // The payload is copied unchanged starting at offset 12.
            dados.CopyTo(Pacotao, i);
        }
        #endregion
    }
}
