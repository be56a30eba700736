/*
 * A WinForms dialog in an Outlook add-in lets the user look up leads by company name or unique ID,
 * shows each match as a row with a radio button, and on Send mails a rebuilt copy of the open
 * message and stores an email-history record for the chosen lead. Searching flows from the button
 * handler through an Autofac-resolved ILead call into FillTable, which rebuilds the result grid
 * and the parallel leadInfoList. Sending runs SendEmail first, because SendEmail fills
 * recipientEmailAddress and tempEmailHistory, which the IEmail insert then reads. Both remote
 * calls use the token that the constructor loads once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using VIBlend.WinForms.Controls;
using Microsoft.Office.Interop.Outlook;
using BusinessObjects;
using Autofac;
using WinCustomHelper;
using System.Runtime.InteropServices;
using System.IO;
using WinCustomRepository.Interfaces;

namespace BrariVex
{
    /// <summary>
    /// One instance holds one popup session; the fields below carry state from search to send.
    /// </summary>
    public class LeadSearchPopupPanel : Form
    {
        /// <summary>
        /// Loaded once in the constructor; its Token is sent with both the lead search and the
        /// history insert.
        /// </summary>
        private LocalStorage localStorage;
        /// <summary>
        /// Holds one entry per result row, in result order, linking that row's radio button to its
        /// RecordID and ContactID; FillTable clears it together with the grid.
        /// </summary>
        private readonly List<LeadInfo> leadInfoList;
        /// <summary>
        /// Written by SendEmail as the "; "-joined To addresses of the sent copy, and read when the
        /// history record is built.
        /// </summary>
        private string recipientEmailAddress;
        /// <summary>
        /// Carries the sent copy's EntryID and send time from SendEmail into the history insert; it
        /// is set to null after a successful save, just after the form is closed.
        /// </summary>
        private EmailHistory tempEmailHistory;

        public LeadSearchPopupPanel()
        {
            // Must run before EmptyTable, which touches ResponsetableLayoutPanel created here.
            InitializeComponent();
            // The grid is empty at this point, so the "No Record" placeholder is shown.
            EmptyTable();
            leadInfoList = new List<LeadInfo>();
            // A failed credential read falls back to a fresh LocalStorage, so later Token reads do
            // not hit a null field.
            localStorage = GetLocalStorage();
            tempEmailHistory = new EmailHistory();
        }

        LocalStorage GetLocalStorage()
        {
            var response = WinCustomHelper.CustomCredentails.readCredentails();
            if (response.isSuccess) return response.Result;
            return new LocalStorage();
        }

        /// <summary>
        /// Rebuilds the grid as a single placeholder cell, but only when TableHasData finds no
        /// label with visible text. Because the placeholder is itself such a label, a second call
        /// does nothing; FillTable clears the controls first so that the check passes.
        /// </summary>
        void EmptyTable()
        {
            if (!TableHasData(ResponsetableLayoutPanel))
            {
                ResponsetableLayoutPanel.Controls.Clear();
                ResponsetableLayoutPanel.RowStyles.Clear();
                ResponsetableLayoutPanel.ColumnStyles.Clear();
                ResponsetableLayoutPanel.AutoScroll = false;
                Label noRecordLabel = new Label
                {
                    Text = "No Record",
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter
                };

                // One row and one column, each at 100%, so the label fills the panel and its text
                // sits centered.
                ResponsetableLayoutPanel.Controls.Add(noRecordLabel, 0, 0);
                ResponsetableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            }
        }
        /// <summary>
        /// Resolves ILead from a child lifetime scope that is disposed only after the awaited
        /// search returns. The token is passed both as an argument and as access_token in the
        /// request body.
        /// </summary>
        async Task<ValidationResponse<List<LeadDataModel>>> LeadResponseAsync(string fieldID, string fieldValue)
        {
            using (var scope = (Globals.ThisAddIn.Container as ILifetimeScope).BeginLifetimeScope())
            {
                var leadRepo = scope.Resolve<ILead>();
                var response = await leadRepo.SearchRecord(localStorage.Token, new RecordSearch
                {
                    Field = fieldID,
                    FieldVal = fieldValue,
                    access_token = localStorage.Token
                }).ConfigureAwait(false);

                return response;
            }
        }

        /// <summary>
        /// Returns at once: SearchAndFillTableAsync is async void, so it runs on without being
        /// awaited here.
        /// </summary>
        void SearchButton_ClickAsync(object sender, EventArgs e)
        {
            string companyName = CompnayNameTextBox.Text;
            string uniqueID = UniqueIdTextBox.Text;
            if (IsValidSearchInput(companyName, uniqueID))
            {
                SearchAndFillTableAsync(companyName, uniqueID);
            }
            else
            {
                MsgBox("Please enter a company name or uniqueID before clicking search.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        bool IsValidSearchInput(string companyName, string uniqueID)
        {
            // Valid when at least one box is non-empty; whitespace counts as input, so " " with an
            // empty ID passes.
            return !(string.IsNullOrEmpty(companyName) && string.IsNullOrEmpty(uniqueID));
        }


        async void SearchAndFillTableAsync(string companyName, string uniqueID)
        {
            string fieldID;
            string fieldValue;

            // When both boxes are filled, the unique ID wins and the company name is ignored. For
            // example, "X" and "7" searches User_Field_23 for "7".
            if (!string.IsNullOrEmpty(companyName) && !string.IsNullOrEmpty(uniqueID))
            {
                fieldID = "User_Field_23";
                fieldValue = uniqueID;
            }
            else
            {
                // Coming from the search handler, exactly one box is non-empty here, and that box
                // selects both the field and the value.
                fieldID = !string.IsNullOrEmpty(companyName) ? "Company" : "User_Field_23";
                fieldValue = !string.IsNullOrEmpty(companyName) ? companyName : uniqueID;
            }

            // No ConfigureAwait(false) on this await, so FillTable resumes on the UI thread even
            // though LeadResponseAsync continues off it.
            var response = await LeadResponseAsync(fieldID, fieldValue); 
            FillTable(response);
        }


        /// <summary>
        /// Clears leadInfoList along with the controls, so no entry keeps a radio button that was
        /// removed from the grid.
        /// </summary>
        private void FillTable(ValidationResponse<List<LeadDataModel>> response)
        {
            ResponsetableLayoutPanel.Controls.Clear();
            leadInfoList.Clear();

            // A null or empty result shows the placeholder. The error box appears only when
            // isSuccess is false, so a successful search with no matches just shows "No Record".
            if (response.Result == null || response.Result.Count == 0)
            {
                EmptyTable();
                if (!response.isSuccess)
                    MsgBox("Please try again.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                ResponsetableLayoutPanel.Controls.Clear();
                ResponsetableLayoutPanel.RowStyles.Clear();
                ResponsetableLayoutPanel.ColumnStyles.Clear();
                // A scrollbar appears only above 8 rows; for example, 9 results scroll and 8 do
                // not.
                ResponsetableLayoutPanel.AutoScroll = response.Result.Count > 8;
                // Six styles, 7.8 + 5 × 18.4 = 99.8 percent, matching the six controls that
                // AddLeadInfoToTable adds for each lead, in the same order.
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 7.8f)); // RadioButton column
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.4f)); // UniqueID column
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.4f)); // FirstName column
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.4f)); // Last Name column
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.4f)); // Company Name column
                ResponsetableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18.4f)); // Email column
                ResponsetableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                foreach (LeadDataModel lead in response.Result)
                {
                    AddLeadInfoToTable(lead);
                }
            }

        }

        private void AddLeadInfoToTable(LeadDataModel lead)
        {
            // All result radio buttons share the grid as their container, so WinForms lets at most
            // one stay checked.
            RadioButton radioButton = new RadioButton
            {
                Text = "", // No text, only radio button
                TextAlign = ContentAlignment.MiddleCenter,
            };
            // These six Add calls must keep the column order set in FillTable and in the header
            // labels.
            ResponsetableLayoutPanel.Controls.Add(radioButton);
            ResponsetableLayoutPanel.Controls.Add(new Label { Text = lead.User_Field_23.ToString(), TextAlign = ContentAlignment.MiddleCenter });
            ResponsetableLayoutPanel.Controls.Add(new Label { Text = lead.FirstName.ToString(), TextAlign = ContentAlignment.MiddleCenter });
            ResponsetableLayoutPanel.Controls.Add(new Label { Text = lead.LastName.ToString(), TextAlign = ContentAlignment.MiddleCenter });
            ResponsetableLayoutPanel.Controls.Add(new Label { Text = lead.Company, TextAlign = ContentAlignment.MiddleCenter });
            ResponsetableLayoutPanel.Controls.Add(new Label { Text = lead.Email, TextAlign = ContentAlignment.MiddleCenter });
            // Keeping the radio button itself lets Send find the chosen row by its Checked state.
            LeadInfo leadInfo = new LeadInfo
            {
                RadioButton = radioButton,
                RecordID = lead.RecordID,
                ContactID = lead.ContactID
            };
            leadInfoList.Add(leadInfo);
        }

        void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// On Send, the handler finds the checked row, sends a copy through SendEmail, and then
        /// inserts the history record. On a successful save it closes the form and deletes the open
        /// item. COM and other exceptions are shown in a message box instead of propagating.
        /// </summary>
        async void SendButton_ClickAsync(object sender, EventArgs e)
        {
            try
            {
                var currentInspector = ThisAddIn.Application.ActiveInspector();
                // The as cast yields null when the inspector's item is not a MailItem.
                Microsoft.Office.Interop.Outlook.MailItem outlookMail = currentInspector.CurrentItem as Microsoft.Office.Interop.Outlook.MailItem;
                // Find returns the first checked entry; radio exclusivity means there is at most
                // one.
                var selectedLead = leadInfoList.Find(lead => lead.RadioButton.Checked);
                if (selectedLead != null)
                {
                    int recordID = selectedLead.RecordID;
                    int contactID = selectedLead.ContactID;
                    // History is stored only after the copy was sent; on failure SendEmail has
                    // already shown its own message, and this branch adds "Please try again."
                    if (SendEmail(outlookMail))
                    {

                        using (var scope = (Globals.ThisAddIn.Container as ILifetimeScope).BeginLifetimeScope())
                        {
                            var emailRepo = scope.Resolve<IEmail>();
                            // Date sent, external ID and To addresses come from the state
                            // SendEmail left behind, not from outlookMail.
                            var response = await emailRepo.Insert(localStorage.Token, new EmailHistory()
                            {
                                rECDNOField = recordID,
                                contactIDField = contactID,
                                dateSentField = tempEmailHistory.dateSentField,
                                toAddressField = recipientEmailAddress,
                                ccField = outlookMail.CC,
                                bCCField = outlookMail.BCC,
                                fromAddressField = outlookMail.SendUsingAccount?.SmtpAddress ?? ThisAddIn.Application.Session.CurrentUser.Address,
                                subjectField = outlookMail.Subject,
                                messageField = outlookMail.HTMLBody.Trim().Length > 0 ? outlookMail.HTMLBody : outlookMail.Body,
                                externalEmailIdField = tempEmailHistory.externalEmailIdField,
                                externalEmailTypeField = "OutlookPlugin"
                            });

                            if (response.isSuccess)
                            {
                                // The form closes before the message and the delete; outlookMail
                                // is still a live reference at that point.
                                Close();
                                tempEmailHistory = null;
                                MsgBox("Email is saved and sent successfully", MessageBoxButtons.OK, MessageBoxIcon.None);
                                // The open item is deleted only after the history insert succeeds.
                                // If the save fails, it stays, even though the copy was already
                                // sent.
                                outlookMail.Delete();
                            }
                            else
                            {
                                MsgBox("Email is not saved", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        MsgBox("Please try again.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MsgBox("Please select a row before clicking Send.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (COMException comException)
            {
                MsgBox("COMException: " + comException.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MsgBox("Exception: " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a new MailItem from a separate Application instance. It copies the To recipients,
        /// CC, BCC, sending account, subject, bodies and attachments, then saves, records the
        /// EntryID, sends, and records the send time. Save must come before EntryID is read,
        /// because an Outlook item gets its EntryID when first saved.
        /// </summary>
        bool SendEmail(MailItem mailItem)
        {
            try
            {
                // Each attachment of the open item is saved into this folder and added from there.
                string outlookTempPath = GetOutlookTemporaryAttachmentPath();
                Microsoft.Office.Interop.Outlook.MailItem outlookMail = new Microsoft.Office.Interop.Outlook.Application().CreateItem(OlItemType.olMailItem);

                // Every To recipient becomes a To address of the copy, and the addresses are kept
                // for the history record.
                foreach (Recipient recipient in mailItem.Recipients)
                    if (recipient.Type == (int)OlMailRecipientType.olTo)
                        outlookMail.Recipients.Add(recipient.Address).Resolve();
                // For example, To recipients A and B give "A; B".
                recipientEmailAddress = string.Join("; ", outlookMail.Recipients.Cast<Recipient>().Select(r => r.Address));
                // Preserve existing CC and BCC recipients
                outlookMail.CC = string.IsNullOrEmpty(mailItem.CC) ? "" : mailItem.CC;
                outlookMail.BCC = string.IsNullOrEmpty(mailItem.BCC) ? "" : mailItem.BCC;
                if (mailItem.SendUsingAccount != null)
                    outlookMail.SendUsingAccount = mailItem.SendUsingAccount;

                outlookMail.Subject = mailItem.Subject;
                // The plain body is set first; HTMLBody then overrides it only when the original's
                // HTML is non-blank after trimming.
                outlookMail.Body = mailItem.Body;
                if (mailItem.HTMLBody.Trim().Length > 0)
                    outlookMail.HTMLBody = mailItem.HTMLBody;
                // Add attachments
                if (mailItem.Attachments.Count > 0)
                {
                    foreach (Attachment attachment in mailItem.Attachments)
                    {
                        // Each attachment is written to disk under its own FileName before being
                        // attached to the copy.
                        string tempFilePath = Path.Combine(outlookTempPath, attachment.FileName);
                        attachment.SaveAsFile(tempFilePath);
                        outlookMail.Attachments.Add(tempFilePath, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                    }
                }
                outlookMail.Save();
                tempEmailHistory.externalEmailIdField = outlookMail.EntryID;
                outlookMail.Send();
                // Month/day/year with 24-hour time, formatted with the invariant culture so the
                // user's locale does not change the text.
                tempEmailHistory.dateSentField = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch (System.Exception ex)
            {
                // Any failure is reported here and returned as false, so the caller skips the
                // history insert.
                MsgBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Starts from LocalApplicationData on Win32NT, Unix and MacOSX (otherwise an empty string)
        /// and appends a platform-specific Outlook temp folder. It returns that folder's most
        /// recently written subdirectory. If the folder is missing or has no subdirectories, it
        /// shows a message and returns the unrefined path; on any other platform, that path is the
        /// empty string.
        /// </summary>
        string GetOutlookTemporaryAttachmentPath()
        {
            string basePath = Environment.OSVersion.Platform == PlatformID.Win32NT ?
                                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) :
                                Environment.OSVersion.Platform == PlatformID.Unix ?
                                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) :
                                Environment.OSVersion.Platform == PlatformID.MacOSX ? Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) :
                                "";
            string tempPath = string.Empty;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                tempPath = Path.Combine(basePath, "Microsoft", "Windows", "INetCache", "Content.Outlook");
            }
            else if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
            {
                tempPath = Path.Combine(basePath, "Microsoft", "Outlook", "TemporaryItems", "Outlook Temp");
            }
            if (Directory.Exists(tempPath))
            {
                // Newest first by LastWriteTime; for two folders last written at times 1 and 2,
                // the one at 2 is chosen.
                List<DirectoryInfo> subdirectories = new DirectoryInfo(tempPath).GetDirectories().OrderByDescending(d => d.LastWriteTime).ToList();
                if (subdirectories.Count > 0)
                {
                    tempPath = subdirectories.First().FullName; // Select the most recently written subdirectory
                }
                else
                {
                    MsgBox("No subdirectories found in the Outlook Temporary Attachment Path.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MsgBox("Outlook Temporary Attachment Path not found.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return tempPath;
        }

        /// <summary>
        /// Only labels count, and radio buttons are ignored. Result rows contain labels too, so
        /// this is true both with the placeholder and after a fill.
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

        protected void MsgBox(string message, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Error)
        {
            // Every message uses this fixed caption; the buttons and icon default to OK and Error.
            MessageBox.Show(message, "RalvoNex Outlook plug-in", buttons, icon);
        }

        /// <summary>
        /// Returns the address of the first recipient of any type, without a To check, and releases
        /// that recipient and the Recipients collection through Marshal.ReleaseComObject. It
        /// returns null for a null item or an item with no recipients.
        /// </summary>
        public static string GetFirstRecipientAddress(Microsoft.Office.Interop.Outlook.MailItem mailItem)
        {
            if (mailItem != null)
            {
                Microsoft.Office.Interop.Outlook.Recipients recipients = mailItem.Recipients;
                try
                {
                    foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in recipients)
                    {
                        string email = recipient.Address;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(recipient);
                        return email; // Return the first recipient's email
                    }
                }
                finally
                {
                    // Release the Recipients collection
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(recipients);
                }
            }
            return null; // Return null if the MailItem or recipients are not found
        }

        /// <summary>
        /// InitializeComponent here never assigns this, so Dispose goes straight to base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; sizes and texts come from the resource file through ApplyResources.
        /// tableLayoutPanel1 stacks the search bar, header labels, result grid and Send/Cancel
        /// buttons in rows 0 to 3, and the header columns follow the order FillTable uses.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LeadSearchPopupPanel));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SendButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.UniqueIdTextBox = new System.Windows.Forms.TextBox();
            this.UniqueIdLable = new System.Windows.Forms.Label();
            this.CompanyNameLable = new System.Windows.Forms.Label();
            this.CompnayNameTextBox = new System.Windows.Forms.TextBox();
            this.SearchButton = new System.Windows.Forms.Button();
            this.LabletableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.EmailIDlabel = new System.Windows.Forms.Label();
            this.Selectlabel = new System.Windows.Forms.Label();
            this.UniqueIDlabel = new System.Windows.Forms.Label();
            this.CompanyNamelabel2 = new System.Windows.Forms.Label();
            this.LastNamelabel = new System.Windows.Forms.Label();
            this.FirstNamelabel = new System.Windows.Forms.Label();
            this.ResponsetableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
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
            this.tableLayoutPanel4.Controls.Add(this.SendButton, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // SendButton
            // 
            resources.ApplyResources(this.SendButton, "SendButton");
            this.SendButton.Name = "SendButton";
            this.SendButton.UseVisualStyleBackColor = true;
            this.SendButton.Click += new System.EventHandler(this.SendButton_ClickAsync);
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
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_ClickAsync);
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
            // LeadSearchPopupPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LeadSearchPopupPanel";
            this.ShowIcon = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.LabletableLayoutPanel.ResumeLayout(false);
            this.LabletableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label UniqueIdLable;
        private System.Windows.Forms.Label CompanyNameLable;
        private System.Windows.Forms.TextBox CompnayNameTextBox;
        private System.Windows.Forms.TextBox UniqueIdTextBox;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.TableLayoutPanel LabletableLayoutPanel;
        private System.Windows.Forms.Label FirstNamelabel;
        private System.Windows.Forms.Label LastNamelabel;
        private System.Windows.Forms.Label Selectlabel;
        private System.Windows.Forms.Label CompanyNamelabel2;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// The new modifier hides Form.CancelButton, so this field does not set the form's cancel
        /// button, and Escape is not tied to it.
        /// </summary>
        private new System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button SendButton;
        /// <summary>
        /// Only resources are applied in the designer; EmptyTable and FillTable rebuild its rows,
        /// columns and controls at run time.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel ResponsetableLayoutPanel;
        private System.Windows.Forms.Label UniqueIDlabel;
        private System.Windows.Forms.Label EmailIDlabel;
    }
}
