/*
 * Builds a panel that lists the user's email templates and applies a chosen one to the mail being
 * composed in the active Outlook inspector. On load it reads the saved credentials and fetches the
 * templates. For each template it adds a subject row and a preview button and a use button to a
 * table. Each button's name carries its template id, and the click handlers parse that id back
 * out. Using a template fetches its details and fills placeholders from the lead found by the
 * first recipient's address. It then writes the subject and HTML body into the mail, with the lead
 * cached in a field between the two replacements.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using BusinessObjects;
using Autofac;
using WinCustomRepository.Interfaces;
using WinCustomHelper;
using Exception = System.Exception;

namespace BrariVex
{
    public class lmTemplatesPanel : BasePanel
    {
        /// <summary>
        /// Set on each load and supplies the Token for every API call in this panel; if reading the
        /// credentials fails it stays a new, unfilled LocalStorage.
        /// </summary>
        LocalStorage localStorage;
        /// <summary>
        /// Lead found by the recipient's address, shared by the body and subject replacements of
        /// one template and cleared at the start of processAddingTemplate.
        /// </summary>
        LeadResponse lead;
        private System.ComponentModel.IContainer components = null;

        public lmTemplatesPanel()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Runs on the Load event as async void, so it returns at the first await while the
        /// templates download. The panel's controls are replaced only when GetTemplates succeeds; a
        /// failed result leaves them as they were. Any exception is logged and passed to
        /// handleException.
        /// </summary>
        private async void lmTemplatesPanel_Load(object sender, EventArgs e)
        {
            this.localStorage = new LocalStorage();
            var storage = CustomCredentails.readCredentails();
            if (storage.isSuccess)
                this.localStorage = storage.Result;

            try
            {
                using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
                {
                    var api = scope.Resolve<IEmail>();

                    var result = await api.GetTemplates(this.localStorage.Token);
                    if (result.isSuccess)
                    {
                        TableLayoutPanel table = new TableLayoutPanel
                        {
                            RowCount = 1,
                            ColumnCount = 1,
                            AutoSize = true,
                            AutoSizeMode = AutoSizeMode.GrowAndShrink,
                            Dock = DockStyle.Top,
                            AutoScroll = false,
                            BackColor = Color.FromArgb(237, 237, 237)
                        };
                        // Removes whatever the panel held before, so the new table is its only
                        // child.
                        this.Controls.Clear();
                        table.RowStyles.Clear();
                        table.ColumnStyles.Clear();
                        table.Controls.Clear();
                        int rowIndex = 0;
                        // The 1×1 settings in the initializer are replaced here by three columns
                        // of 70%, 15% and 15%. The subject spans all three, and the buttons sit in
                        // columns 1 and 2, leaving column 0 of each button row empty.
                        table.ColumnCount = 3;
                        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
                        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
                        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
                        foreach (EmailTemplates template in result.Result)
                        {
                            // Each template takes two rows: its subject at row rowIndex and its
                            // buttons at row rowIndex + 1. For example, the third template uses
                            // rows 4 and 5.
                            table.RowCount += 2;
                            // Each row style is added as absolute 100 and then narrowed: the
                            // subject row to 50 here and the button row to 30 below. RowStyles was
                            // cleared and gains two entries per template, so index rowIndex is
                            // this template's subject row.
                            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 100));
                            table.RowStyles[rowIndex].Height = 50;
                            table.Controls.Add(new Label()
                            {
                                BackColor = Color.FromArgb(237, 237, 237),
                                ForeColor = Color.FromArgb(102, 102, 102),
                                Dock = DockStyle.Fill,
                                Enabled = false,
                                Text = template.templateSubjectField,
                                Name = string.Format("lblTemplateSubject{0}", rowIndex)
                            }, 0, rowIndex);
                            // Finds the label again through its Name, which includes rowIndex and
                            // so differs for every template, to make it span all three columns.
                            table.SetColumnSpan(table.Controls[string.Format("lblTemplateSubject{0}", rowIndex)], 3);

                            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 100));
                            // The button name is "cmdPreview" followed by the template id; for id
                            // 42 it is "cmdPreview42", and cmdPreview_Click strips the prefix to
                            // get 42 back.
                            var btnPreviewButton = new Button()
                            {
                                Dock = DockStyle.Fill,
                                Name = string.Format("cmdPreview{0}", template.templateIDField),
                                Image = global::BrariVex.Properties.Resources.preview
                            };
                            btnPreviewButton.Click += new System.EventHandler(this.cmdPreview_Click);
                            this.showTooltip(btnPreviewButton, "Preview template");
                            table.Controls.Add(btnPreviewButton, 1, rowIndex + 1);

                            var btnAddButton = new Button()
                            {
                                Dock = DockStyle.Fill,
                                Name = string.Format("cmdAdd{0}", template.templateIDField),
                                Image = global::BrariVex.Properties.Resources.use_template
                            };
                            btnAddButton.Click += new System.EventHandler(this.cmdAdd_Click);
                            this.showTooltip(btnAddButton, "Use this template");
                            table.Controls.Add(btnAddButton, 2, rowIndex + 1);

                            table.RowStyles[rowIndex + 1].Height = 30;

                            rowIndex += 2;
                        }
                        // The table is attached only after every row is built.
                        this.Controls.Add(table);
                    }
                }
            }

            catch (Exception ex)
            {
                new Logger(this.GetType().ToString(), ex).Error("lmTemplatesPanel_Load - Error: " + ex.Message);
                this.handleException(ex);
            }

        }

        /// <summary>
        /// Takes the template id from the button name, then works on the mail item of the active
        /// inspector. The loading indicator is shown before the recipient check. Because
        /// processAddingTemplate is async void, this handler returns before the template is
        /// applied, and that method hides the indicator itself.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            var recipientAddress = string.Empty;
            var templateId = Convert.ToInt32(((Button)sender).Name.Replace("cmdAdd", ""));
            try
            {
                var inspector = ThisAddIn.Application.ActiveInspector();
                var mailItem = inspector.CurrentItem as Microsoft.Office.Interop.Outlook.MailItem;

                showLoading(true);
                // With no recipient, the user may still go on. processAddingTemplate then gets no
                // address, so the placeholders stay as they are. Answering No only hides the
                // indicator.
                if (string.IsNullOrEmpty(mailItem.To) || mailItem.To.Trim().Length == 0)
                {
                    var message = string.Concat("Please enter the email address to retrieve your contact information.",
                                    System.Environment.NewLine,
                                    "Do you want to continue without retrieveing same?");

                    DialogResult result = MessageBox.Show(message,
                                                            "RalvoNex Outlook plug-in",
                                                            MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        this.processAddingTemplate(templateId, mailItem);
                    }
                    else
                    {
                        showLoading(false);
                    }
                }
                else
                {
                    // The To line separates recipients with semicolons, and only the first is
                    // used; "Ann;Bob" gives "Ann".
                    recipientAddress = mailItem.To.Contains(";") ? mailItem.To.Split(';')[0] : mailItem.To;
                    this.processAddingTemplate(templateId, mailItem, recipientAddress);
                }
            }
            catch (Exception ex)
            {
                new Logger(this.GetType().ToString(), ex).Error("cmdAdd_Click - Error: " + ex.Message);
                this.handleException(ex);
            }
        }

        /// <summary>
        /// Fetches the template's details and runs the body through replacePlaceholderWithValue
        /// before the subject. The body's call searches the lead and the subject's call reuses it.
        /// On a failed result the mail is left unchanged. The indicator is hidden whether or not
        /// the result succeeded.
        /// </summary>
        private async void processAddingTemplate(int templateId, MailItem mailItem, string emailAddress = null)
        {
            try
            {
                // Each template searches the contact of its own mail again.
                this.lead = null;
                using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
                {
                    var api = scope.Resolve<IEmail>();
                    var result = await api.GetTemplateDetails(this.localStorage.Token, templateId);
                    if (result.isSuccess)
                    {
                        // An empty or whitespace template body becomes "&nbsp;", so HTMLBody is
                        // never set to a blank string.
                        string message = string.IsNullOrWhiteSpace(result.Result.templateMessageField) ? "&nbsp;" : result.Result.templateMessageField;

                        message = await this.replacePlaceholderWithValue(emailAddress, message);
                        mailItem.Subject = await this.replacePlaceholderWithValue(emailAddress, result.Result.templateSubjectField);

                        // The body is assigned as HTML, so the template message is taken as
                        // markup.
                        mailItem.HTMLBody = message;

                    }
                    this.showLoading(false);
                }
            }
            catch (Exception ex)
            {
                new Logger(this.GetType().ToString(), ex).Error("processAddingTemplate - Error: " + ex.Message);
                this.handleException(ex);
            }
        }

        /// <summary>
        /// Parses the id from the button name as cmdAdd_Click does and applies the same
        /// first-recipient rule. It opens frmTemplateDetails as a non-modal window, with the
        /// address when one exists.
        /// </summary>
        private void cmdPreview_Click(object sender, EventArgs e)
        {
            var templateId = Convert.ToInt32(((Button)sender).Name.Replace("cmdPreview", ""));
            try
            {
                var inspector = ThisAddIn.Application.ActiveInspector();
                var mailItem = inspector.CurrentItem as Microsoft.Office.Interop.Outlook.MailItem;
                if (string.IsNullOrEmpty(mailItem.To) || mailItem.To.Trim().Length == 0)
                {
                    new frmTemplateDetails(templateId).Show();
                }
                else
                {
                    var recipientAddress = mailItem.To.Contains(";") ? mailItem.To.Split(';')[0] : mailItem.To;
                    new frmTemplateDetails(templateId, recipientAddress).Show();
                }
            }
            catch (Exception ex)
            {
                new Logger(this.GetType().ToString(), ex).Error("cmdPreview_Click - Error: " + ex.Message);
                this.handleException(ex);
            }

        }

        /// <summary>
        /// Returns the text unchanged when the address is null or empty. Otherwise it looks the
        /// lead up by "Internet_Address" equal to the address, unless one is already cached.
        /// PlaceholderHelper fills the text only when a lead is known. Exceptions are logged and
        /// rethrown, so processAddingTemplate's catch handles them.
        /// </summary>
        private async Task<string> replacePlaceholderWithValue(string EmailAddress, string templateMessageField)
        {
            try
            {
                if (!string.IsNullOrEmpty(EmailAddress))
                {
                    var message = templateMessageField;
                    // The lead is cached for one template: the body's call searches it and the
                    // subject's call reuses it.
                    if (this.lead == null)
                    {
                        using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
                        {
                            var leadApi = scope.Resolve<ILead>();
                            var result = await leadApi.Search(this.localStorage.Token, new LeadSearch() { field = "Internet_Address", fldVal = EmailAddress });
                            if (result.isSuccess)
                                this.lead = result.Result;
                            else
                            {
                                // The failure is only logged and the lead stays null, so the
                                // following subject call searches again and both texts come back
                                // unchanged.
                                new Logger(this.GetType().ToString(), null).Error("replacePlaceholderWithValue - Failed to search data for email address : " + EmailAddress + " from API Error: " + result.Message);
                            }
                        }
                    }

                    if (this.lead != null)
                    {
                        var holder = new PlaceholderHelper(EmailAddress);
                        message = holder.replacePlaceholderWithValue(this.lead, templateMessageField);
                    }

                    return message;
                }
                else
                {
                    return templateMessageField;
                }
            }

            catch (Exception ex)
            {
                new Logger(this.GetType().ToString(), ex).Error("replacePlaceholderWithValue - Error: " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base class release the
        /// rest.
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
        /// AutoScroll lets the fixed 315×532 panel scroll when the auto-sized, top-docked table
        /// grows past its height. The Load wiring here is what starts the template download.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "lmTemplatesPanel";
            this.Size = new System.Drawing.Size(315, 532);
            this.Load += new System.EventHandler(this.lmTemplatesPanel_Load);
            this.ResumeLayout(false);
        }

    }
}
