namespace BrariVex
{
    partial class TaskPaneRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TaskPaneRibbon()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskPaneRibbon));
            this.RalvoNex = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.cmdShowTaskPane = this.Factory.CreateRibbonToggleButton();
            this.cmdViewLog = this.Factory.CreateRibbonButton();
            this.cmdSupport = this.Factory.CreateRibbonButton();
            this.SaveAndReplyButton = this.Factory.CreateRibbonToggleButton();
            this.SaveAndReplyAllButton = this.Factory.CreateRibbonToggleButton();
            this.SaveAndForwardButton = this.Factory.CreateRibbonToggleButton();
            this.SaveEmailtoggleButton = this.Factory.CreateRibbonToggleButton();
            this.SaveandSendEmailButton = this.Factory.CreateRibbonToggleButton();
            this.RalvoNex.SuspendLayout();
            this.group1.SuspendLayout();
            this.group2.SuspendLayout();
            this.SuspendLayout();
            // 
            // RalvoNex
            // 
            this.RalvoNex.Groups.Add(this.group1);
            this.RalvoNex.Groups.Add(this.group2);
            this.RalvoNex.Label = "RalvoNex";
            this.RalvoNex.Name = "RalvoNex";
            // 
            // group1
            // 
            this.group1.Items.Add(this.cmdShowTaskPane);
            this.group1.Items.Add(this.cmdViewLog);
            this.group1.Items.Add(this.cmdSupport);
            this.group1.Label = "RalvoNex";
            this.group1.Name = "group1";
            // 
            // group2
            // 
            this.group2.Items.Add(this.SaveAndReplyButton);
            this.group2.Items.Add(this.SaveAndReplyAllButton);
            this.group2.Items.Add(this.SaveAndForwardButton);
            this.group2.Items.Add(this.SaveEmailtoggleButton);
            this.group2.Label = "Respond";
            this.group2.Name = "group2";
            // 
            // cmdShowTaskPane
            // 
            this.cmdShowTaskPane.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.cmdShowTaskPane.Image = global::BrariVex.Properties.Resources.logo;
            this.cmdShowTaskPane.Label = "Task Pane";
            this.cmdShowTaskPane.Name = "cmdShowTaskPane";
            this.cmdShowTaskPane.ShowImage = true;
            this.cmdShowTaskPane.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.cmdShowTaskPane_Click);
            // 
            // cmdViewLog
            // 
            this.cmdViewLog.Image = global::BrariVex.Properties.Resources.page;
            this.cmdViewLog.Label = "View Log";
            this.cmdViewLog.Name = "cmdViewLog";
            this.cmdViewLog.ShowImage = true;
            this.cmdViewLog.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.cmdViewLog_Click);
            // 
            // cmdSupport
            // 
            this.cmdSupport.Image = global::BrariVex.Properties.Resources.folder;
            this.cmdSupport.Label = "Request Technical Support";
            this.cmdSupport.Name = "cmdSupport";
            this.cmdSupport.ShowImage = true;
            this.cmdSupport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.cmdSupport_Click);
            // 
            // SaveAndReplyButton
            // 
            this.SaveAndReplyButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.SaveAndReplyButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveAndReplyButton.Image")));
            this.SaveAndReplyButton.Label = "Reply";
            this.SaveAndReplyButton.Name = "SaveAndReplyButton";
            this.SaveAndReplyButton.ShowImage = true;
            this.SaveAndReplyButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SaveAndReplyButton_Click);
            // 
            // SaveAndReplyAllButton
            // 
            this.SaveAndReplyAllButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.SaveAndReplyAllButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveAndReplyAllButton.Image")));
            this.SaveAndReplyAllButton.Label = "Reply All";
            this.SaveAndReplyAllButton.Name = "SaveAndReplyAllButton";
            this.SaveAndReplyAllButton.ShowImage = true;
            this.SaveAndReplyAllButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SaveAndReplyAllButton_Click);
            // 
            // SaveAndForwardButton
            // 
            this.SaveAndForwardButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.SaveAndForwardButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveAndForwardButton.Image")));
            this.SaveAndForwardButton.Label = "Forward";
            this.SaveAndForwardButton.Name = "SaveAndForwardButton";
            this.SaveAndForwardButton.ShowImage = true;
            this.SaveAndForwardButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SaveAndForwardButton_Click);
            // 
            // SaveEmailtoggleButton
            // 
            this.SaveEmailtoggleButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveEmailtoggleButton.Image")));
            this.SaveEmailtoggleButton.Label = "Save Email";
            this.SaveEmailtoggleButton.Name = "SaveEmailtoggleButton";
            this.SaveEmailtoggleButton.ShowImage = true;
            this.SaveEmailtoggleButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SaveEmailtoggleButton_Click);
            // 
            // SaveandSendEmailButton
            // 
            this.SaveandSendEmailButton.Label = "";
            this.SaveandSendEmailButton.Name = "SaveandSendEmailButton";
            // 
            // TaskPaneRibbon
            // 
            this.Name = "TaskPaneRibbon";
            this.RibbonType = "Microsoft.Outlook.Explorer, Microsoft.Outlook.Mail.Read";
            this.Tabs.Add(this.RalvoNex);
            this.RalvoNex.ResumeLayout(false);
            this.RalvoNex.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        public Microsoft.Office.Tools.Ribbon.RibbonTab RalvoNex;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton cmdViewLog;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton cmdSupport;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton cmdShowTaskPane;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton SaveAndReplyButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton SaveAndReplyAllButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton SaveAndForwardButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton SaveEmailtoggleButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton SaveandSendEmailButton;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal SendEmailRibbon SendEmailRibbon
        {
            get { return this.GetRibbon<SendEmailRibbon>(); }
        }

        internal TaskPaneRibbon ManageTaskPaneRibbon
        {
            get { return this.GetRibbon<TaskPaneRibbon>(); }
        }

        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }

        internal ThisRibbonCollection this[Microsoft.Office.Interop.Outlook.Inspector inspector]
        {
            get { return this.GetRibbonContextCollection<ThisRibbonCollection>(inspector); }
        }

        internal ThisRibbonCollection this[Microsoft.Office.Interop.Outlook.Explorer explorer]
        {
            get { return this.GetRibbonContextCollection<ThisRibbonCollection>(explorer); }
        }
    }
}
