/*
 * A small tool window with a track bar. On opening, the bar shows the owner's current opacity; as
 * the bar moves, the new value is applied to the owner and saved to the user settings at once. An
 * Owner must be set before the window loads, because both the load and the scroll read it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelviMex
{
    /// <summary>Sets the owner's opacity to any value from 1% to 100% and saves it.</summary>
    public class radTransparencia : Telerik.WinControls.UI.RadForm
    {
        private TrackBar trackOpacidade;

        public radTransparencia()
        {
            this.trackOpacidade = new TrackBar();
            this.trackOpacidade.Dock = DockStyle.Fill;
            this.trackOpacidade.Minimum = 1;
            this.trackOpacidade.Maximum = 100;
            this.trackOpacidade.TickFrequency = 10;
            this.ClientSize = new Size(260, 45);
            this.Controls.Add(this.trackOpacidade);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Transparência";
            this.Load += new EventHandler(this.radTransparencia_Load);
        }

        private void radTransparencia_Load(object sender, EventArgs e)
        {
            // An opacity of 0.5 gives 50. A value that rounds below 1, such as 0.004, is raised to
            // the minimum so that Value stays in range.
            this.trackOpacidade.Value = Math.Max(1, (int)Math.Round(this.Owner.Opacity * 100));
            // Hooked only now: Mono's TrackBar raises Scroll with its minimum when its handle is made.
            this.trackOpacidade.Scroll += new EventHandler(this.trackOpacidade_Scroll);
        }

        private void trackOpacidade_Scroll(object sender, EventArgs e)
        {
            // A value of 35 gives 0.35. The minimum of 1 keeps the owner at 0.01, never at 0.
            this.Owner.Opacity = this.trackOpacidade.Value / 100.0;
            Properties.Settings.Default.ValorOpacity = this.Owner.Opacity;
            Properties.Settings.Default.Save();
        }
    }
}
