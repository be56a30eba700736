/*
 * A Windows Forms dialog that finds lead records in a remote service and saves the Outlook mail
 * item selected in the active explorer against one of them. A search turns the company name or
 * unique ID into one field and value pair, resolves ILead from a new Autofac lifetime scope on the
 * add-in container, and sends it with the stored token. The results table is then rebuilt with one
 * radio button per lead, and leadInfoList links each button to that lead's record and contact IDs.
 * Save reads the checked entry, builds an EmailHistory from the mail item and inserts it through
 * IEmail with the same token.
 */
using System;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using BusinessObjects;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WinCustomHelper;
using Autofac;
using WinCustomRepository.Interfaces;
using System.Threading.Tasks;
using WinCustomRepository;

using System.Drawing;

namespace BrariVex
{
    public class PopupPanelForSaveEmail : Form
    {
        /// <summary>
        /// Read once in the constructor; its Token is sent with every search and every save.
        /// </summary>
        LocalStorage localStorage;
        /// <summary>
        /// Rebuilt by FillTable on each search; Save looks here for the lead whose radio button is
        /// checked.
        /// </summary>
        private readonly List<LeadInfo> leadInfoList;
        string entryIdBeforeSending;

        EmailHistory tempEmailHistory;

        public TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel4;
        private Button CancelButton;
        private Button SaveButton;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox UniqueIdTextBox;
        private Label UniqueIdLable;
        private Label CompanyNameLable;
        private TextBox CompnayNameTextBox;
        private Button SearchButton;
        private TableLayoutPanel LabletableLayoutPanel;
        private Label EmailIDlabel;
        private Label Selectlabel;
        private Label UniqueIDlabel;
        private Label CompanyNamelabel2;
        private Label LastNamelabel;
        private Label FirstNamelabel;
        private TableLayoutPanel ResponsetableLayoutPanel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because EmptyTable works on ResponsetableLayoutPanel,
        /// which it creates; the new panel has no labels, so the "No Record" placeholder is shown
        /// at once.
        /// </summary>
        public PopupPanelForSaveEmail()
        {
            InitializeComponent();
            EmptyTable();

            leadInfoList = new List<LeadInfo>();
            localStorage = GetLocalStorage();
            tempEmailHistory = new EmailHistory();
        }
        private LocalStorage GetLocalStorage()
        {
            // A failed credential read falls back to a new LocalStorage, so later code reads that
            // object's Token instead of dereferencing null.
            ValidationResponse<LocalStorage> response = CustomCredentails.readCredentails();
            return response.isSuccess ? response.Result : new LocalStorage();
        }


