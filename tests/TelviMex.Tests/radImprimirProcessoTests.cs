/*
 * Tests the process-printing form end to end. For each test, the constructor resets the settings,
 * picks a fresh user code and publishes two files for one process through the WorkSuite service,
 * so the form starts with that one pending process. Abre opens the form and settles it, and every
 * test body runs inside Ui.Run. The tests check the listing, the document grid, the cover-page
 * link, the message shown when the service is unreachable, and that printing spools both contents
 * and clears the process.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using i9.i9Crypto;
using TelviMex.Properties;
using TelviMex.TelnelioPublisherWeb;
using Xunit;

namespace TelviMex.Tests
{
    /// <summary>The print form against the service stand-in and the printer stand-in.</summary>
    public class radImprimirProcessoTests
    {
        /// <summary>
        /// Contents published in the constructor, where entry i goes with nomes[i]; the print test
        /// compares the spooled jobs against this array in the same order.
        /// </summary>
        private readonly byte[][] conteudos = { new byte[] { 1, 2, 3, 0, 255 }, new byte[] { 37, 80, 68, 70 } };

        public radImprimirProcessoTests()
        {
            // Resetting first keeps the service URL changed by the unreachable-service test from
            // carrying into the other tests.
            Settings.Default.Reset();
            // A user of this test alone, so that the list holds only what it publishes.
            Settings.Default["CodigoUsuario"] = Guid.NewGuid().ToString("N");
            WorkSuite servico = new WorkSuite();
            string[] nomes = { "fatura.pdf", "lista.txt" };
            // Document numbers are published as i + 1, so fatura.pdf is 1 and lista.txt is 2.
            for (int i = 0; i < nomes.Length; i++)
                servico.PublicaArquivo(Settings.Default.ChaveService, Crypto.Encrypt(Settings.Default.CodigoUsuario), Crypto.Encrypt((i + 1).ToString()),
                    Crypto.Encrypt("IA-1001"), Crypto.Encrypt("Alfa Comercio Exterior Ltda"), Crypto.Encrypt(nomes[i]), false, false, conteudos[i]);
        }

        /// <summary>
        /// The tests read the process list straight after this returns, so the result of loading
        /// must already be on the form.
        /// </summary>
        private static radImprimirProcesso Abre()
        {
            radImprimirProcesso f = new radImprimirProcesso();
            f.Show();
            Ui.Settle();
            return f;
        }

        [Fact]
        public void ListsPendingProcessesAndShowsTheChosenOnesDocuments()
        {
            Ui.Run(() =>
            {
                radImprimirProcesso f = Abre();
                ListBox processos = Ui.Get<ListBox>(f, "listBoxProcessos");
                Assert.Equal(new[] { "IA-1001" }, processos.Items.Cast<string>());

                // Selecting the process fills the document grid, and both documents start with the
                // status Aguardando.
                processos.SelectedIndex = 0;
                DataTable documentos = (DataTable)Ui.Get<DataGridView>(f, "gridDocumentos").DataSource;
                Assert.Equal(new[] { "Commercial Invoice pdf Aguardando", "Packing List txt Aguardando" },
                    documentos.Rows.Cast<DataRow>().Select(r => r["Tipo de Documento"] + " " + r["Extensão"] + " " + r["Status"]));

                // The cover page goes to the default browser: here a script that records the URL it is given.
                string pasta = Ui.Pasta(), navegador = Path.Combine(pasta, "navegador.sh"), recebida = Path.Combine(pasta, "url");
                File.WriteAllText(navegador, "echo \"$1\" > '" + recebida + "'\n");
                // BROWSER points at the script, so the link's URL is written to the file instead
                // of opening a window.
                Environment.SetEnvironmentVariable("BROWSER", "sh " + navegador);
                LinkLabel link = Ui.Get<LinkLabel>(f, "linkCapaProcesso");
                Ui.Call(f, "linkCapaProcesso_LinkClicked", link, new LinkLabelLinkClickedEventArgs(link.Links[0]));
                // Waits for the trailing newline that echo writes, so a half-written file is never
                // read.
                Ui.Until(() => File.Exists(recebida) && File.ReadAllText(recebida).EndsWith("\n"));
                string capa = File.ReadAllText(recebida).Trim();
                Assert.Equal("http://127.0.0.1:8734/CapaProcesso.aspx?processo=IA-1001", capa);
                // Following the link leaves the form open, and the page at the URL must contain
                // the company name published with the process.
                Assert.True(f.Visible);
                Assert.Contains("Alfa Comercio Exterior Ltda", new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(capa));
            });
        }

        [Fact]
        public void AnUnreachableServiceIsShownAndLeavesTheFormUsable()
        {
            Ui.Run(() =>
            {
                // No service answers at this address, so the form's call while loading fails.
                Settings.Default["WorkSuite_TelnelioPublisherWeb_WorkSuite"] = "http://127.0.0.1:1/WorkSuite.asmx";
                string mensagem = null;
                // Registered before Abre because the message box appears while the form is
                // loading.
                Ui.OnModal(caixa => { mensagem = Ui.Get<string>(caixa, "msgbox_text"); caixa.Close(); });
                radImprimirProcesso f = Abre();
                Assert.Equal("Servidor remoto indisponível", mensagem);
                Assert.True(f.Enabled);
            });
        }

        [Fact]
        public void ImprimirDownloadsPrintsAndMarksTheProcessPrinted()
        {
            Ui.Run(() =>
            {
                // Jobs already in the spool folder are recorded, so only the jobs from this print
                // are compared.
                string[] antes = Directory.GetFiles(Environment.GetEnvironmentVariable("WINSPOOL_JOBS"));
                radImprimirProcesso f = Abre();
                Ui.Get<ListBox>(f, "listBoxProcessos").SelectedIndex = 0;
                Button imprimir = Ui.Get<Button>(f, "btnImprimir");
                // A window manager holds the form at its fixed size (MinimumSize = MaximumSize).
                Rectangle cliente = new Rectangle(Point.Empty, f.MaximumSize - (f.Size - f.ClientSize));
                Assert.True(cliente.Contains(imprimir.Bounds), "Imprimir lies outside the form");
                imprimir.PerformClick();

                Assert.Empty(Ui.Get<ListBox>(f, "listBoxProcessos").Items);
                // Earlier runs can leave matching folders, so the most recently written one is
                // checked and then deleted.
                string pasta = Directory.GetDirectories(Path.Combine(Application.StartupPath, "Docs"), "IA-1001 - Data *")
                    .OrderBy(Directory.GetLastWriteTime).Last();
                Assert.Equal(conteudos[1], File.ReadAllBytes(Directory.GetFiles(pasta, "*.txt").Single()));
                Directory.Delete(pasta, true);
                string[] trabalhos = Directory.GetFiles(Environment.GetEnvironmentVariable("WINSPOOL_JOBS")).Except(antes).OrderBy(t => t).ToArray();
                // Jobs sorted by name must match the two contents in publish order.
                Assert.Equal(conteudos, trabalhos.Select(File.ReadAllBytes));

                // A newly opened form also lists nothing, so the printed mark is stored by the
                // service and not only in the first form.
                Assert.Empty(Ui.Get<ListBox>(Abre(), "listBoxProcessos").Items);

                string mensagem = null;
                Ui.OnModal(caixa => { mensagem = Ui.Get<string>(caixa, "msgbox_text"); caixa.Close(); });
                // With the list empty, a second click shows a message instead of printing.
                Ui.Get<Button>(f, "btnImprimir").PerformClick();
                Assert.Equal("Nenhum documento para imprimir", mensagem);
            });
        }
    }
}
