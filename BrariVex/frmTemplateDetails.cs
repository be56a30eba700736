/*
 * Shows a template preview filled in for one contact. The load handler reads the saved token,
 * then, inside one Autofac lifetime scope on the add-in's container, fetches the template by id
 * and, when an address was given, searches for the contact by it. PlaceholderHelper then fills the
 * subject label and the browser's HTML from the template fields with that contact. A failed
 * template fetch shows its message and leaves both controls unset, while a failed or skipped
 * contact search carries on with no contact.
 */
using System;
using System.Windows.Forms;
using Autofac;
using BusinessObjects;
using WinCustomHelper;
using WinCustomRepository.Interfaces;

namespace BrariVex
{
    /// <summary>
    /// Previews a template with its placeholders filled from the contact found for the e-mail
    /// address; without an address the text stays as it is.
    /// </summary>
    public class frmTemplateDetails : Form
    {
        private readonly int templateId;
        private readonly string emailAddress;
        private Label lblSubject;
        private WebBrowser messageBrowser;

        public frmTemplateDetails(int templateId) : this(templateId, null)
        {
        }

        public frmTemplateDetails(int templateId, string emailAddress)
        {
            this.templateId = templateId;
            this.emailAddress = emailAddress;
            InitializeComponent();
        }

        /// <summary>
        /// async void fits an event handler; the try also covers the awaited calls, so their
        /// exceptions are logged and shown here instead of escaping.
        /// </summary>
        private async void frmTemplateDetails_Load(object sender, EventArgs e)
        {
            try
            {
                var storage = CustomCredentails.readCredentails();
                // With no saved session the token is null and is passed on to the repositories as
                // such.
                string token = storage.isSuccess ? storage.Result.Token : null;
                using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
                {
                    var template = await scope.Resolve<IEmail>().GetTemplateDetails(token, templateId);
                    if (!template.isSuccess)
                    {
                        MessageBox.Show(template.Message, "RalvoNex Outlook plug-in", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    LeadResponse lead = null;
                    // A null or empty address skips the search, which leaves lead null.
                    if (!string.IsNullOrEmpty(emailAddress))
                    {
                        var found = await scope.Resolve<ILead>().Search(token, new LeadSearch { field = "Internet_Address", fldVal = emailAddress });
                        if (found.isSuccess)
                            lead = found.Result;
                    }
                    // The same helper, built with the address, fills both the subject and the
                    // message.
                    var holder = new PlaceholderHelper(emailAddress);
                    lblSubject.Text = holder.replacePlaceholderWithValue(lead, template.Result.templateSubjectField);
                    messageBrowser.DocumentText = holder.replacePlaceholderWithValue(lead, template.Result.templateMessageField);
                }
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("frmTemplateDetails_Load - Error: " + ex.Message);
                MessageBox.Show("Error: " + ex.Message, "RalvoNex Outlook plug-in", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.lblSubject = new Label { Name = "lblSubject", Dock = DockStyle.Top, Height = 40, Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold) };
            this.messageBrowser = new WebBrowser { Name = "messageBrowser", Dock = DockStyle.Fill, AllowNavigation = false };
            this.Controls.Add(this.messageBrowser);
            this.Controls.Add(this.lblSubject);
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Text = "Template preview";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.frmTemplateDetails_Load);
        }
    }
}
