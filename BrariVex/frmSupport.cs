/*
 * Turns the user's description into a support mail: Create Email zips the logs, opens a new
 * Outlook mail with the description as its body and the zip attached, shows it unsent and closes
 * the form, while any failure is logged, reported in a message box and leaves the form open for
 * another try.
 */
using System;
using System.Windows.Forms;
using WinCustomHelper;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;

namespace BrariVex
{
    /// <summary>
    /// "Request Technical Support": zips the logs and opens a new mail with the zip attached and the
    /// user's description, for the user to address and send.
    /// </summary>
    public class frmSupport : Form
    {
        private TextBox txtDescription;
        private Button cmdSend;
        private Button cmdCancel;

        public frmSupport()
        {
            InitializeComponent();
        }

        private void cmdSend_Click(object sender, EventArgs e)
        {
            try
            {
                string zipFile = CustomCredentails.zipLogFile();
                // ThisAddIn.Application is the static Outlook application set when the add-in was
                // constructed.
                MailItem mailItem = ThisAddIn.Application.CreateItem(OlItemType.olMailItem);
                mailItem.Subject = "RalvoNex Outlook plug-in - Technical support request";
                mailItem.Body = txtDescription.Text;
                mailItem.Attachments.Add(zipFile);
                // Display only opens the mail, so choosing recipients and sending are left to the
                // user; Close is reached only after every step above succeeded.
                mailItem.Display();
                Close();
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("cmdSend_Click - Error: " + ex.Message);
                MessageBox.Show("Error: " + ex.Message, "RalvoNex Outlook plug-in", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            var lblDescription = new Label { Text = "Describe the problem; the logs are attached to the mail.", Dock = DockStyle.Top, Height = 30 };
            this.txtDescription = new TextBox { Name = "txtDescription", Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            this.cmdSend = new Button { Name = "cmdSend", Text = "Create Email", Width = 110 };
            this.cmdCancel = new Button { Name = "cmdCancel", Text = "Cancel", Width = 110 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(this.cmdCancel);
            buttons.Controls.Add(this.cmdSend);
            this.cmdSend.Click += new EventHandler(this.cmdSend_Click);
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(buttons);
            this.Controls.Add(lblDescription);
            this.ClientSize = new System.Drawing.Size(420, 260);
            this.Text = "Request Technical Support";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
