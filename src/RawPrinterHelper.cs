/*
 * Reads a file whole and hands its bytes to the Windows spooler as one RAW document of one page,
 * so that no driver renders them first. SendFileToPrinter is the entry point. SendBytesToPrinter
 * calls the winspool functions in the order they must nest: open the printer, start the document,
 * start the page and write, then end the page, end the document and close. It returns false as
 * soon as one step fails.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TelviMex
{
    /// <summary>Sends a file's bytes unchanged (RAW) to a named printer through the Windows spooler.</summary>
    public static class RawPrinterHelper
    {
        /// <summary>
        /// Passed as DOC_INFO_1, because StartDocPrinter is called with level 1. The fields keep
        /// this order because the layout is sequential and Unicode, matching the W entry points.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO
        {
            public string pDocName;
            public string pOutputFile;
            public string pDataType;
        }

        /// <summary>
        /// The out handle is only valid when this returns true. After a true result,
        /// SendBytesToPrinter always reaches ClosePrinter.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFO di);

        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        public static bool SendFileToPrinter(string szPrinterName, string szFileName)
        {
            // An unreadable file throws here instead of returning false. The spooler shows the
            // file's name without its folder: C:\tmp\capa.pdf becomes capa.pdf.
            return SendBytesToPrinter(szPrinterName, File.ReadAllBytes(szFileName), Path.GetFileName(szFileName));
        }

        private static bool SendBytesToPrinter(string szPrinterName, byte[] bytes, string docName)
        {
            IntPtr hPrinter;
            if (!OpenPrinter(szPrinterName, out hPrinter, IntPtr.Zero))
                return false;
            bool sucesso = false;
            DOCINFO di = new DOCINFO { pDocName = docName, pDataType = "RAW" };
            if (StartDocPrinter(hPrinter, 1, di))
            {
                if (StartPagePrinter(hPrinter))
                {
                    int escritos;
                    // Success needs the call to succeed and every byte to be written. Writing 900
                    // of 1000 bytes still gives false.
                    sucesso = WritePrinter(hPrinter, bytes, bytes.Length, out escritos) && escritos == bytes.Length;
                    // The page and then the document are ended even after a failed write, so the
                    // job opened above is closed before the printer handle.
                    EndPagePrinter(hPrinter);
                }
                EndDocPrinter(hPrinter);
            }
            ClosePrinter(hPrinter);
            return sucesso;
        }
    }
}
