namespace FENSATIA
{
    partial class Import
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Import));
            this.lblInstructions = new System.Windows.Forms.Label();
            this.txtInstructions = new System.Windows.Forms.TextBox();
            this.gpbImportOptions = new System.Windows.Forms.GroupBox();
            this.rdnOtherLeague = new System.Windows.Forms.RadioButton();
            this.rdnNonFileLeague = new System.Windows.Forms.RadioButton();
            this.rdnFileLeague = new System.Windows.Forms.RadioButton();
            this.pgbImport = new System.Windows.Forms.ProgressBar();
            this.btnImport = new System.Windows.Forms.Button();
            this.txtLeagueName = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.gpbImportOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstructions.Location = new System.Drawing.Point(7, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(122, 25);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Instructions";
            // 
            // txtInstructions
            // 
            this.txtInstructions.Enabled = false;
            this.txtInstructions.Location = new System.Drawing.Point(12, 37);
            this.txtInstructions.Multiline = true;
            this.txtInstructions.Name = "txtInstructions";
            this.txtInstructions.ReadOnly = true;
            this.txtInstructions.Size = new System.Drawing.Size(285, 123);
            this.txtInstructions.TabIndex = 1;
            this.txtInstructions.Text = resources.GetString("txtInstructions.Text");
            // 
            // gpbImportOptions
            // 
            this.gpbImportOptions.Controls.Add(this.rdnOtherLeague);
            this.gpbImportOptions.Controls.Add(this.rdnNonFileLeague);
            this.gpbImportOptions.Controls.Add(this.rdnFileLeague);
            this.gpbImportOptions.Location = new System.Drawing.Point(12, 192);
            this.gpbImportOptions.Name = "gpbImportOptions";
            this.gpbImportOptions.Size = new System.Drawing.Size(127, 95);
            this.gpbImportOptions.TabIndex = 1;
            this.gpbImportOptions.TabStop = false;
            this.gpbImportOptions.Text = "Import Options";
            // 
            // rdnOtherLeague
            // 
            this.rdnOtherLeague.AutoSize = true;
            this.rdnOtherLeague.Enabled = false;
            this.rdnOtherLeague.Location = new System.Drawing.Point(7, 66);
            this.rdnOtherLeague.Name = "rdnOtherLeague";
            this.rdnOtherLeague.Size = new System.Drawing.Size(51, 17);
            this.rdnOtherLeague.TabIndex = 2;
            this.rdnOtherLeague.Text = "Other";
            this.rdnOtherLeague.UseVisualStyleBackColor = true;
            // 
            // rdnNonFileLeague
            // 
            this.rdnNonFileLeague.AutoSize = true;
            this.rdnNonFileLeague.Location = new System.Drawing.Point(7, 43);
            this.rdnNonFileLeague.Name = "rdnNonFileLeague";
            this.rdnNonFileLeague.Size = new System.Drawing.Size(103, 17);
            this.rdnNonFileLeague.TabIndex = 1;
            this.rdnNonFileLeague.Text = "Non-File League";
            this.rdnNonFileLeague.UseVisualStyleBackColor = true;
            // 
            // rdnFileLeague
            // 
            this.rdnFileLeague.AutoSize = true;
            this.rdnFileLeague.Checked = true;
            this.rdnFileLeague.Location = new System.Drawing.Point(7, 20);
            this.rdnFileLeague.Name = "rdnFileLeague";
            this.rdnFileLeague.Size = new System.Drawing.Size(80, 17);
            this.rdnFileLeague.TabIndex = 0;
            this.rdnFileLeague.TabStop = true;
            this.rdnFileLeague.Text = "File League";
            this.rdnFileLeague.UseVisualStyleBackColor = true;
            // 
            // pgbImport
            // 
            this.pgbImport.Location = new System.Drawing.Point(12, 166);
            this.pgbImport.Name = "pgbImport";
            this.pgbImport.Size = new System.Drawing.Size(285, 20);
            this.pgbImport.Step = 1;
            this.pgbImport.TabIndex = 5;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(145, 192);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(152, 95);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Import Data";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.BtnImport_Click);
            // 
            // txtLeagueName
            // 
            this.txtLeagueName.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txtLeagueName.Location = new System.Drawing.Point(12, 166);
            this.txtLeagueName.Name = "txtLeagueName";
            this.txtLeagueName.Size = new System.Drawing.Size(285, 20);
            this.txtLeagueName.TabIndex = 0;
            this.txtLeagueName.Text = "Input League Name Here";
            this.txtLeagueName.Click += new System.EventHandler(this.TxtLeagueName_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.HelpRequest += new System.EventHandler(this.folderBrowserDialog1_HelpRequest);
            // 
            // Import
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 295);
            this.Controls.Add(this.txtLeagueName);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.gpbImportOptions);
            this.Controls.Add(this.pgbImport);
            this.Controls.Add(this.txtInstructions);
            this.Controls.Add(this.lblInstructions);
            this.Name = "Import";
            this.Text = "Import";
            this.gpbImportOptions.ResumeLayout(false);
            this.gpbImportOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.TextBox txtInstructions;
        private System.Windows.Forms.GroupBox gpbImportOptions;
        private System.Windows.Forms.RadioButton rdnOtherLeague;
        private System.Windows.Forms.RadioButton rdnNonFileLeague;
        private System.Windows.Forms.RadioButton rdnFileLeague;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.TextBox txtLeagueName;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ProgressBar pgbImport;
    }
}
