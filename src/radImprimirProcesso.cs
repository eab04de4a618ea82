#region Using directives
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Telerik.WinControls;
using System.Net;
using Telerik.WinControls.UI;
using i9.i9Crypto;
using System.Drawing.Printing;
using System.Net.Mail;
using System.Runtime.InteropServices;
#endregion

namespace TelviMex
{
    public class radImprimirProcesso : Telerik.WinControls.UI.RadForm
    {
        List<string> listDocumento = new List<string>();

        public radImprimirProcesso()
        {

            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                try
                {
                    TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();
                    pub.Timeout = 20000;

                    String mens_erro = "";
                    for (Exception excecao = ex; excecao != null; excecao = excecao.InnerException)
                        mens_erro += "Msg: " + excecao.Message + Environment.NewLine + Environment.NewLine +
                                " StackTrace: " + excecao.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

#if !DEBUG
                    try
                    {
                        Global.InsereErro(pub, mens_erro, ex);
                    }
                    catch (Exception excecao)
                    {
                        for (Exception excecao2 = excecao; excecao2 != null; excecao2 = excecao2.InnerException)
                            mens_erro = mens_erro + " || Falha ao inserir erro: " + excecao2.Message + " || StackTrace: " + excecao2.StackTrace;
                        radErro frmErro = new radErro(mens_erro);
                        frmErro.ShowDialog();
                    }
#else
        radErro frmErro = new radErro(mens_erro);
        frmErro.ShowDialog();
#endif
                }
                finally
                {
                    Application.Exit();
                }

            }
        }
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        private Telerik.WinControls.UI.RadStatusStrip radStatusStrip1;
        private Telerik.WinControls.UI.RadLabelElement toolStripStatusLabel1;
        private DataGridView gridDocumentos;
        private Label label2;
        private Label label1;
        private ListBox listBoxProcessos;
        private Button btnImprimir;
        private LinkLabel linkCapaProcesso;

