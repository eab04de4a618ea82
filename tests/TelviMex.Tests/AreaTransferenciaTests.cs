/*
 * Tests of the AreaTransferencia form, each run inside Ui.Run on the one shared UI thread, which
 * disposes every open form when the body ends. The tests reach the form's private menu items,
 * fields and event handlers by name through reflection. They check two things: what the form
 * shows, and what it has written to Settings.Default. Mouse input is given by calling the handlers
 * directly with built MouseEventArgs, and file drops go through Ui.Solta. Both reach the same code
 * that real input would. The drop tests read the file list off the submission form that the drop
 * opens.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelviMex.Properties;
using Xunit;

namespace TelviMex.Tests
{
    public class AreaTransferenciaTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this Reset runs before each one and gives
        /// it the default settings instead of whatever an earlier test saved.
        /// </summary>
        public AreaTransferenciaTests()
        {
            Settings.Default.Reset();
        }

        private static AreaTransferencia Abre()
        {
            return Ui.Area();
        }

        /// <summary>
        /// The item name must match the private field exactly, accents included. Otherwise GetField
        /// finds nothing and the cast or the Checked read throws.
        /// </summary>
        private static bool Marcado(AreaTransferencia area, string item)
        {
            return Ui.Get<ToolStripMenuItem>(area, item).Checked;
        }

        /// <summary>
        /// PerformClick runs the item's Click handlers synchronously, so the caller's next
        /// assertion already sees their effect, unless the handler opens a modal dialog (see
        /// Ui.OnModal).
        /// </summary>
        private static void Clica(AreaTransferencia area, string item)
        {
            Ui.Get<ToolStripMenuItem>(area, item).PerformClick();
        }

        /// <summary>
        /// The form itself is passed as sender, with one click and no wheel delta; x and y are
        /// client coordinates of the form.
        /// </summary>
        private static void Mouse(AreaTransferencia area, string handler, MouseButtons botao, int x, int y)
        {
            Ui.Call(area, handler, area, new MouseEventArgs(botao, 1, x, y, 0));
        }

        [Fact]
        public void LayoutIsRestoredAtStart()
        {
            Ui.Run(() =>
            {
                // A first start: nothing saved yet, so the colour is left at its default.
                foreach (string salvo in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories))
                    if (salvo.Contains("TelviMex.Tests")) File.Delete(salvo);
                // Reload is needed after the user.config files of the test host are deleted, so
                // the in-memory values come back to the defaults before the new ones are saved.
                Settings.Default.Reload();
                Settings.Default.ValorOpacity = 0.3;
                Settings.Default.SempreVisivel = false;
                Settings.Default.Fixo = true;
                Settings.Default.TamanhoLargura = 300;
                Settings.Default.TamanhoAltura = 200;
                Settings.Default.PosicaoX = 40;
                Settings.Default.PosicaoY = 50;
                Settings.Default.Save();

                // What a new start reads back, the untouched colour included. Mono saves no user
                // setting that the program's config file gives a value (the test host has no entry
                // assembly, so its provider does not read that file here).
                Assert.Empty(((ClientSettingsSection)ConfigurationManager.OpenExeConfiguration(typeof(AreaTransferencia).Assembly.Location).GetSection("userSettings/TelviMex.Properties.Settings")).Settings);
                // A fresh Settings instance loads from the saved file rather than from the values
                // held in Settings.Default, so these checks see what a new start would read.
                Settings salvas = new Settings();
                Assert.Equal(0.3, salvas.ValorOpacity, 2);
                Assert.False(salvas.SempreVisivel);
                Assert.True(salvas.Fixo);
                // ToArgb is compared because Color equality also compares the colour's name, and a
                // named colour would not equal the same value built with FromArgb.
                Assert.Equal(Color.FromArgb(192, 192, 192).ToArgb(), salvas.CorFundo.ToArgb());
                Assert.Equal(new Size(300, 200), new Size(salvas.TamanhoLargura, salvas.TamanhoAltura));
                Assert.Equal(new Point(40, 50), new Point(salvas.PosicaoX, salvas.PosicaoY));

                AreaTransferencia area = Abre();

                Assert.Equal(0.3, area.Opacity, 2);
                Assert.False(area.TopMost);
                Assert.Equal(Color.FromArgb(192, 192, 192).ToArgb(), area.BackColor.ToArgb());
                Assert.Equal(new Size(300, 200), area.ClientSize);
                Assert.Equal(new Point(40, 50), area.Location);
                // An opacity of 0.3 is expected to check toolStripTransp3, as 0.7 checks
                // toolStripTransp7 further down.
                Assert.True(Marcado(area, "toolStripTransp3"));
                Assert.False(Marcado(area, "sempreVisívelToolStripMenuItem"));
                Assert.True(Marcado(area, "fixarPosiçãoToolStripMenuItem"));
            });
        }

        [Fact]
        public void DragMovesAndReleaseSavesPositionUnlessFixed()
        {
            Ui.Run(() =>
            {
                AreaTransferencia area = Abre();
                Point inicio = area.Location;

                // Pressing at (10,10) and moving to (30,25) should move the form by the
                // difference, (20,15). The release then stores the new position in PosicaoX and
                // PosicaoY.
                Mouse(area, "Form1_MouseDown", MouseButtons.Left, 10, 10);
                Mouse(area, "Form1_MouseMove", MouseButtons.Left, 30, 25);
                Mouse(area, "Form1_MouseUp", MouseButtons.Left, 30, 25);

                Assert.Equal(new Point(inicio.X + 20, inicio.Y + 15), area.Location);
                Assert.Equal(area.Location, new Point(Settings.Default.PosicaoX, Settings.Default.PosicaoY));

                // Fixo starts false after the reset (the toggle test shows one click makes it
                // true), so this click fixes the window. The later drag of (50,50) must then leave
                // it where it is.
                Clica(area, "fixarPosiçãoToolStripMenuItem");
                Point fixo = area.Location;
                Mouse(area, "Form1_MouseDown", MouseButtons.Left, 10, 10);
                Mouse(area, "Form1_MouseMove", MouseButtons.Left, 60, 60);
                Assert.Equal(fixo, area.Location);
            });
        }

        [Fact]
        public void RightClickMenuResizesAndDoubleClickRemovesBorder()
        {
            Ui.Run(() =>
            {
                AreaTransferencia area = Abre();

                Mouse(area, "Form1_MouseDown", MouseButtons.Right, 5, 5);
                Assert.True(Ui.Get<ContextMenuStrip>(area, "contextMenuStrip1").Visible);

                // The item is expected to give the form a sizable border, so that it can be
                // resized.
                Clica(area, "redimensionarToolStripMenuItem");
                Assert.Equal(FormBorderStyle.Sizable, area.FormBorderStyle);
                area.ClientSize = new Size(320, 240);
                // Setting ClientSize in code does not raise ResizeEnd, which comes only at the end
                // of a user's resize, so the handler is called directly to make the form save the
                // size.
                Ui.Call(area, "AreaTransferencia_ResizeEnd", area, EventArgs.Empty);
                Assert.Equal(320, Settings.Default.TamanhoLargura);
                Assert.Equal(240, Settings.Default.TamanhoAltura);

                Mouse(area, "Form1_MouseDoubleClick", MouseButtons.Left, 5, 5);
                Assert.Equal(FormBorderStyle.None, area.FormBorderStyle);
                Assert.False(Marcado(area, "redimensionarToolStripMenuItem"));
            });
        }

        [Fact]
        public void ColourFromTheDialogIsSaved()
        {
            Ui.Run(() =>
            {
                AreaTransferencia area = Abre();
                // The timer is set up before the click because the click blocks in ShowDialog
                // until the dialog closes. The timer's ticks are handled in the dialog's modal
                // loop, where they pick the colour and close it with OK.
                Ui.OnModal(dialogo =>
                {
                    Ui.Get<ColorDialog>(area, "colorDialog1").Color = Color.Blue;
                    dialogo.DialogResult = DialogResult.OK;
                });

                Clica(area, "alterarCorToolStripMenuItem");

                Assert.Equal(Color.Blue.ToArgb(), area.BackColor.ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), Settings.Default.CorFundo.ToArgb());
            });
        }

        [Fact]
        public void OpacityItemsAndCustomValueAreSavedAndChecked()
        {
            Ui.Run(() =>
            {
                AreaTransferencia area = Abre();

                Clica(area, "toolStripTransp7");
                Assert.Equal(0.7, area.Opacity, 2);
                Assert.Equal(0.7, Settings.Default.ValorOpacity, 2);
                Assert.True(Marcado(area, "toolStripTransp7"));
                Assert.False(Marcado(area, "personalizarToolStripMenuItem"));

                double aberta = 0;
                int polegar = 0;
                // When personalizar opens its modal dialog, this records the opacity at that
                // moment and the track bar value, which is expected to be 70 for 0.7. It then
                // moves the bar to 55 and calls the Scroll handler directly, because setting Value
                // in code raises no Scroll.
                Ui.OnModal(dialogo =>
                {
                    aberta = area.Opacity;
                    polegar = Ui.Get<TrackBar>(dialogo, "trackOpacidade").Value;
                    Ui.Get<TrackBar>(dialogo, "trackOpacidade").Value = 55;
                    Ui.Call(dialogo, "trackOpacidade_Scroll", dialogo, EventArgs.Empty);
                    dialogo.Close();
                });
                Clica(area, "personalizarToolStripMenuItem");

                // Closing the dialog without OK still keeps 0.55. The custom item becomes the only
                // checked opacity item.
                Assert.Equal(0.7, aberta, 2);
                Assert.Equal(70, polegar);
                Assert.Equal(0.55, area.Opacity, 2);
                Assert.True(Marcado(area, "personalizarToolStripMenuItem"));
                Assert.False(Marcado(area, "toolStripTransp7"));

                area.Close();
                // A form opened after this one closes reads the saved 0.55 back.
                Assert.Equal(0.55, Abre().Opacity, 2);
            });
        }

        [Fact]
        public void AlwaysOnTopAndFixedPositionToggleAndAreSaved()
        {
            Ui.Run(() =>
            {
                AreaTransferencia area = Abre();

                // From the reset defaults, one click on each item is expected to turn
                // always-on-top off and fixed position on.
                Clica(area, "sempreVisívelToolStripMenuItem");
                Clica(area, "fixarPosiçãoToolStripMenuItem");

                Assert.False(area.TopMost);
                Assert.False(Settings.Default.SempreVisivel);
                Assert.True(Settings.Default.Fixo);
            });
        }

        [Fact]
        public void ResetarRestoresSavesAndShowsTheDefaults()
        {
            Ui.Run(() =>
            {
                AreaTransferencia area = Abre();
                Clica(area, "toolStripTransp4");
                Clica(area, "fixarPosiçãoToolStripMenuItem");
                area.Location = new Point(200, 150);
                // The form is hidden, moved, set to 0.4 opacity and fixed, so that every value
                // Resetar restores differs from its default.
                area.Hide();

                area.Resetar();

                // Resetar is expected to show the form again at (23,23), 280×260 client size and
                // full opacity with toolStripTransp10 checked, and to save Fixo false and opacity
                // 1.
                Assert.True(area.Visible);
                Assert.Equal(new Point(23, 23), area.Location);
                Assert.Equal(new Size(280, 260), area.ClientSize);
                Assert.Equal(1, area.Opacity, 2);
                Assert.True(Marcado(area, "toolStripTransp10"));
                Assert.False(Settings.Default.Fixo);
                Assert.Equal(1, Settings.Default.ValorOpacity, 2);
            });
        }

        private static string Listados(AreaTransferencia area)
        {
            return Ui.Get<Label>(Ui.Get<radFormularioEnvio>(area, "formEnvio"), "lblArquivos").Text;
        }

        [Fact]
        public void DropOpensTheFormInNameOrderAndALaterDropAddsToIt()
        {
            // Pasta runs outside Ui.Run. Besides the new folder, it copies clientes.xml to where
            // the submission form reads it.
            string pasta = Ui.Pasta();
            Ui.Run(() =>
            {
                AreaTransferencia area = Abre();

                Ui.Solta(area, Ui.Arquivo(pasta, "b.txt"), Ui.Arquivo(pasta, "a.pdf"));
                Assert.True(area.booFormularioAberto);
                // The files are listed sorted by name, a.pdf before b.txt, not in drop order.
                Assert.Equal("Arquivos Selecionados: a.pdf, b.txt", Listados(area));

                // The second drop adds c.doc to the open form. a.pdf, already listed, is not
                // repeated.
                Ui.Solta(area, Ui.Arquivo(pasta, "c.doc"), Path.Combine(pasta, "a.pdf"));
                Assert.Equal("Arquivos Selecionados: a.pdf, b.txt, c.doc", Listados(area));

                // Closing the submission form clears the area's flag and empties the saved list of
                // files held open in forms.
                Ui.Get<radFormularioEnvio>(area, "formEnvio").Close();
                Assert.False(area.booFormularioAberto);
                Assert.Equal("", Settings.Default.ArquivosAbertosEmFormularios);
            });
        }

        /// <summary>
        /// Refused cases: an upper-case .EXE, a name with no extension, a file of 11 × 1024 × 1024
        /// = 11,534,336 bytes, and a path that does not exist (a negative size means the file is
        /// never created).
        /// </summary>
        [Theory]
        [InlineData("programa.EXE", 10L)]
        [InlineData("sem_extensao", 10L)]
        [InlineData("grande.zip", 11L * 1024 * 1024)]
        [InlineData("inexistente.txt", -1L)]
        public void DropLeavesOutRefusedFiles(string nome, long tamanho)
        {
            string pasta = Ui.Pasta();
            Ui.Run(() =>
            {
                AreaTransferencia area = Abre();
                string recusado = tamanho < 0 ? Path.Combine(pasta, nome) : Ui.Arquivo(pasta, nome, tamanho);

                // A drop holding only the refused file opens no form.
                Ui.Solta(area, recusado);
                Assert.False(area.booFormularioAberto);

                // In a mixed drop only the accepted file reaches the form, and the label uses its
                // singular wording.
                Ui.Solta(area, Ui.Arquivo(pasta, "aceito.txt"), recusado);
                Assert.Equal("Arquivo Selecionado: aceito.txt", Listados(area));
            });
        }
    }
}
