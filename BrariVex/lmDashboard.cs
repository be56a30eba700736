/*
 * Shows, in a task pane, the CRM contact that matches the mail item selected in the Outlook
 * explorer, and lets the user add or update that contact and save the mail to it.
 * initializeDashboard or reloadExtension hands the first selected MailItem to loadMailItemContent.
 * That method searches leads by the correspondent's address, fills the form through loadRecordData
 * or loadDefaultRecordData, and then starts the email history, lead nurturing, callbacks and notes
 * loaders for the same record. The shared record field decides whether a save inserts or updates.
 * Every API call sends localStorage.Token, so GetLocalStorage must succeed first. Failed responses
 * go through handleError, which on an expired token logs out and brings back the login pane.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autofac;
using BusinessObjects;
using BrariVex.Properties;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Outlook;
using VIBlend.Utilities;
using VIBlend.WinForms.Controls;
using WinCustomHelper;
using WinCustomRepository;
using WinCustomRepository.Interfaces;
using Exception = System.Exception;

namespace BrariVex
{
    public partial class lmDashboard : BasePanel
    {
        #region "Variables"

        /// <summary>
        /// Lead currently matched to the selected email. A null value, or a recordIDField of 0,
        /// means the contact is not yet in the CRM. saveRecordToCRM then inserts instead of
        /// updating, and cmdSaveEmail and cmdRecord save the contact before doing anything else.
        /// </summary>
        private LeadResponse record;
        /// <summary>
        /// Credentials read by GetLocalStorage. Its Token goes with every API call, and its LogonId
        /// and CompanyId build the attachment links in loadEmailHistory. It stays null until a
        /// successful read.
        /// </summary>
        LocalStorage localStorage;

        internal static lmPanel LoginPanel = null;

        /// <summary>
        /// Set to true when a session has already been ended, so that Logout(false) does not show
        /// the session-expired message again. Any successful API response or credential read resets
        /// it to false.
        /// </summary>
        bool isLoggedOut = false;
        #endregion

        #region "Functions"

        /// <summary>
        /// Any failure while building the designer controls is logged and passed to
        /// handleException, so the constructor itself does not throw.
        /// </summary>
        public lmDashboard()
        {
            try
            {
                InitializeComponent();
                // Starts every new instance in the logged-in state, so the first expired token in
                // this instance still gets its message.
                isLoggedOut = false;
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("lmDashboard constructor - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Click handler for cmdSaveEmail. It works on the first selected explorer item and does
        /// nothing unless that item is a MailItem with a sender. If the contact is not saved yet,
        /// it saves the form first, then inserts the mail into the email history under the saved
        /// record and contact ids.
        /// </summary>
        private async void btnSaveEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the live selection rather than the mail the form was loaded from, so a
                // selection change after loading sends the newly selected mail.
                Explorer explorer = ThisAddIn.Application.ActiveExplorer();
                Selection selection = explorer.Selection;

                // Outlook selections are 1-based, which is why the first item is read as
                // selection[1].
                if (selection.Count > 0)
                {

                    MailItem mailItem = selection[1] as MailItem;
                    if (mailItem != null && mailItem.Sender != null)
                    {
                        //Get or Update Record to get updated recordId and contactId
                        if (this.record == null || this.record.recordIDField == 0)
                        {
                            // A null result (failed validation) or a recordIDField that is not
                            // above 0 (failed API call) leaves record unusable, and the check
                            // below then skips the insert.
                            this.record = await saveRecordToCRM();
                        }

                        //Then go ahead with the normal flow if successfully saved
                        if (record != null && record.recordIDField > 0)
                        {
                            // A new Autofac lifetime scope is opened per operation. The resolved
                            // IEmail service lives only as long as this using block.
                            using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
                            {
                                //Resolve outlook search api
                                var emailapi = scope.Resolve<IEmail>();
                                // Paired with showLoading(false) after the response is handled.
                                // The else branch below also calls showLoading(false), because
                                // saveRecordToCRM may have turned the loader on and never turns it
                                // off.
                                showLoading(true);
                                //Setup request
                                var response = await emailapi.Insert(localStorage.Token, new EmailHistory
                                {
                                    rECDNOField = record.recordIDField,
                                    contactIDField = record.contactIDField,
                                    dateSentField = mailItem.SentOn.Month + "/" + mailItem.SentOn.Day + "/" + mailItem.SentOn.Year + " " + mailItem.SentOn.Hour + ":" + mailItem.SentOn.Minute + ":" + mailItem.SentOn.Second,
                                    toAddressField = mailItem.To,
                                    ccField = mailItem.CC,
                                    bCCField = mailItem.BCC,
                                    fromAddressField = mailItem.SenderEmailAddress,
                                    subjectField = mailItem.Subject,
                                    messageField = mailItem.HTMLBody.Trim().Length > 0 ? mailItem.HTMLBody : mailItem.Body,
                                    externalEmailIdField = mailItem.EntryID,
                                    externalEmailTypeField = "OutlookPlugin"
                                });
                                // dateSentField is built as month/day/year hour:minute:second
                                // without zero padding. For example, month 4, day 7 and 9:05:03
                                // give "4/7/<year> 9:5:3". The message body is the HTML body when
                                // it is non-blank after trimming, and the plain Body otherwise.
                                if (response.isSuccess)
                                {
                                    isLoggedOut = false;

                                    // The server's "AlreadyExists" result is compared after
                                    // trimming and upper-casing both sides, so " alreadyexists"
                                    // also matches. In that case the panels are not reloaded.
                                    if (response.Result.ToUpper().Trim() == "AlreadyExists".Trim().ToUpper())
                                    {
                                        MsgBox("Email was saved.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        MsgBox("Email successfully saved to RalvoNex.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        // Re-runs the whole load for the selected mail, so the
                                        // email history panel shows the mail just inserted.
                                        reloadExtension();
                                    }
                                }
                                else
                                {
                                    // handleError may log the user out. The loader is still turned
                                    // off on the next line either way.
                                    handleError(response);
                                }
                                showLoading(false);
                            }
                        }
                        else
                            showLoading(false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here, including COM errors from Outlook, are logged and shown through
                // handleException instead of escaping the async void handler.
                new Logger(GetType().ToString(), ex).Error("btnSaveEmail_Click - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Lets initializeDashboard marshal loadMailItemContent from a Task.Run worker onto the
        /// control's thread through Invoke.
        /// </summary>
        private delegate void loadMailItemContentCallback(MailItem mailItem);

        /// <summary>
        /// Fills the whole dashboard for one mail item. It searches leads by the address from
        /// GetEmailAddress, loads the matched record or defaults taken from the mail, then calls
        /// the four panel loaders with the same record. Because the loaders are async void, each
        /// Invoke returns at that loader's first await. The loader can therefore be hidden while
        /// panels are still waiting for their responses.
        /// </summary>
        async internal void loadMailItemContent(MailItem mailItem)
        {
            try
            {
                #region "Check localstorage"
                // localStorage can still be null here when the method is reached from
                // reloadExtension. A failed read has already logged out through GetLocalStorage,
                // so the method just stops.
                if (localStorage == null)
                {
                    //Read local settings
                    if (!GetLocalStorage())
                    {
                        return;
                    }
                }
                #endregion

                //set to From email address of incoming email
                txtEmail.Text = GetEmailAddress(mailItem);

                // One scope covers the lead search. The panel loaders open their own scopes.
                using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
                {
                    var leadApi = scope.Resolve<ILead>();
                    showLoadingCallback showLoadingInMethod = new showLoadingCallback(showLoading_local);
                    // showLoading_local is called through Invoke so that it runs on the control's
                    // thread even though this method can be reached from a worker task.
                    Invoke(showLoadingInMethod, new object[] { true });
                    // The search field name "Internet_Address" is sent together with the address
                    // shown in txtEmail, which was set just above.
                    var response = await leadApi.Search(localStorage.Token, new LeadSearch
                    {
                        field = "Internet_Address",
                        fldVal = txtEmail.Text
                    });
                    if (response.isSuccess)
                    {
                        isLoggedOut = false;
                        // The search reports "no match" as a success whose recordIDField is not
                        // above 0. record is then cleared, so later saves insert a new lead.
                        if (response.Result.recordIDField > 0)
                        {
                            record = response.Result;
                            loadRecordDataCallback loadRecordDataMethod = new loadRecordDataCallback(loadRecordData);
                            Invoke(loadRecordDataMethod, new object[] { record });
                        }
                        else
                        {
                            // Clearing record makes every panel loader take its empty path. The
                            // notes browser gets a blank page, and the list panels are replaced by
                            // empty tables.
                            record = null;
                            loadDefaultRecordDataCallback loadDefaultRecordDataMethod = new loadDefaultRecordDataCallback(loadDefaultRecordData);
                            Invoke(loadDefaultRecordDataMethod, new object[] { mailItem });
                        }
                        // One delegate variable is reused for all four loaders, which run in this
                        // order: email history, lead nurturing, callbacks, notes. All four receive
                        // the same record, including null.
                        loadRecordPanelCallback loadRecordPanelMethod = new loadRecordPanelCallback(loadEmailHistory);
                        Invoke(loadRecordPanelMethod, new object[] { record });
                        loadRecordPanelMethod = new loadRecordPanelCallback(loadLeadNurturing);
                        Invoke(loadRecordPanelMethod, new object[] { record });
                        loadRecordPanelMethod = new loadRecordPanelCallback(loadCallbacks);
                        Invoke(loadRecordPanelMethod, new object[] { record });
                        loadRecordPanelMethod = new loadRecordPanelCallback(loadNotes);
                        Invoke(loadRecordPanelMethod, new object[] { record });
                    }
                    else
                    {
                        // On a failed search the form keeps whatever it showed before.
                        handleError(response);
                    }
                    // Runs on both the success and the failure path, so the controls are enabled
                    // again. An exception skips it and goes to handleException.
                    Invoke(showLoadingInMethod, new object[] { false });

                }
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("loadMailItemContent - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Picks the address of the other party. If the current explorer folder name contains
        /// "sent" in any letter case, it returns the first recipient's address. Otherwise it
        /// returns the sender's address. The folder is the one open in the explorer, not
        /// necessarily the mail's own folder.
        /// </summary>
        string GetEmailAddress(MailItem mailItem)
        {
            string folder = mailItem.Application.ActiveExplorer().CurrentFolder.Name;
            string emailToSearch = string.Empty;
            // A match anywhere in the name counts, so both "Sent Items" and "Sent" take the
            // recipient path.
            if (folder.ToLower().Contains("sent"))
            {
                //Get To address
                foreach (var item in mailItem.Recipients)
                {
                    // Only the first recipient is used, even when the mail has several. With no
                    // recipients, the result stays the empty string.
                    emailToSearch = (item as Recipient).Address;
                    break;
                }
            }
            else
            {
                // Returns null when the sender is missing. The ?. operator keeps a missing sender
                // from throwing.
                emailToSearch = (mailItem != null ? mailItem.Sender?.Address : null);

            }

            return emailToSearch;
        }

        /// <summary>
        /// Shared signature for the four panel loaders that loadMailItemContent calls through
        /// Invoke.
        /// </summary>
        private delegate void loadRecordPanelCallback(LeadResponse record);
        /// <summary>
        /// Fills the contact notes browser. A null record, a record without both ids above 0, or an
        /// empty notes response all write the same blank grey page. Otherwise the notes text is
        /// wrapped in a styled font element.
        /// </summary>
        async void loadNotes(LeadResponse record)
        {
            try
            {

                if (record == null)
                {
                    // The blank page is written instead of leaving the browser untouched, so the
                    // notes of a previously selected contact do not remain visible.
                    loadHtmlToBrowser(@"<html>
                            <head>
                            </head>
                            <body bgcolor=""#ededed"" style=""font-family:Arial""> &nbsp; </body> </html>", 3000);
                    return;
                }

                // Notes are fetched by contactIDField, but both ids must be above 0, the same rule
                // the email, nurturing and callback loaders use.
                if (record.recordIDField > 0 && record.contactIDField > 0)
                {
                    using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
                    {
                        //Resolve outlook search api
                        INotes noteApi = scope.Resolve<INotes>();

                        //Setup request

                        var response = await noteApi.Get(localStorage.Token, record.contactIDField);
                        // A success that carries only whitespace is treated like having no notes.
                        if (response.isSuccess)
                        {
                            isLoggedOut = false;
                            if (string.IsNullOrWhiteSpace(response.Result))
                            {
                                loadHtmlToBrowser(@"<html>
                            <head>
                            </head>
                            <body bgcolor=""#ededed"" style=""font-family:Arial""> &nbsp; </body> </html>", 3000);

                            }
                            else
                            {
                                // The notes text goes into the page as HTML. Newlines become <br>
                                // tags, and one colour code is swapped for another wherever it
                                // occurs in the text.
                                loadHtmlToBrowser(@"<html>
                            <head>
                            </head>
                            <body bgcolor=""#ededed"" style=""font-family:Arial"">
                                <font style='font-size:15px !important;color:#808080 !important;'>
                            " + response.Result.Replace("\n", "<br>").Replace("#cc0000", "#009fd5") + @"  
                                </font>
                            </body>
                            </html>", 3000);
                            }
                        }
                        else
                        {
                            // A failed response leaves the previous page in the browser.
                            handleError(response);
                        }
                    }
                }
                else
                {
                    loadHtmlToBrowser(@"<html>
                            <head>
                            </head>
                            <body bgcolor=""#ededed"" style=""font-family:Arial""> &nbsp; </body> </html>", 3000);
                }
            }
            catch (Exception ex)
            {
                // Errors from the browser writes or the API are logged and shown through
                // handleException.
                new Logger(GetType().ToString(), ex).Error("loadNotes - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Marshals loadDefaultRecordData through Invoke from loadMailItemContent.
        /// </summary>
        private delegate void loadDefaultRecordDataCallback(MailItem mailItem);
        /// <summary>
        /// Prefills the form for a correspondent with no CRM lead. The name, email and company come
        /// from the mail, and every other field is cleared. It also hides the lead status rows and
        /// sets the submit button to add.
        /// </summary>
        private void loadDefaultRecordData(MailItem mailItem)
        {
            try
            {
                // Read before the folder check, although only the non-sent branch uses it.
                AddressEntry addressEntry = mailItem.Sender;

                string folder = mailItem.Application.ActiveExplorer().CurrentFolder.Name;
                string fromName = string.Empty;
                string lastName = string.Empty;
                // Uses the same folder-name test as GetEmailAddress, so the name and the address
                // both come from the first recipient, or both from the sender.
                if (folder.ToLower().Contains("sent"))
                {
                    //Get To address
                    foreach (var item in mailItem.Recipients)
                    {
                        // Only the first recipient is examined, because of the unconditional break
                        // below. A recipient with an empty name leaves both name fields empty.
                        if (!string.IsNullOrEmpty(((Recipient)item).Name))
                        {
                            if (((Recipient)item).Name.Contains(" "))
                            {
                                // Only the first two space-separated parts are used. For example,
                                // "Ann Lee Smith" gives first name "Ann" and last name "Lee", and
                                // "Smith" is dropped. A leading space gives an empty first part.
                                var fullName = ((Recipient)item).Name.Split(' ');
                                fromName = fullName[0];
                                lastName = fullName[1];
                            }
                            else
                            {
                                fromName = ((Recipient)item).Name;

                            }
                        }
                        break;
                    }
                }
                else
                {
                    // A sender name without spaces becomes the first name only, and the last name
                    // stays empty.
                    if (!string.IsNullOrEmpty(addressEntry.Name))
                    {
                        if (addressEntry.Name.Contains(" "))
                        {
                            var fullName = addressEntry.Name.Split(' ');
                            fromName = fullName[0];
                            lastName = fullName[1];
                        }
                        else
                        {
                            fromName = addressEntry.Name;

                        }
                    }

                }
                // These fields are overwritten, so the form no longer shows anything from a
                // previous contact.
                txtFirstName.Text = fromName;
                txtLastName.Text = lastName;
                // Same address that loadMailItemContent put into the field before the search, read
                // again here.
                txtEmail.Text = GetEmailAddress(mailItem);

                if (!string.IsNullOrEmpty(txtEmail.Text))
                {
                    var regex = new Regex(@"@(\w+)");
                    var match = regex.Split(txtEmail.Text);
                    if (match != null && match.Length > 1)
                        txtCompany.Text = match[1];
                    else
                        txtCompany.Text = string.Empty;
                }
                else
                {
                    txtCompany.Text = string.Empty;
                }
                // Cleared so that the phone and address fields of a previously shown lead are not
                // submitted with the new one.
                txtPhone.Text = string.Empty;
                txtMobile.Text = string.Empty;
                txtCity.Text = string.Empty;
                txtState.Text = string.Empty;
                txtZIP.Text = string.Empty;
                txtCountry.Text = string.Empty;

                // The tooltip tells the user that the save-email button saves the record first,
                // because btnSaveEmail_Click calls saveRecordToCRM when no record id exists.
                showTooltip(cmdSaveEmail, "Save record and then email to CRM");
                // The guard keeps RowStyles indexing inside the list for the row that GetRow
                // reports. The lead status rows shrink to height 1 instead of being removed, so
                // the other rows keep their indexes.
                if (tblCompanyLayout.RowStyles.Count > tblCompanyLayout.GetRow(lblLeadStatus))
                    tblCompanyLayout.RowStyles[tblCompanyLayout.GetRow(lblLeadStatus)].Height = 1;
                lblLeadStatus.Visible = false;

                // Same collapse for the status value row, so no status from an earlier lead
                // remains visible.
                if (tblCompanyLayout.RowStyles.Count > tblCompanyLayout.GetRow(lblLeadStatusText))
                    tblCompanyLayout.RowStyles[tblCompanyLayout.GetRow(lblLeadStatusText)].Height = 1;
                lblLeadStatusText.Visible = false;

                // loadRecordData sets this text to the update wording, so the button label shows
                // whether a save will insert or update.
                cmdSubmit.Text = "Add to CRM";

                // The circular button shows up to two upper-cased initials. For example, "ann" and
                // "lee" give "AL", and a first name alone gives one letter. The checks trim, but
                // Substring reads the untrimmed text, so a leading space becomes the initial.
                if (txtFirstName.Text.Trim().Length > 0)
                    cmdPrefix.Text = txtFirstName.Text.Substring(0, 1).ToUpper();
                else
                    cmdPrefix.Text = string.Empty;
                if (txtLastName.Text.Trim().Length > 0)
                    cmdPrefix.Text += txtLastName.Text.Substring(0, 1).ToUpper();
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("loadDefaultRecordData - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Marshals loadRecordData through Invoke from loadMailItemContent.
        /// </summary>
        private delegate void loadRecordDataCallback(LeadResponse record);
        /// <summary>
        /// Copies every form field from a lead found by the search and switches the form to update
        /// mode. Fields are assigned directly, so a null value from the server simply empties its
        /// text box.
        /// </summary>
        private void loadRecordData(LeadResponse record)
        {
            try
            {
                txtCompany.Text = record.companyField;
                txtFirstName.Text = record.firstNameField;
                txtLastName.Text = record.lastNameField;
                // This replaces the searched address with the one stored on the lead, which is the
                // one later saves send.
                txtEmail.Text = record.emailField;
                txtPhone.Text = record.phoneField;
                txtMobile.Text = record.cell_PhoneField;
                txtCity.Text = record.cityField;
                txtState.Text = record.stateField;
                txtZIP.Text = record.zipField;
                txtCountry.Text = record.countryField;

                // The tooltip now drops the save-first wording, since a record id exists.
                showTooltip(cmdSaveEmail, "Save Email to CRM");

                // The status rows get height 20 when the lead has a non-blank status, and 5
                // otherwise. The labels are hidden in the second case. A null status makes Trim
                // throw, and the catch below then stops the rest of this method.
                var isLeadStatusExist = record.lead_StatusField.Trim().Length > 0;
                tblCompanyLayout.RowStyles[tblCompanyLayout.GetRow(lblLeadStatusText)].Height = isLeadStatusExist ? 20 : 5;
                tblCompanyLayout.RowStyles[tblCompanyLayout.GetRow(lblLeadStatus)].Height = isLeadStatusExist ? 20 : 5;
                lblLeadStatusText.Visible = isLeadStatusExist;
                lblLeadStatus.Visible = isLeadStatusExist;
                lblLeadStatusText.Text = record.lead_StatusField;

                // Together with a set record field, this label marks update mode. saveRecordToCRM
                // chooses Update whenever this.record has a recordIDField other than 0.
                cmdSubmit.Text = "Update to CRM";

                // Same initials rule as in loadDefaultRecordData, applied to the stored names.
                if (txtFirstName.Text.Trim().Length > 0)
                    cmdPrefix.Text = txtFirstName.Text.Substring(0, 1).ToUpper();
                else
                    cmdPrefix.Text = string.Empty;
                if (txtLastName.Text.Trim().Length > 0)
                    cmdPrefix.Text += txtLastName.Text.Substring(0, 1).ToUpper();

            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("loadRecordData - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the email panel as a one-column table with two rows per email: a clickable
        /// subject and a right-aligned sent date. The old panel content is cleared before the
        /// record is checked, so a null or unsaved record leaves an empty table.
        /// </summary>
        async private void loadEmailHistory(LeadResponse record)
        {
            try
            {
                // A fresh table is built on each call instead of reusing the old one, which is
                // removed by Controls.Clear below.
                TableLayoutPanel tablePanel = new TableLayoutPanel()
                {
                    RowCount = 1,
                    ColumnCount = 1,
                    AutoSize = false,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink,
                    Dock = DockStyle.Fill,
                    AutoScroll = true,
                    BackColor = Color.FromArgb(237, 237, 237)
                };

                //Remove old list
                navEmail.ItemPanel.Controls.Clear();

                //Set the parent control
                navEmail.ItemPanel.Controls.Add(tablePanel);

                // After the clear the RowStyles list is empty. Each later Add therefore lands at
                // the index equal to rowIndex, which the Height assignments rely on.
                tablePanel.RowStyles.Clear();
                tablePanel.ColumnStyles.Clear();
                tablePanel.Controls.Clear();

                // Both ids must be above 0, because the history is fetched by contactIDField and
                // the links use both values.
                if (record != null)
                {
                    if (record.recordIDField > 0 && record.contactIDField > 0)
                    {
                        using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
                        {
                            var emailApi = scope.Resolve<IEmail>();
                            // The history is requested by contact id, not by record id.
                            var response = await emailApi.Get(localStorage.Token, record.contactIDField);
                            if (response.isSuccess)
                            {
                                isLoggedOut = false;
                                // rowIndex advances by two per email. For example, three emails
                                // fill rows 0 to 5, and RowCount grows from 1 to 7.
                                int rowIndex = 0;
                                foreach (var email in response.Result)
                                {
                                    // Each link carries the logon and company ids from
                                    // localStorage, the email id, the contact id, and IsQuote set
                                    // to 1 for sent mail and 0 otherwise. The lambda below
                                    // captures this per-iteration url.
                                    var url = string.Format("https://attachments.sample.example/EmailAttachment/imail_View.asp?logonid={0}&cid={1}&EmailID={2}&ContactID={3}&IsQuote={4}", localStorage.LogonId, localStorage.CompanyId, email.emailIDField, record.contactIDField, email.isSentField ? 1 : 0);

                                    // RowCount is raised before the controls are added at rowIndex
                                    // and rowIndex+1.
                                    tablePanel.RowCount += 2;

                                    //Subject
                                    tablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 100));
                                    // This is the only label in the panels that stays Enabled with
                                    // a hand cursor. Clicking it opens an EmailHistoryForm for the
                                    // captured url.
                                    Label subjectLabel = new Label()
                                    {
                                        Text = email.subjectField,
                                        Dock = DockStyle.Fill,
                                        TextAlign = System.Drawing.ContentAlignment.TopLeft,
                                        Enabled = true,
                                        Font = new System.Drawing.Font("-apple-system, system-ui, BlinkMacSystemFont, \"Segoe UI\", Roboto, Helvetica, \"Helvetica Neue\", Arial, sans-serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                                        ForeColor = System.Drawing.Color.FromArgb(103, 103, 103),
                                        Cursor = Cursors.Hand
                                    };
                                    //IsQuote says 1 for sent and 0 for inbox
                                    subjectLabel.Click += (sender, e) => new EmailHistoryForm(url).Show();
                                    // The style was added with absolute height 100 and is then cut
                                    // to 30 on the next line. Every row ends up 30 pixels high.
                                    tablePanel.Controls.Add(subjectLabel, 0, rowIndex);
                                    tablePanel.RowStyles[rowIndex].Height = 30;

                                    //DateSent

                                    tablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 100));
                                    // Disabled, so the date is drawn greyed and does not react to
                                    // clicks.
                                    Label dateSentLabel = new Label()
                                    {
                                        Text = "Sent on: " + email.dateSentField,
                                        Dock = DockStyle.Fill,
                                        TextAlign = System.Drawing.ContentAlignment.TopRight,
                                        Enabled = false,
                                        Font = new System.Drawing.Font("-apple-system, system-ui, BlinkMacSystemFont, \"Segoe UI\", Roboto, Helvetica, \"Helvetica Neue\", Arial, sans-serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                                        ForeColor = System.Drawing.Color.FromArgb(103, 103, 103),

                                    };
                                    // The date goes in the row right below its subject, with the
                                    // same 30-pixel height.
                                    tablePanel.Controls.Add(dateSentLabel, 0, rowIndex + 1);
                                    tablePanel.RowStyles[rowIndex + 1].Height = 30;

                                    rowIndex += 2;
                                }
                            }
                            else
                            {
                                // On failure the panel stays as the empty table added above.
                                handleError(response);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the API or from building the controls are logged and shown through
                // handleException.
                new Logger(GetType().ToString(), ex).Error("loadEmailHistory - Error: " + ex.Message);
                handleException(ex);
            }

        }

        /// <summary>
        /// Same layout as loadEmailHistory for the contact's nurturing tracks. Each track gets a
        /// name row and a "Start on:" row, both 30 pixels high and both disabled.
        /// </summary>
        async private void loadLeadNurturing(LeadResponse record)
        {
            try
            {
                // Built fresh each call, with the same styling as the other list panels.
                TableLayoutPanel tablePanel = new TableLayoutPanel()
                {
                    RowCount = 1,
                    ColumnCount = 1,
                    AutoSize = false,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink,
                    Dock = DockStyle.Fill,
                    AutoScroll = true,
                    BackColor = Color.FromArgb(237, 237, 237)
                };

                //Remove old list
                navLeadNurturing.ItemPanel.Controls.Clear();

                //Set the parent control
                navLeadNurturing.ItemPanel.Controls.Add(tablePanel);

                // The emptied RowStyles list keeps style indexes equal to rowIndex as rows are
                // added in pairs.
                tablePanel.RowStyles.Clear();
                tablePanel.ColumnStyles.Clear();
                tablePanel.Controls.Clear();

                // A null record or missing ids leave the empty table in place.
                if (record != null)
                {
                    if (record.recordIDField > 0 && record.contactIDField > 0)
                    {
                        using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
                        {
                            //Resolve outlook search api
                            ILeadNurturing ntApi = scope.Resolve<ILeadNurturing>();

                            //Setup request
                            var response = await ntApi.Get(localStorage.Token, record.contactIDField);
                            // Tracks are shown in the order the service returns them.
                            if (response.isSuccess)
                            {
                                isLoggedOut = false;
                                // Same two-rows-per-item stepping as the email list. For example,
                                // two tracks fill rows 0 to 3.
                                int rowIndex = 0;
                                foreach (var nurturing in response.Result)
                                {
                                    // RowCount is raised before the labels are placed.
                                    tablePanel.RowCount += 2;

                                    //TrackName
                                    tablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 100));
                                    // The track name is bold, and the label is disabled, so it is
                                    // not clickable.
                                    Label trackNameLabel = new Label()
                                    {
                                        Text = nurturing.trackNameField,
                                        Dock = DockStyle.Fill,
                                        TextAlign = System.Drawing.ContentAlignment.TopLeft,
                                        Enabled = false,
                                        Font = new System.Drawing.Font("-apple-system, system-ui, BlinkMacSystemFont, \"Segoe UI\", Roboto, Helvetica, \"Helvetica Neue\", Arial, sans-serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                                        ForeColor = System.Drawing.Color.FromArgb(103, 103, 103)
                                    };
                                    // The row height is set to 30 right after its style is added
                                    // with 100.
                                    tablePanel.Controls.Add(trackNameLabel, 0, rowIndex);
                                    tablePanel.RowStyles[rowIndex].Height = 30;

                                    //StartDate
                                    tablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 100));
                                    // The start date text is shown exactly as the service returned
                                    // it.
                                    Label startDateLabel = new Label()
                                    {
                                        Text = "Start on: " + nurturing.startDateField,
                                        Dock = DockStyle.Fill,
                                        TextAlign = System.Drawing.ContentAlignment.TopRight,
                                        Enabled = false,
                                        Font = new System.Drawing.Font("-apple-system, system-ui, BlinkMacSystemFont, \"Segoe UI\", Roboto, Helvetica, \"Helvetica Neue\", Arial, sans-serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                                        ForeColor = System.Drawing.Color.FromArgb(103, 103, 103),

                                    };
                                    // Placed in the row below the track name.
                                    tablePanel.Controls.Add(startDateLabel, 0, rowIndex + 1);
                                    tablePanel.RowStyles[rowIndex + 1].Height = 30;

                                    // Moves on to the next pair of rows.
                                    rowIndex += 2;
                                }
                            }
                            else
                            {
                                // On failure the empty table stays.
                                handleError(response);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and shown through handleException like every other loader.
                new Logger(GetType().ToString(), ex).Error("loadLeadNurturing - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Handle form based on response message
        /// </summary>
        /// <param name="response">validation response</param>
        private void handleError<T>(ValidationResponse<T> response)
        {
            // "TOKEN_EXPIRED" logs out first and only then sets isLoggedOut. The first expired
            // response in a load still gets the session message. Later expired responses from the
            // other loaders in the same pass find the flag set and skip it.
            if (response.Message == "TOKEN_EXPIRED")
            {
                // The false argument marks the logout as unintended, which lets Logout decide
                // whether to show the session message.
                Logout(false);
                isLoggedOut = true;
            }
            else if (response.Message == "CONNECTION_ERROR")
            {
                // "CONNECTION_ERROR" is turned into a generic retry message.
                MsgBox("There is a connection problem, please try again.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Any other message text from the service is shown as it is.
                MsgBox(response.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Process the callbacks of the record and add to panel
        /// </summary>
        async private void loadCallbacks(LeadResponse record)
        {
            // Lists the contact's callbacks from today through tomorrow, with two rows per
            // callback, using the same table pattern as the other loaders.
            try
            {
                // Built fresh each call and added in place of the previous list.
                TableLayoutPanel tablePanel = new TableLayoutPanel()
                {
                    RowCount = 1,
                    ColumnCount = 1,
                    AutoSize = false,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink,
                    Dock = DockStyle.Fill,
                    AutoScroll = true,
                    BackColor = Color.FromArgb(237, 237, 237)
                };

                //Remove old list
                navCallbacks.ItemPanel.Controls.Clear();

                //Set the parent control
                navCallbacks.ItemPanel.Controls.Add(tablePanel);

                // Emptying the styles keeps each new style at the same index as its row.
                tablePanel.RowStyles.Clear();
                tablePanel.ColumnStyles.Clear();
                tablePanel.Controls.Clear();

                // Without a saved record that has both ids, only the empty table remains.
                if (record != null)
                {
                    if (record.recordIDField > 0 && record.contactIDField > 0)
                    {
                        // The scope wraps both the date setup and the API call.
                        using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
                        {
                            //Dates
                            var startDate = DateTime.Today;
                            // Dates are sent as month/day/year without zero padding, built from
                            // the local date.
                            var startDateText = startDate.Month + "/" + startDate.Day + "/" + startDate.Year;
                            // The range ends one day after today, so the request asks for today's
                            // callbacks up to tomorrow's date.
                            var endDate = startDate.AddDays(1);
                            var endDateText = endDate.Month + "/" + endDate.Day + "/" + endDate.Year;

                            //Resolve outlook search api

                            ICallbacks cbApi = scope.Resolve<ICallbacks>();


                            //Make the call
                            var response = await cbApi.Get(localStorage.Token, record.contactIDField, startDateText, endDateText);

                            // Unlike the other loaders, this one resets isLoggedOut after setting
                            // rowIndex. The order has no effect.
                            if (response.isSuccess)
                            {
                                // Two rows per callback. For example, four callbacks fill rows 0
                                // to 7.
                                int rowIndex = 0;
                                // A success shows that the session is still valid.
                                isLoggedOut = false;
                                // Callbacks are listed in the order the service returns them.
                                foreach (var callback in response.Result)
                                {
                                    // RowCount is raised before the two labels are added.
                                    tablePanel.RowCount += 2;

                                    //CallbackName
                                    tablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 100));
                                    // Missing names or types are filled with fixed placeholder
                                    // words instead of showing blanks.
                                    Label cbNameLabel = new Label()
                                    {
                                        Text = (callback.eventNameField ?? "CALLBACK_NAME_NOT_GIVEN") + " (" + (callback.eventTypeField ?? "CALLBACK_TYPE_NOT_GIVEN") + ") ",
                                        Dock = DockStyle.Fill,
                                        TextAlign = System.Drawing.ContentAlignment.TopLeft,
                                        Enabled = false,
                                        Font = new System.Drawing.Font("-apple-system, system-ui, BlinkMacSystemFont, \"Segoe UI\", Roboto, Helvetica, \"Helvetica Neue\", Arial, sans-serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                                        ForeColor = System.Drawing.Color.FromArgb(103, 103, 103)
                                    };
                                    // The name row gets the same 30-pixel height as in the other
                                    // lists.
                                    tablePanel.Controls.Add(cbNameLabel, 0, rowIndex);
                                    tablePanel.RowStyles[rowIndex].Height = 30;

                                    //StartDate
                                    tablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 100));
                                    // A missing start date is shown as "Not Given".
                                    Label startDateLabel = new Label()
                                    {
                                        Text = "Date: " + (callback.callBackStartDateField ?? "Not Given"),
                                        Dock = DockStyle.Fill,
                                        TextAlign = System.Drawing.ContentAlignment.TopRight,
                                        Enabled = false,
                                        Font = new System.Drawing.Font("-apple-system, system-ui, BlinkMacSystemFont, \"Segoe UI\", Roboto, Helvetica, \"Helvetica Neue\", Arial, sans-serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                                        ForeColor = System.Drawing.Color.FromArgb(103, 103, 103),

                                    };
                                    // The date sits under its callback name.
                                    tablePanel.Controls.Add(startDateLabel, 0, rowIndex + 1);
                                    tablePanel.RowStyles[rowIndex + 1].Height = 30;

                                    // Moves on to the next pair of rows.
                                    rowIndex += 2;
                                }
                            }
                            else
                            {
                                // The early return has the same effect as falling through, because
                                // nothing follows the using block.
                                handleError(response);
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and shown through handleException.
                new Logger(GetType().ToString(), ex).Error("loadCallbacks - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Toggles the mailing address panel. Clicking flips the label between "More" and "Less".
        /// "Less" means the panel is visible, with its row at 150 pixels. "More" hides it and
        /// shrinks the row to 10.
        /// </summary>
        private void cmdMoreLess_Click(object sender, EventArgs e)
        {
            try
            {
                // The sender is cast to a local, so the handler works on whichever button raised
                // it.
                Button cmdMoreLess = (Button)sender;
                // The designer starts the button as "Less", so the first click collapses the
                // address panel.
                cmdMoreLess.Text = cmdMoreLess.Text == "More" ? "Less" : "More";
                // Only the panel's own row is resized. The other rows of tblCompanyLayout keep
                // their fixed heights.
                tblCompanyLayout.RowStyles[tblCompanyLayout.GetRow(mailingAddressPanel)].Height = cmdMoreLess.Text == "Less" ? 150 : 10;
                // Hiding the panel keeps its address boxes out of view and out of tab navigation
                // while the row is collapsed.
                mailingAddressPanel.Visible = cmdMoreLess.Text == "Less";
            }
            catch (Exception ex)
            {
                // Logged and shown through handleException.
                new Logger(GetType().ToString(), ex).Error("cmdMoreLess_Click - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Saves the form through saveRecordToCRM. The branch on the previous record only chooses
        /// between the added and updated messages. A response with recordIDField above 0 replaces
        /// record in both cases, and then all panels reload.
        /// </summary>
        private async void cmdSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // saveRecordToCRM itself inserts or updates depending on record, and it already
                // reports validation and API errors.
                var response = await saveRecordToCRM();
                // record here is the value from before the save, used only to choose the message.
                if (record == null || record.recordIDField == 0)
                {
                    // A null response means validation failed. A response without an id means the
                    // API call failed or no credentials were present.
                    if (response != null && response.recordIDField > 0)
                    {
                        //Update to things to anything that will be required later
                        this.record = response;
                        MsgBox("Record added to RalvoNex.", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {
                        // Turns off the loader that saveRecordToCRM may have turned on before
                        // returning.
                        showLoading(false);
                        return;
                    }
                }
                else
                {
                    // Same success test for an update. The updated lead returned by the server
                    // replaces the local copy.
                    if (response != null && response.recordIDField > 0)
                    {
                        //Update to things to anything that will be required later
                        this.record = response;
                        MsgBox("Record updated to RalvoNex.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Turns off the loader before leaving without a reload.
                        showLoading(false);
                        return;
                    }
                }
                // Loader off before the reload turns its own loader on again.
                showLoading(false);
                //refresh the plugin
                reloadExtension();

            }
            catch (Exception ex)
            {
                // Logged and shown through handleException.
                new Logger(GetType().ToString(), ex).Error("cmdSubmit_Click - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Validates the form and then inserts or updates the lead. It returns null when validation
        /// fails, the API result on success, and a new LeadResponse when the call fails or no
        /// credentials are present. It can turn the loader on but never turns it off, so callers
        /// must call showLoading(false).
        /// </summary>
        async private Task<LeadResponse> saveRecordToCRM()
        {
            // Callers recognise this fallback value as failure because they require recordIDField
            // above 0.
            LeadResponse result = new LeadResponse();
            // The three required fields are checked in order: first name, last name, email. Only
            // the first empty one is reported, and focus moves to it.
            if (txtFirstName.Text.Trim().Length == 0)
            {
                MsgBox("First name is mandatory !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtFirstName.Focus();
                return null;
            }
            if (txtLastName.Text.Trim().Length == 0)
            {
                MsgBox("Last name is mandatory !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtLastName.Focus();
                return null;
            }
            if (txtEmail.Text.Trim().Length == 0)
            {
                MsgBox("Email address is mandatory !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtEmail.Focus();
                return null;
            }

            if (!Regex.IsMatch(txtEmail.Text, "^(([^<>()\\[\\]\\\\.,;:\\s@\"]+(\\.[^<>()\\[\\]\\\\.,;:\\s@\"]+)*)|(\".+\"))@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\])|(([a-zA-Z\\-0-9]+\\.)+[a-zA-Z]{2,}))$"))
            {
                MsgBox("Email address should be in valid format !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtEmail.Focus();
                return null;
            }

            // The scope is opened even when localStorage is null, in which case it is not used.
            using (var scope = Globals.ThisAddIn.Container.BeginLifetimeScope())
            {
                //Resolve outlook search api
                var saveRecordApi = scope.Resolve<ILead>();

                // Without credentials nothing is sent. The method goes to Logout and returns the
                // fallback LeadResponse.
                if (localStorage != null)
                {
                    // Not turned off in this method. Every caller pairs it with
                    // showLoading(false).
                    showLoading(true);

                    //Setup request
                    var record = new Lead
                    {
                        FirstName = txtFirstName.Text,
                        LastName = txtLastName.Text,
                        Company = txtCompany.Text,
                        Phone = txtPhone.Text,
                        Cell_Phone = txtMobile.Text,
                        Email = txtEmail.Text,
                        City = txtCity.Text,
                        State = txtState.Text,
                        Zip = txtZIP.Text,
                        Country = txtCountry.Text,
                        ContactMethod = "CRM Extension",
                        Mkt_Program_ID = "I-OutlookPlugin",
                        DomainName = (new Regex(@"@(\w+)").Split(txtEmail.Text))[1]
                    };

                    // The insert-or-update choice depends only on the field from the last load or
                    // save, not on the form contents.
                    if (this.record == null || this.record.recordIDField == 0)
                    {
                        //Adding
                        var response = await saveRecordApi.Insert(localStorage.Token, record);
                        // On success the server's lead becomes the result. The callers decide
                        // whether to store it in the field.
                        if (response.isSuccess)
                        {
                            isLoggedOut = false;
                            result = response.Result;
                        }
                        else
                        {
                            // On failure the result keeps the fallback value. handleError may log
                            // out.
                            handleError(response);
                        }
                    }
                    else
                    {
                        //Updating
                        record.RecordID = this.record.recordIDField;
                        // Carrying both ids tells the service which lead and contact to update.
                        record.ContactID = this.record.contactIDField;

                        var response = await saveRecordApi.Update(localStorage.Token, record);

                        // On success the returned lead is passed back to the caller.
                        if (response.isSuccess)
                        {
                            isLoggedOut = false;
                            result = response.Result;
                        }
                        else
                        {
                            // A failed update also returns the fallback value.
                            handleError(response);
                        }
                    }
                }
                else
                {
                    // With no isIntended argument, the session message can appear if the user was
                    // not already marked as logged out.
                    Logout();
                }
            }
            // Returns either the fallback or the server's lead.
            return result;
        }

        /// <summary>
        /// Ends the session. It clears the LMMemoryCache entry and the stored credentials, shows
        /// the expiry message only for an unintended logout while isLoggedOut is false, and then
        /// switches from the dashboard pane to the login pane through Helper.setTimeout with zero
        /// delay.
        /// </summary>
        void Logout(bool isIntended = false)
        {
            try
            {
                new LMMemoryCache().Remove();
                CustomCredentails.removeCredentials();
                // For example, a user's own logout passes true and sees no message. A first
                // expired token passes false while isLoggedOut is false and does see it.
                if(!isIntended && !isLoggedOut)
                MsgBox("Your current session is expired ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The pane switch runs as a Helper.setTimeout callback rather than inline.
                // OnVisibilityChanged is called on the login panel after it is made visible.
                Helper.setTimeout(() =>
                {
                    Globals.ThisAddIn.DashboardTaskPane.Visible = false;
                    Globals.ThisAddIn.LoginTaskPane.Visible = true;
                    ((lmPanel)Globals.ThisAddIn.LoginTaskPane.Control).OnVisibilityChanged();
                }, 0);
            }
            catch (Exception ex)
            {
                // Logged and shown through handleException.
                new Logger(GetType().ToString(), ex).Error("Logout - Error: " + ex.Message);
                handleException(ex);
            }

        }


        /// <summary>
        /// Opens the CRM by posting the session token as "hash" to index_connect.asp through
        /// CustomBrowser. It needs localStorage to be set. If it is null, reading Token throws and
        /// the catch below handles the error.
        /// </summary>
        private void cmdLogin_Click(object sender, EventArgs e)
        {
            try
            {

                // The same token the API calls use is passed to the browser login.
                var token = localStorage.Token;


                // The form has a single field here. cmdRecord_Click adds a redirect to the same
                // form.
                var param = new Dictionary<string, string>();
                param.Add("hash", token);

                // Posting through CustomBrowser sends the token in the request body.
                var browser = new CustomBrowser(param, "POST", "index_connect.asp");
                browser.OpenWindow();
            }
            catch (Exception ex)
            {
                // Logged and shown through handleException.
                new Logger(GetType().ToString(), ex).Error("cmdLogin_Click - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Opens the matched record in the CRM. If no saved record exists, it first saves the form
        /// and stores the result in record, stopping when the save gives no id. It then posts the
        /// token with a RedirectUrl that carries the record number.
        /// </summary>
        async private void cmdRecord_Click(object sender, EventArgs e)
        {
            try
            {
                if (record == null || record.recordIDField == 0)
                {
                    // Stores the save result directly in the field, so a failed save also leaves
                    // record null or without an id.
                    record = await saveRecordToCRM();
                    // Turns off the loader that saveRecordToCRM may have turned on, whether the
                    // save worked or not.
                    showLoading(false);
                    // Stops quietly, because saveRecordToCRM already showed its validation or API
                    // error.
                    if (record == null || record.recordIDField == 0)
                    {
                        return;
                    }
                }

                // The same session token as cmdLogin_Click.
                var token = localStorage.Token;


                // The same "hash" field that cmdLogin_Click posts.
                var param = new Dictionary<string, string>();
                param.Add("hash", token);

                // RECDNO takes recordIDField. For example, record 512 gives
                // "...&RECDNO=512&recentItem=T".
                param.Add("RedirectUrl", string.Format("[record_page]?fromPage=search_engine.asp&RECDNO={0}&recentItem=T", record.recordIDField));

                // Posted to the same connect page as cmdLogin_Click, with the extra redirect
                // value.
                var browser = new CustomBrowser(param, "POST", "index_connect.asp");
                browser.OpenWindow();
            }
            catch (Exception ex)
            {
                // Logged and shown through handleException.
                new Logger(GetType().ToString(), ex).Error("cmdRecord_Click - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// Called with the pane's visibility. Only a true value does any work. It resets record,
        /// reloads credentials, and, when the first selected explorer item is a MailItem with a
        /// sender, schedules loadMailItemContent for it.
        /// </summary>
        internal void initializeDashboard(bool Visible)
        {
            try
            {
                if (Visible)
                {
                    // A fresh LeadResponse replaces any lead from the previous mail, so later
                    // saves insert unless the search finds a match.
                    record = new LeadResponse();
                    // A failed read has already logged out inside GetLocalStorage, so nothing
                    // loads.
                    if (GetLocalStorage())
                    {
                        // ActiveExplorer can return null, for example when only an inspector
                        // window is open, which is why it is checked.
                        Explorer explorer = ThisAddIn.Application.ActiveExplorer();
                        if (explorer != null)
                        {

                            // Selections are 1-based, so the first item is read as Selection[1].
                            if (explorer.Selection.Count > 0)
                            {
                                MailItem mailItem = explorer.Selection[1] as MailItem;
                                // Items that are not mail, or mail without a sender, leave the
                                // form as it was.
                                if (mailItem != null && mailItem.Sender != null)
                                {
                                    // The worker task only posts back through Invoke, so
                                    // loadMailItemContent and its control updates still run on the
                                    // control's thread.
                                    Task.Run(() =>
                                    {
                                        loadMailItemContentCallback callback = new loadMailItemContentCallback(loadMailItemContent);
                                        Invoke(callback, new object[] { mailItem });
                                    });
                                }
                            }

                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // Logged and shown through handleException.
                new Logger(GetType().ToString(), ex).Error("initializeDashboard - Error: " + ex.Message);
                handleException(ex);
            }

        }

        /// <summary>
        /// Reads stored credentials into localStorage. On success it clears isLoggedOut and returns
        /// true. On failure it sets isLoggedOut before calling Logout(false), so that logout shows
        /// no expiry message, and it returns false.
        /// </summary>
        private bool GetLocalStorage()
        {
            ValidationResponse<LocalStorage> readResponse = CustomCredentails.readCredentails();
            if (readResponse.isSuccess)
            {
                // A successful read shows that the session is live.
                isLoggedOut = false;
                //save localStorage for later use
                localStorage = readResponse.Result;
                return true;
            }
            else
            {
                // Set before Logout, so Logout(false) finds the flag set and does not show its
                // message.
                isLoggedOut = true;
                Logout(false);
                return false;
            }
        }

        /// <summary>
        /// Writes an HTML string into notesBrowser, polling every 50 ms. First it waits until the
        /// opened document is empty, then until DocumentText equals the written string. Each wait
        /// gives up after timeout milliseconds. With 3000 this blocks the calling thread for at
        /// most about 6 seconds.
        /// </summary>
        private void loadHtmlToBrowser(string documentText, double timeout)
        {
            try
            {
                // The timing starts here for the first wait, and the second wait starts again from
                // zero below.
                DateTime start = DateTime.Now;
                double elapsed = 0;

                //new page
                if (notesBrowser.Document == null)
                {
                    // The browser has no document until it has navigated. "about:blank" gives
                    // Document.OpenNew something to work on.
                    notesBrowser.Navigate("about:blank");

                }
                // OpenNew(false) starts a fresh document, replacing the earlier notes.
                notesBrowser.Document.OpenNew(false);

                //incase there is preload content, then clean and then write new content
                while (notesBrowser.DocumentText != "" && elapsed < timeout)
                {
                    // Thread.Sleep blocks this thread between checks. The loop ends once the
                    // document is empty or the timeout has passed.
                    System.Threading.Thread.Sleep(50);
                    // The elapsed time comes from wall-clock differences, so the loop runs roughly
                    // timeout divided by 50 times at most. For 3000 ms that is about 60 checks.
                    elapsed = DateTime.Now.Subtract(start).TotalMilliseconds;
                }
                // Written even when the wait timed out.
                notesBrowser.Document.Write(documentText);

                start = DateTime.Now;
                elapsed = 0;

                // The comparison is exact. Any rewriting by the browser makes this loop run until
                // the timeout.
                while (notesBrowser.DocumentText != documentText && elapsed < timeout)
                {
                    System.Threading.Thread.Sleep(50);
                    elapsed = DateTime.Now.Subtract(start).TotalMilliseconds;
                }
            }
            catch (Exception ex)
            {
                // Logged and shown through handleException.
                new Logger(GetType().ToString(), ex).Error("loadHtmlToBrowser - Error: " + ex.Message);
                handleException(ex);
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the same way a successful save does, from the current explorer
                // selection.
                reloadExtension();
            }
            catch (Exception ex)
            {
                // Logged before handleException shows it.
                new Logger(GetType().ToString(), ex).Error("cmdRefresh_Click - Error: " + ex.Message);

                handleException(ex);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // This hides Globals.ThisAddIn.TaskPane, which is a different property from the
            // DashboardTaskPane and LoginTaskPane that Logout switches.
            Globals.ThisAddIn.TaskPane.Visible = false;
        }

        private void lmDashboard_Load(object sender, EventArgs e)
        {
            // This is the default tooltip. loadDefaultRecordData and loadRecordData replace it
            // depending on whether a record exists.
            showTooltip(cmdSaveEmail, "Save Email to CRM");
            showTooltip(cmdRefresh, "Reload Plugin");
            showTooltip(cmdClose, "Close");
            showTooltip(cmdRecord, "Go to Record in CRM");
            showTooltip(cmdLogin, "Open CRM");
        }

        /// <summary>
        /// Reloads the dashboard from the current explorer selection. It is used by refresh, by a
        /// successful submit and by a saved email. If the first selected item is not a mail with a
        /// sender, nothing changes.
        /// </summary>
        private void reloadExtension()
        {
            try
            {
                Explorer explorer = ThisAddIn.Application.ActiveExplorer();
                Selection selection = explorer.Selection;
                if (selection.Count > 0)
                {
                    MailItem mailItem = selection[1] as MailItem;
                    if (mailItem != null && mailItem.Sender != null)
                    {
                        // Called directly rather than through Invoke, because the click handlers
                        // that lead here already run on the control's thread.
                        loadMailItemContent(mailItem);
                    }

                }
            }
            catch (Exception ex)
            {
                // Logged and shown through handleException.
                new Logger(GetType().ToString(), ex).Error("reloadExtension - Error: " + ex.Message);
                handleException(ex);
            }

        }

        private void cmdLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // true marks the logout as intended, so no session-expired message appears.
                Logout(true);
            }
            catch (Exception ex)
            {
                // Logged and shown through handleException.
                new Logger(GetType().ToString(), ex).Error("cmdLogout_Click - Error: " + ex.Message);
                handleException(ex);
            }


        }

        /// <summary>
        /// Signature used to pass showLoading_local to Invoke from loadMailItemContent.
        /// </summary>
        protected delegate void showLoadingCallback(bool displayLoader);
        /// <summary>
        /// Shows or clears the busy state. It enables or disables each direct child control and
        /// sets the wait or default cursor. Both branches go through Invoke, so a call from any
        /// thread updates the controls on their own thread.
        /// </summary>
        void showLoading_local(bool displayLoader)
        {

            if (displayLoader)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    // Only the direct children in Controls are disabled. Disabling a container
                    // also greys out everything inside it.
                    foreach (Control control in Controls)
                    {
                        control.Enabled = false;
                    }
                    // The wait cursor shows over the control while the children are disabled.
                    this.Cursor = Cursors.WaitCursor;
                }));
            }
            else
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    // Re-enables the same direct children that the true branch disabled.
                    foreach (Control control in Controls)
                    {
                        control.Enabled = true;
                    }
                    // Returns to the default cursor.
                    this.Cursor = Cursors.Default;
                }));
            }
        }
        #endregion
    }
}
