using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelviMex
{
    static class Program
    {
        /// <summary>
        /// Runs the drop area. The tray icon's menu holds what the drop area itself does not offer:
        /// restoring its layout, the print form and the way out.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AreaTransferencia areaTransferencia = new AreaTransferencia();

            NotifyIcon icone = new NotifyIcon();
            icone.Icon = SystemIcons.Application;
            icone.Text = "TelviMex";
            icone.ContextMenuStrip = new ContextMenuStrip();
            icone.ContextMenuStrip.Items.Add("Resetar", null, (s, e) => areaTransferencia.Resetar());
            icone.ContextMenuStrip.Items.Add("Imprimir Processo", null, (s, e) => new radImprimirProcesso().Show());
            icone.ContextMenuStrip.Items.Add("Sair", null, (s, e) => Application.Exit());
            icone.Visible = true;

            Application.Run(areaTransferencia);

            icone.Visible = false;
        }
    }
}