        private void InitializeComponent()
        {
            this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.toolStripStatusLabel1 = new Telerik.WinControls.UI.RadLabelElement();
            this.gridDocumentos = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxProcessos = new System.Windows.Forms.ListBox();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.linkCapaProcesso = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDocumentos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radStatusStrip1
            // 
            this.radStatusStrip1.AutoSize = true;
            this.radStatusStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.toolStripStatusLabel1});
            this.radStatusStrip1.LayoutStyle = Telerik.WinControls.UI.RadStatusBarLayoutStyle.StackVertical;
            this.radStatusStrip1.Location = new System.Drawing.Point(0, 299);
            this.radStatusStrip1.Name = "radStatusStrip1";
            this.radStatusStrip1.Size = new System.Drawing.Size(665, 22);
            this.radStatusStrip1.SizingGrip = false;
            this.radStatusStrip1.TabIndex = 4;
            this.radStatusStrip1.Text = "radStatusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(1);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.radStatusStrip1.SetSpring(this.toolStripStatusLabel1, false);
            this.toolStripStatusLabel1.TextWrap = true;
            // 
            // gridDocumentos
            // 
            this.gridDocumentos.AllowUserToAddRows = false;
            this.gridDocumentos.AllowUserToDeleteRows = false;
            this.gridDocumentos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDocumentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDocumentos.Location = new System.Drawing.Point(165, 47);
            this.gridDocumentos.Name = "gridDocumentos";
            this.gridDocumentos.ReadOnly = true;
            this.gridDocumentos.Size = new System.Drawing.Size(475, 236);
            this.gridDocumentos.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(166, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Documentos:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Processos:";
            // 
            // listBoxProcessos
            // 
            this.listBoxProcessos.FormattingEnabled = true;
            this.listBoxProcessos.Location = new System.Drawing.Point(12, 45);
            this.listBoxProcessos.Name = "listBoxProcessos";
            this.listBoxProcessos.Size = new System.Drawing.Size(128, 238);
            this.listBoxProcessos.TabIndex = 9;
            this.listBoxProcessos.SelectedIndexChanged += new System.EventHandler(this.listBoxProcessos_SelectedIndexChanged);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(565, 12);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(75, 23);
            this.btnImprimir.TabIndex = 13;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // linkCapaProcesso
            // 
            this.linkCapaProcesso.ActiveLinkColor = System.Drawing.Color.Blue;
            this.linkCapaProcesso.AutoSize = true;
            this.linkCapaProcesso.DisabledLinkColor = System.Drawing.Color.Blue;
            this.linkCapaProcesso.Location = new System.Drawing.Point(465, 17);
            this.linkCapaProcesso.Name = "linkCapaProcesso";
            this.linkCapaProcesso.Size = new System.Drawing.Size(94, 13);
            this.linkCapaProcesso.TabIndex = 14;
            this.linkCapaProcesso.TabStop = true;
            this.linkCapaProcesso.Text = "Capa do Processo";
            this.linkCapaProcesso.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkCapaProcesso.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCapaProcesso_LinkClicked);
            // 
            // radImprimirProcesso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 321);
            this.Controls.Add(this.linkCapaProcesso);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.gridDocumentos);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBoxProcessos);
            this.Controls.Add(this.radStatusStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MaximumSize = new System.Drawing.Size(673, 359);
            this.MinimumSize = new System.Drawing.Size(673, 359);
            this.Name = "radImprimirProcesso";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MaxSize = new System.Drawing.Size(673, 359);
            this.RootElement.MinSize = new System.Drawing.Size(673, 359);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Imprimir Processo";
            this.ThemeName = "FormPreto";
            this.Load += new System.EventHandler(this.radImprimirProcesso_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDocumentos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void radImprimirProcesso_Load(object sender, EventArgs e)
        {
            try
            {
                this.Enabled = false;
                linkCapaProcesso.Visible = false;

                TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();
                pub.getLancamentoParaImprimirCompleted += new TelviMex.TelnelioPublisherWeb.getLancamentoParaImprimirCompletedEventHandler(pub_getLancamentoParaImprimirCompleted);
                pub.Timeout = 20000;
                pub.getLancamentoParaImprimirAsync(TelviMex.Properties.Settings.Default.ChaveService, Crypto.Encrypt(Properties.Settings.Default.CodigoUsuario));

            }
            catch (Exception ex)
            {
                try
                {
                    TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();
                    pub.Timeout = 20000;

                    String mens_erro = "";
                    for (Exception excecao = ex; excecao != null; excecao = excecao.InnerException)
                        mens_erro += "Msg: " + excecao.Message + Environment.NewLine + Environment.NewLine +
                                " StackTrace: " + excecao.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

#if !DEBUG
                    try
                    {
                        Global.InsereErro(pub, mens_erro, ex);
                    }
                    catch (Exception excecao)
                    {
                        for (Exception excecao2 = excecao; excecao2 != null; excecao2 = excecao2.InnerException)
                            mens_erro = mens_erro + " || Falha ao inserir erro: " + excecao2.Message + " || StackTrace: " + excecao2.StackTrace;
                        radErro frmErro = new radErro(mens_erro);
                        frmErro.ShowDialog();
                    }
#else
        radErro frmErro = new radErro(mens_erro);
        frmErro.ShowDialog();
#endif
                }
                finally
                {
                    Application.Exit();
                }

            }
        }

        void pub_getLancamentoParaImprimirCompleted(object sender, TelviMex.TelnelioPublisherWeb.getLancamentoParaImprimirCompletedEventArgs e)
        {
            try
            {

                if (e.Error != null)
                {
                    try
                    {
                        switch (((System.Net.WebException)(e.Error)).Status)
                        {
                            case WebExceptionStatus.ConnectFailure:
                            case WebExceptionStatus.ConnectionClosed:
                            case WebExceptionStatus.KeepAliveFailure:
                            case WebExceptionStatus.SendFailure:
                            case WebExceptionStatus.NameResolutionFailure:
                                {
                                    MessageBox.Show("Servidor remoto indisponível");
                                    this.Enabled = true;
                                    break;
                                }
                            default:
                                throw new Exception("Erro ao obter processos pendentes de impressão", e.Error);
                        }


                    }
                    catch
                    {
                        throw new Exception("Erro ao obter processos pendentes de impressão", e.Error);
                    }


                }
                else
                {
                    string[] processos = e.Result;
                    for (int i = 0; i < processos.Length; i++)
                    {
                        string[] processoAux = processos[i].Split(';');
                        listBoxProcessos.Items.Add(processoAux[0]);
                        listDocumento.Add(processos[i].Replace(processoAux[0] + ";", ""));
                    }

                    this.Enabled = true;

                }


            }
            catch (Exception ex)
            {
                try
                {
                    TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();
                    pub.Timeout = 20000;

                    String mens_erro = "";
                    for (Exception excecao = ex; excecao != null; excecao = excecao.InnerException)
                        mens_erro += "Msg: " + excecao.Message + Environment.NewLine + Environment.NewLine +
                                " StackTrace: " + excecao.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

#if !DEBUG
                    try
                    {
                        Global.InsereErro(pub, mens_erro, ex);
                    }
                    catch (Exception excecao)
                    {
                        for (Exception excecao2 = excecao; excecao2 != null; excecao2 = excecao2.InnerException)
                            mens_erro = mens_erro + " || Falha ao inserir erro: " + excecao2.Message + " || StackTrace: " + excecao2.StackTrace;
                        radErro frmErro = new radErro(mens_erro);
                        frmErro.ShowDialog();
                    }
#else
        radErro frmErro = new radErro(mens_erro);
        frmErro.ShowDialog();
#endif
                }
                finally
                {
                    Application.Exit();
                }

            }

        }

        private void listBoxProcessos_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxProcessos.SelectedIndex >= 0)
                {
                    string auxDocumentos = listDocumento[listBoxProcessos.SelectedIndex];
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Código", typeof(int));
                    dt.Columns.Add("Tipo de Documento", typeof(string));
                    dt.Columns.Add("Status", typeof(string));
                    dt.Columns.Add("Extensão", typeof(string));
                    string[] documentos = auxDocumentos.Split(';');

                    for (int i = 0; i < documentos.Length; i++)
                    {
                        DataRow dr = dt.NewRow();
                        dr["Código"] = int.Parse(documentos[i].Split('_')[0]);
                        dr["Tipo de Documento"] = documentos[i].Split('_')[1];
                        dr["Status"] = "Aguardando";
                        dr["Extensão"] = documentos[i].Split('_')[2];
                        dt.Rows.Add(dr);
                    }

                    gridDocumentos.DataSource = dt;

                    linkCapaProcesso.Visible = true;
                    linkCapaProcesso.Links.Clear();
       
                    string enderecoServ = TelviMex.Properties.Settings.Default.WorkSuite_TelnelioPublisherWeb_WorkSuite.Substring(0, Properties.Settings.Default.WorkSuite_TelnelioPublisherWeb_WorkSuite.LastIndexOf('/') + 1);
                    string enderecoComp = enderecoServ + "CapaProcesso.aspx?processo=" + listBoxProcessos.SelectedItem;

                    linkCapaProcesso.Links.Add(new LinkLabel.Link(0,linkCapaProcesso.Text.Length, enderecoComp));
                }
            }
            catch (Exception ex)
            {
                try
                {
                    TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();
                    pub.Timeout = 20000;

                    String mens_erro = "";
                    for (Exception excecao = ex; excecao != null; excecao = excecao.InnerException)
                        mens_erro += "Msg: " + excecao.Message + Environment.NewLine + Environment.NewLine +
                                " StackTrace: " + excecao.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

#if !DEBUG
                    try
                    {
                        Global.InsereErro(pub, mens_erro, ex);
                    }
                    catch (Exception excecao)
                    {
                        for (Exception excecao2 = excecao; excecao2 != null; excecao2 = excecao2.InnerException)
                            mens_erro = mens_erro + " || Falha ao inserir erro: " + excecao2.Message + " || StackTrace: " + excecao2.StackTrace;
                        radErro frmErro = new radErro(mens_erro);
                        frmErro.ShowDialog();
                    }
#else
        radErro frmErro = new radErro(mens_erro);
        frmErro.ShowDialog();
#endif
                }
                finally
                {
                    Application.Exit();
                }

            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridDocumentos.DataSource != null && ((DataTable)gridDocumentos.DataSource).Rows.Count > 0)
                {
                    TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();

                    btnImprimir.Enabled = false;
                    listBoxProcessos.Enabled = false;
                    gridDocumentos.Enabled = false;
                    Application.DoEvents();

                    string auxDiretorio = Application.StartupPath + "\\Docs\\" + listBoxProcessos.SelectedItem +
                        " - Data " + DateTime.Now.ToString("dd/MM/yyyy: hh:mm:ss").Replace("/", "-").Replace(":", ".");

                    if (!Directory.Exists(auxDiretorio))
                        Directory.CreateDirectory(auxDiretorio);

                    Application.DoEvents();

                    radStatusStrip1.Text = "Baixando documentos do processo";

                    for (int i = 0; i < ((DataTable)gridDocumentos.DataSource).Rows.Count; i++)
                    {
                        ((DataTable)gridDocumentos.DataSource).Rows[i]["Status"] = "Baixando";
                        Application.DoEvents();
                        byte[] documento = pub.getDocumento(TelviMex.Properties.Settings.Default.ChaveService, ((DataTable)gridDocumentos.DataSource).Rows[i]["Código"].ToString());
                        ((DataTable)gridDocumentos.DataSource).Rows[i]["Status"] = "Salvando";
                        Application.DoEvents();
                        string auxDestino = auxDiretorio + "\\" + ((DataTable)gridDocumentos.DataSource).Rows[i]["Código"].ToString() + "." +
                            ((DataTable)gridDocumentos.DataSource).Rows[i]["Extensão"].ToString();
                        
                            File.WriteAllBytes(auxDestino, documento);

                        ((DataTable)gridDocumentos.DataSource).Rows[i]["Status"] = "Imprimindo";
                        Application.DoEvents();

                        PrinterSettings settings = new PrinterSettings();

                        RawPrinterHelper.SendFileToPrinter(settings.PrinterName, auxDestino);
                        
                    }

                    String codProcesso = listBoxProcessos.SelectedItem.ToString();
                    pub.MarcarLancamentoImpresso(TelviMex.Properties.Settings.Default.ChaveService, codProcesso);

                    btnImprimir.Enabled = true;
                    listBoxProcessos.Enabled = true;
                    gridDocumentos.Enabled = true;

                    Application.DoEvents();

                    listDocumento.RemoveAt(listBoxProcessos.SelectedIndex);
                    listBoxProcessos.Items.Remove(listBoxProcessos.SelectedItem);

                    gridDocumentos.DataSource = null;
                    linkCapaProcesso.Links.Clear();
                    linkCapaProcesso.Visible = false;

                }
                else
                {
                    MessageBox.Show("Nenhum documento para imprimir");
                }
            }
            catch (Exception ex)
            {


                try
                {
                    TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();
                    pub.Timeout = 20000;

                    String mens_erro = "";
                    for (Exception excecao = ex; excecao != null; excecao = excecao.InnerException)
                        mens_erro += "Msg: " + excecao.Message + Environment.NewLine + Environment.NewLine +
                                " StackTrace: " + excecao.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

#if !DEBUG
                    try
                    {
                        Global.InsereErro(pub, mens_erro, ex);
                    }
                    catch (Exception excecao)
                    {
                        for (Exception excecao2 = excecao; excecao2 != null; excecao2 = excecao2.InnerException)
                            mens_erro = mens_erro + " || Falha ao inserir erro: " + excecao2.Message + " || StackTrace: " + excecao2.StackTrace;
                        radErro frmErro = new radErro(mens_erro);
                        frmErro.ShowDialog();
                    }
#else
        radErro frmErro = new radErro(mens_erro);
        frmErro.ShowDialog();
#endif
                }
                finally
                {
                    Application.Exit();
                }
            }
            finally
            {
                btnImprimir.Enabled = true;
                listBoxProcessos.Enabled = true;
                gridDocumentos.Enabled = true;
            }
        }

        private void linkCapaProcesso_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Mono's Process.Start opens no URL on Unix: xdg-open hands it to the default browser.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", e.Link.LinkData.ToString());
            else
                System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }
    }
}
