/*
 * Esperar polls a condition up to 100 times, sleeping 100 ms between tries (about ten seconds),
 * and reports whether it ever held. PortaUdpEscutando uses it to wait for an active UDP listener
 * on a port. Iniciar runs servers on background threads so their endless loops do not keep the
 * test process alive.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;

namespace Testes
{
    // Esperas limitadas para os testes que falam UDP em 127.0.0.1
    internal static class Rede
    {
        public static bool Esperar(Func<bool> condicao)
        {
            for (int i = 0; i < 100; i++)
            {
                if (condicao())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        public static bool PortaUdpEscutando(int porta)
        {
            return Esperar(() => IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners().Any(ep => ep.Port == porta));
        }

        public static Thread Iniciar(ThreadStart inicio)
        {
            Thread t = new Thread(inicio);
            t.IsBackground = true;
            t.Start();
            return t;
        }
    }
}
