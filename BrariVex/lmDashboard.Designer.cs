namespace BrariVex
{
    partial class lmDashboard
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            VIBlend.WinForms.Controls.vNavPaneItem navCompany;
            this.tblCompanyLayout = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCompany = new BrariVex.TextBoxWithHeight();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblLeadStatus = new System.Windows.Forms.Label();
            this.lblLeadStatusText = new System.Windows.Forms.Label();
            this.cmdMoreLess = new System.Windows.Forms.Button();
            this.mailingAddressPanel = new System.Windows.Forms.Panel();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.txtZIP = new System.Windows.Forms.TextBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmdSubmit = new System.Windows.Forms.Button();
            this.cmdLogout = new System.Windows.Forms.Button();
            this.cmdSaveEmail = new System.Windows.Forms.Button();
            this.cmdRecord = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmdPrefix = new VIBlend.WinForms.Controls.vCircularButton();
            this.cmdLogin = new VIBlend.WinForms.Controls.vCircularButton();
            this.navDashboard = new VIBlend.WinForms.Controls.vNavPane();
            this.navEmail = new VIBlend.WinForms.Controls.vNavPaneItem();
            this.navLeadNurturing = new VIBlend.WinForms.Controls.vNavPaneItem();
            this.navCallbacks = new VIBlend.WinForms.Controls.vNavPaneItem();
            this.navContactNotes = new VIBlend.WinForms.Controls.vNavPaneItem();
            this.notesBrowser = new System.Windows.Forms.WebBrowser();
            this.tablePanelLogout = new System.Windows.Forms.TableLayoutPanel();
            navCompany = new VIBlend.WinForms.Controls.vNavPaneItem();
            navCompany.ItemPanel.SuspendLayout();
            navCompany.SuspendLayout();
            this.tblCompanyLayout.SuspendLayout();
            this.mailingAddressPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.navDashboard.SuspendLayout();
            this.navEmail.SuspendLayout();
            this.navLeadNurturing.SuspendLayout();
            this.navCallbacks.SuspendLayout();
            this.navContactNotes.ItemPanel.SuspendLayout();
            this.navContactNotes.SuspendLayout();
            this.tablePanelLogout.SuspendLayout();
            this.SuspendLayout();
            // 
            // navCompany
            // 
            navCompany.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            navCompany.HeaderText = "Company / Contacts";
            // 
            // navCompany.ItemPanel
            // 
            navCompany.ItemPanel.AutoScroll = true;
            navCompany.ItemPanel.AutoSize = true;
            navCompany.ItemPanel.Controls.Add(this.tblCompanyLayout);
            navCompany.ItemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            navCompany.ItemPanel.Location = new System.Drawing.Point(1, 30);
            navCompany.ItemPanel.Name = "ItemPanel";
            navCompany.ItemPanel.Size = new System.Drawing.Size(323, 304);
            navCompany.ItemPanel.TabIndex = 1;
            navCompany.Location = new System.Drawing.Point(0, 0);
            navCompany.Name = "navCompany";
            navCompany.Size = new System.Drawing.Size(325, 335);
            navCompany.TabIndex = 0;
            navCompany.Text = "vNavPaneItem1";
            navCompany.TooltipText = "Company / Contacts";
            // 
            // tblCompanyLayout
            // 
            this.tblCompanyLayout.AutoScroll = true;
            this.tblCompanyLayout.AutoSize = true;
            this.tblCompanyLayout.ColumnCount = 2;
            this.tblCompanyLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblCompanyLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblCompanyLayout.Controls.Add(this.label2, 0, 0);
            this.tblCompanyLayout.Controls.Add(this.txtCompany, 0, 1);
            this.tblCompanyLayout.Controls.Add(this.label3, 0, 2);
            this.tblCompanyLayout.Controls.Add(this.txtFirstName, 0, 3);
            this.tblCompanyLayout.Controls.Add(this.label4, 0, 4);
            this.tblCompanyLayout.Controls.Add(this.txtLastName, 0, 5);
            this.tblCompanyLayout.Controls.Add(this.label5, 0, 6);
            this.tblCompanyLayout.Controls.Add(this.txtPhone, 0, 7);
            this.tblCompanyLayout.Controls.Add(this.label6, 0, 8);
            this.tblCompanyLayout.Controls.Add(this.txtMobile, 0, 9);
            this.tblCompanyLayout.Controls.Add(this.label7, 0, 10);
            this.tblCompanyLayout.Controls.Add(this.txtEmail, 0, 11);
            this.tblCompanyLayout.Controls.Add(this.lblLeadStatus, 0, 12);
            this.tblCompanyLayout.Controls.Add(this.lblLeadStatusText, 0, 13);
            this.tblCompanyLayout.Controls.Add(this.cmdMoreLess, 0, 16);
            this.tblCompanyLayout.Controls.Add(this.mailingAddressPanel, 0, 15);
            this.tblCompanyLayout.Controls.Add(this.cmdSubmit, 1, 16);
            this.tblCompanyLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblCompanyLayout.Location = new System.Drawing.Point(0, 0);
            this.tblCompanyLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tblCompanyLayout.Name = "tblCompanyLayout";
            this.tblCompanyLayout.RowCount = 17;
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tblCompanyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblCompanyLayout.Size = new System.Drawing.Size(323, 304);
            this.tblCompanyLayout.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.tblCompanyLayout.SetColumnSpan(this.label2, 2);
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(306, 30);
            this.label2.TabIndex = 0;
            this.label2.Text = "Company Name";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtCompany
            // 
            this.tblCompanyLayout.SetColumnSpan(this.txtCompany, 2);
            this.txtCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompany.Location = new System.Drawing.Point(3, 33);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(300, 22);
            this.txtCompany.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.tblCompanyLayout.SetColumnSpan(this.label3, 2);
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label3.Location = new System.Drawing.Point(3, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(300, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "First Name";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtFirstName
            // 
            this.tblCompanyLayout.SetColumnSpan(this.txtFirstName, 2);
            this.txtFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFirstName.Location = new System.Drawing.Point(3, 83);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(300, 22);
            this.txtFirstName.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.tblCompanyLayout.SetColumnSpan(this.label4, 2);
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label4.Location = new System.Drawing.Point(3, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(300, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "Last Name";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtLastName
            // 
            this.tblCompanyLayout.SetColumnSpan(this.txtLastName, 2);
            this.txtLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLastName.Location = new System.Drawing.Point(3, 133);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(300, 22);
            this.txtLastName.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.tblCompanyLayout.SetColumnSpan(this.label5, 2);
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label5.Location = new System.Drawing.Point(3, 160);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(300, 20);
            this.label5.TabIndex = 6;
            this.label5.Text = "Office Phone";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtPhone
            // 
            this.tblCompanyLayout.SetColumnSpan(this.txtPhone, 2);
            this.txtPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhone.Location = new System.Drawing.Point(3, 183);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(300, 22);
            this.txtPhone.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.tblCompanyLayout.SetColumnSpan(this.label6, 2);
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label6.Location = new System.Drawing.Point(3, 210);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(300, 20);
            this.label6.TabIndex = 8;
            this.label6.Text = "Mobile Phone";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtMobile
            // 
            this.tblCompanyLayout.SetColumnSpan(this.txtMobile, 2);
            this.txtMobile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMobile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMobile.Location = new System.Drawing.Point(3, 233);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(300, 22);
            this.txtMobile.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.tblCompanyLayout.SetColumnSpan(this.label7, 2);
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label7.Location = new System.Drawing.Point(3, 260);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(300, 20);
            this.label7.TabIndex = 10;
            this.label7.Text = "Primary Email";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtEmail
            // 
            this.tblCompanyLayout.SetColumnSpan(this.txtEmail, 2);
            this.txtEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEmail.Location = new System.Drawing.Point(3, 283);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(300, 22);
            this.txtEmail.TabIndex = 11;
            // 
            // lblLeadStatus
            // 
            this.lblLeadStatus.AutoSize = true;
            this.tblCompanyLayout.SetColumnSpan(this.lblLeadStatus, 2);
            this.lblLeadStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblLeadStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeadStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblLeadStatus.Location = new System.Drawing.Point(3, 315);
            this.lblLeadStatus.Name = "lblLeadStatus";
            this.lblLeadStatus.Size = new System.Drawing.Size(300, 15);
            this.lblLeadStatus.TabIndex = 12;
            this.lblLeadStatus.Text = "Lead Status";
            // 
            // lblLeadStatusText
            // 
            this.lblLeadStatusText.AutoSize = true;
            this.tblCompanyLayout.SetColumnSpan(this.lblLeadStatusText, 2);
            this.lblLeadStatusText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLeadStatusText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeadStatusText.Location = new System.Drawing.Point(3, 330);
            this.lblLeadStatusText.Name = "lblLeadStatusText";
            this.lblLeadStatusText.Size = new System.Drawing.Size(300, 30);
            this.lblLeadStatusText.TabIndex = 13;
            this.lblLeadStatusText.Text = "Lead Status Content";
            // 
            // cmdMoreLess
            // 
            this.cmdMoreLess.Location = new System.Drawing.Point(3, 533);
            this.cmdMoreLess.Name = "cmdMoreLess";
            this.cmdMoreLess.Size = new System.Drawing.Size(41, 24);
            this.cmdMoreLess.TabIndex = 19;
            this.cmdMoreLess.Text = "Less";
            this.cmdMoreLess.UseVisualStyleBackColor = true;
            this.cmdMoreLess.Click += new System.EventHandler(this.cmdMoreLess_Click);
            // 
            // mailingAddressPanel
            // 
            this.mailingAddressPanel.AutoSize = true;
            this.tblCompanyLayout.SetColumnSpan(this.mailingAddressPanel, 2);
            this.mailingAddressPanel.Controls.Add(this.txtCountry);
            this.mailingAddressPanel.Controls.Add(this.txtZIP);
            this.mailingAddressPanel.Controls.Add(this.txtState);
            this.mailingAddressPanel.Controls.Add(this.txtCity);
            this.mailingAddressPanel.Controls.Add(this.label10);
            this.mailingAddressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mailingAddressPanel.Location = new System.Drawing.Point(0, 380);
            this.mailingAddressPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mailingAddressPanel.Name = "mailingAddressPanel";
            this.mailingAddressPanel.Size = new System.Drawing.Size(306, 150);
            this.mailingAddressPanel.TabIndex = 21;
            // 
            // txtCountry
            // 
            this.txtCountry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCountry.Location = new System.Drawing.Point(4, 117);
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Size = new System.Drawing.Size(297, 22);
            this.txtCountry.TabIndex = 4;
            // 
            // txtZIP
            // 
            this.txtZIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtZIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZIP.Location = new System.Drawing.Point(4, 91);
            this.txtZIP.Name = "txtZIP";
            this.txtZIP.Size = new System.Drawing.Size(297, 22);
            this.txtZIP.TabIndex = 3;
            // 
            // txtState
            // 
            this.txtState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtState.Location = new System.Drawing.Point(4, 65);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(297, 22);
            this.txtState.TabIndex = 2;
            // 
            // txtCity
            // 
            this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCity.Location = new System.Drawing.Point(4, 39);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(297, 22);
            this.txtCity.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label10.Location = new System.Drawing.Point(4, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 15);
            this.label10.TabIndex = 0;
            this.label10.Text = "Mailing Address";
            // 
            // cmdSubmit
            // 
            this.cmdSubmit.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdSubmit.Location = new System.Drawing.Point(156, 533);
            this.cmdSubmit.Name = "cmdSubmit";
            this.cmdSubmit.Size = new System.Drawing.Size(147, 24);
            this.cmdSubmit.TabIndex = 20;
            this.cmdSubmit.Text = "Add to CRM";
            this.cmdSubmit.UseVisualStyleBackColor = true;
            this.cmdSubmit.Click += new System.EventHandler(this.cmdSubmit_Click);
            // 
            // cmdLogout
            // 
            this.cmdLogout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdLogout.BackColor = System.Drawing.Color.Transparent;
            this.cmdLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdLogout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdLogout.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdLogout.Image = global::BrariVex.Properties.Resources.Logout_icon;
            this.cmdLogout.Location = new System.Drawing.Point(174, 0);
            this.cmdLogout.Margin = new System.Windows.Forms.Padding(0);
            this.cmdLogout.Name = "cmdLogout";
            this.cmdLogout.Size = new System.Drawing.Size(31, 24);
            this.cmdLogout.TabIndex = 3;
            this.cmdLogout.UseVisualStyleBackColor = false;
            this.cmdLogout.Click += new System.EventHandler(this.cmdLogout_Click);
            // 
            // cmdSaveEmail
            // 
            this.cmdSaveEmail.BackColor = System.Drawing.Color.Transparent;
            this.cmdSaveEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSaveEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdSaveEmail.Image = global::BrariVex.Properties.Resources.Save_Email;
            this.cmdSaveEmail.Location = new System.Drawing.Point(0, 0);
            this.cmdSaveEmail.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSaveEmail.Name = "cmdSaveEmail";
            this.cmdSaveEmail.Size = new System.Drawing.Size(72, 23);
            this.cmdSaveEmail.TabIndex = 3;
            this.cmdSaveEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdSaveEmail.UseVisualStyleBackColor = false;
            this.cmdSaveEmail.Click += new System.EventHandler(this.btnSaveEmail_Click);
            // 
            // cmdRecord
            // 
            this.cmdRecord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRecord.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdRecord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdRecord.Image = global::BrariVex.Properties.Resources.open_record;
            this.cmdRecord.Location = new System.Drawing.Point(295, 3);
            this.cmdRecord.Name = "cmdRecord";
            this.cmdRecord.Size = new System.Drawing.Size(33, 24);
            this.cmdRecord.TabIndex = 7;
            this.cmdRecord.UseVisualStyleBackColor = true;
            this.cmdRecord.Click += new System.EventHandler(this.cmdRecord_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdClose.Image = global::BrariVex.Properties.Resources.close;
            this.cmdClose.Location = new System.Drawing.Point(257, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(31, 24);
            this.cmdClose.TabIndex = 6;
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdRefresh.Image = global::BrariVex.Properties.Resources.refresh;
            this.cmdRefresh.Location = new System.Drawing.Point(217, 3);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(31, 24);
            this.cmdRefresh.TabIndex = 5;
            this.cmdRefresh.UseVisualStyleBackColor = true;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Controls.Add(this.cmdClose, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdRecord, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdRefresh, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdPrefix, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmdLogin, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.navDashboard, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tablePanelLogout, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(331, 556);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(331, 556);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // cmdPrefix
            // 
            this.cmdPrefix.AllowAnimations = true;
            this.cmdPrefix.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmdPrefix.BackColor = System.Drawing.Color.Transparent;
            this.cmdPrefix.BorderStyle = VIBlend.WinForms.Controls.ButtonBorderStyle.SOLID;
            this.cmdPrefix.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdPrefix.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(188)))), ((int)(((byte)(172)))));
            this.cmdPrefix.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdPrefix.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(188)))), ((int)(((byte)(172)))));
            this.cmdPrefix.Location = new System.Drawing.Point(3, 33);
            this.cmdPrefix.Name = "cmdPrefix";
            this.cmdPrefix.RoundedCornersMask = ((byte)(15));
            this.cmdPrefix.Size = new System.Drawing.Size(63, 59);
            this.cmdPrefix.StyleKey = "CircularButton";
            this.cmdPrefix.TabIndex = 8;
            this.cmdPrefix.Text = "??";
            this.cmdPrefix.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdPrefix.UseVisualStyleBackColor = false;
            this.cmdPrefix.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            // 
            // cmdLogin
            // 
            this.cmdLogin.AllowAnimations = true;
            this.cmdLogin.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmdLogin.BackColor = System.Drawing.Color.Transparent;
            this.cmdLogin.BorderStyle = VIBlend.WinForms.Controls.ButtonBorderStyle.SOLID;
            this.tableLayoutPanel1.SetColumnSpan(this.cmdLogin, 3);
            this.cmdLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdLogin.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(188)))), ((int)(((byte)(172)))));
            this.cmdLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(188)))), ((int)(((byte)(172)))));
            this.cmdLogin.Image = global::BrariVex.Properties.Resources.login;
            this.cmdLogin.ImageAbsolutePosition = new System.Drawing.Point(10, 10);
            this.cmdLogin.Location = new System.Drawing.Point(265, 33);
            this.cmdLogin.Name = "cmdLogin";
            this.cmdLogin.RoundedCornersMask = ((byte)(15));
            this.cmdLogin.Size = new System.Drawing.Size(63, 59);
            this.cmdLogin.StyleKey = "CircularButton";
            this.cmdLogin.TabIndex = 9;
            this.cmdLogin.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdLogin.UseVisualStyleBackColor = false;
            this.cmdLogin.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            this.cmdLogin.Click += new System.EventHandler(this.cmdLogin_Click);
            // 
            // navDashboard
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.navDashboard, 4);
            this.navDashboard.Controls.Add(navCompany);
            this.navDashboard.Controls.Add(this.navEmail);
            this.navDashboard.Controls.Add(this.navLeadNurturing);
            this.navDashboard.Controls.Add(this.navCallbacks);
            this.navDashboard.Controls.Add(this.navContactNotes);
            this.navDashboard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navDashboard.Items.Add(navCompany);
            this.navDashboard.Items.Add(this.navEmail);
            this.navDashboard.Items.Add(this.navLeadNurturing);
            this.navDashboard.Items.Add(this.navCallbacks);
            this.navDashboard.Items.Add(this.navContactNotes);
            this.navDashboard.Location = new System.Drawing.Point(3, 98);
            this.navDashboard.Name = "navDashboard";
            this.navDashboard.Size = new System.Drawing.Size(325, 455);
            this.navDashboard.TabIndex = 4;
            this.navDashboard.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2010SILVER;
            // 
            // navEmail
            // 
            this.navEmail.BackColor = System.Drawing.Color.White;
            this.navEmail.HeaderText = "Email";
            // 
            // navEmail.ItemPanel
            // 
            this.navEmail.ItemPanel.AutoScroll = true;
            this.navEmail.ItemPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.navEmail.ItemPanel.Location = new System.Drawing.Point(1, 30);
            this.navEmail.ItemPanel.Name = "ItemPanel";
            this.navEmail.ItemPanel.Size = new System.Drawing.Size(323, 0);
            this.navEmail.ItemPanel.TabIndex = 1;
            this.navEmail.Location = new System.Drawing.Point(0, 335);
            this.navEmail.Name = "navEmail";
            this.navEmail.Size = new System.Drawing.Size(325, 30);
            this.navEmail.TabIndex = 1;
            this.navEmail.Text = "vNavPaneItem2";
            this.navEmail.TooltipText = "Email";
            // 
            // navLeadNurturing
            // 
            this.navLeadNurturing.BackColor = System.Drawing.Color.White;
            this.navLeadNurturing.HeaderText = "Lead Nurturing";
            // 
            // navLeadNurturing.ItemPanel
            // 
            this.navLeadNurturing.ItemPanel.AutoScroll = true;
            this.navLeadNurturing.ItemPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.navLeadNurturing.ItemPanel.Location = new System.Drawing.Point(1, 30);
            this.navLeadNurturing.ItemPanel.Name = "ItemPanel";
            this.navLeadNurturing.ItemPanel.Size = new System.Drawing.Size(323, 0);
            this.navLeadNurturing.ItemPanel.TabIndex = 1;
            this.navLeadNurturing.Location = new System.Drawing.Point(0, 365);
            this.navLeadNurturing.Name = "navLeadNurturing";
            this.navLeadNurturing.Size = new System.Drawing.Size(325, 30);
            this.navLeadNurturing.TabIndex = 2;
            this.navLeadNurturing.Text = "vNavPaneItem3";
            this.navLeadNurturing.TooltipText = "Lead Nurturing";
            // 
            // navCallbacks
            // 
            this.navCallbacks.BackColor = System.Drawing.Color.White;
            this.navCallbacks.HeaderText = "Callbacks";
            // 
            // navCallbacks.ItemPanel
            // 
            this.navCallbacks.ItemPanel.AutoScroll = true;
            this.navCallbacks.ItemPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.navCallbacks.ItemPanel.Location = new System.Drawing.Point(1, 30);
            this.navCallbacks.ItemPanel.Name = "ItemPanel";
            this.navCallbacks.ItemPanel.Size = new System.Drawing.Size(323, 0);
            this.navCallbacks.ItemPanel.TabIndex = 1;
            this.navCallbacks.Location = new System.Drawing.Point(0, 395);
            this.navCallbacks.Name = "navCallbacks";
            this.navCallbacks.Size = new System.Drawing.Size(325, 30);
            this.navCallbacks.TabIndex = 3;
            this.navCallbacks.Text = "vNavPaneItem4";
            this.navCallbacks.TooltipText = "Callbacks";
            // 
            // navContactNotes
            // 
            this.navContactNotes.BackColor = System.Drawing.Color.White;
            this.navContactNotes.HeaderText = "Contact Notes";
            // 
            // navContactNotes.ItemPanel
            // 
            this.navContactNotes.ItemPanel.AutoScroll = true;
            this.navContactNotes.ItemPanel.Controls.Add(this.notesBrowser);
            this.navContactNotes.ItemPanel.Location = new System.Drawing.Point(1, 30);
            this.navContactNotes.ItemPanel.Name = "ItemPanel";
            this.navContactNotes.ItemPanel.Size = new System.Drawing.Size(323, 0);
            this.navContactNotes.ItemPanel.TabIndex = 1;
            this.navContactNotes.Location = new System.Drawing.Point(0, 425);
            this.navContactNotes.Name = "navContactNotes";
            this.navContactNotes.Size = new System.Drawing.Size(325, 30);
            this.navContactNotes.TabIndex = 4;
            this.navContactNotes.Text = "vNavPaneItem1";
            this.navContactNotes.TooltipText = "Contact Notes";
            // 
            // notesBrowser
            // 
            this.notesBrowser.AllowNavigation = false;
            this.notesBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notesBrowser.Location = new System.Drawing.Point(0, 0);
            this.notesBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.notesBrowser.Name = "notesBrowser";
            this.notesBrowser.Size = new System.Drawing.Size(323, 20);
            this.notesBrowser.TabIndex = 2;
            // 
            // tablePanelLogout
            // 
            this.tablePanelLogout.BackColor = System.Drawing.Color.Transparent;
            this.tablePanelLogout.ColumnCount = 2;
            this.tablePanelLogout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelLogout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelLogout.Controls.Add(this.cmdLogout, 1, 0);
            this.tablePanelLogout.Controls.Add(this.cmdSaveEmail, 0, 0);
            this.tablePanelLogout.Location = new System.Drawing.Point(3, 3);
            this.tablePanelLogout.MinimumSize = new System.Drawing.Size(3, 6);
            this.tablePanelLogout.Name = "tablePanelLogout";
            this.tablePanelLogout.RowCount = 1;
            this.tablePanelLogout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tablePanelLogout.Size = new System.Drawing.Size(205, 24);
            this.tablePanelLogout.TabIndex = 0;
            // 
            // lmDashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "lmDashboard";
            this.Size = new System.Drawing.Size(331, 556);
            this.Load += new System.EventHandler(this.lmDashboard_Load);
            navCompany.ItemPanel.ResumeLayout(false);
            navCompany.ItemPanel.PerformLayout();
            navCompany.ResumeLayout(false);
            navCompany.PerformLayout();
            this.tblCompanyLayout.ResumeLayout(false);
            this.tblCompanyLayout.PerformLayout();
            this.mailingAddressPanel.ResumeLayout(false);
            this.mailingAddressPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.navDashboard.ResumeLayout(false);
            this.navEmail.ResumeLayout(false);
            this.navLeadNurturing.ResumeLayout(false);
            this.navCallbacks.ResumeLayout(false);
            this.navContactNotes.ItemPanel.ResumeLayout(false);
            this.navContactNotes.ResumeLayout(false);
            this.tablePanelLogout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdSaveEmail;
        private System.Windows.Forms.Button cmdLogout;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdRecord;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tablePanelLogout;
        private VIBlend.WinForms.Controls.vCircularButton cmdPrefix;
        private VIBlend.WinForms.Controls.vCircularButton cmdLogin;
        private VIBlend.WinForms.Controls.vNavPane navDashboard;
        private System.Windows.Forms.TableLayoutPanel tblCompanyLayout;
        private System.Windows.Forms.Label label2;
        private TextBoxWithHeight txtCompany;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblLeadStatus;
        private System.Windows.Forms.Label lblLeadStatusText;
        private System.Windows.Forms.Button cmdMoreLess;
        private System.Windows.Forms.Panel mailingAddressPanel;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.TextBox txtZIP;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button cmdSubmit;
        private VIBlend.WinForms.Controls.vNavPaneItem navEmail;
        private VIBlend.WinForms.Controls.vNavPaneItem navLeadNurturing;
        private VIBlend.WinForms.Controls.vNavPaneItem navCallbacks;
        private VIBlend.WinForms.Controls.vNavPaneItem navContactNotes;
        private System.Windows.Forms.WebBrowser notesBrowser;
    }
}
