namespace BrariVex
{
    partial class lmPanel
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

        private void InitializeComponent()
        {
            this.lmLoginPanel = new System.Windows.Forms.Panel();
            this.lblWelcomeText = new System.Windows.Forms.Label();
            this.cmdLogin = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblLogo = new System.Windows.Forms.Label();
            this.lmDatabasePanel = new System.Windows.Forms.Panel();
            this.lstDatabase = new System.Windows.Forms.ListBox();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.cmdDatabase = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lstCompany = new System.Windows.Forms.ListBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.cmdCompany = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lmCompanyPanel = new System.Windows.Forms.Panel();
            this.lmLoginPanel.SuspendLayout();
            this.lmDatabasePanel.SuspendLayout();
            this.lmCompanyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lmLoginPanel
            // 
            this.lmLoginPanel.Controls.Add(this.lblWelcomeText);
            this.lmLoginPanel.Controls.Add(this.cmdLogin);
            this.lmLoginPanel.Controls.Add(this.txtPassword);
            this.lmLoginPanel.Controls.Add(this.txtUser);
            this.lmLoginPanel.Controls.Add(this.lblLogo);
            this.lmLoginPanel.Location = new System.Drawing.Point(3, 53);
            this.lmLoginPanel.Name = "lmLoginPanel";
            this.lmLoginPanel.Size = new System.Drawing.Size(303, 349);
            this.lmLoginPanel.TabIndex = 3;
            // 
            // lblWelcomeText
            // 
            this.lblWelcomeText.AutoSize = true;
            this.lblWelcomeText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcomeText.Location = new System.Drawing.Point(60, 165);
            this.lblWelcomeText.Name = "lblWelcomeText";
            this.lblWelcomeText.Size = new System.Drawing.Size(155, 20);
            this.lblWelcomeText.TabIndex = 4;
            this.lblWelcomeText.Text = "Login to RalvoNex";
            // 
            // cmdLogin
            // 
            this.cmdLogin.AutoSize = true;
            this.cmdLogin.BackColor = System.Drawing.Color.RoyalBlue;
            this.cmdLogin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdLogin.ForeColor = System.Drawing.Color.White;
            this.cmdLogin.Location = new System.Drawing.Point(27, 289);
            this.cmdLogin.Name = "cmdLogin";
            this.cmdLogin.Size = new System.Drawing.Size(211, 37);
            this.cmdLogin.TabIndex = 3;
            this.cmdLogin.Text = "Login";
            this.cmdLogin.UseVisualStyleBackColor = false;
            this.cmdLogin.Click += new System.EventHandler(this.cmdLogin_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(27, 254);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(211, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(27, 228);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(211, 20);
            this.txtUser.TabIndex = 1;
            // 
            // lblLogo
            // 
            this.lblLogo.Image = global::BrariVex.Properties.Resources.logo;
            this.lblLogo.Location = new System.Drawing.Point(51, 0);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(187, 141);
            this.lblLogo.TabIndex = 0;
            // 
            // lmDatabasePanel
            // 
            this.lmDatabasePanel.Controls.Add(this.lstDatabase);
            this.lmDatabasePanel.Controls.Add(this.lblDatabase);
            this.lmDatabasePanel.Controls.Add(this.cmdDatabase);
            this.lmDatabasePanel.Controls.Add(this.label3);
            this.lmDatabasePanel.Location = new System.Drawing.Point(344, 53);
            this.lmDatabasePanel.Name = "lmDatabasePanel";
            this.lmDatabasePanel.Size = new System.Drawing.Size(303, 423);
            this.lmDatabasePanel.TabIndex = 5;
            // 
            // lstDatabase
            // 
            this.lstDatabase.FormattingEnabled = true;
            this.lstDatabase.Location = new System.Drawing.Point(27, 206);
            this.lstDatabase.Name = "lstDatabase";
            this.lstDatabase.Size = new System.Drawing.Size(211, 147);
            this.lstDatabase.TabIndex = 5;
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDatabase.Location = new System.Drawing.Point(60, 165);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(128, 20);
            this.lblDatabase.TabIndex = 4;
            this.lblDatabase.Text = "Select Database";
            // 
            // cmdDatabase
            // 
            this.cmdDatabase.BackColor = System.Drawing.Color.RoyalBlue;
            this.cmdDatabase.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDatabase.ForeColor = System.Drawing.Color.White;
            this.cmdDatabase.Location = new System.Drawing.Point(27, 367);
            this.cmdDatabase.Name = "cmdDatabase";
            this.cmdDatabase.Size = new System.Drawing.Size(211, 37);
            this.cmdDatabase.TabIndex = 3;
            this.cmdDatabase.Text = "Submit";
            this.cmdDatabase.UseVisualStyleBackColor = false;
            this.cmdDatabase.Click += new System.EventHandler(this.cmdDatabase_Click);
            // 
            // label3
            // 
            this.label3.Image = global::BrariVex.Properties.Resources.logo;
            this.label3.Location = new System.Drawing.Point(51, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(187, 141);
            this.label3.TabIndex = 0;
            // 
            // lstCompany
            // 
            this.lstCompany.FormattingEnabled = true;
            this.lstCompany.Location = new System.Drawing.Point(27, 206);
            this.lstCompany.Name = "lstCompany";
            this.lstCompany.Size = new System.Drawing.Size(211, 147);
            this.lstCompany.TabIndex = 5;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompany.Location = new System.Drawing.Point(60, 165);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(125, 20);
            this.lblCompany.TabIndex = 4;
            this.lblCompany.Text = "Select Company";
            // 
            // cmdCompany
            // 
            this.cmdCompany.BackColor = System.Drawing.Color.RoyalBlue;
            this.cmdCompany.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCompany.ForeColor = System.Drawing.Color.White;
            this.cmdCompany.Location = new System.Drawing.Point(27, 367);
            this.cmdCompany.Name = "cmdCompany";
            this.cmdCompany.Size = new System.Drawing.Size(211, 37);
            this.cmdCompany.TabIndex = 3;
            this.cmdCompany.Text = "Submit";
            this.cmdCompany.UseVisualStyleBackColor = false;
            this.cmdCompany.Click += new System.EventHandler(this.cmdCompany_Click);
            // 
            // label4
            // 
            this.label4.Image = global::BrariVex.Properties.Resources.logo;
            this.label4.Location = new System.Drawing.Point(51, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(187, 141);
            this.label4.TabIndex = 0;
            // 
            // lmCompanyPanel
            // 
            this.lmCompanyPanel.Controls.Add(this.lstCompany);
            this.lmCompanyPanel.Controls.Add(this.lblCompany);
            this.lmCompanyPanel.Controls.Add(this.cmdCompany);
            this.lmCompanyPanel.Controls.Add(this.label4);
            this.lmCompanyPanel.Location = new System.Drawing.Point(684, 53);
            this.lmCompanyPanel.Name = "lmCompanyPanel";
            this.lmCompanyPanel.Size = new System.Drawing.Size(303, 423);
            this.lmCompanyPanel.TabIndex = 6;
            // 
            // lmPanel
            // 
            this.Controls.Add(this.lmCompanyPanel);
            this.Controls.Add(this.lmDatabasePanel);
            this.Controls.Add(this.lmLoginPanel);
            this.Name = "lmPanel";
            this.Size = new System.Drawing.Size(1142, 535);
            this.Load += new System.EventHandler(this.lmPanel_Load);
            this.lmLoginPanel.ResumeLayout(false);
            this.lmLoginPanel.PerformLayout();
            this.lmDatabasePanel.ResumeLayout(false);
            this.lmDatabasePanel.PerformLayout();
            this.lmCompanyPanel.ResumeLayout(false);
            this.lmCompanyPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel lmLoginPanel;
        private System.Windows.Forms.Label lblLogo;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button cmdLogin;
        private System.Windows.Forms.Label lblWelcomeText;
        private System.Windows.Forms.Panel lmDatabasePanel;
        private System.Windows.Forms.ListBox lstDatabase;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Button cmdDatabase;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lstCompany;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Button cmdCompany;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel lmCompanyPanel;
    }
}
