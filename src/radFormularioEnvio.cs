/*
 * Collects a reference, a client, a transport mode and a document type for a list of local files,
 * checks them against a client table read from disk and against a web service, then uploads the
 * files one at a time. Leaving the reference or client box starts asynchronous lookups for
 * document types, the transport code and whether a CNPJ suffix must be typed. Each lookup disables
 * the form until its completion handler enables it again. Confirming runs validaForm, whose server
 * check leads to iniciaCicloPublicacao; after that, each upload's completion handler sends the
 * next file using the shared indiceArquivo and lstRow, and closes the form after the last one. A
 * non-empty CdTipoDocObrigatorio setting fixes the document type and skips most field checks, and
 * any unexpected exception is reported to the server before the application exits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TelviMex.TelnelioPublisherWeb;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using i9;
using i9.i9Crypto;

namespace TelviMex
{
    public class radFormularioEnvio : RadForm
    {
        /// <summary>
        /// Client table loaded in the constructors; its first table's nm_empresa column feeds the
        /// client suggestions and the existence check, and cd_grupo decides whether a CNPJ lookup
        /// is made.
        /// </summary>
        private System.Data.DataSet ds;

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox cbCliente;
        private System.Windows.Forms.TextBox txtCnpj;
        private System.Windows.Forms.Label lblCnpj;
        private System.Windows.Forms.Label lblTituloCnpj;
        private System.Windows.Forms.Label lblArquivos;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Holds the process reference; leaving it triggers the document-type lookup and, with a
        /// client filled, the CNPJ visibility check.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox maskedTextBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRodoviario;
        private System.Windows.Forms.Button btnAereo;
        private System.Windows.Forms.Button btnMaritmo;
        private Telerik.WinControls.UI.RadStatusStrip radStatusStrip1;
        private Telerik.WinControls.UI.RadLabelElement toolStripStatusLabel2;
        private Telerik.WinControls.UI.RadButton button1;
        private Telerik.WinControls.UI.RadButton button2;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem1;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem2;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem3;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem4;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem5;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem6;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem7;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem8;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem9;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem10;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem11;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem12;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem13;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem14;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem15;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem16;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem17;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem18;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem19;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem20;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem21;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem22;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem23;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem24;
        private Telerik.WinControls.UI.RadComboBoxItem radComboBoxItem25;
        /// <summary>
        /// The typed description is turned into a numeric code in validaForm through lstTiposDoc,
        /// unless single-type mode fixes the code from settings.
        /// </summary>
        private System.Windows.Forms.TextBox txtTipoDocumento;
        /// <summary>
        /// Both check boxes are hidden unless single-type mode shows one, and their Checked values
        /// are sent with every uploaded file.
        /// </summary>
        private CheckBox cbICMS;
        private CheckBox cbNotaFiscal;
        /// <summary>
        /// The files to send. Each row needs ds_arquivo (the name shown to the user) and
        /// ds_arquivo_completo (the full path read, checked, uploaded and possibly deleted). Its
        /// order after MostraArquivosSelecionados is also the upload order.
        /// </summary>
        private List<DataRow> lstRow = new List<DataRow>();

        /// <summary>
        /// Write-only entry point that appends rows to the current list instead of replacing it, so
        /// setting it twice accumulates both lists. Duplicates are not removed.
        /// </summary>
        public List<DataRow> Arquivo 
        {
            set 
            {
                for (Int32 a = 0; a < value.Count; a++)
                    lstRow.Add(value[a]);

                // Re-sorting after the append keeps the label and the upload order consistent with
                // the enlarged list.
                MostraArquivosSelecionados();
            }
        }
        
        /// <summary>
        /// Last answer of the CNPJ visibility service.
        /// </summary>
        private Boolean booMostraCnpj = false;
        /// <summary>
        /// Group code of the matched client; it is passed to the CNPJ lookup and is cleared when
        /// the service says the CNPJ is not shown.
        /// </summary>
        private String cdGrupo = "";
        /// <summary>
        /// Values captured on Enter of each box so that the Leave handlers only call the service
        /// when the text actually changed.
        /// </summary>
        private String oldRef = "";
        private String oldRazaoSocial = "";
        private String oldCnpj = "";
        /// <summary>
        /// Numeric document-type code resolved by validaForm and reused, encrypted, in every file
        /// upload of the cycle.
        /// </summary>
        private String tipoDoc = "";

        /// <summary>
        /// Position in lstRow of the file whose upload is in flight; it is reset by
        /// iniciaCicloPublicacao and advanced by pub_PublicaArquivoCompleted.
        /// </summary>
        private Int32 indiceArquivo = 0;

        /// <summary>
        /// Set by Cancel; a pending upload completion that sees it true does nothing further.
        /// </summary>
        private Boolean booCancelado = false;
        /// <summary>
        /// True from Confirm until validation or upload ends; while set, leaving the reference or
        /// client box triggers no lookups.
        /// </summary>
        private Boolean booPublicando = false;

        /// <summary>
        /// Suggestion list for txtTipoDocumento, rebuilt from each document-type reply together
        /// with lstTiposDoc.
        /// </summary>
        private AutoCompleteStringCollection tipoDocAutoCompleteSrc = new AutoCompleteStringCollection();
        /// <summary>
        /// Entries of the form "descricao|codigo" taken from the document-type reply and handed to
        /// TipoDocumento.RetornaTipoDoc.
        /// </summary>
        private List<String> lstTiposDoc = new List<String>();

        /// <summary>
        /// True once iniciaModoTipoDocUnico runs; validaForm then skips the reference, client,
        /// transport and transport-match checks.
        /// </summary>
        private bool booModoTipoDocUnico = false;

        /// <summary>
        /// First character of the last document-type reply. The initial "0" matches none of the
        /// transport codes "1" to "3", so outside single-type mode validation fails with a
        /// transport mismatch until a reply has arrived.
        /// </summary>
        private String codTransporte = "0";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds only the controls; ds, the client suggestions and the file list are not set here,
        /// and files can be given afterwards through Arquivo.
        /// </summary>
        public radFormularioEnvio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the form for several files; these rows are kept after upload, because booDragged
        /// is set to true.
        /// </summary>
        public radFormularioEnvio(List<DataRow> lista)
        {
            try
            {
                InitializeComponent();

                // The caller's list object is kept, not copied, so the sort in
                // MostraArquivosSelecionados reorders the caller's list too.
                lstRow = lista;
                MostraArquivosSelecionados();
                // The client table is read from a Velnenix folder under the user's local
                // application data, with the file name taken from settings.
                ds = DbArquivo.FromFile(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                        + "\\Velnenix\\" + Properties.Settings.Default.NomeArquivoCliente);

                cbCliente.AutoCompleteCustomSource = new AutoCompleteStringCollection();
                for (int r = 0; r < ds.Tables[0].Rows.Count; r++)
                    cbCliente.AutoCompleteCustomSource.Add(ds.Tables[0].Rows[r]["nm_empresa"].ToString());

                // Starting empty makes the first Leave of the client box compare against "" and
                // treat any typed name as new.
                cbCliente.Text = "";

                // An empty setting keeps the normal mode; any other value switches the form to the
                // single fixed document type.
                if (Properties.Settings.Default.CdTipoDocObrigatorio != "")
                {
                    iniciaModoTipoDocUnico();
                }

                // Marks these rows as kept: pub_PublicaArquivoCompleted deletes a source file only
                // when this flag is false.
                booDragged = true;
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    // Error report: a fresh service client with a fixed 20000 ms timeout,
                    // independent of the configured Timeout used for normal calls.
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    // Walks the whole InnerException chain so the report holds every message and
                    // stack trace, separated by dashed lines.
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    // If sending the report itself fails, the failure details are appended and the
                    // text is shown locally in radErro instead.
                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    // Application.Exit runs whether or not the report reached the server, so any
                    // exception caught here ends the application.
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Opens the form for one file. Because booDragged stays false, this file is deleted after
        /// a successful upload.
        /// </summary>
        public radFormularioEnvio(DataRow dRow)
        {
            try
            {
                InitializeComponent();

                    lstRow.Add(dRow);
                    MostraArquivosSelecionados();
                    ds = DbArquivo.FromFile(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                        + "\\Velnenix\\" + Properties.Settings.Default.NomeArquivoCliente);

                    cbCliente.AutoCompleteCustomSource = new AutoCompleteStringCollection();
                    for (int r = 0; r < ds.Tables[0].Rows.Count; r++)
                        cbCliente.AutoCompleteCustomSource.Add(ds.Tables[0].Rows[r]["nm_empresa"].ToString());

                    cbCliente.Text = "";

                    // False means the uploaded source file is deleted in
                    // pub_PublicaArquivoCompleted.
                    booDragged = false;

                    if (Properties.Settings.Default.CdTipoDocObrigatorio != "")
                    {
                        iniciaModoTipoDocUnico();
                    }
               
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    // Same report-then-exit handling as in the list constructor.
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Locks the form to the document type named in settings: the reference box loses its mask,
        /// the transport buttons, the client box and the type box are disabled, and one auxiliary
        /// check box may be shown.
        /// </summary>
        private void iniciaModoTipoDocUnico()
        {
            // Widened to the width of the client box, and with an empty mask it accepts free text.
            maskedTextBox1.Width = 323;
            maskedTextBox1.Mask = "";
            if(Properties.Settings.Default.CdTipoDocObrigatorioAuxiliar == "ICMS")
                cbICMS.Visible = true;
            if (Properties.Settings.Default.CdTipoDocObrigatorioAuxiliar == "NF")
            {
                cbNotaFiscal.Visible = true;

                // Restores the Nota Fiscal check box from the registry value that
                // cbNotaFiscal_CheckedChanged writes.
                i9Registry reg = new i9Registry();
                String val = reg.GetRegistro("cb_nf_state");
                // A blank value keeps the default unchecked state; a value that is not "True" or
                // "False" makes Convert.ToBoolean throw, which ends in the constructor's error
                // handler.
                if(val.Trim().Length > 0)
                    cbNotaFiscal.Checked = Convert.ToBoolean(val);
            }

            // Only a display value; validaForm takes the code from CdTipoDocObrigatorio, not from
            // this text.
            txtTipoDocumento.Text = Properties.Settings.Default.DsTipoDocObrigatorio;
            txtTipoDocumento.Enabled = false;

            btnAereo.Enabled = false;
            btnMaritmo.Enabled = false;
            btnRodoviario.Enabled = false;
            cbCliente.Enabled = false;

            // Set last, after all the controls have been adjusted.
            booModoTipoDocUnico = true;

        }

        /// <summary>
        /// Enter handlers store the value before editing; validaFormMostraCnpj and txtCnpj_Leave
        /// compare against it.
        /// </summary>
        private void maskedTextBox1_Enter(object sender, System.EventArgs e)
        {
            oldRef = maskedTextBox1.Text;
        }

        private void cbCliente_Enter(object sender, System.EventArgs e)
        {
            oldRazaoSocial = cbCliente.Text;
        }

        private void txtCnpj_Enter(object sender, System.EventArgs e)
        {
            oldCnpj = txtCnpj.Text;
        }

        /// <summary>
        /// Marks the cancel before closing so that an upload still in flight does not go on to the
        /// next file.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            booCancelado = true;
            this.Close();
        }

        /// <summary>
        /// Confirm: it clears any earlier cancel, blocks the Leave lookups and disables the button
        /// while validation starts.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            try
            {
                booCancelado = false;
                booPublicando = true;
                button1.Enabled = false;
                // Lets the disabled button repaint before validaForm runs its file checks and
                // message boxes.
                Application.DoEvents();
                validaForm();
                // Re-enabled as soon as validaForm returns, even if a server request is still
                // pending; the form itself stays disabled until that request's handler runs.
                button1.Enabled = true;
            }
            catch (Exception err)
            {
                /**
                * Gravar erro no servidor
                **/
                try
                {

                    // Same report-then-exit handling as in the constructors.
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// The three transport buttons act as one exclusive toggle group: the other two are reset,
        /// and this one flips between Standard (not chosen) and Popup with a yellow background
        /// (chosen). validaForm reads the choice from FlatStyle, not from any separate field.
        /// </summary>
        private void btnMaritmo_Click(object sender, System.EventArgs e)
        {
            btnAereo.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            btnRodoviario.FlatStyle = System.Windows.Forms.FlatStyle.Standard;

            btnAereo.BackColor = SystemColors.GradientActiveCaption;
            btnRodoviario.BackColor = SystemColors.GradientActiveCaption;

            // Clicking the chosen button again clears the choice, leaving no transport selected.
            if (btnMaritmo.FlatStyle == System.Windows.Forms.FlatStyle.Standard)
            {
                btnMaritmo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                btnMaritmo.BackColor = System.Drawing.Color.Yellow;
            }
            else if (btnMaritmo.FlatStyle == System.Windows.Forms.FlatStyle.Popup)
            {
                btnMaritmo.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                btnMaritmo.BackColor = SystemColors.GradientActiveCaption;
            }
        }

        /// <summary>
        /// Air toggle; validaForm maps it to transport code "1".
        /// </summary>
        private void btnAereo_Click(object sender, System.EventArgs e)
        {
            btnMaritmo.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            btnRodoviario.FlatStyle = System.Windows.Forms.FlatStyle.Standard;

            btnMaritmo.BackColor = SystemColors.GradientActiveCaption;
            btnRodoviario.BackColor = SystemColors.GradientActiveCaption;

            if (btnAereo.FlatStyle == System.Windows.Forms.FlatStyle.Standard)
            {
                btnAereo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                btnAereo.BackColor = System.Drawing.Color.Yellow;
            }
            else if (btnAereo.FlatStyle == System.Windows.Forms.FlatStyle.Popup)
            {
                btnAereo.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                btnAereo.BackColor = SystemColors.GradientActiveCaption;
            }
        }

        /// <summary>
        /// Road toggle; validaForm maps it to transport code "3".
        /// </summary>
        private void btnRodoviario_Click(object sender, System.EventArgs e)
        {
            btnAereo.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            btnMaritmo.FlatStyle = System.Windows.Forms.FlatStyle.Standard;

            btnAereo.BackColor = SystemColors.GradientActiveCaption;
            btnMaritmo.BackColor = SystemColors.GradientActiveCaption;

            if (btnRodoviario.FlatStyle == System.Windows.Forms.FlatStyle.Standard)
            {
                btnRodoviario.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                btnRodoviario.BackColor = System.Drawing.Color.Yellow;
            }
            else if (btnRodoviario.FlatStyle == System.Windows.Forms.FlatStyle.Popup)
            {
                btnRodoviario.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                btnRodoviario.BackColor = SystemColors.GradientActiveCaption;
            }
        }

        /// <summary>
        /// Brings the form to the front when it is loaded.
        /// </summary>
        private void FormularioEnvio_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.Activate();
            }
            catch (Exception err)
            {
                /**
                * Gravar erro no servidor
                **/
                try
                {

                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Clears the owner's booFormularioAberto flag when the owner is an AreaTransferencia.
        /// </summary>
        private void FormularioEnvio_FormClosed(object sender, FormClosedEventArgs e)
        {
            
            try
            {
                if (this.Owner != null)
                {
                    // TryConvert is checked before the cast so that another kind of owner is left
                    // alone.
                    if (AreaTransferencia.TryConvert(this.Owner))
                        ((AreaTransferencia)this.Owner).booFormularioAberto = false;
                }
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Leave handler shared by the reference and client boxes. It refreshes document types when
        /// the reference is left, and it asks the server whether a CNPJ suffix is needed when
        /// either value changed and both are filled.
        /// </summary>
        private void validaFormMostraCnpj(object sender, System.EventArgs e)
        {
            // In single-type mode the CNPJ row is always hidden and no lookup is made.
            if (booModoTipoDocUnico)
            {
                lblTituloCnpj.Visible = false;
                lblCnpj.Visible = false;
                txtCnpj.Visible = false;
                return;
            }

            try
            {
                // While publishing, leaving a box does nothing, so no lookup can change tipoDoc,
                // cdGrupo or the CNPJ fields while files are being sent.
                if (!booPublicando)
                {
                    try
                    {
                        // The form is disabled first; every path below either enables it again or
                        // leaves a pending request whose handler enables it.
                        bloqueiaFormulario();

                        // Only the reference box refreshes document types; the client box does
                        // not.
                        if(((Control)sender).Name == "maskedTextBox1")
                            populaTipoDocumento(maskedTextBox1.Text);
                        
                        Boolean booNovo = false;
                        Boolean booCarregado = false;

                        
                        // The choice of old value depends on which control raised Leave; any other
                        // sender leaves booNovo false.
                        switch (((Control)sender).Name)
                        {
                            case "maskedTextBox1":
                                if (oldRef != maskedTextBox1.Text)
                                    booNovo = true;
                                break;
                            case "cbCliente":
                                if (oldRazaoSocial != cbCliente.Text)
                                    booNovo = true;
                                break;
                        }
                        
                        
                        if (booNovo)
                        {
                            // Dashes are removed before the emptiness test, so a reference made
                            // only of dashes and spaces counts as empty and no CNPJ lookup is
                            // made.
                            if (maskedTextBox1.Text.Replace("-", "").Trim() != "" && cbCliente.Text != "")
                            {
                                // The scan does not stop at the first match, so if several rows
                                // share the name, each starts its own request and cdGrupo keeps
                                // the last group.
                                for (int x = 0; x < ds.Tables[0].Rows.Count; x++)
                                {
                                    if (ds.Tables[0].Rows[x]["nm_empresa"].ToString() == cbCliente.Text)
                                    {
                                        // Clients whose cd_grupo is "NULL" in any case, blank or
                                        // "001" never get a CNPJ lookup, and their CNPJ row stays
                                        // hidden.
                                        if (ds.Tables[0].Rows[x]["cd_grupo"].ToString().ToUpper() != "NULL" && ds.Tables[0].Rows[x]["cd_grupo"].ToString().Trim() != "" && ds.Tables[0].Rows[x]["cd_grupo"].ToString() != "001")
                                        {
                                            cdGrupo = ds.Tables[0].Rows[x]["cd_grupo"].ToString();

                                            TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();
                                            pub.Timeout = Properties.Settings.Default.Timeout;

                                            bloqueiaFormulario();
                                            toolStripStatusLabel2.Text = "Verificando visibilidade CNPJ";
                                            toolStripStatusLabel2.ForeColor = Color.Black;
                                            // Set before the request so that the block below
                                            // neither hides the fields nor enables the form;
                                            // pub_VerificaMostraCnpjCompleted does that when the
                                            // reply arrives.
                                            booCarregado = true;
                                            pub.VerificaMostraCnpjCompleted += new TelnelioPublisherWeb.VerificaMostraCnpjCompletedEventHandler(pub_VerificaMostraCnpjCompleted);
                                            pub.VerificaMostraCnpjAsync(maskedTextBox1.Text, ds.Tables[0].Rows[x]["cd_grupo"].ToString(), Properties.Settings.Default.ChaveService);
                                        }
                                    }
                                }
                            }

                            // No request was sent, so the CNPJ row is hidden and the form is
                            // enabled here.
                            if (!booCarregado)
                            {
                                lblTituloCnpj.Visible = false;
                                lblCnpj.Visible = false;
                                txtCnpj.Visible = false;

                                desbloqueiaFormulario();
                            }
                        }
                        else
                        {
                            // Nothing changed, so the form is just enabled again; a document-type
                            // request started above may still be pending and will enable it once
                            // more.
                            desbloqueiaFormulario();
                        }
                    }
                    catch (Exception err)
                    {
                        /**
                         * Gravar erro no servidor
                         **/
                        try
                        {

                            // Same report-then-exit handling as elsewhere in this form.
                            TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                            wsr.Timeout = 20000;

                            String texto = "";
                            while (err != null)
                            {
                                texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                                " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                                err = err.InnerException;
                            }

                            try
                            {
                                Global.InsereErro(wsr, texto, err);
                            }
                            catch (Exception er)
                            {
                                while (er != null)
                                {
                                    texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                                    er = er.InnerException;
                                }

                                radErro erro = new radErro(texto);
                                erro.ShowDialog();
                            }
                        }
                        finally
                        {
                            Application.Exit();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    // Outer handler for exceptions raised outside the inner try, with the same
                    // report-then-exit handling.
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// When exactly two characters have been typed and they differ from the value on Enter,
        /// asks the server for the rest of the CNPJ for cdGrupo.
        /// </summary>
        private void txtCnpj_Leave(object sender, EventArgs e)
        {
            try
            {
                // txtCnpj allows at most 2 characters, so any shorter entry is ignored and leaves
                // the label unchanged.
                if (txtCnpj.Text.Length == 2)
                {
                    if (txtCnpj.Text != oldCnpj)
                    {
                        bloqueiaFormulario();
                        toolStripStatusLabel2.Text = "Preenchendo CNPJ";
                        toolStripStatusLabel2.ForeColor = Color.Black;
                        TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();
                        pub.Timeout = Properties.Settings.Default.Timeout;
                        pub.RetCnpjCompleted += new TelnelioPublisherWeb.RetCnpjCompletedEventHandler(pub_RetCnpjCompleted);
                        // The reply is handled by pub_RetCnpjCompleted, which fills lblCnpj and
                        // enables the form.
                        pub.RetCnpjAsync(cdGrupo, txtCnpj.Text, Properties.Settings.Default.ChaveService);
                    }
                }
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Completion of the CNPJ visibility check. Connection-level failures enable the form and
        /// show a red notice; any other error is rethrown and ends in the error report.
        /// </summary>
        private void pub_VerificaMostraCnpjCompleted(object sender, VerificaMostraCnpjCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    try
                    {
                        // The cast assumes a WebException; a different error type makes the cast
                        // throw, which the catch below turns into the same wrapped exception.
                        switch (((System.Net.WebException)(e.Error)).Status)
                        {
                            case System.Net.WebExceptionStatus.ConnectFailure:
                            case System.Net.WebExceptionStatus.ConnectionClosed:
                            case System.Net.WebExceptionStatus.KeepAliveFailure:
                            case System.Net.WebExceptionStatus.NameResolutionFailure:
                            case System.Net.WebExceptionStatus.SendFailure:
                                // Enabled before the notice is written, because
                                // desbloqueiaFormulario clears the status text.
                                desbloqueiaFormulario();
                                toolStripStatusLabel2.Text = "Servidor remoto indisponível";
                                toolStripStatusLabel2.ForeColor = Color.Red;
                                break;
                            default:
                                throw new Exception("Erro ao verificar visibilidade do campo CNPJ", e.Error);
                        }
                    }
                    catch
                    {
                        // This also catches the throw from the default case, so both paths leave
                        // with e.Error as the inner exception for the outer handler.
                        throw new Exception("Erro ao verificar visibilidade do campo CNPJ", e.Error);
                    }
                }
                else
                {
                    // True shows the CNPJ row, false hides it.
                    booMostraCnpj = e.Result;

                    if (booMostraCnpj)
                    {
                        lblTituloCnpj.Visible = true;
                        lblCnpj.Visible = true;
                        txtCnpj.Visible = true;

                        // Resets the label to its blank pattern so that a CNPJ from an earlier
                        // client cannot be combined with new digits.
                        lblCnpj.Text = "     .       .        /      -";
                        txtCnpj.Text = "";
                    }
                    else
                    {
                        // Clearing the group means a later txtCnpj lookup is sent with an empty
                        // group.
                        cdGrupo = "";

                        lblTituloCnpj.Visible = false;
                        lblCnpj.Visible = false;
                        txtCnpj.Visible = false;
                    }

                    desbloqueiaFormulario();
                }
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Completion of the server check on the whole submission. An empty reply starts the
        /// uploads; "[referencia_antiga]" asks the user to confirm before starting; any other text
        /// is shown in red as the reason for refusal.
        /// </summary>
        private void pub_ValidaPublicacaoCompleted(Object sender, ValidaPublicacaoCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    try
                    {
                        switch (((System.Net.WebException)(e.Error)).Status)
                        {
                            case System.Net.WebExceptionStatus.ConnectFailure:
                            case System.Net.WebExceptionStatus.ConnectionClosed:
                            case System.Net.WebExceptionStatus.KeepAliveFailure:
                            case System.Net.WebExceptionStatus.NameResolutionFailure:
                            case System.Net.WebExceptionStatus.SendFailure:
                                // Publishing is abandoned, so Leave lookups are allowed again.
                                booPublicando = false;
                                desbloqueiaFormulario();
                                toolStripStatusLabel2.Text = "Servidor remoto indisponível";
                                toolStripStatusLabel2.ForeColor = Color.Red;
                                break;
                            default:
                                throw new Exception("Erro ao validar publicacao", e.Error);
                        }
                    }
                    catch
                    {
                        throw new Exception("Erro ao validar publicacao", e.Error);
                    }
                }
                else
                {
                    try
                    {
                        String retVal = e.Result;

                        if (retVal == "")
                        {
                            iniciaCicloPublicacao();
                        }
                        else
                        {
                            // The only reply that can still lead to an upload after user
                            // confirmation; declining resets the state as if validation had
                            // failed.
                            if (retVal == "[referencia_antiga]")
                            {
                                if (MessageBox.Show("Processo atribuido a ano anterior, confirma operação?", "Confirmar operação",
                                                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    iniciaCicloPublicacao();
                                else
                                {
                                    booPublicando = false;
                                    
                                    desbloqueiaFormulario();
                                }
                            }
                            else
                            {
                                booPublicando = false;

                                desbloqueiaFormulario();

                                // Written after desbloqueiaFormulario, which would otherwise wipe
                                // the server's message.
                                toolStripStatusLabel2.Text = retVal;
                                toolStripStatusLabel2.ForeColor = Color.Red;
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // Wraps any failure while starting the cycle so that it reaches the outer
                        // report with context.
                        throw new Exception("Erro ao publicar arquivos.", err);
                    }
                }
            }
            catch(Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Completion of one file upload and driver of the sequential cycle: after each success the
        /// current file may be deleted, indiceArquivo advances and the next file is sent, until the
        /// last one closes the form. For 3 files the status shows 1/3, then 2/3, then 3/3, and the
        /// fourth completion closes.
        /// </summary>
        private void pub_PublicaArquivoCompleted(Object sender, PublicaArquivoCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    try
                    {
                        switch (((System.Net.WebException)(e.Error)).Status)
                        {
                            case System.Net.WebExceptionStatus.ConnectFailure:
                            case System.Net.WebExceptionStatus.ConnectionClosed:
                            case System.Net.WebExceptionStatus.KeepAliveFailure:
                            case System.Net.WebExceptionStatus.NameResolutionFailure:
                            case System.Net.WebExceptionStatus.SendFailure:
                                booPublicando = false;
                                desbloqueiaFormulario();
                                toolStripStatusLabel2.Text = "Servidor remoto indisponível";
                                toolStripStatusLabel2.ForeColor = Color.Red;
                                break;
                            default:
                                throw new Exception("Erro ao publicar documento", e.Error);
                        }
                    }
                    catch
                    {
                        throw new Exception("Erro ao publicar documento", e.Error);
                    }
                }
                else
                {
                    // After Cancel, a late completion neither deletes the file nor sends another
                    // one.
                    if (!booCancelado)
                    {
                        // Only rows given through the single-row constructor or Arquivo leave
                        // booDragged false and are deleted; list-constructor rows are kept.
                        if (!booDragged)
                        {
                            try
                            {
                                // Delete failures are swallowed so that a locked or missing source
                                // file does not stop the remaining uploads.
                                File.Delete(lstRow[indiceArquivo]["ds_arquivo_completo"].ToString());
                            }
                            catch
                            {                                
                            }
                        }

                        // Advanced only on success; a connection failure above leaves the index on
                        // the file that failed.
                        indiceArquivo++;
                        if (indiceArquivo < lstRow.Count)
                        {
                            // The count shown is one-based: with indiceArquivo 1 of 3 files the
                            // status reads "Enviando: 2/3".
                            toolStripStatusLabel2.Text = "Enviando: " + (indiceArquivo + 1) + "/" + lstRow.Count;
                            toolStripStatusLabel2.ForeColor = Color.Black;
                            Application.DoEvents();

                            DataRow r = lstRow[indiceArquivo];
                            // Later files are read without a local catch, so a read failure
                            // here goes to the outer handler, as it does for the first file.
                            byte[] arqBytes = File.ReadAllBytes(r["ds_arquivo_completo"].ToString());

                            // A new client is created for each file and this same method is
                            // attached again, which chains the next completion back here.
                            TelnelioPublisherWeb.WorkSuite pub = new WorkSuite();
                            pub.Timeout = Properties.Settings.Default.Timeout;
                            pub.PublicaArquivoCompleted += new TelnelioPublisherWeb.PublicaArquivoCompletedEventHandler(pub_PublicaArquivoCompleted);
                            // Arguments are the service key, then the encrypted user code,
                            // document type code, reference, client name and file name, then the
                            // two check-box flags and the raw file bytes.
                            pub.PublicaArquivoAsync(Properties.Settings.Default.ChaveService,
                                                    Crypto.Encrypt(Properties.Settings.Default.CodigoUsuario),
                                                    Crypto.Encrypt(tipoDoc),
                                                    Crypto.Encrypt(maskedTextBox1.Text),
                                                    Crypto.Encrypt(cbCliente.Text),
                                                    Crypto.Encrypt(Path.GetFileName(lstRow[indiceArquivo]["ds_arquivo_completo"].ToString())),
                                                    cbICMS.Checked, cbNotaFiscal.Checked,
                                                    arqBytes);
                        }
                        else 
                        {
                            // Last file done: publishing ends before the status is set, because
                            // desbloqueiaFormulario clears the status text.
                            booPublicando = false;

                            desbloqueiaFormulario();
                            toolStripStatusLabel2.Text = "Arquivos Enviados";
                            toolStripStatusLabel2.ForeColor = Color.Black;
                            
                            // Closing runs radFormularioEnvio_FormClosing, which removes these
                            // files from ArquivosAbertosEmFormularios.
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Completion of the CNPJ lookup; the reply supplies every part of the number except the
        /// last two digits typed in txtCnpj.
        /// </summary>
        private void pub_RetCnpjCompleted(object sender, RetCnpjCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    try
                    {
                        switch (((System.Net.WebException)(e.Error)).Status)
                        {
                            case System.Net.WebExceptionStatus.ConnectFailure:
                            case System.Net.WebExceptionStatus.ConnectionClosed:
                            case System.Net.WebExceptionStatus.KeepAliveFailure:
                            case System.Net.WebExceptionStatus.NameResolutionFailure:
                            case System.Net.WebExceptionStatus.SendFailure:
                                desbloqueiaFormulario();
                                toolStripStatusLabel2.Text = "Servidor remoto indisponível";
                                toolStripStatusLabel2.ForeColor = Color.Red;
                                break;
                            default:
                                throw new Exception("Erro ao obter CNPJ", e.Error);
                        }
                    }
                    catch
                    {
                        throw new Exception("Erro ao obter CNPJ", e.Error);
                    }
                }
                else
                {
                    String retorno = e.Result;

                    // The first 12 characters of the reply are split 2.3.3/4 and end in a dash,
                    // for example "123456780001" becomes "12.345.678/0001-". A reply of fewer than
                    // 12 characters makes Substring throw and ends in the error report.
                    if (retorno != "")
                        lblCnpj.Text = retorno.Substring(0,2) + "." + retorno.Substring(2, 3) + "." + retorno.Substring(5, 3) + "/" + retorno.Substring(8, 4) + "-";
                    else
                        lblCnpj.Text = "     .       .        /      -";

                    // An empty reply leaves the blank pattern, whose length with two digits is not
                    // 18, so validaForm will ask for the CNPJ again.
                    desbloqueiaFormulario();
                }
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Completion of the document-type lookup. The reply starts with a one-character transport
        /// code; the rest is a data set of descricao/codigo rows that replaces both the suggestion
        /// list and lstTiposDoc.
        /// </summary>
        private void pub_RetTipoDocumentoCompleted(object sender, RetTipoDocumentoCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    try
                    {
                        switch (((System.Net.WebException)(e.Error)).Status)
                        {
                            case System.Net.WebExceptionStatus.ConnectFailure:
                            case System.Net.WebExceptionStatus.ConnectionClosed:
                            case System.Net.WebExceptionStatus.KeepAliveFailure:
                            case System.Net.WebExceptionStatus.NameResolutionFailure:
                            case System.Net.WebExceptionStatus.SendFailure:
                                desbloqueiaFormulario();
                                toolStripStatusLabel2.Text = "Servidor remoto indisponível";
                                toolStripStatusLabel2.ForeColor = Color.Red;
                                break;
                            default:
                                throw new Exception("Erro ao obter Tipo de Documento", e.Error);
                        }
                    }
                    catch
                    {
                        throw new Exception("Erro ao obter Tipo de Documento", e.Error);
                    }
                }
                else
                {
                    // An empty reply makes Substring throw and ends in the error report; for
                    // example a reply beginning with "2" is accepted only if maritime transport is
                    // chosen.
                    codTransporte = e.Result.Substring(0,1);
                    String retorno = e.Result.Substring(1, e.Result.Length - 1);
                    // Only the first table is used, and its rows must have descricao and codigo
                    // columns, or the indexers below throw.
                    DataTable dCodigoTipoDoc = DbArquivo.FromText(retorno).Tables[0];

                    // Cleared first so that types from a previous reference never remain in the
                    // list.
                    lstTiposDoc.Clear();
                    tipoDocAutoCompleteSrc.Clear();
                    bool booAchouSelecionado = false;
                    for (int x = 0; x < dCodigoTipoDoc.Rows.Count; x++)
                    {
                        // Kept as "descricao|codigo" pairs so that TipoDocumento.RetornaTipoDoc
                        // can map the chosen description back to its code.
                        lstTiposDoc.Add(dCodigoTipoDoc.Rows[x]["descricao"].ToString() + "|" + dCodigoTipoDoc.Rows[x]["codigo"].ToString());
                        tipoDocAutoCompleteSrc.Add(dCodigoTipoDoc.Rows[x]["descricao"].ToString());

                        // Keeps the user's earlier choice when the new reference still offers it;
                        // the comparison ignores outer spaces, so "Packing List " matches "Packing
                        // List".
                        if (dCodigoTipoDoc.Rows[x]["descricao"].ToString().Trim() == selected.Trim())
                        {
                            txtTipoDocumento.Text = selected.Trim();
                            booAchouSelecionado = true;
                        }
                    }

                    txtTipoDocumento.AutoCompleteCustomSource = tipoDocAutoCompleteSrc;
                    
                    // A choice that the new reference does not offer is cleared, so validaForm
                    // then reports that no document type was given.
                    if(!booAchouSelecionado)
                        txtTipoDocumento.Text = "";

                    desbloqueiaFormulario();
                }
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Starts the document-type lookup for a reference and remembers the current choice so that
        /// the reply handler can keep it.
        /// </summary>
        private void populaTipoDocumento(String referencia)
        {
            // Saved before anything changes; pub_RetTipoDocumentoCompleted compares every returned
            // description with it.
            selected = txtTipoDocumento.Text;
            // Detached so that the previous reference's descriptions are not suggested while the
            // new list is pending; the reply handler attaches the new one.
            txtTipoDocumento.AutoCompleteCustomSource = null;
            if (referencia.Length > 0)
            {
                bloqueiaFormulario();
                toolStripStatusLabel2.Text = "Preenchendo Tipo de Documento";
                toolStripStatusLabel2.ForeColor = Color.Black;
                TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();
                pub.Timeout = Properties.Settings.Default.Timeout;
                pub.RetTipoDocumentoCompleted += new TelnelioPublisherWeb.RetTipoDocumentoCompletedEventHandler(pub_RetTipoDocumentoCompleted);
                // The request uses maskedTextBox1.Text directly; the only caller in this form
                // passes that same text.
                pub.RetTipoDocumentoAsync(maskedTextBox1.Text, Properties.Settings.Default.ChaveService);
            }
        }

        /// <summary>
        /// Sorts lstRow by ds_arquivo with String.Compare, then shows the names, comma-separated,
        /// in lblArquivos. For example [c, a, b] becomes [a, b, c], shown as "Arquivos
        /// Selecionados: a, b, c".
        /// </summary>
        private void MostraArquivosSelecionados()
        {
            // Nested swap passes: the outer row is swapped with every earlier-positioned row that
            // sorts after it, which leaves the list in ascending order.
            for (int x = 0; x < lstRow.Count; x++)
            {
                for (int z = 0; z < lstRow.Count - 1; z++)
                {
                    if (String.Compare(lstRow[x]["ds_arquivo"].ToString(), lstRow[z]["ds_arquivo"].ToString()) < 0)
                    {
                        DataRow aux = lstRow[x];
                        lstRow[x] = lstRow[z];
                        lstRow[z] = aux;
                    }
                }
            }

            String texto = "";

            for (int x = 0; x < lstRow.Count; x++)
            {
                if (x != 0)
                    texto = texto + ", " + lstRow[x]["ds_arquivo"].ToString();
                else
                    texto = lstRow[x]["ds_arquivo"].ToString();
            }

            // The singular label is also used for an empty list, which shows the prefix with no
            // names.
            if (lstRow.Count > 1)
                lblArquivos.Text = "Arquivos Selecionados: ";
            else
                lblArquivos.Text = "Arquivo Selecionado: ";

            lblArquivos.Text += texto;
        }

        /// <summary>
        /// Enables the form and clears the status text; callers that need a message must write it
        /// after this call.
        /// </summary>
        private void desbloqueiaFormulario()
        {
            this.Enabled = true;
            toolStripStatusLabel2.Text = "";
        }

        /// <summary>
        /// Disables the whole form, so no input reaches it while a service call is pending.
        /// </summary>
        private void bloqueiaFormulario()
        {
            this.Enabled = false;
        }

        /// <summary>
        /// Checks, in order, that the files exist and are not in use, then the reference, client,
        /// client existence, transport choice, transport match, document type and CNPJ. The first
        /// failure becomes a red status message; if all pass, ValidaPublicacaoAsync is sent and its
        /// completion handler takes over.
        /// </summary>
        private void validaForm()
        {
            try
            {
                String retorno = "";
                String cnpj = "";
                String razSocial = "";
                String transporte = "";
                tipoDoc = "";
                bool booErro = true;
                bool arquivoEmUso = false;
                // Retry loop: choosing Retry on a file in use restarts the scan from the first
                // file. A missing file or choosing Cancel ends the loop with arquivoEmUso set.
                while (booErro)
                {
                    booErro = false;
                    for (int x = 0; x < lstRow.Count; x++)
                    {
                        // A missing file stops validation without retry; arquivoEmUso serves as
                        // the general stop flag here.
                        if (!File.Exists(lstRow[x]["ds_arquivo_completo"].ToString()))
                        {
                            MessageBox.Show("O arquivo " + lstRow[x]["ds_arquivo_completo"].ToString() + " não existe");
                            arquivoEmUso = true;
                            booErro = false;
                            break;
                        }

                        // Global.RetArquivoEmUso decides whether the file is open elsewhere; the
                        // check is repeated for each file on every retry.
                        if (Global.RetArquivoEmUso(lstRow[x]["ds_arquivo_completo"].ToString()))
                        {
                            if (MessageBox.Show("Não é possível realizar a publicação enquanto o arquivo estiver aberto. Favor fechar o documento e repetir a operação", "Arquivo em uso",
                                        MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                                booErro = true;
                            else
                                arquivoEmUso = true;

                            break;
                        }
                    }
                }
                // Any stop in the file scan resets booPublicando and shows no status message; the
                // message box has already told the user.
                if (!arquivoEmUso)
                {
                    // In single-type mode each of the following checks passes through its
                    // booModoTipoDocUnico term, down to the document-type check.
                    if (booModoTipoDocUnico || maskedTextBox1.Text.Trim().Length > 0)
                    {
                        if (booModoTipoDocUnico || cbCliente.Text != "")
                        {
                            if (booModoTipoDocUnico || verificaExistenciaCliente(cbCliente.Text))
                            {
                                if (booModoTipoDocUnico || btnMaritmo.FlatStyle == System.Windows.Forms.FlatStyle.Popup || btnRodoviario.FlatStyle == System.Windows.Forms.FlatStyle.Popup || btnAereo.FlatStyle == System.Windows.Forms.FlatStyle.Popup)
                                {
                                    // Popup marks the chosen transport; air gives "1", maritime
                                    // "2" and road "3". With nothing chosen in single-type mode,
                                    // transporte stays "".
                                    if (btnAereo.FlatStyle == System.Windows.Forms.FlatStyle.Popup)
                                        transporte = "1";
                                    else if (btnMaritmo.FlatStyle == System.Windows.Forms.FlatStyle.Popup)
                                        transporte = "2";
                                    else if (btnRodoviario.FlatStyle == System.Windows.Forms.FlatStyle.Popup)
                                        transporte = "3";

                                    // The chosen transport must match the first character of the
                                    // last document-type reply, for example road ("3") against a
                                    // reply starting with "3".
                                    if (booModoTipoDocUnico || codTransporte == transporte)
                                    {
                                        // Still checked in single-type mode, where the box holds
                                        // DsTipoDocObrigatorio; an empty setting there stops
                                        // validation with this message.
                                        if (txtTipoDocumento.Text != "")
                                        {
                                            int cdtpDoc = 0;
                                            // In single-type mode the code comes from settings;
                                            // otherwise it is looked up from the description in
                                            // lstTiposDoc.
                                            if (booModoTipoDocUnico)
                                                tipoDoc = Properties.Settings.Default.CdTipoDocObrigatorio;
                                            else
                                                tipoDoc = TipoDocumento.RetornaTipoDoc(txtTipoDocumento.Text, lstTiposDoc);
                                                
                                            // Only a numeric code goes on; any other string
                                            // obtained is shown as the error message itself.
                                            if (int.TryParse(tipoDoc, out cdtpDoc))
                                            {
                                                if (txtCnpj.Visible)
                                                {

                                                    // The formatted label "12.345.678/0001-" is 16
                                                    // characters; with the two typed digits the total
                                                    // must be 18, so a missing digit or a blank label
                                                    // fails with "Informe o CNPJ".
                                                    if ((lblCnpj.Text + txtCnpj.Text).Length == 18)
                                                    {
                                                        // Punctuation is stripped before sending, for
                                                        // example "12.345.678/0001-99" becomes
                                                        // "12345678000199". When the CNPJ row is hidden,
                                                        // cnpj stays "".
                                                        cnpj = (lblCnpj.Text + txtCnpj.Text).Replace(".", "").Replace("/", "").Replace("-", "");
                                                    }
                                                    else
                                                        retorno = "Informe o CNPJ";
                                                }
                                                razSocial = cbCliente.Text;

                                                if (retorno == "")
                                                {
                                                    bloqueiaFormulario();
                                                    toolStripStatusLabel2.Text = "Validando formulário";
                                                    toolStripStatusLabel2.ForeColor = Color.Black;

                                                    // Only file names, not full paths, are sent for
                                                    // validation.
                                                    List<String> lstArquivos = new List<String>();
                                                    for (int x = 0; x < lstRow.Count; x++)
                                                        lstArquivos.Add(Path.GetFileName(lstRow[x]["ds_arquivo_completo"].ToString()));

                                                    TelnelioPublisherWeb.WorkSuite pub = new TelnelioPublisherWeb.WorkSuite();
                                                    pub.ValidaPublicacaoCompleted += new TelnelioPublisherWeb.ValidaPublicacaoCompletedEventHandler(pub_ValidaPublicacaoCompleted);
                                                    // No Timeout is set on this client, unlike the other
                                                    // service calls in this form; the reply goes to
                                                    // pub_ValidaPublicacaoCompleted.
                                                    pub.ValidaPublicacaoAsync(maskedTextBox1.Text, cnpj, razSocial, transporte, booModoTipoDocUnico, 
                                                                                    Properties.Settings.Default.ChaveService, tipoDoc, lstArquivos.ToArray());
                                                }
                                            }
                                            else
                                                retorno = tipoDoc;
                                        }
                                        else
                                            retorno = "Informe um tipo de documento";
                                    }
                                    else
                                        retorno = "Transporte não corresponde com o processo";
                                }
                                else
                                    retorno = "Selecione um tipo de transporte";
                            }
                            else
                                retorno = "Cliente inexistente";
                        }
                        else
                            retorno = "Informe o cliente";
                    }
                    else
                        retorno = "Referência telnelio inválida";
                }
                else
                    booPublicando = false;

                // A file or field failure found here resets booPublicando. When a request was
                // sent, its completion handler decides what happens next.
                if (retorno != "")
                {
                    booPublicando = false;

                    toolStripStatusLabel2.Text = retorno;
                    toolStripStatusLabel2.ForeColor = Color.Red;
                }
            }
            catch (Exception err)
            {
                /**
                * Gravar erro no servidor
                **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Linear search of the client table for a name equal after trimming both sides; the
        /// comparison is case-sensitive.
        /// </summary>
        private Boolean verificaExistenciaCliente(String razaoSocial)
        {
            try
            {
                for (int x = 0; x < ds.Tables[0].Rows.Count; x++)
                {
                    // The first match is enough, so duplicate names in the table do not matter
                    // here.
                    if (ds.Tables[0].Rows[x]["nm_empresa"].ToString().Trim() == razaoSocial.Trim())
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }

                // Application.Exit returns to the caller, so after the report the method still
                // returns false as if the client were unknown.
                return false;
            }
        }

        /// <summary>
        /// Starts the upload cycle with the first file; pub_PublicaArquivoCompleted sends each
        /// following file.
        /// </summary>
        private void iniciaCicloPublicacao()
        {
            try
            {
                // With an empty list nothing is sent and no completion handler ever runs.
                if (lstRow.Count > 0)
                {
                    // The 0/n status is painted first through DoEvents, then replaced by 1/n
                    // before the first file is read.
                    toolStripStatusLabel2.Text = "Enviando: 0/" + lstRow.Count;
                    toolStripStatusLabel2.ForeColor = Color.Black;
                    Application.DoEvents();
                    // The index is reset here, so a repeated Confirm starts again from the first
                    // file.
                    indiceArquivo = 0;
                    toolStripStatusLabel2.Text = "Enviando: " + (indiceArquivo + 1) + "/" + lstRow.Count;
                    toolStripStatusLabel2.ForeColor = Color.Black;
                    bloqueiaFormulario();
                    Application.DoEvents();

                    DataRow r = lstRow[indiceArquivo];
                    // If the first file cannot be read, the failure goes on to the outer handler,
                    // as it does for later files, and nothing is sent in its place.
                    byte[] arqBytes = File.ReadAllBytes(r["ds_arquivo_completo"].ToString());

                    TelnelioPublisherWeb.WorkSuite pub = new WorkSuite();
                    pub.Timeout = Properties.Settings.Default.Timeout;
                    pub.PublicaArquivoCompleted += new TelnelioPublisherWeb.PublicaArquivoCompletedEventHandler(pub_PublicaArquivoCompleted);
                    // Same argument order as the uploads sent from pub_PublicaArquivoCompleted, so
                    // all files of one cycle carry the same metadata.
                    pub.PublicaArquivoAsync(Properties.Settings.Default.ChaveService,
                                            Crypto.Encrypt(Properties.Settings.Default.CodigoUsuario),
                                            Crypto.Encrypt(tipoDoc),
                                            Crypto.Encrypt(maskedTextBox1.Text),
                                            Crypto.Encrypt(cbCliente.Text),
                                            Crypto.Encrypt(Path.GetFileName(lstRow[indiceArquivo]["ds_arquivo_completo"].ToString())),
                                            cbICMS.Checked,cbNotaFiscal.Checked,
                                            arqBytes);
                }
            } 
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Runs on every close, whether by Cancel, by the close box or by Close after the last
        /// upload: it clears the owner's open-form flag and removes this form's files from the
        /// ArquivosAbertosEmFormularios setting.
        /// </summary>
        private void radFormularioEnvio_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Same owner check as in FormularioEnvio_FormClosed.
                if (this.Owner != null)
                {
                    if (AreaTransferencia.TryConvert(this.Owner))
                        ((AreaTransferencia)this.Owner).booFormularioAberto = false;
                }

                // The setting is a list of file paths separated by semicolons. Each of this form's
                // paths is cut out whole, with both ends padded by ';' so that a longer path that
                // holds it stays, and doubled separators are collapsed. For example, "a;b;c" with
                // b removed becomes "a;c". A lone ";" left over is reset to "".
                String strAbertos = Properties.Settings.Default.ArquivosAbertosEmFormularios;
                for (int x = 0; x < lstRow.Count; x++)
                {
                    if ((";" + strAbertos + ";").Contains(";" + lstRow[x]["ds_arquivo_completo"].ToString() + ";"))
                    {
                        strAbertos = (";" + strAbertos + ";").Replace(";" + lstRow[x]["ds_arquivo_completo"].ToString() + ";", ";").Trim(';');
                        while (strAbertos.Contains(";;"))
                            strAbertos = strAbertos.Replace(";;", ";");
                    }
                }

                if (strAbertos == ";")
                    strAbertos = "";
                Properties.Settings.Default.ArquivosAbertosEmFormularios = strAbertos;

                // Saves the shortened list to the application settings store so that it persists
                // beyond this form.
                Properties.Settings.Default.Save();
            }
            catch (Exception err)
            {
                /**
                 * Gravar erro no servidor
                 **/
                try
                {
                    TelnelioPublisherWeb.WorkSuite wsr = new TelnelioPublisherWeb.WorkSuite();
                    wsr.Timeout = 20000;

                    String texto = "";
                    while (err != null)
                    {
                        texto = texto + "Msg: " + err.Message + Environment.NewLine + Environment.NewLine +
                                        " StackTrace: " + err.StackTrace + Environment.NewLine + Environment.NewLine + "--------------" + Environment.NewLine;

                        err = err.InnerException;
                    }

                    try
                    {
                        Global.InsereErro(wsr, texto, err);
                    }
                    catch (Exception er)
                    {
                        while (er != null)
                        {
                            texto = texto + " || Falha ao inserir erro: " + er.Message + " || StackTrace: " + er.StackTrace;
                            er = er.InnerException;
                        }

                        radErro erro = new radErro(texto);
                        erro.ShowDialog();
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Chooses what happens to source files after a successful upload: true keeps them, false
        /// deletes them. Only the list constructor sets it to true.
        /// </summary>
        private Boolean booDragged = false;
        /// <summary>
        /// The document-type text saved by populaTipoDocumento before a request;
        /// pub_RetTipoDocumentoCompleted restores it only if the new list still contains it.
        /// </summary>
        String selected = "";

        /// <summary>
        /// Saves every change of the Nota Fiscal box under "cb_nf_state", which
        /// iniciaModoTipoDocUnico reads back the next time the box is shown.
        /// </summary>
        private void cbNotaFiscal_CheckedChanged(object sender, EventArgs e)
        {
            i9Registry reg = new i9Registry();
            reg.SetRegistro("cb_nf_state", cbNotaFiscal.Checked.ToString());
        }

        /// <summary>
        /// Disposes the components container when disposing, then lets the base form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls. It wires the Leave events of maskedTextBox1 and
        /// cbCliente to validaFormMostraCnpj and their Enter events to the old-value handlers,
        /// limits txtCnpj to two characters, makes button1 the Accept button and button2 the Cancel
        /// button, fixes the size at 461 by 322, keeps the form on top and hooks Load and
        /// FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(radFormularioEnvio));
            this.label3 = new System.Windows.Forms.Label();
            this.cbCliente = new System.Windows.Forms.TextBox();
            this.txtCnpj = new System.Windows.Forms.TextBox();
            this.lblCnpj = new System.Windows.Forms.Label();
            this.lblTituloCnpj = new System.Windows.Forms.Label();
            this.lblArquivos = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.toolStripStatusLabel2 = new Telerik.WinControls.UI.RadLabelElement();
            this.button1 = new Telerik.WinControls.UI.RadButton();
            this.button2 = new Telerik.WinControls.UI.RadButton();
            this.radComboBoxItem1 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem2 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem3 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem4 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem5 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem6 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem7 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem8 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem9 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem10 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem11 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem12 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem13 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem14 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem15 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem16 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem17 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem18 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem19 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem20 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem21 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem22 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem23 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem24 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.radComboBoxItem25 = new Telerik.WinControls.UI.RadComboBoxItem();
            this.btnRodoviario = new System.Windows.Forms.Button();
            this.btnAereo = new System.Windows.Forms.Button();
            this.btnMaritmo = new System.Windows.Forms.Button();
            this.txtTipoDocumento = new System.Windows.Forms.TextBox();
            this.cbICMS = new System.Windows.Forms.CheckBox();
            this.cbNotaFiscal = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.button1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.button2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(13, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 40;
            this.label3.Text = "Transporte:";
            // 
            // cbCliente
            // 
            this.cbCliente.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbCliente.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cbCliente.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.cbCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCliente.Location = new System.Drawing.Point(116, 78);
            this.cbCliente.MaxLength = 0;
            this.cbCliente.Name = "cbCliente";
            this.cbCliente.Size = new System.Drawing.Size(323, 23);
            this.cbCliente.TabIndex = 2;
            this.cbCliente.Leave += new System.EventHandler(this.validaFormMostraCnpj);
            this.cbCliente.Enter += new System.EventHandler(this.cbCliente_Enter);
            // 
            // txtCnpj
            // 
            this.txtCnpj.Location = new System.Drawing.Point(212, 191);
            this.txtCnpj.MaxLength = 2;
            this.txtCnpj.Name = "txtCnpj";
            this.txtCnpj.Size = new System.Drawing.Size(25, 20);
            this.txtCnpj.TabIndex = 7;
            this.txtCnpj.Visible = false;
            this.txtCnpj.Leave += new System.EventHandler(this.txtCnpj_Leave);
            this.txtCnpj.Enter += new System.EventHandler(this.txtCnpj_Enter);
            // 
            // lblCnpj
            // 
            this.lblCnpj.Location = new System.Drawing.Point(113, 194);
            this.lblCnpj.Name = "lblCnpj";
            this.lblCnpj.Size = new System.Drawing.Size(100, 13);
            this.lblCnpj.TabIndex = 37;
            this.lblCnpj.Text = "     .       .        /      -";
            this.lblCnpj.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCnpj.Visible = false;
            // 
            // lblTituloCnpj
            // 
            this.lblTituloCnpj.AutoSize = true;
            this.lblTituloCnpj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTituloCnpj.Location = new System.Drawing.Point(15, 195);
            this.lblTituloCnpj.Name = "lblTituloCnpj";
            this.lblTituloCnpj.Size = new System.Drawing.Size(37, 13);
            this.lblTituloCnpj.TabIndex = 36;
            this.lblTituloCnpj.Text = "CNPJ:";
            this.lblTituloCnpj.Visible = false;
            // 
            // lblArquivos
            // 
            this.lblArquivos.AutoEllipsis = true;
            this.lblArquivos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblArquivos.Location = new System.Drawing.Point(12, 9);
            this.lblArquivos.Name = "lblArquivos";
            this.lblArquivos.Size = new System.Drawing.Size(428, 30);
            this.lblArquivos.TabIndex = 35;
            this.lblArquivos.Text = "Arquivos Selecionados: ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label4.Location = new System.Drawing.Point(15, 167);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 34;
            this.label4.Text = "Documento:";
            // 
            // maskedTextBox1
            // 
            this.maskedTextBox1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.maskedTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextBox1.Location = new System.Drawing.Point(116, 46);
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.PromptChar = ' ';
            this.maskedTextBox1.Size = new System.Drawing.Size(139, 26);
            this.maskedTextBox1.TabIndex = 1;
            this.maskedTextBox1.Leave += new System.EventHandler(this.validaFormMostraCnpj);
            this.maskedTextBox1.Enter += new System.EventHandler(this.maskedTextBox1_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 20);
            this.label2.TabIndex = 31;
            this.label2.Text = "Ref. Telnelio:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(15, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Cliente:";
            // 
            // radStatusStrip1
            // 
            this.radStatusStrip1.AutoSize = true;
            this.radStatusStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radStatusStrip1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radStatusStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.toolStripStatusLabel2});
            this.radStatusStrip1.LayoutStyle = Telerik.WinControls.UI.RadStatusBarLayoutStyle.Stack;
            this.radStatusStrip1.Location = new System.Drawing.Point(0, 262);
            this.radStatusStrip1.Name = "radStatusStrip1";
            this.radStatusStrip1.Size = new System.Drawing.Size(453, 22);
            this.radStatusStrip1.SizingGrip = false;
            this.radStatusStrip1.TabIndex = 41;
            this.radStatusStrip1.Text = "radStatusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Margin = new System.Windows.Forms.Padding(1);
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.radStatusStrip1.SetSpring(this.toolStripStatusLabel2, false);
            this.toolStripStatusLabel2.TextWrap = true;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.button1.Location = new System.Drawing.Point(147, 224);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "Confirmar";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.button2.Location = new System.Drawing.Point(228, 224);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 10;
            this.button2.Text = "Cancelar";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // radComboBoxItem1
            // 
            this.radComboBoxItem1.Name = "radComboBoxItem1";
            this.radComboBoxItem1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem1.Text = "Booking";
            // 
            // radComboBoxItem2
            // 
            this.radComboBoxItem2.Name = "radComboBoxItem2";
            this.radComboBoxItem2.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem2.Text = "Commercial Invoice";
            // 
            // radComboBoxItem3
            // 
            this.radComboBoxItem3.Name = "radComboBoxItem3";
            this.radComboBoxItem3.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem3.Text = "Commercial Invoice Export.";
            // 
            // radComboBoxItem4
            // 
            this.radComboBoxItem4.Name = "radComboBoxItem4";
            this.radComboBoxItem4.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem4.Text = "Comprovante de Importação";
            // 
            // radComboBoxItem5
            // 
            this.radComboBoxItem5.Name = "radComboBoxItem5";
            this.radComboBoxItem5.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem5.Text = "Comprovante de Pgto Imp.";
            // 
            // radComboBoxItem6
            // 
            this.radComboBoxItem6.Name = "radComboBoxItem6";
            this.radComboBoxItem6.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem6.Text = "Conhecimento de Carga";
            // 
            // radComboBoxItem7
            // 
            this.radComboBoxItem7.Name = "radComboBoxItem7";
            this.radComboBoxItem7.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem7.Text = "Declaração de Desp. de Exp. (DDE)";
            // 
            // radComboBoxItem8
            // 
            this.radComboBoxItem8.Name = "radComboBoxItem8";
            this.radComboBoxItem8.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem8.Text = "Declaração de Importação";
            // 
            // radComboBoxItem9
            // 
            this.radComboBoxItem9.Name = "radComboBoxItem9";
            this.radComboBoxItem9.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem9.Text = "Demonstrativo de Despesa";
            // 
            // radComboBoxItem10
            // 
            this.radComboBoxItem10.Name = "radComboBoxItem10";
            this.radComboBoxItem10.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem10.Text = "Draft de BL";
            // 
            // radComboBoxItem11
            // 
            this.radComboBoxItem11.Name = "radComboBoxItem11";
            this.radComboBoxItem11.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem11.Text = "DSE";
            // 
            // radComboBoxItem12
            // 
            this.radComboBoxItem12.Name = "radComboBoxItem12";
            this.radComboBoxItem12.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem12.Text = "E-mail Expo.";
            // 
            // radComboBoxItem13
            // 
            this.radComboBoxItem13.Name = "radComboBoxItem13";
            this.radComboBoxItem13.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem13.Text = "E-Mail Imp.";
            // 
            // radComboBoxItem14
            // 
            this.radComboBoxItem14.Name = "radComboBoxItem14";
            this.radComboBoxItem14.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem14.Text = "ICMS";
            // 
            // radComboBoxItem15
            // 
            this.radComboBoxItem15.Name = "radComboBoxItem15";
            this.radComboBoxItem15.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem15.Text = "ID Cliente Norte";
            // 
            // radComboBoxItem16
            // 
            this.radComboBoxItem16.Name = "radComboBoxItem16";
            this.radComboBoxItem16.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem16.Text = "ID CLIENTE SUL";
            // 
            // radComboBoxItem17
            // 
            this.radComboBoxItem17.Name = "radComboBoxItem17";
            this.radComboBoxItem17.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem17.Text = "Instrução de Embarque";
            // 
            // radComboBoxItem18
            // 
            this.radComboBoxItem18.Name = "radComboBoxItem18";
            this.radComboBoxItem18.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem18.Text = "Nota Fiscal";
            // 
            // radComboBoxItem19
            // 
            this.radComboBoxItem19.Name = "radComboBoxItem19";
            this.radComboBoxItem19.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem19.Text = "Outros Imp.";
            // 
            // radComboBoxItem20
            // 
            this.radComboBoxItem20.Name = "radComboBoxItem20";
            this.radComboBoxItem20.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem20.Text = "Packing List";
            // 
            // radComboBoxItem21
            // 
            this.radComboBoxItem21.Name = "radComboBoxItem21";
            this.radComboBoxItem21.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem21.Text = "Presença de Carga";
            // 
            // radComboBoxItem22
            // 
            this.radComboBoxItem22.Name = "radComboBoxItem22";
            this.radComboBoxItem22.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem22.Text = "Registro de Exportação (RE)";
            // 
            // radComboBoxItem23
            // 
            this.radComboBoxItem23.Name = "radComboBoxItem23";
            this.radComboBoxItem23.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem23.Text = "Relatório de Despesa";
            // 
            // radComboBoxItem24
            // 
            this.radComboBoxItem24.Name = "radComboBoxItem24";
            this.radComboBoxItem24.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem24.Text = "Solicitação de Numerário";
            // 
            // radComboBoxItem25
            // 
            this.radComboBoxItem25.Name = "radComboBoxItem25";
            this.radComboBoxItem25.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.radComboBoxItem25.Text = "Conhecimento de Embarque";
            // 
            // btnRodoviario
            // 
            this.btnRodoviario.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnRodoviario.Image = Properties.Resources.icone_rodoviario_small;
            this.btnRodoviario.Location = new System.Drawing.Point(264, 112);
            this.btnRodoviario.Name = "btnRodoviario";
            this.btnRodoviario.Size = new System.Drawing.Size(47, 43);
            this.btnRodoviario.TabIndex = 5;
            this.btnRodoviario.UseVisualStyleBackColor = false;
            this.btnRodoviario.Click += new System.EventHandler(this.btnRodoviario_Click);
            // 
            // btnAereo
            // 
            this.btnAereo.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnAereo.Image = ((System.Drawing.Image)(resources.GetObject("btnAereo.Image")));
            this.btnAereo.Location = new System.Drawing.Point(190, 112);
            this.btnAereo.Name = "btnAereo";
            this.btnAereo.Size = new System.Drawing.Size(47, 43);
            this.btnAereo.TabIndex = 4;
            this.btnAereo.UseVisualStyleBackColor = false;
            this.btnAereo.Click += new System.EventHandler(this.btnAereo_Click);
            // 
            // btnMaritmo
            // 
            this.btnMaritmo.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnMaritmo.Image = Properties.Resources.icone_maritimo_small;
            this.btnMaritmo.Location = new System.Drawing.Point(116, 113);
            this.btnMaritmo.Name = "btnMaritmo";
            this.btnMaritmo.Size = new System.Drawing.Size(46, 43);
            this.btnMaritmo.TabIndex = 3;
            this.btnMaritmo.UseVisualStyleBackColor = false;
            this.btnMaritmo.Click += new System.EventHandler(this.btnMaritmo_Click);
            // 
            // txtTipoDocumento
            // 
            this.txtTipoDocumento.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtTipoDocumento.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtTipoDocumento.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtTipoDocumento.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTipoDocumento.Location = new System.Drawing.Point(116, 162);
            this.txtTipoDocumento.MaxLength = 0;
            this.txtTipoDocumento.Name = "txtTipoDocumento";
            this.txtTipoDocumento.Size = new System.Drawing.Size(323, 23);
            this.txtTipoDocumento.TabIndex = 6;
            // 
            // cbICMS
            // 
            this.cbICMS.AutoSize = true;
            this.cbICMS.Location = new System.Drawing.Point(116, 195);
            this.cbICMS.Name = "cbICMS";
            this.cbICMS.Size = new System.Drawing.Size(52, 17);
            this.cbICMS.TabIndex = 8;
            this.cbICMS.Text = "ICMS";
            this.cbICMS.UseVisualStyleBackColor = true;
            this.cbICMS.Visible = false;
            // 
            // cbNotaFiscal
            // 
            this.cbNotaFiscal.AutoSize = true;
            this.cbNotaFiscal.Location = new System.Drawing.Point(116, 194);
            this.cbNotaFiscal.Name = "cbNotaFiscal";
            this.cbNotaFiscal.Size = new System.Drawing.Size(79, 17);
            this.cbNotaFiscal.TabIndex = 8;
            this.cbNotaFiscal.Text = "Nota Fiscal";
            this.cbNotaFiscal.UseVisualStyleBackColor = true;
            this.cbNotaFiscal.Visible = false;
            this.cbNotaFiscal.CheckedChanged += new System.EventHandler(this.cbNotaFiscal_CheckedChanged);
            // 
            // radFormularioEnvio
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(453, 284);
            this.Controls.Add(this.cbNotaFiscal);
            this.Controls.Add(this.cbICMS);
            this.Controls.Add(this.txtTipoDocumento);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.radStatusStrip1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbCliente);
            this.Controls.Add(this.txtCnpj);
            this.Controls.Add(this.lblCnpj);
            this.Controls.Add(this.lblTituloCnpj);
            this.Controls.Add(this.lblArquivos);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.maskedTextBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRodoviario);
            this.Controls.Add(this.btnAereo);
            this.Controls.Add(this.btnMaritmo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(461, 322);
            this.MinimumSize = new System.Drawing.Size(461, 322);
            this.Name = "radFormularioEnvio";
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.ForeColor = System.Drawing.Color.Black;
            this.RootElement.MaxSize = new System.Drawing.Size(461, 322);
            this.RootElement.MinSize = new System.Drawing.Size(461, 322);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Formulário de Envio";
            this.ThemeName = "FormPreto";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormularioEnvio_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.radFormularioEnvio_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.button1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.button2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
