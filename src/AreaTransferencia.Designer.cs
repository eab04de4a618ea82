namespace TelviMex
{
    partial class AreaTransferencia
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.redimensionarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alterarCorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alterarTransparênciaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTransp1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTransp2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTransp3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTransp4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTransp5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTransp6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTransp7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTransp8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTransp9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTransp10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.personalizarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sempreVisívelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fixarPosiçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dsArquivos = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsArquivos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.redimensionarToolStripMenuItem,
            this.alterarCorToolStripMenuItem,
            this.alterarTransparênciaToolStripMenuItem,
            this.sempreVisívelToolStripMenuItem,
            this.fixarPosiçãoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(187, 114);
            // 
            // redimensionarToolStripMenuItem
            // 
            this.redimensionarToolStripMenuItem.CheckOnClick = true;
            this.redimensionarToolStripMenuItem.Name = "redimensionarToolStripMenuItem";
            this.redimensionarToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.redimensionarToolStripMenuItem.Text = "Redimensionar";
            this.redimensionarToolStripMenuItem.Click += new System.EventHandler(this.redimensionarToolStripMenuItem_Click);
            // 
            // alterarCorToolStripMenuItem
            // 
            this.alterarCorToolStripMenuItem.Name = "alterarCorToolStripMenuItem";
            this.alterarCorToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.alterarCorToolStripMenuItem.Text = "Alterar Cor";
            this.alterarCorToolStripMenuItem.Click += new System.EventHandler(this.alterarCorToolStripMenuItem_Click);
            // 
            // alterarTransparênciaToolStripMenuItem
            // 
            this.alterarTransparênciaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTransp1,
            this.toolStripTransp2,
            this.toolStripTransp3,
            this.toolStripTransp4,
            this.toolStripTransp5,
            this.toolStripTransp6,
            this.toolStripTransp7,
            this.toolStripTransp8,
            this.toolStripTransp9,
            this.toolStripTransp10,
            this.toolStripSeparator1,
            this.personalizarToolStripMenuItem});
            this.alterarTransparênciaToolStripMenuItem.Name = "alterarTransparênciaToolStripMenuItem";
            this.alterarTransparênciaToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.alterarTransparênciaToolStripMenuItem.Text = "Alterar Transparência";
            // 
            // toolStripTransp1
            // 
            this.toolStripTransp1.Name = "toolStripTransp1";
            this.toolStripTransp1.Size = new System.Drawing.Size(152, 22);
            this.toolStripTransp1.Text = "10%";
            this.toolStripTransp1.Click += new System.EventHandler(this.toolStripTransp_Click);
            // 
            // toolStripTransp2
            // 
            this.toolStripTransp2.Name = "toolStripTransp2";
            this.toolStripTransp2.Size = new System.Drawing.Size(152, 22);
            this.toolStripTransp2.Text = "20%";
            this.toolStripTransp2.Click += new System.EventHandler(this.toolStripTransp_Click);
            // 
            // toolStripTransp3
            // 
            this.toolStripTransp3.Name = "toolStripTransp3";
            this.toolStripTransp3.Size = new System.Drawing.Size(152, 22);
            this.toolStripTransp3.Text = "30%";
            this.toolStripTransp3.Click += new System.EventHandler(this.toolStripTransp_Click);
            // 
            // toolStripTransp4
            // 
            this.toolStripTransp4.Name = "toolStripTransp4";
            this.toolStripTransp4.Size = new System.Drawing.Size(152, 22);
            this.toolStripTransp4.Text = "40%";
            this.toolStripTransp4.Click += new System.EventHandler(this.toolStripTransp_Click);
            // 
            // toolStripTransp5
            // 
            this.toolStripTransp5.Name = "toolStripTransp5";
            this.toolStripTransp5.Size = new System.Drawing.Size(152, 22);
            this.toolStripTransp5.Text = "50%";
            this.toolStripTransp5.Click += new System.EventHandler(this.toolStripTransp_Click);
            // 
            // toolStripTransp6
            // 
            this.toolStripTransp6.Name = "toolStripTransp6";
            this.toolStripTransp6.Size = new System.Drawing.Size(152, 22);
            this.toolStripTransp6.Text = "60%";
            this.toolStripTransp6.Click += new System.EventHandler(this.toolStripTransp_Click);
            // 
            // toolStripTransp7
            // 
            this.toolStripTransp7.Name = "toolStripTransp7";
            this.toolStripTransp7.Size = new System.Drawing.Size(152, 22);
            this.toolStripTransp7.Text = "70%";
            this.toolStripTransp7.Click += new System.EventHandler(this.toolStripTransp_Click);
            // 
            // toolStripTransp8
            // 
            this.toolStripTransp8.Name = "toolStripTransp8";
            this.toolStripTransp8.Size = new System.Drawing.Size(152, 22);
            this.toolStripTransp8.Text = "80%";
            this.toolStripTransp8.Click += new System.EventHandler(this.toolStripTransp_Click);
            // 
            // toolStripTransp9
            // 
            this.toolStripTransp9.Name = "toolStripTransp9";
            this.toolStripTransp9.Size = new System.Drawing.Size(152, 22);
            this.toolStripTransp9.Text = "90%";
            this.toolStripTransp9.Click += new System.EventHandler(this.toolStripTransp_Click);
            // 
            // toolStripTransp10
            // 
            this.toolStripTransp10.Name = "toolStripTransp10";
            this.toolStripTransp10.Size = new System.Drawing.Size(152, 22);
            this.toolStripTransp10.Text = "100%";
            this.toolStripTransp10.Click += new System.EventHandler(this.toolStripTransp_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // personalizarToolStripMenuItem
            // 
            this.personalizarToolStripMenuItem.Name = "personalizarToolStripMenuItem";
            this.personalizarToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.personalizarToolStripMenuItem.Text = "Personalizar";
            this.personalizarToolStripMenuItem.Click += new System.EventHandler(this.personalizarToolStripMenuItem_Click);
            // 
            // sempreVisívelToolStripMenuItem
            // 
            this.sempreVisívelToolStripMenuItem.Checked = true;
            this.sempreVisívelToolStripMenuItem.CheckOnClick = true;
            this.sempreVisívelToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sempreVisívelToolStripMenuItem.Name = "sempreVisívelToolStripMenuItem";
            this.sempreVisívelToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.sempreVisívelToolStripMenuItem.Text = "Sempre Visível";
            this.sempreVisívelToolStripMenuItem.Click += new System.EventHandler(this.sempreVisívelToolStripMenuItem_Click);
            // 
            // fixarPosiçãoToolStripMenuItem
            // 
            this.fixarPosiçãoToolStripMenuItem.CheckOnClick = true;
            this.fixarPosiçãoToolStripMenuItem.Name = "fixarPosiçãoToolStripMenuItem";
            this.fixarPosiçãoToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.fixarPosiçãoToolStripMenuItem.Text = "Fixar Posição";
            this.fixarPosiçãoToolStripMenuItem.Click += new System.EventHandler(this.fixarPosiçãoToolStripMenuItem_Click);
            // 
            // dsArquivos
            // 
            this.dsArquivos.DataSetName = "NewDataSet";
            this.dsArquivos.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4});
            this.dataTable1.TableName = "DOCUMENTO";
            // 
            // dataColumn1
            // 
            this.dataColumn1.AllowDBNull = false;
            this.dataColumn1.Caption = "Nome do Arquivo";
            this.dataColumn1.ColumnName = "ds_arquivo";
            // 
            // dataColumn2
            // 
            this.dataColumn2.Caption = "Tipo de Documento";
            this.dataColumn2.ColumnName = "cd_tipo_documento";
            // 
            // dataColumn3
            // 
            this.dataColumn3.Caption = "Referência Telnelio";
            this.dataColumn3.ColumnName = "ds_referencia_cliente";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "ds_arquivo_completo";
            // 
            // AreaTransferencia
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AreaTransferencia";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDoubleClick);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.AreaTransferencia_DragDrop);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.AreaTransferencia_DragEnter);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            this.ResizeEnd += new System.EventHandler(this.AreaTransferencia_ResizeEnd);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsArquivos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem redimensionarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alterarCorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alterarTransparênciaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sempreVisívelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fixarPosiçãoToolStripMenuItem;
        private System.Data.DataSet dsArquivos;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Windows.Forms.ToolStripMenuItem toolStripTransp1;
        private System.Windows.Forms.ToolStripMenuItem toolStripTransp2;
        private System.Windows.Forms.ToolStripMenuItem toolStripTransp3;
        private System.Windows.Forms.ToolStripMenuItem toolStripTransp4;
        private System.Windows.Forms.ToolStripMenuItem toolStripTransp5;
        private System.Windows.Forms.ToolStripMenuItem toolStripTransp6;
        private System.Windows.Forms.ToolStripMenuItem toolStripTransp7;
        private System.Windows.Forms.ToolStripMenuItem toolStripTransp8;
        private System.Windows.Forms.ToolStripMenuItem toolStripTransp9;
        private System.Windows.Forms.ToolStripMenuItem toolStripTransp10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem personalizarToolStripMenuItem;
    }
}
