/*
 * These are round-trip tests of PSR: a packet is built with the field constructor, parsed back
 * from its Pacotao bytes, and compared field by field. Malformed type 0 payloads must throw
 * ArgumentException. The MetodosEmGeral RTT and remaining-time helpers are checked against worked
 * numbers.
 */
using System;
using ProtocoloSeguroERapidinho;
using Util;
using Xunit;

namespace Testes
{
    public class ProtocoloTestes
    {
        /// <summary>
        /// A fixed two-byte checksum that must come back unchanged after parsing.
        /// </summary>
        private static readonly byte[] checksum = { 8, 1 };

        // Carga do tipo 0 como o ClienteUpload monta: quantidade, tamanho do nome, nome, tamanho do arquivo
        internal static byte[] CargaTipo0(int quantidade, int tamanhoDoNome, string nome, int tamanhoDoArquivo)
        {
            // The layout is 4 bytes of count, 4 of name length, the name, then 4 of file size. The
            // size assumes GetBytes(nome) yields nome.Length bytes.
            byte[] carga = new byte[12 + nome.Length];
            MetodosEmGeral.GetBytes(quantidade).CopyTo(carga, 0);
            // The name length is written apart from the name itself, so tests can declare a length
            // that does not match it.
            MetodosEmGeral.GetBytes(tamanhoDoNome).CopyTo(carga, 4);
            MetodosEmGeral.GetBytes(nome).CopyTo(carga, 8);
            MetodosEmGeral.GetBytes(tamanhoDoArquivo).CopyTo(carga, 8 + nome.Length);
            return carga;
        }

        [Fact]
        public void Tipo0_CabecalhoNomeETamanhoVoltamDoPacote()
        {
            PSR enviado = new PSR(1, 70000, 1234, 9999, 0, checksum, CargaTipo0(1, 9, "dados.txt", 2345));

            PSR recebido = new PSR(enviado.Pacotao);

            // A 12-byte header, plus 12 fixed payload bytes, plus the 9-character name, gives 33.
            Assert.Equal(12 + 12 + 9, enviado.Pacotao.Length);
            Assert.Equal(1, recebido.Versao);
            // 70000 is above 65535, so this round trip shows the sequence number keeps more than
            // 16 bits.
            Assert.Equal(70000, recebido.NumeroSequencia);
            Assert.Equal(1234, recebido.PortaOrigem);
            Assert.Equal(9999, recebido.PortaDestino);
            Assert.Equal(0, recebido.Bits);
            Assert.Equal(checksum, recebido.CheckSum);
            Assert.Equal(new[] { "dados.txt" }, recebido.NomeDoArquivo);
            Assert.Equal(new[] { 2345 }, recebido.TamanhoDeCadaArquivo);
        }

        [Fact]
        public void Tipo1_DadosVoltamDoPacote()
        {
            byte[] dados = { 10, 20, 30, 40, 50 };

            PSR recebido = new PSR(new PSR(1, 3, 1, 1, 1, checksum, dados).Pacotao);

            Assert.Equal(1, recebido.Bits);
            Assert.Equal(dados, recebido.Dados);
        }

        [Fact]
        public void Tipo9_TamanhoVoltaDoPacote()
        {
            PSR recebido = new PSR(new PSR(1, 1, 1, 1, 9, checksum, MetodosEmGeral.GetBytes(27)).Pacotao);

            Assert.Equal(9, recebido.Bits);
            Assert.Equal(27, recebido.TamanhoTipo9);
        }

        [Fact]
        public void Tipo0_QuantidadeOuNomeInvalidosLancamArgumentException()
        {
            // Three bad payloads: a count of -1, a count of 2 with only one name present, and a
            // declared name length of 50 against a 3-byte name.
            byte[] quantidadeNegativa = new PSR(1, 1, 1, 1, 0, checksum, CargaTipo0(-1, 3, "abc", 5)).Pacotao;
            byte[] quantidadeDemais = new PSR(1, 1, 1, 1, 0, checksum, CargaTipo0(2, 3, "abc", 5)).Pacotao;
            byte[] nomeMaiorQueOPacote = new PSR(1, 1, 1, 1, 0, checksum, CargaTipo0(1, 50, "abc", 5)).Pacotao;

            Assert.Throws<ArgumentException>(() => new PSR(quantidadeNegativa));
            Assert.Throws<ArgumentException>(() => new PSR(quantidadeDemais));
            Assert.Throws<ArgumentException>(() => new PSR(nomeMaiorQueOPacote));
        }

        [Fact]
        public void RttEstimado_PrimeiraAmostraEDepoisMediaPonderada()
        {
            // With a previous estimate of 0, the first sample of 40 is returned as is.
            Assert.Equal(40.0, MetodosEmGeral.RttEstimado(0, 40));
            // 0.875 × 100 + 0.125 × 200 = 87.5 + 25 = 112.5.
            Assert.Equal(112.5, MetodosEmGeral.RttEstimado(100, 200));
        }

        [Fact]
        public void TempoParaAcabar_ContaSoPacotesInteirosQueFaltam()
        {
            // The expected 6.0 matches 1000 / 300 truncated to 3 whole packets times 2.0, not 3.33
            // × 2.0.
            Assert.Equal(6.0, MetodosEmGeral.TempoParaAcabar(1000, 0, 300, 2.0));
        }
    }
}
