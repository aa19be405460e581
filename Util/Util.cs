using System;
using System.Text;

namespace Util
{
    public static class MetodosEmGeral
    {
        // Retorna um inteiro do bloco de bytes
        public static int GetInt(byte[] array)
        {
            // Reads only the first four bytes, in machine byte order; fewer than four throws.
            return BitConverter.ToInt32(array, 0);
        }

        public static int GetInt(byte b)
        {
            return b;
        }

        // Retorna uma string de bloco de bytes
        public static String GetString(byte[] array)
        {
            System.Text.ASCIIEncoding encode = new System.Text.ASCIIEncoding();
            return encode.GetString(array);
        }

        // Retorna um bloco de byte de inteiro
        public static byte GetByte(int numero)
        {
            // Keeps only the low eight bits, so 256 becomes 0.
            return (byte)numero;
        }

        // Retorna um bloco de bytes de inteiro
        public static byte[] GetBytes(int numero)
        {
            return BitConverter.GetBytes(numero);
        }

        // Retorna um bloco de bytes de string
        public static byte[] GetBytes(String nome)
        {
            return Encoding.ASCII.GetBytes(nome);
        }

        public static double RttEstimado(double media_antiga, double amostra_atual)
        {
            double estimado = 0;

            // A zero average means no sample yet, so the first sample is taken as the estimate.
            if (media_antiga == 0)
            {
                estimado = amostra_atual;
            }
            else
            {
                // Weights 7/8 on the old average and 1/8 on the new sample. Example: old 100,
                // sample 200 gives 87.5 + 25 = 112.5.
                estimado = 0.875 * media_antiga + 0.125 * amostra_atual;
            }

            return estimado;
        }

        public static double TempoParaAcabar(int tamanho_total, int recebido, int tamanho_cada_pacote, double tempo_estimado)
        {
            // Integer division drops a partial last packet: 1000 total, 0 received, 300 per packet
            // gives 3 packets, not 4. A zero packet size throws.
            return ((tamanho_total - recebido) / tamanho_cada_pacote) * tempo_estimado;
        }
    }

    enum Enum { Inicio, Play };
}
