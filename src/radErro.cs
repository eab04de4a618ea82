using System.Drawing;
using System.Windows.Forms;

namespace TelviMex
{
    /// <summary>Shows the whole report of an error that could not be sent to the service.</summary>
    public class radErro : Telerik.WinControls.UI.RadForm
    {
        private TextBox txtErro;

        public radErro(string erro)
        {
            this.txtErro = new TextBox();
            this.txtErro.Dock = DockStyle.Fill;
            this.txtErro.Multiline = true;
            this.txtErro.ReadOnly = true;
            this.txtErro.ScrollBars = ScrollBars.Both;
            this.txtErro.Text = erro;
            this.ClientSize = new Size(500, 300);
            this.Controls.Add(this.txtErro);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Erro";
            this.TopMost = true;
        }
    }
}
