/*
 * Runs a borderless drop window that accepts files dragged onto it, filters them and hands them to
 * a radFormularioEnvio send form. Its color, opacity, size, position, top-most state and position
 * lock are read from application settings when it loads, and each is saved again whenever the user
 * changes it by mouse or through the right-click menu. Moving is done by hand: MouseDown records
 * the grab point, MouseMove moves the window while the drag flag is set and the position is not
 * locked, and MouseUp saves the location. Dropped paths are checked against the open-files
 * setting, a blocked-extension list, existence and a size limit, and are collected as DOCUMENTO
 * rows. Any exception in any handler is reported to the WorkSuite service, and then the
 * application is told to exit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.IO;

namespace TelviMex
{
    public partial class AreaTransferencia : System.Windows.Forms.Form
    {
        
        /// <summary>
        /// Holds designer components such as the context menu; the designer's Dispose releases it
        /// when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by a left MouseDown and cleared by a left MouseUp; MouseMove moves the window only
        /// while it is true.
        /// </summary>
        private bool drag = false;
        /// <summary>
        /// Mirrors the Fixo setting and the Fixar Posição check. When true, MouseMove ignores
        /// drags, but MouseDown and MouseUp still run, and MouseUp still saves the location.
        /// </summary>
        private bool dragBloqueado = false;
        /// <summary>
        /// Grab point in client coordinates, taken from MouseDown, so the window can be placed with
        /// that point kept under the cursor.
        /// </summary>
        private Point start_point = new Point(0, 0);

        /// <summary>
        /// Starts as a parameterless instance that is never shown; the first drop with accepted
        /// files replaces it with one built from those files.
        /// </summary>
        private radFormularioEnvio formEnvio = new radFormularioEnvio();
        /// <summary>
        /// Public flag that decides whether a drop opens a new send form or feeds the one already
        /// open; in this class it is only ever set to true.
        /// </summary>
        public bool booFormularioAberto = false;

        /// <summary>
        /// Builds the controls; if that throws, the error is reported and the application is told
        /// to exit, so a half-built window does not stay in use.
        /// </summary>
        public AreaTransferencia()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception excErro)
            {
                // Reporting path shared by every handler in this class: collect the exception
                // chain into one text, send it through WorkSuite, fall back to a local error
                // dialog if sending fails, and always call Application.Exit at the end.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    // The timeout is in milliseconds, so the report call waits at most 20 seconds.
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        // Each level of the chain adds its message, its stack trace and a dashed
                        // separator, outer exception first; an exception with one inner exception
                        // yields two blocks.
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);
                        
                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            // The failure of the report call is appended to the same text, with
                            // parts joined by " || ", so the dialog shows the original error and
                            // also why it could not be sent.
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        // radErro is shown modally, so Application.Exit in the finally block runs
                        // only after the user closes it.
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    // Runs whether the report succeeded or not, so any exception caught here ends
                    // the application instead of letting the form carry on.
                    Application.Exit();
                }
            }
        }



        /// <summary>
        /// Restores the default look and position. It writes every window setting, saves them, and
        /// then applies the same values to the form so that settings and window agree.
        /// </summary>
        public void Resetar()
        {
            try
            {
                // Light gray background; the same value is read back into BackColor below.
                TelviMex.Properties.Settings.Default.CorFundo = Color.FromArgb(192,192,192);
                TelviMex.Properties.Settings.Default.Fixo = false;
                TelviMex.Properties.Settings.Default.Hidden = false;
                // Position 23,23 matches the SetDesktopLocation call below, and the 280 by 260
                // size matches SetClientSizeCore.
                TelviMex.Properties.Settings.Default.PosicaoX = 23;
                TelviMex.Properties.Settings.Default.PosicaoY = 23;
                TelviMex.Properties.Settings.Default.SempreVisivel = true;
                TelviMex.Properties.Settings.Default.TamanhoAltura = 260;
                TelviMex.Properties.Settings.Default.TamanhoLargura = 280;
                TelviMex.Properties.Settings.Default.ValorOpacity = 1;

                // Saved before the form is touched, so the defaults persist even if a later step
                // throws and the application exits.
                TelviMex.Properties.Settings.Default.Save();

                this.BackColor = TelviMex.Properties.Settings.Default.CorFundo;
                this.dragBloqueado = false;
                // Shown because the Hidden setting was just cleared and the window may currently
                // be hidden.
                this.Show();
                this.SetDesktopLocation(23, 23);
                this.TopMost = true;
                this.SetClientSizeCore(280, 260);
                this.Opacity = 100;
                // Re-syncs the transparency menu checks with the form's Opacity.
                this.checkToolStripTransp();
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }

        }

        /// <summary>
        /// Moves the borderless window while the left button is held after a MouseDown on the form.
        /// </summary>
        private void Form1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // When the position is locked, drags are ignored entirely.
                if (!this.dragBloqueado)
                {
                    if (drag && e.Button == MouseButtons.Left)
                    {
                        Point MouseCurPos = new Point(e.X, e.Y);
                        // e.X and e.Y are client coordinates; converting them gives the cursor's
                        // position on the screen.
                        Point ConvPointToScreen = this.PointToScreen(MouseCurPos);
                        // Subtracting the grab offset keeps the grabbed point under the cursor.
                        // For example, grabbed at (10,5) with the cursor now at screen (300,200),
                        // the window's top-left goes to (290,195).
                        Point MouseDif = new Point(ConvPointToScreen.X - start_point.X, ConvPointToScreen.Y - start_point.Y);

                        // For a top-level form, Location is in screen coordinates, so the
                        // difference can be assigned directly.
                        this.Location = MouseDif;
                    }
                }
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// The left button starts a drag. The right button opens the context menu, which this form
        /// shows by hand at the cursor's screen position.
        /// </summary>
        private void Form1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    drag = true;
                    // Stored in client coordinates; MouseMove subtracts it from the cursor's
                    // screen position.
                    start_point = new Point(e.X, e.Y);
                }
                else if (e.Button == MouseButtons.Right)
                    this.contextMenuStrip1.Show(Control.MousePosition);
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }



        /// <summary>
        /// Ends a drag and saves the window's screen position, so Form1_Load can restore it next
        /// time.
        /// </summary>
        private void Form1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    drag = false;
                    // Saved on every left release, even after a plain click or while the position
                    // is locked, in which case the same location is written again.
                    TelviMex.Properties.Settings.Default.PosicaoX = this.Location.X;
                    TelviMex.Properties.Settings.Default.PosicaoY = this.Location.Y;
                    TelviMex.Properties.Settings.Default.Save();
                }
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Lets the user pick a background color and stores it in CorFundo.
        /// </summary>
        private void alterarCorToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog starts on the current color. If the user cancels, Color still holds
                // that color, so the assignment below leaves the background as it was. The
                // ShowDialog result is not checked, and the setting is saved either way.
                colorDialog1.Color = this.BackColor;
                colorDialog1.ShowDialog();

                this.BackColor = colorDialog1.Color;

                TelviMex.Properties.Settings.Default.CorFundo = this.BackColor;
                TelviMex.Properties.Settings.Default.Save();
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// The item has CheckOnClick, so Checked already holds the new state when Click runs; that
        /// state drives TopMost and the SempreVisivel setting.
        /// </summary>
        private void sempreVisívelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.TopMost = this.sempreVisívelToolStripMenuItem.Checked;

                TelviMex.Properties.Settings.Default.SempreVisivel = this.sempreVisívelToolStripMenuItem.Checked;
                TelviMex.Properties.Settings.Default.Save();
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }

                    
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Same CheckOnClick pattern: the new check state locks or unlocks dragging and is saved as
        /// Fixo.
        /// </summary>
        private void fixarPosiçãoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {

                this.dragBloqueado = this.fixarPosiçãoToolStripMenuItem.Checked;

                TelviMex.Properties.Settings.Default.Fixo = this.fixarPosiçãoToolStripMenuItem.Checked;
                TelviMex.Properties.Settings.Default.Save();
                
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Switches the frame so the user can resize with the mouse. Only None and Sizable are
        /// swapped, and any other border style is left unchanged. The item's own check flips
        /// through CheckOnClick, separately from this code.
        /// </summary>
        private void redimensionarToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.FormBorderStyle == FormBorderStyle.Sizable)
                    this.FormBorderStyle = FormBorderStyle.None;
                else if (this.FormBorderStyle == FormBorderStyle.None)
                    this.FormBorderStyle = FormBorderStyle.Sizable;
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// A left double-click leaves resize mode: the frame is removed and the Redimensionar check
        /// is cleared, so the menu matches the border again.
        /// </summary>
        private void Form1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.redimensionarToolStripMenuItem.Checked = false;
                }
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Applies every saved window setting when the form loads. It is the counterpart of Resetar
        /// and of the handlers that each save one setting.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.Opacity = TelviMex.Properties.Settings.Default.ValorOpacity;
                this.TopMost = TelviMex.Properties.Settings.Default.SempreVisivel;
                // The menu checks come from the same settings, so the menu opens in step with the
                // window.
                this.sempreVisívelToolStripMenuItem.Checked = TelviMex.Properties.Settings.Default.SempreVisivel;
                this.dragBloqueado = TelviMex.Properties.Settings.Default.Fixo;
                this.fixarPosiçãoToolStripMenuItem.Checked = TelviMex.Properties.Settings.Default.Fixo;
                this.BackColor = TelviMex.Properties.Settings.Default.CorFundo;
                // Width first, then height, read from the same two settings that
                // AreaTransferencia_ResizeEnd writes from ClientSize.
                this.SetClientSizeCore(TelviMex.Properties.Settings.Default.TamanhoLargura, TelviMex.Properties.Settings.Default.TamanhoAltura);

                this.SetDesktopLocation(TelviMex.Properties.Settings.Default.PosicaoX, TelviMex.Properties.Settings.Default.PosicaoY);

                // When Hidden is set, the window is hidden at startup; Resetar clears the setting
                // and shows the window again.
                if (TelviMex.Properties.Settings.Default.Hidden)
                    this.Hide();

                // Runs after Opacity is set, so the matching transparency item gets the check.
                this.checkToolStripTransp();

            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Saves the client size after the user finishes resizing, so Form1_Load can restore the
        /// inner area through SetClientSizeCore rather than the outer frame size.
        /// </summary>
        private void AreaTransferencia_ResizeEnd(object sender, System.EventArgs e)
        {
            try
            {
                TelviMex.Properties.Settings.Default.TamanhoAltura = this.ClientSize.Height;
                TelviMex.Properties.Settings.Default.TamanhoLargura = this.ClientSize.Width;

                TelviMex.Properties.Settings.Default.Save();
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Allows the drop only when the drag carries a file list or a FileGroupDescriptor; any
        /// other data leaves the effect at none, so no drop follows.
        /// </summary>
        private void AreaTransferencia_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                // is the data being dragged files
                if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop, false) == true)
                {
                    // allow them to continue 
                    // (without this, the cursor stays a "NO" symbol
                    e.Effect = System.Windows.Forms.DragDropEffects.All;
                }
                    // Verifica caso seja uma mensagem de e-mail
                else if (e.Data.GetDataPresent("FileGroupDescriptor"))
                {
                    // DragDrop below reads only the FileDrop format, so data offered only as
                    // FileGroupDescriptor is accepted here but produces no files there.
                    e.Effect = System.Windows.Forms.DragDropEffects.All;
                }
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Filters the dropped paths and passes the accepted ones to the send form as DOCUMENTO
        /// rows. A path is taken only if it is not already in ArquivosAbertosEmFormularios, its
        /// extension is not blocked, it has an extension, it exists as a file and it fits the size
        /// limit.
        /// </summary>
        private void AreaTransferencia_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                // Rows built here come from NewRow and are never added to the table; they carry
                // the table's columns but live only in this list.
                List<DataRow> arquivosSelecionados = new List<DataRow>();

                // transfer the filenames to a string array
                // yes, this is a little redundant, but it makes it
                // easier to follow, code-wise
                string[] files = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);

                // copy the found files to the file list
                if (files != null)
                {
                    // Accepted paths are added to ArquivosAbertosEmFormularios inside this loop,
                    // so a path that appears twice in one drop is taken once; the second copy
                    // fails the check below.
                    foreach (string file in files)
                    {
                        // The list of files already open in forms is one string joined by ';'. It
                        // is tested with both ends padded by ';', so that only a whole path
                        // matches, not one that appears inside a longer path.
                        if (!(";" + TelviMex.Properties.Settings.Default.ArquivosAbertosEmFormularios + ";").Contains(";" + file + ";"))
                        {
                            bool booPermiteInclusao = true;
                            // The extension keeps its dot and is lowercased, for example
                            // "Report.PDF" gives ".pdf".
                            string strExtensao = System.IO.Path.GetExtension(file).ToLower();
                            
                            // ExtensoesNaoAutorizadas is read as a comma-separated list. Entries
                            // are lowercased but not trimmed, so each is compared exactly as
                            // written between the commas. For example, with "exe,bat" the file
                            // "setup.EXE" gives "exe" and is rejected.
                            foreach (string tmpStringExtensao in TelviMex.Properties.Settings.Default.ExtensoesNaoAutorizadas.Split(','))
                            {
                                // Only the file's side loses its dots, so ".pdf" is compared as
                                // "pdf"; a list entry matches only if it is written without the
                                // dot.
                                if (strExtensao.Replace(".", "") == tmpStringExtensao.ToLower())
                                {
                                    booPermiteInclusao = false;
                                    break;
                                }
                            }

                            // A file with no extension gives an empty string and is skipped, like
                            // a blocked one.
                            if (booPermiteInclusao && strExtensao.Trim() != "")
                            {
                                FileInfo fiArquivo = new FileInfo(file);
                                // Folders and paths that are gone report Exists as false and are
                                // skipped. A file that passes must then be no larger than the byte
                                // count that Global.ConvertMegabytesToBytes returns for
                                // TamanhoAutorizado; a file of exactly that size is allowed.
                                if (fiArquivo.Exists)
                                {
                                    //Verifica se o tamanho do arquivo é autorizado
									if (fiArquivo.Length <= TelviMex.Global.ConvertMegabytesToBytes(TelviMex.Properties.Settings.Default.TamanhoAutorizado))
									{
										
										// Records the path in the open-files list. When the list
										// is empty or only ";", the path replaces it; otherwise it
										// is appended after a ";", giving for example
										// "C:\a.txt;C:\b.txt". The setting is changed in memory
										// only, because this handler does not call Save.
										if (!(";" + TelviMex.Properties.Settings.Default.ArquivosAbertosEmFormularios + ";").Contains(";" + file + ";"))
											if (TelviMex.Properties.Settings.Default.ArquivosAbertosEmFormularios != "" && TelviMex.Properties.Settings.Default.ArquivosAbertosEmFormularios != ";")
												TelviMex.Properties.Settings.Default.ArquivosAbertosEmFormularios += ";" + file;
											else
												TelviMex.Properties.Settings.Default.ArquivosAbertosEmFormularios = file;

										//Datarow do novo arquivo
										DataRow newRow = this.dsArquivos.Tables[0].NewRow();

										// Only the name part goes into ds_arquivo, which has
										// AllowDBNull false; cd_tipo_documento and
										// ds_referencia_cliente are left unset here.
										newRow[this.dataColumn1.ColumnName] = Path.GetFileName(file);

										//Guarda o nome completo para que possa ser substituido depois, no lote, caso o nome do arquivo
										//seja alterado no campo Referência.Telnelio.
										newRow[this.dataColumn4.ColumnName] = file;

										// Only rows that passed every check reach the list.
										arquivosSelecionados.Add(newRow);
									}
                                }
                            }
                        }
                    }

                    // When every path was filtered out, the list is empty, nothing opens, and the
                    // send form is left as it is.
                    if (arquivosSelecionados.Count > 0)
                    {
                        if (!booFormularioAberto)
                        {
                            // Set before the form is created, and never cleared in this class, so
                            // every later drop goes to the else branch.
                            booFormularioAberto = true;

                            formEnvio = new radFormularioEnvio(arquivosSelecionados);

                            // Shown modeless with this window as owner, so the drop area stays
                            // usable and later drops can still reach it.
                            formEnvio.Show(this);

                        }
                        else
                        {
                            // A later drop hands its rows to the open form through the Arquivo
                            // property; what happens to them then is up to radFormularioEnvio.
                            formEnvio.Arquivo = arquivosSelecionados;
                        }
                    }
                }
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }

                    
                }
                finally
                {
                    Application.Exit();
                }
            }
        }



        /// <summary>
        /// Opens the custom transparency dialog modally, then re-syncs the menu checks with
        /// whatever Opacity the form has after the dialog closes.
        /// </summary>
        private void personalizarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                radTransparencia frmTransparencia = new radTransparencia();
                frmTransparencia.ShowDialog(this);

                // An Opacity that is not one of the ten steps leaves Personalizar checked.
                this.checkToolStripTransp();
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Shared Click handler of the ten percentage items; the step comes from the item's Name,
        /// not from its Text.
        /// </summary>
        private void toolStripTransp_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    // Removing the prefix leaves the item number, so "toolStripTransp7" gives "7"
                    // and "toolStripTransp10" gives "10". Every item's Name must keep this prefix
                    // followed by a number, or the conversion below throws and the exception path
                    // ends the application.
                    string strNome = ((ToolStripMenuItem)sender).Name.Replace("toolStripTransp", "");

                    // Dividing by 10 maps 7 to 0.7 and 10 to 1.0, inside the 0 to 1 range that
                    // Opacity uses.
                    this.Opacity = Convert.ToDouble(strNome) / 10;

                    // The value read back from Opacity is what gets saved and later restored by
                    // Form1_Load.
                    TelviMex.Properties.Settings.Default.ValorOpacity = this.Opacity;
                    TelviMex.Properties.Settings.Default.Save();

                    // Moves the check onto the chosen item.
                    this.checkToolStripTransp();
                }
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Marks the transparency menu item that matches the current Opacity, so that exactly one
        /// of the eleven items ends up checked.
        /// </summary>
        private void checkToolStripTransp()
        {
            try
            {
                // Clearing every item first means the switch below leaves only one check in place.
                this.uncheckToolStripTransp();

                // The opacity is matched by its text in the pt-BR culture, whatever the current
                // culture, so the decimal separator is always a comma. For example, 0.3 becomes
                // "0,3" and checks the 30% item. A whole 1.0 prints as "1", not "1,0". Any other
                // value, including one set through the custom dialog, falls to the default case and
                // checks the custom item instead.
                switch (this.Opacity.ToString(System.Globalization.CultureInfo.GetCultureInfo("pt-BR")))
                {
                    case "0,1":
                        this.toolStripTransp1.Checked = true;
                        break;
                    case "0,2":
                        this.toolStripTransp2.Checked = true;
                        break;
                    case "0,3":
                        this.toolStripTransp3.Checked = true;
                        break;
                    case "0,4":
                        this.toolStripTransp4.Checked = true;
                        break;
                    case "0,5":
                        this.toolStripTransp5.Checked = true;
                        break;
                    case "0,6":
                        this.toolStripTransp6.Checked = true;
                        break;
                    case "0,7":
                        this.toolStripTransp7.Checked = true;
                        break;
                    case "0,8":
                        this.toolStripTransp8.Checked = true;
                        break;
                    case "0,9":
                        this.toolStripTransp9.Checked = true;
                        break;
                    case "1":
                        this.toolStripTransp10.Checked = true;
                        break;
                    default:
                        this.personalizarToolStripMenuItem.Checked = true;
                        break;
                }
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Clears the check on all ten percentage items and on Personalizar. It is called at the
        /// start of checkToolStripTransp, before one item is checked again.
        /// </summary>
        private void uncheckToolStripTransp()
        {
            try
            {
                this.toolStripTransp1.Checked = false;
                this.toolStripTransp2.Checked = false;
                this.toolStripTransp3.Checked = false;
                this.toolStripTransp4.Checked = false;
                this.toolStripTransp5.Checked = false;
                this.toolStripTransp6.Checked = false;
                this.toolStripTransp7.Checked = false;
                this.toolStripTransp8.Checked = false;
                this.toolStripTransp9.Checked = false;
                this.toolStripTransp10.Checked = false;
                this.personalizarToolStripMenuItem.Checked = false;
            }
            catch (Exception excErro)
            {
                // Same reporting and exit as in the constructor.
                try
                {
                    //Envia o erro em questão para a base do Telnelio
                    TelviMex.TelnelioPublisherWeb.WorkSuite Servico = new TelviMex.TelnelioPublisherWeb.WorkSuite();
                    Servico.Timeout = 20000;
                    string strErroBase = "";
                    while (excErro != null)
                    {
                        strErroBase += "Msg: " + excErro.Message + Environment.NewLine + Environment.NewLine + " StackTrace: " + excErro.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;
                        excErro = excErro.InnerException;
                    }
                    try
                    {
                        Global.InsereErro(Servico, strErroBase, excErro);

                    }
                    catch (Exception excErro2)
                    {
                        while (excErro2 != null)
                        {
                            strErroBase += " || Falha ao inserir erro: " + excErro2.Message + " || StackTrace: " + excErro2.StackTrace;
                            excErro2 = excErro2.InnerException;
                        }
                        radErro frmErro = new radErro(strErroBase);
                        frmErro.ShowDialog();
                    }


                }
                finally
                {
                    Application.Exit();
                }
            }
        }



        /// <summary>
        /// Tells whether the given form is an AreaTransferencia by trying the cast. A failed cast
        /// throws InvalidCastException, and the catch returns false. A null form returns true,
        /// because casting null to a class type succeeds. The cast result is not used.
        /// </summary>
        internal static bool TryConvert(Form form)
        {
            try
            {
                AreaTransferencia s = (AreaTransferencia)form;
                return true;
            }
            catch { return false; }
        }
    }
}
