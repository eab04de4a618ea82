/*
 * End-to-end tests of the radFormularioEnvio submission form on the shared UI thread, with a
 * service behind it. Files are dropped on an AreaTransferencia to open the form, or it is built
 * from a DataRow. Fields are then set and handlers invoked through reflection. Ui.Settle pumps
 * messages until every asynchronous service call has been answered and handled, so the assertions
 * see final states. Results are read from the status label, from modal boxes caught with
 * Ui.OnModal, and from lancamentos.xml in the folder named by WORKSUITE_DADOS. Settings are reset
 * per test, and indexer writes to Settings.Default switch the service address or the single
 * document-type mode for one test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using TelviMex.Properties;
using Xunit;

namespace TelviMex.Tests
{
    /// <summary>The submission form against the service stand-in that the test command starts.</summary>
    public class radFormularioEnvioTests
    {
        /// <summary>
        /// Port 1 of the local machine, put in place of the service address to make service calls
        /// fail.
        /// </summary>
        private const string Desligado = "http://127.0.0.1:1/WorkSuite.asmx";
        private readonly string pasta;

        /// <summary>
        /// xUnit makes a new instance per test, so every test starts with default settings and its
        /// own folder.
        /// </summary>
        public radFormularioEnvioTests()
        {
            Settings.Default.Reset();
            pasta = Ui.Pasta();
        }

        /// <summary>The form that a drop of these new files opens.</summary>
        private radFormularioEnvio Solta(params string[] nomes)
        {
            // Each call opens a new AreaTransferencia. The files are created in this test's folder
            // at the default 10 bytes before being dropped.
            AreaTransferencia area = Ui.Area();
            Ui.Solta(area, nomes.Select(n => Ui.Arquivo(pasta, n)).ToArray());
            return Ui.Get<radFormularioEnvio>(area, "formEnvio");
        }

        private static T Controle<T>(radFormularioEnvio f, string nome)
        {
            return Ui.Get<T>(f, nome);
        }

        private static string Status(radFormularioEnvio f)
        {
            return Controle<RadLabelElement>(f, "toolStripStatusLabel2").Text;
        }

        /// <summary>Fills the fields as a user types them, leaving each field as the form's events do.</summary>
        private static void Preenche(radFormularioEnvio f, string referencia, string cliente)
        {
            // Setting Text raises no Leave event, so the handler that runs when a field is left is
            // called directly, with the reference box as sender. Settle then waits for the service
            // lookups it starts.
            Controle<TextBox>(f, "cbCliente").Text = cliente;
            Controle<MaskedTextBox>(f, "maskedTextBox1").Text = referencia;
            Ui.Call(f, "validaFormMostraCnpj", Controle<MaskedTextBox>(f, "maskedTextBox1"), EventArgs.Empty);
            Ui.Settle();
        }

        private static void Confirma(radFormularioEnvio f, string transporte, string tipo)
        {
            // A null transport leaves no transport button pressed, so the checks that need one
            // fail.
            if (transporte != null)
                Controle<Button>(f, transporte).PerformClick();
            Controle<TextBox>(f, "txtTipoDocumento").Text = tipo;
            Controle<RadButton>(f, "button1").PerformClick();
            // Settle waits until the whole chain of calls started by the confirm button has been
            // answered, including every upload.
            Ui.Settle();
        }

        /// <summary>The entries the service keeps for the files of this test's folder.</summary>
        private List<DataRow> Publicados(params string[] nomes)
        {
            // A missing lancamentos.xml means nothing has been published yet. The rows are
            // filtered by file name, so entries of other tests are left out.
            string arquivo = Path.Combine(Environment.GetEnvironmentVariable("WORKSUITE_DADOS"), "lancamentos.xml");
            if (!File.Exists(arquivo))
                return new List<DataRow>();
            DataTable t = new DataTable();
            t.ReadXml(arquivo);
            return t.Rows.Cast<DataRow>().Where(r => nomes.Contains(r["nome"].ToString())).ToList();
        }

        private string Nome(string extensao)
        {
            // The "N" format gives 32 hex digits with no hyphens. Every name is new, so rows from
            // earlier tests or runs never match.
            return Guid.NewGuid().ToString("N") + extensao;
        }

        [Fact]
        public void ClientFieldSuggestsTheLocalClientList()
        {
            Ui.Run(() =>
            {
                AutoCompleteStringCollection nomes = Controle<TextBox>(Solta("a.txt"), "cbCliente").AutoCompleteCustomSource;
                // These names and this order come from the clientes.xml that Ui.Pasta copies.
                Assert.Equal(new[] { "Alfa Comercio Exterior Ltda", "Beta Importadora S.A.", "Gama Logistica Ltda" }, nomes.Cast<string>());
            });
        }

        [Fact]
        public void LeavingTheReferenceLoadsItsDocumentTypesAndTransport()
        {
            Ui.Run(() =>
            {
                radFormularioEnvio f = Solta("a.txt");
                // An empty client leaves only the reference lookup to check: its document types as
                // "description|code" and its transport code.
                Preenche(f, "IM-2002", "");
                Assert.Equal(new[] { "Commercial Invoice|1", "Draft de BL|4", "Nota Fiscal|5" }, Controle<List<string>>(f, "lstTiposDoc"));
                Assert.Equal("2", Controle<string>(f, "codTransporte"));
            });
        }

        [Fact]
        public void CnpjFieldsShowForAGroupThatNeedsThemAndTwoDigitsFillThem()
        {
            Ui.Run(() =>
            {
                radFormularioEnvio f = Solta("a.txt");
                // This reference and client are expected to need the CNPJ fields.
                Preenche(f, "IA-1001", "Alfa Comercio Exterior Ltda");
                Assert.True(Controle<TextBox>(f, "txtCnpj").Visible);

                // Leaving the CNPJ box with "55" is expected to fill lblCnpj with a formatted
                // text, and "77" to leave it as the empty mask.
                Controle<TextBox>(f, "txtCnpj").Text = "55";
                Ui.Call(f, "txtCnpj_Leave", f, EventArgs.Empty);
                Ui.Settle();
                Assert.Equal("98.765.432/0001-", Controle<Label>(f, "lblCnpj").Text);

                Controle<TextBox>(f, "txtCnpj").Text = "77";
                Ui.Call(f, "txtCnpj_Leave", f, EventArgs.Empty);
                Ui.Settle();
                Assert.Equal("     .       .        /      -", Controle<Label>(f, "lblCnpj").Text);

                // Changing to a client that does not need them hides the CNPJ fields again.
                Controle<TextBox>(f, "cbCliente").Text = "Beta Importadora S.A.";
                Ui.Call(f, "validaFormMostraCnpj", Controle<TextBox>(f, "cbCliente"), EventArgs.Empty);
                Ui.Settle();
                Assert.False(Controle<TextBox>(f, "txtCnpj").Visible);
            });
        }

        [Fact]
        public void TransportButtonsSelectOneAtATime()
        {
            Ui.Run(() =>
            {
                radFormularioEnvio f = Solta("a.txt");
                // Only the last pressed button shows Popup. The others go back to Standard.
                Controle<Button>(f, "btnAereo").PerformClick();
                Controle<Button>(f, "btnMaritmo").PerformClick();
                Assert.Equal(FlatStyle.Popup, Controle<Button>(f, "btnMaritmo").FlatStyle);
                Assert.Equal(FlatStyle.Standard, Controle<Button>(f, "btnAereo").FlatStyle);
                Assert.Equal(FlatStyle.Standard, Controle<Button>(f, "btnRodoviario").FlatStyle);
            });
        }

        /// <summary>
        /// Each row makes one more field valid, so the message shown is the first check that fails:
        /// reference, client given, client known, transport chosen, transport matching, type given,
        /// type valid for the reference, then CNPJ. For XX-0000 the transport check fails before
        /// any service answer.
        /// </summary>
        [Theory]
        [InlineData("", "", null, "", "Referência telnelio inválida")]
        [InlineData("IM-2002", "", null, "", "Informe o cliente")]
        [InlineData("IM-2002", "Delta Ltda", null, "", "Cliente inexistente")]
        [InlineData("IM-2002", "Beta Importadora S.A.", null, "", "Selecione um tipo de transporte")]
        [InlineData("IM-2002", "Beta Importadora S.A.", "btnAereo", "", "Transporte não corresponde com o processo")]
        [InlineData("IM-2002", "Beta Importadora S.A.", "btnMaritmo", "", "Informe um tipo de documento")]
        [InlineData("IM-2002", "Beta Importadora S.A.", "btnMaritmo", "Packing List", "Tipo de documento inválido")]
        [InlineData("IA-1001", "Alfa Comercio Exterior Ltda", "btnAereo", "Packing List", "Informe o CNPJ")]
        [InlineData("XX-0000", "Beta Importadora S.A.", "btnMaritmo", "Packing List", "Transporte não corresponde com o processo")]
        public void ConfirmarShowsTheFirstFailingCheckInRed(string referencia, string cliente, string transporte, string tipo, string mensagem)
        {
            Ui.Run(() =>
            {
                radFormularioEnvio f = Solta(Nome(".txt"));
                Preenche(f, referencia, cliente);
                Confirma(f, transporte, tipo);
                Assert.Equal(mensagem, Status(f));
                Assert.Equal(Color.Red, Controle<RadLabelElement>(f, "toolStripStatusLabel2").ForeColor);
            });
        }

        [Theory]
        [InlineData("", "IA-1001", "Beta Importadora S.A.", "Cliente não pertence ao processo")]
        [InlineData("6", "XX-0000", "", "Processo não encontrado")]
        public void ServiceRefusalIsShownInRed(string tipoUnico, string referencia, string cliente, string recusa)
        {
            Ui.Run(() =>
            {
                // With a code in CdTipoDocObrigatorio the form works in single document-type mode.
                // An empty code keeps the normal mode, with a transport and a typed type.
                Settings.Default["CdTipoDocObrigatorio"] = tipoUnico;
                Settings.Default["DsTipoDocObrigatorio"] = "ICMS";
                radFormularioEnvio f = Solta(Nome(".txt"));
                Preenche(f, referencia, cliente);
                Confirma(f, tipoUnico == "" ? "btnAereo" : null, tipoUnico == "" ? "Packing List" : "ICMS");
                Assert.Equal(recusa, Status(f));
                Assert.Equal(Color.Red, Controle<RadLabelElement>(f, "toolStripStatusLabel2").ForeColor);
                // After a refusal the form is enabled again, so the user can correct the fields
                // and retry.
                Assert.True(f.Enabled);
            });
        }

        [Fact]
        public void FileChecksStopThePublication()
        {
            Ui.Run(() =>
            {
                string emUso = Nome(".txt"), apagado = Nome(".txt");
                // One file is deleted right after the drop, so the first confirmation has a file
                // that no longer exists.
                radFormularioEnvio f = Solta(emUso, apagado);
                File.Delete(Path.Combine(pasta, apagado));
                string mensagem = null;
                // No text is expected for the first box, only that one appears; it is answered
                // with OK.
                Ui.OnModal(caixa => { mensagem = caixa.Text; caixa.DialogResult = DialogResult.OK; });
                Confirma(f, null, "");
                Assert.NotNull(mensagem);
                // A stopped publication leaves the lookups of the fields working.
                Preenche(f, "IM-2002", "");
                // After the stopped publication, a reference lookup must still set the transport
                // code.
                Assert.Equal("2", Controle<string>(f, "codTransporte"));

                File.WriteAllText(Path.Combine(pasta, apagado), "x");
                // FileShare.None keeps the file locked while the form checks it. The form is
                // expected to report it as in use and to leave the status empty once the box is
                // cancelled.
                using (new FileStream(Path.Combine(pasta, emUso), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    Ui.OnModal(caixa => { mensagem = caixa.Text; caixa.DialogResult = DialogResult.Cancel; });
                    Confirma(f, null, "");
                    Assert.Equal("Arquivo em uso", mensagem);
                }
                Assert.Equal("", Status(f));
            });
        }

        [Fact]
        public void UploadSendsEachFileShowsProgressAndCloses()
        {
            Ui.Run(() =>
            {
                string a = Nome(".pdf"), b = Nome(".txt");
                radFormularioEnvio f = Solta(a, b);
                List<string> textos = new List<string>();
                // The form is disposed when it finishes, so each status text is recorded as it
                // changes rather than read at the end.
                Controle<RadLabelElement>(f, "toolStripStatusLabel2").TextChanged += (s, e) => textos.Add(Status(f));

                Preenche(f, "IM-2002", "Beta Importadora S.A.");
                Confirma(f, "btnMaritmo", "Draft de BL");
                Assert.True(f.IsDisposed);

                Assert.Contains("Enviando: 1/2", textos);
                Assert.Contains("Enviando: 2/2", textos);
                List<DataRow> publicados = Publicados(a, b);
                Assert.Equal(2, publicados.Count);
                // Code "4" is the one listed for "Draft de BL" in this reference's document types.
                Assert.All(publicados, r => Assert.Equal("4", r["tipo"]));
                Assert.Equal("", Settings.Default.ArquivosAbertosEmFormularios);
                // On this drop path the source files are kept, unlike the one-file form below.
                Assert.True(File.Exists(Path.Combine(pasta, a)));
            });
        }

        [Theory]
        [InlineData(DialogResult.Yes, 1)]
        [InlineData(DialogResult.No, 0)]
        public void AnEarlierYearsProcessAsksForConfirmation(DialogResult resposta, int enviados)
        {
            Ui.Run(() =>
            {
                string a = Nome(".pdf");
                radFormularioEnvio f = Solta(a);
                string pergunta = null;
                // The answer given to the "Confirmar operação" box decides whether the one file is
                // published.
                Ui.OnModal(caixa => { pergunta = caixa.Text; caixa.DialogResult = resposta; });

                Preenche(f, "IM-1999", "Beta Importadora S.A.");
                Confirma(f, "btnMaritmo", "Commercial Invoice");

                Assert.Equal("Confirmar operação", pergunta);
                Assert.Equal(enviados, Publicados(a).Count);
            });
        }

        [Fact]
        public void CancelarStopsTheChain()
        {
            Ui.Run(() =>
            {
                string[] nomes = { Nome(".a"), Nome(".b"), Nome(".c") };
                radFormularioEnvio f = Solta(nomes);
                Preenche(f, "IM-2002", "Beta Importadora S.A.");
                Controle<Button>(f, "btnMaritmo").PerformClick();
                Controle<TextBox>(f, "txtTipoDocumento").Text = "Nota Fiscal";
                Controle<RadButton>(f, "button1").PerformClick();
                // Waiting for "Enviando" makes sure the chain has started before cancelling.
                Ui.Until(() => Status(f).StartsWith("Enviando"));

                Ui.Call(f, "button2_Click", f, EventArgs.Empty);
                Ui.Settle();

                // The cancel lands while uploads are in flight, so the test expects only that not
                // all three were published.
                Assert.True(Publicados(nomes).Count < 3);
            });
        }

        [Fact]
        public void UnreachableServiceIsShown()
        {
            Ui.Run(() =>
            {
                Settings.Default["WorkSuite_TelnelioPublisherWeb_WorkSuite"] = Desligado;
                radFormularioEnvio f = Solta("a.txt");
                // The failure shows up at the reference lookup, before any confirmation.
                Preenche(f, "IM-2002", "");
                Assert.Equal("Servidor remoto indisponível", Status(f));
            });
        }

        [Theory]
        [InlineData("ICMS", "cbICMS")]
        [InlineData("NF", "cbNotaFiscal")]
        public void SingleDocumentTypeModeSendsTheFixedTypeAndTheBox(string auxiliar, string caixa)
        {
            Ui.Run(() =>
            {
                Settings.Default["CdTipoDocObrigatorio"] = "6";
                Settings.Default["DsTipoDocObrigatorio"] = "ICMS";
                Settings.Default["CdTipoDocObrigatorioAuxiliar"] = auxiliar;
                // The saved cb_nf_state is emptied so that the last assertion sees only what this
                // publication stores.
                new i9.i9Registry().SetRegistro("cb_nf_state", "");
                string a = Nome(".pdf");
                radFormularioEnvio f = Solta(a);

                // In this mode the type, client and transport fields are disabled. Only the box
                // named by the auxiliary setting is shown.
                Assert.False(Controle<TextBox>(f, "txtTipoDocumento").Enabled);
                Assert.False(Controle<TextBox>(f, "cbCliente").Enabled);
                Assert.False(Controle<Button>(f, "btnAereo").Enabled);
                Assert.True(Controle<CheckBox>(f, caixa).Visible);
                Controle<CheckBox>(f, caixa).Checked = true;
                // The reference is set without the lookup handler, since this mode does not need
                // the transport or the document types.
                Controle<MaskedTextBox>(f, "maskedTextBox1").Text = "IR-3003";
                Controle<RadButton>(f, "button1").PerformClick();
                Ui.Settle();
                Assert.True(f.IsDisposed);

                DataRow publicado = Publicados(a).Single();
                Assert.Equal("6", publicado["tipo"]);
                Assert.Equal(auxiliar == "ICMS", publicado["icms"]);
                Assert.Equal(auxiliar == "NF", publicado["nota_fiscal"]);
                // A form opened afterwards starts with the nota fiscal box checked only if it was
                // checked here.
                Assert.Equal(auxiliar == "NF", Controle<CheckBox>(Solta("b.pdf"), "cbNotaFiscal").Checked);
            });
        }

        [Fact]
        public void OneFilePublishingDeletesTheSourceOnceAccepted()
        {
            Ui.Run(() =>
            {
                string a = Nome(".pdf");
                DataTable t = new DataTable();
                t.Columns.Add("ds_arquivo");
                t.Columns.Add("ds_arquivo_completo");
                // The row gives the file name and full path, the columns the one-file constructor
                // reads.
                DataRow linha = t.Rows.Add(a, Ui.Arquivo(pasta, a));
                radFormularioEnvio f = new radFormularioEnvio(linha);
                f.Show();

                Preenche(f, "IR-3003", "Gama Logistica Ltda");
                Confirma(f, "btnRodoviario", "ICMS");
                Assert.True(f.IsDisposed);

                Assert.Single(Publicados(a));
                // Once the service accepts the file, this path deletes the source file.
                Assert.False(File.Exists(Path.Combine(pasta, a)));
            });
        }

        [Fact]
        public void AnErrorIsReportedToTheServiceAndShownWhenThatFails()
        {
            string log = Path.Combine(Environment.GetEnvironmentVariable("WORKSUITE_DADOS"), "erros.log");
            // A row with no columns makes the constructor fail when it reads ds_arquivo.
            DataRow semColunas = new DataTable().NewRow();
            // RunAlone is used because this error path ends the application.
            Ui.RunAlone(() =>
            {
                new radFormularioEnvio(semColunas);
                // The error is expected to reach the service's erros.log, with the column name in
                // its text.
                Assert.Contains("ds_arquivo", File.ReadAllText(log));
            });
            Ui.RunAlone(() =>
            {
                // With the service unreachable, reporting the error fails too. That failure shows
                // up in a modal form, whose first control holds the text.
                Settings.Default["WorkSuite_TelnelioPublisherWeb_WorkSuite"] = Desligado;
                string relatorio = null;
                Ui.OnModal(erro => { relatorio = erro.Controls[0].Text; erro.Close(); });
                new radFormularioEnvio(semColunas);
                Assert.Contains("Falha ao inserir erro", relatorio);
            });
        }
    }
}
