namespace BrariVex
{
    partial class SendEmailRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SendEmailRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendEmailRibbon));
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.cmdViewTemplate = this.Factory.CreateRibbonToggleButton();
            this.RalvoNexSendEmail = this.Factory.CreateRibbonGroup();
            this.cmdSaveAndSendEmail = this.Factory.CreateRibbonToggleButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.RalvoNexSendEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group1);
            this.tab1.Groups.Add(this.RalvoNexSendEmail);
            this.tab1.Label = "RalvoNex";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.cmdViewTemplate);
            this.group1.Label = "RalvoNex";
            this.group1.Name = "group1";
            // 
            // cmdViewTemplate
            // 
            this.cmdViewTemplate.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.cmdViewTemplate.Image = global::BrariVex.Properties.Resources.logo;
            this.cmdViewTemplate.Label = "Show Templates";
            this.cmdViewTemplate.Name = "cmdViewTemplate";
            this.cmdViewTemplate.ShowImage = true;
            this.cmdViewTemplate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.cmdViewTemplate_Click);
            // 
            // RalvoNexSendEmail
            // 
            this.RalvoNexSendEmail.Items.Add(this.cmdSaveAndSendEmail);
            this.RalvoNexSendEmail.Name = "RalvoNexSendEmail";
            // 
            // cmdSaveAndSendEmail
            // 
            this.cmdSaveAndSendEmail.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.cmdSaveAndSendEmail.Image = ((System.Drawing.Image)(resources.GetObject("cmdSaveAndSendEmail.Image")));
            this.cmdSaveAndSendEmail.Label = "Save And Send Email";
            this.cmdSaveAndSendEmail.Name = "cmdSaveAndSendEmail";
            this.cmdSaveAndSendEmail.ShowImage = true;
            this.cmdSaveAndSendEmail.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CmdSaveAndSendEmail_Click);
            // 
            // SendEmailRibbon
            // 
            this.Name = "SendEmailRibbon";
            this.RibbonType = "Microsoft.Outlook.Mail.Compose";
            this.Tabs.Add(this.tab1);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.RalvoNexSendEmail.ResumeLayout(false);
            this.RalvoNexSendEmail.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup RalvoNexSendEmail;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton cmdViewTemplate;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton cmdSaveAndSendEmail;
    }
}