        /// <summary>
        /// Swaps the panel's content for one full-size "No Record" cell, but only when TableHasData
        /// finds no label with text. The placeholder is itself such a label, so a second call
        /// leaves the panel unchanged. FillTable clears the controls before calling this, so the
        /// check passes there.
        /// </summary>
        private void EmptyTable()
        {
            if (!TableHasData(ResponsetableLayoutPanel))
            {
                ResponsetableLayoutPanel.Controls.Clear();
                ResponsetableLayoutPanel.RowStyles.Clear();
                ResponsetableLayoutPanel.ColumnStyles.Clear();
                ResponsetableLayoutPanel.AutoScroll = false;
                Label noRecordsLabel = new Label
                {
                    Text = "No Record",
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter
                };
                ResponsetableLayoutPanel.Controls.Add(noRecordsLabel, 0, 0);
                ResponsetableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F)); // Set row style
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F)); // Set column style
            }

        }

        private async Task<ValidationResponse<List<LeadDataModel>>> LeadResponseAsync(string fieldID, string fieldValue)
        {
            // Each search opens its own lifetime scope, so the resolved ILead is released when the
            // response returns.
            using (var container = ((ILifetimeScope)Globals.ThisAddIn.Container).BeginLifetimeScope())
            {
                ILead localLeadObj = container.Resolve<ILead>();
                var leadSelectionCriteria = new RecordSearch
                {
                    Field = fieldID,
                    FieldVal = fieldValue,
                    access_token = localStorage.Token,
                };

                // ConfigureAwait(false) only affects this method's continuation. The caller's own
                // await still captures the UI context, so FillTable touches the controls on the UI
                // thread.
                ValidationResponse<List<LeadDataModel>> response = await localLeadObj.SearchRecord(localStorage.Token, leadSelectionCriteria).ConfigureAwait(false);
                return response;
            }
        }



        /// <summary>
        /// Only checks that at least one box is non-empty. A whitespace-only entry passes the check
        /// and is sent as the search value.
        /// </summary>
        private void SearchButton_ClickAsync(object sender, EventArgs e)
        {
            string companyName = CompnayNameTextBox.Text;
            string uniqueID = UniqueIdTextBox.Text;
            if (IsValidSearchInput(companyName, uniqueID))
            {
                SearchAndFillTableAsync(companyName, uniqueID);
            }
            else
            {
                MsgBox("Please enter a company name or uniqueID before clicking search.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private bool IsValidSearchInput(string companyName, string uniqueID)
        {
            return !string.IsNullOrEmpty(companyName) || !string.IsNullOrEmpty(uniqueID);
        }

        /// <summary>
        /// The service takes one criterion, so the unique ID wins when both boxes are filled. For
        /// example, company "Acme" with ID "42" searches User_Field_23 for "42", while "Acme" alone
        /// searches Company for "Acme".
        /// </summary>
        private async void SearchAndFillTableAsync(string companyName, string uniqueID)
        {
            string fieldID;
            string fieldValue;

            if (!string.IsNullOrEmpty(companyName) && !string.IsNullOrEmpty(uniqueID))
            {
                fieldID = "User_Field_23";
                fieldValue = uniqueID;
            }
            else
            {
                fieldID = !string.IsNullOrEmpty(companyName) ? "Company" : "User_Field_23";
                fieldValue = !string.IsNullOrEmpty(companyName) ? companyName : uniqueID;
            }

            ValidationResponse<List<LeadDataModel>> response = await LeadResponseAsync(fieldID, fieldValue);
            FillTable(response);
        }

        /// <summary>
        /// A null or empty result shows the placeholder. The "Please try again" message appears
        /// only when the call failed, so a successful search with no matches just shows "No
        /// Record".
        /// </summary>
        private void FillTable(ValidationResponse<List<LeadDataModel>> response)
        {
            ResponsetableLayoutPanel.Controls.Clear();
            // The list is rebuilt alongside the rows, so each LeadInfo stays linked to the radio
            // button shown on its row, and a search without rows leaves no lead to select.
            leadInfoList.Clear();

            if (response.Result == null || response.Result.Count == 0)
            {
                EmptyTable();
                if (!response.isSuccess)
                    MsgBox("Please try again.");
            }

            else
            {
                ResponsetableLayoutPanel.Controls.Clear();
                ResponsetableLayoutPanel.RowStyles.Clear();
                ResponsetableLayoutPanel.ColumnStyles.Clear();

                // Check if the number of rows exceeds 8
                ResponsetableLayoutPanel.AutoScroll = response.Result.Count > 8;

                // The six widths add up to 99.8 percent: a narrow first column for the radio
                // button, then five equal columns matching the header labels' order.
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 7.8F)); // Set column style
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.4F)); // Set column style
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.4F)); // Set column style
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.4F)); // Set column style
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.4F)); // Set column style
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.4F)); // Set column style
                ResponsetableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                foreach (LeadDataModel lead in response.Result)
                {
                    AddLeadInfoToTable(lead);

                }
            }
        }
        /// <summary>
        /// Adds six controls per lead in the header order: select, unique ID, first name, last
        /// name, company, email. All radio buttons share this panel, so WinForms makes them one
        /// group and checking one unchecks the others.
        /// </summary>
        private void AddLeadInfoToTable(LeadDataModel lead)
        {
            RadioButton radioButton = new RadioButton
            {
                Text = "",
                TextAlign = ContentAlignment.MiddleCenter,
            };
            ResponsetableLayoutPanel.Controls.Add(radioButton);
            ResponsetableLayoutPanel.Controls.Add(new Label { Text = lead.User_Field_23.ToString(), TextAlign = ContentAlignment.MiddleCenter });
            ResponsetableLayoutPanel.Controls.Add(new Label { Text = lead.FirstName.ToString(), TextAlign = ContentAlignment.MiddleCenter });
            ResponsetableLayoutPanel.Controls.Add(new Label { Text = lead.LastName.ToString(), TextAlign = ContentAlignment.MiddleCenter });
            ResponsetableLayoutPanel.Controls.Add(new Label { Text = lead.Company, TextAlign = ContentAlignment.MiddleCenter });
            ResponsetableLayoutPanel.Controls.Add(new Label { Text = lead.Email, TextAlign = ContentAlignment.MiddleCenter });

            // Keeps the RadioButton instance itself, which is how Save maps the checked row back
            // to its record and contact IDs.
            LeadInfo leadInfo = new LeadInfo
            {
                RadioButton = radioButton,
                RecordID = lead.RecordID,
                ContactID = lead.ContactID,
            };

            leadInfoList.Add(leadInfo);
        }


        /// <summary>
        /// Returns true at the first label whose text is not blank and ignores every other control
        /// type, so a table holding only radio buttons counts as empty.
        /// </summary>
        private bool TableHasData(TableLayoutPanel tableLayoutPanel)
        {
            foreach (Control control in tableLayoutPanel.Controls)
            {
                if (control is Label label)
                {
                    if (!string.IsNullOrWhiteSpace(label.Text))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Every message uses the same caption; when no other values are given, it shows an OK
        /// button and an error icon.
        /// </summary>
        protected void MsgBox(string message, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Error)
        {
            MessageBox.Show(message, "RalvoNex Outlook plug-in", buttons, icon);
        }

        /// <summary>
        /// Works only on the first selected item, since Outlook collections are indexed from 1.
        /// When nothing is selected, or that item is not a mail item with a sender, the handler
        /// returns without any message.
        /// </summary>
        private async void SaveButton_Click(object sender, EventArgs e)
        {

            try
            {
                Outlook.Explorer explorer = ThisAddIn.Application.ActiveExplorer();
                Outlook.Selection selection = explorer.Selection;

                if (selection.Count > 0)
                {
                    if (selection[1] is Outlook.MailItem mailItem && mailItem.Sender != null)
                    {
                        // Find returns the first lead whose button is checked, or null when no row
                        // is selected.
                        LeadInfo selectedLead = leadInfoList.Find(lead => lead.RadioButton.Checked);

                        if (selectedLead != null)
                        {
                            // Requires a non-empty To line and plain-text body before anything is
                            // sent to the service.
                            if (!string.IsNullOrEmpty(mailItem.To) && !string.IsNullOrEmpty(mailItem.Body))
                            {
                                Int32 recordID = selectedLead.RecordID;
                                Int32 contactID = selectedLead.ContactID;
                                using (var container = ((ILifetimeScope)Globals.ThisAddIn.Container).BeginLifetimeScope())
                                {
                                    IEmail iEmailInterface = container.Resolve<IEmail>();
                                    // SentOn is written as month/day/year hour:minute:second with
                                    // no zero padding, so a sent time of 9:05:03 becomes "9:5:3".
                                    // The message stores the HTML body when it is non-blank after
                                    // trimming, and the plain body otherwise. The Outlook EntryID
                                    // is stored as the external email ID.
                                    ValidationResponse<string> iSaveEmailResponse = await iEmailInterface.Insert(localStorage.Token, new EmailHistory()
                                    {
                                        rECDNOField = recordID,
                                        contactIDField = contactID,
                                        dateSentField = mailItem.SentOn.Month.ToString()
                                            + "/"
                                            + mailItem.SentOn.Day.ToString()
                                            + "/"
                                            + mailItem.SentOn.Year.ToString() + " "
                                            + mailItem.SentOn.Hour.ToString() + ":"
                                            + mailItem.SentOn.Minute.ToString() + ":"
                                            + mailItem.SentOn.Second.ToString(),

                                        toAddressField = mailItem.To,
                                        ccField = mailItem.CC,
                                        bCCField = mailItem.BCC,
                                        fromAddressField = mailItem.SenderEmailAddress,
                                        subjectField = mailItem.Subject,
                                        messageField = (mailItem.HTMLBody.Trim().Length > 0 ? mailItem.HTMLBody : mailItem.Body),
                                        externalEmailIdField = mailItem.EntryID,
                                        externalEmailTypeField = "OutlookPlugin",
                                    });

                                    if (iSaveEmailResponse.isSuccess)
                                    {
                                        // Both sides are trimmed and upper-cased, so a reply such
                                        // as "alreadyexists " still matches. Either success
                                        // message then disposes the dialog.
                                        if (iSaveEmailResponse.Result.ToUpper().Trim() == ("AlreadyExists".Trim()).ToUpper())
                                        {
                                            MsgBox("Email was saved.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            Dispose();
                                        }
                                        else
                                        {
                                            MsgBox("Email successfully saved to RalvoNex.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            Dispose();
                                        }

                                    }
                                    else
                                    {
                                        // On a failed insert the dialog stays open, keeping the
                                        // search results and selected row so the user can retry.
                                        MsgBox("Please try again.");
                                    }

                                }
                            }
                            else
                            {
                                // After this message the dialog is disposed, so the user has to
                                // reopen it.
                                MsgBox("Email must include a recipient, sender, and content to be sent.");
                                Dispose();
                            }

                        }
                        else
                        {

                            MsgBox("Please select a row before clicking Send.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }

                    }

                }

            }
            catch (COMException ex)
            {
                // Errors from the Outlook object model are reported separately, with their own
                // prefix, from all other exceptions.
                MsgBox("COMException: " + ex.Message);
            }
            catch (Exception ex)
            {
                MsgBox("Exception: " + ex.Message);
            }

        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Cancel just closes the dialog; nothing is sent.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base Form disposes its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resource file. Layout is suspended while
        /// the children are added, and the outer table stacks the search row, header labels,
        /// results panel and buttons in rows 0 to 3.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupPanelForSaveEmail));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.CancelButton = new Button();
            this.SaveButton = new Button();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.UniqueIdTextBox = new TextBox();
            this.UniqueIdLable = new Label();
            this.CompanyNameLable = new Label();
            this.CompnayNameTextBox = new TextBox();
            this.SearchButton = new Button();
            this.LabletableLayoutPanel = new TableLayoutPanel();
            this.EmailIDlabel = new Label();
            this.Selectlabel = new Label();
            this.UniqueIDlabel = new Label();
            this.CompanyNamelabel2 = new Label();
            this.LastNamelabel = new Label();
            this.FirstNamelabel = new Label();
            this.ResponsetableLayoutPanel = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.LabletableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabletableLayoutPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ResponsetableLayoutPanel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.CancelButton, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.SaveButton, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // SaveButton
            // 
            resources.ApplyResources(this.SaveButton, "SaveButton");
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new EventHandler(this.SaveButton_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.UniqueIdTextBox, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.UniqueIdLable, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.CompanyNameLable, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.CompnayNameTextBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.SearchButton, 4, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // UniqueIdTextBox
            // 
            resources.ApplyResources(this.UniqueIdTextBox, "UniqueIdTextBox");
            this.UniqueIdTextBox.Name = "UniqueIdTextBox";
            // 
            // UniqueIdLable
            // 
            resources.ApplyResources(this.UniqueIdLable, "UniqueIdLable");
            this.UniqueIdLable.Name = "UniqueIdLable";
            // 
            // CompanyNameLable
            // 
            resources.ApplyResources(this.CompanyNameLable, "CompanyNameLable");
            this.CompanyNameLable.Name = "CompanyNameLable";
            // 
            // CompnayNameTextBox
            // 
            resources.ApplyResources(this.CompnayNameTextBox, "CompnayNameTextBox");
            this.CompnayNameTextBox.Name = "CompnayNameTextBox";
            // 
            // SearchButton
            // 
            resources.ApplyResources(this.SearchButton, "SearchButton");
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new EventHandler(this.SearchButton_ClickAsync);
            // 
            // LabletableLayoutPanel
            // 
            resources.ApplyResources(this.LabletableLayoutPanel, "LabletableLayoutPanel");
            this.LabletableLayoutPanel.Controls.Add(this.EmailIDlabel, 5, 0);
            this.LabletableLayoutPanel.Controls.Add(this.Selectlabel, 0, 0);
            this.LabletableLayoutPanel.Controls.Add(this.UniqueIDlabel, 1, 0);
            this.LabletableLayoutPanel.Controls.Add(this.CompanyNamelabel2, 4, 0);
            this.LabletableLayoutPanel.Controls.Add(this.LastNamelabel, 3, 0);
            this.LabletableLayoutPanel.Controls.Add(this.FirstNamelabel, 2, 0);
            this.LabletableLayoutPanel.Name = "LabletableLayoutPanel";
            // 
            // EmailIDlabel
            // 
            resources.ApplyResources(this.EmailIDlabel, "EmailIDlabel");
            this.EmailIDlabel.Name = "EmailIDlabel";
            // 
            // Selectlabel
            // 
            resources.ApplyResources(this.Selectlabel, "Selectlabel");
            this.Selectlabel.Name = "Selectlabel";
            // 
            // UniqueIDlabel
            // 
            resources.ApplyResources(this.UniqueIDlabel, "UniqueIDlabel");
            this.UniqueIDlabel.Name = "UniqueIDlabel";
            // 
            // CompanyNamelabel2
            // 
            resources.ApplyResources(this.CompanyNamelabel2, "CompanyNamelabel2");
            this.CompanyNamelabel2.Name = "CompanyNamelabel2";
            // 
            // LastNamelabel
            // 
            resources.ApplyResources(this.LastNamelabel, "LastNamelabel");
            this.LastNamelabel.Name = "LastNamelabel";
            // 
            // FirstNamelabel
            // 
            resources.ApplyResources(this.FirstNamelabel, "FirstNamelabel");
            this.FirstNamelabel.Name = "FirstNamelabel";
            // 
            // ResponsetableLayoutPanel
            // 
            resources.ApplyResources(this.ResponsetableLayoutPanel, "ResponsetableLayoutPanel");
            this.ResponsetableLayoutPanel.Name = "ResponsetableLayoutPanel";
            // 
            // PopupPanelForSaveEmail
            // 
            this.BackColor = SystemColors.ButtonHighlight;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupPanelForSaveEmail";
            this.ShowIcon = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.LabletableLayoutPanel.ResumeLayout(false);
            this.LabletableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
