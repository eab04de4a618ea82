using System;
using System.IO;

namespace TelviMex
{
    public static class Global
    {
        /// <summary>
        /// Sends an error report to the service. A failure of the call is left to the caller, which
        /// then shows the report in radErro.
        /// </summary>
        public static void InsereErro(TelnelioPublisherWeb.WorkSuite servico, string erro, Exception excErro)
        {
            servico.InsereErro(Properties.Settings.Default.ChaveService, erro);
        }

        public static long ConvertMegabytesToBytes(int megabytes)
        {
            return megabytes * 1024L * 1024L;
        }

        /// <summary>True while another handle holds the file, so it cannot be opened exclusively.</summary>
        public static bool RetArquivoEmUso(string arquivo)
        {
            try
            {
                using (new FileStream(arquivo, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    return false;
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
