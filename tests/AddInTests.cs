/*
 * Drives the Outlook add-in through its task panes, ribbon buttons and pop-up forms the way a user
 * would: controls are found by name, text is typed and buttons are clicked. The tests then check
 * what the screen shows and, where data changes, what the CRM repositories or the saved
 * credentials file hold afterwards. All of them share the one CRM server started by Crm, the
 * mailbox folders and the credentials file. The one test that points LM_API_ROOT at an unused port
 * sets it back before going on. Control names, message texts and record numbers asserted here must
 * match the add-in's forms and the server data exactly.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autofac;
using BrariVex;
using BusinessObjects;
using Microsoft.Office.Interop.Outlook;
using WinCustomHelper;
using WinCustomRepository;
using WinCustomRepository.Interfaces;
using Xunit;

namespace Tests
{
    /// <summary>The jobs of the add-in, driven through the Outlook stand-in host as a user's clicks reach them.</summary>
    public class AddInTests
    {
        /// <summary>
        /// Checks the start-up wiring: the three task panes hold their controls, and every
        /// repository interface resolves from a fresh lifetime scope of the add-in's Autofac
        /// container, so a missing or wrong registration fails here before any screen test.
        /// </summary>
        [Fact]
        public void StartBuildsContainerPanesAndReopensSavedDashboard()
        {
            Ui.Run(async () =>
            {
                Assert.True(Ui.StartedWithDashboard);
                Assert.IsType<lmPanel>(Ui.AddIn.LoginTaskPane.Control);
                Assert.IsType<lmDashboard>(Ui.AddIn.DashboardTaskPane.Control);
                Assert.IsType<lmTemplatesPanel>(Ui.AddIn.SentEmailTaskPane.Control);
                // The using block disposes the scope, which releases whatever it resolved.
                using (var scope = Ui.AddIn.Container.BeginLifetimeScope())
                {
                    Assert.IsType<LoginProcess>(scope.Resolve<ILoginProcess>());
                    Assert.IsType<LeadRepository>(scope.Resolve<ILead>());
                    Assert.IsType<EmailRepository>(scope.Resolve<IEmail>());
                    Assert.IsType<NotesRepository>(scope.Resolve<INotes>());
                    Assert.IsType<LeadNurturingRepository>(scope.Resolve<ILeadNurturing>());
                    Assert.IsType<CallbacksRepository>(scope.Resolve<ICallbacks>());
                }
                await Task.Yield();
            });
        }

        /// <summary>
        /// Walks the three-step login for a user with two databases and two companies, where both
        /// lists must be picked from by hand.
        /// </summary>
        [Fact]
        public void LogInPicksDatabaseAndCompanyAndShowsDashboard()
        {
            Ui.Run(async () =>
            {
                var login = Ui.LoggedOut();
                Ui.Find<TextBox>(login, "txtUser").Text = "asmith";
                Ui.Find<TextBox>(login, "txtPassword").Text = "secret2";
                Ui.Find<Button>(login, "cmdLogin").PerformClick();

                var databases = Ui.Find<ListBox>(login, "lstDatabase");
                await Ui.Until(() => databases.Items.Count == 2, "two databases");
                // Index 1 is the second database; its id 2 and its name are what the credentials
                // file must hold at the end.
                databases.SelectedIndex = 1;
                Ui.Find<Button>(login, "cmdDatabase").PerformClick();
                var companies = Ui.Find<ListBox>(login, "lstCompany");
                // Checking the first company's workgroup id 21 as well as the count ties the list
                // to the chosen database, whose companies are 21 and 22; index 1 then picks 22.
                await Ui.Until(() => companies.Items.Count == 2 && ((Company)companies.Items[0]).workgroupIDField == 21, "two companies");
                companies.SelectedIndex = 1;
                Ui.Find<Button>(login, "cmdCompany").PerformClick();

                await Ui.Until(() => Ui.AddIn.DashboardTaskPane.Visible, "dashboard pane");
                Assert.False(Ui.AddIn.LoginTaskPane.Visible);
                var saved = CustomCredentails.readCredentails().Result;
                // A finished login stores the user name, database 2 and company 22 with their
                // names, logon id 102 and the dashboard-showing flag, plus a non-empty token.
                Assert.Equal(new object[] { "asmith", 2, "Archive CRM", 22, "Archive Review", 102, true }, new object[] { saved.UserName, saved.DatabaseId, saved.DatabaseName, saved.CompanyId, saved.CompanyName, saved.LogonId, saved.IsDashboardPaneShowing });
                Assert.False(string.IsNullOrEmpty(saved.Token));
            });
        }

        [Fact]
        public void LogInTellsMissingOrWrongCredentialsThenPicksTheOnlyDatabase()
        {
            Ui.Run(async () =>
            {
                var login = Ui.LoggedOut();
                // With a password but no user name, the login is refused with a prompt.
                Ui.Find<TextBox>(login, "txtPassword").Text = "secret1";
                Ui.Find<Button>(login, "cmdLogin").PerformClick();
                await Ui.UntilMessage("Please enter username");

                Ui.Find<TextBox>(login, "txtUser").Text = "jdoe";
                Ui.Find<TextBox>(login, "txtPassword").Text = "wrong";
                Ui.Find<Button>(login, "cmdLogin").PerformClick();
                await Ui.UntilMessage("Entered credentials are wrong. Please try again");
                // After wrong credentials the login panel stays on screen and no credentials are
                // saved.
                Assert.True(Ui.Find<Panel>(login, "lmLoginPanel").Visible);
                Assert.False(CustomCredentails.readCredentails().isSuccess);

                // This user has one database and one company, so a single click on login leads
                // straight to the dashboard.
                Ui.Find<TextBox>(login, "txtPassword").Text = "secret1";
                Ui.Find<Button>(login, "cmdLogin").PerformClick();
                await Ui.Until(() => Ui.AddIn.DashboardTaskPane.Visible, "dashboard after the only database and company");
                Assert.Equal("Northwind Sales", CustomCredentails.readCredentails().Result.CompanyName);
            });
        }

        [Fact]
        public void DashboardShowsKnownSenderAndItsPanels()
        {
            Ui.Run(async () =>
            {
                await Ui.LogIn();
                var dashboard = await Ui.Show(Mailbox.Folder("Inbox").Items.First(m => m.Subject == "Spring order"), "Anna");

                // Fields come from the CRM lead found by the sender's address; the prefix button
                // shows the initials of first and last name, and the submit button offers an
                // update because the contact exists.
                Assert.Equal(new[] { "Contoso Ltd", "Berg", "anna.berg@contoso.example", "Springfield", "Hot", "AB", "Update to CRM" },
                    new[] { "txtCompany", "txtLastName", "txtEmail", "txtCity", "lblLeadStatusText", "cmdPrefix", "cmdSubmit" }.Select(n => Ui.Find<Control>(dashboard, n).Text));
                // The callbacks panel is awaited before any panel is read; each callback line is
                // the event name, its type in parentheses and a trailing space.
                await Ui.Until(() => Ui.PanelTexts(dashboard, "navCallbacks").Length > 0, "callbacks");
                Assert.Contains("Quote for spring order", Ui.PanelTexts(dashboard, "navEmail"));
                Assert.Contains("New customer track", Ui.PanelTexts(dashboard, "navLeadNurturing"));
                Assert.Equal("Call about the quote (Call) ", Ui.PanelTexts(dashboard, "navCallbacks")[0]);
                Assert.Equal(2, Ui.PanelTexts(dashboard, "navCallbacks").Length);

                // The More/Less button toggles the mailing address panel: the first click hides it
                // and relabels the button More, the second shows it again.
                var more = Ui.Find<Button>(dashboard, "cmdMoreLess");
                more.PerformClick();
                Assert.Equal("More", more.Text);
                Assert.False(Ui.Find<Panel>(dashboard, "mailingAddressPanel").Visible);
                more.PerformClick();
                Assert.True(Ui.Find<Panel>(dashboard, "mailingAddressPanel").Visible);

                // A message from Sent Items must bring up the dashboard as well.
                await Ui.Show(Mailbox.Folder("Sent Items").Items.First(m => m.Subject == "Your question about delivery"), "Ben");
            });
        }

        [Fact]
        public void UnknownSenderIsGuessedCheckedAndAddedToCrm()
        {
            Ui.Run(async () =>
            {
                await Ui.LogIn();
                var dashboard = await Ui.Show(Ui.NewMail("Inbox", "Gus Hill <gus.hill@initech.example>", "Hello from Initech"), "Gus");
                // For a sender unknown to the CRM the form is guessed from the header: last name
                // from the display name, company from the first label of the mail domain, initials
                // from both names, and the button offers an add.
                Assert.Equal(new[] { "Hill", "gus.hill@initech.example", "initech", "GH", "Add to CRM" },
                    new[] { "txtLastName", "txtEmail", "txtCompany", "cmdPrefix", "cmdSubmit" }.Select(n => Ui.Find<Control>(dashboard, n).Text));
                // No lead status is shown for a contact that is not in the CRM yet.
                Assert.False(Ui.Find<Label>(dashboard, "lblLeadStatusText").Visible);

                var email = Ui.Find<TextBox>(dashboard, "txtEmail");
                // An address with nothing after the @ fails the format check.
                email.Text = "gus.hill@";
                Ui.Find<Button>(dashboard, "cmdSubmit").PerformClick();
                await Ui.UntilMessage("Email address should be in valid format !");

                email.Text = "gus.hill@initech.example";
                string root = Environment.GetEnvironmentVariable("LM_API_ROOT");
                // Pointing LM_API_ROOT at a port with nothing listening makes the add fail with
                // the connection message; the submit button must be enabled again so the user can
                // retry.
                Environment.SetEnvironmentVariable("LM_API_ROOT", "http://127.0.0.1:" + Crm.FreePort());
                Ui.Find<Button>(dashboard, "cmdSubmit").PerformClick();
                await Ui.UntilMessage("There is a connection problem, please try again.");
                // Restored at once, so the next click reaches the shared server.
                Environment.SetEnvironmentVariable("LM_API_ROOT", root);
                Assert.True(Ui.Find<Button>(dashboard, "cmdSubmit").Enabled);

                Ui.Find<Button>(dashboard, "cmdSubmit").PerformClick();
                await Ui.UntilMessage("Record added to RalvoNex.");
                // The added lead is looked up by its address; its marketing program must be the
                // one asserted below.
                var added = await new LeadRepository().Search(Ui.Token, new LeadSearch { field = "Internet_Address", fldVal = "gus.hill@initech.example" });
                Assert.Equal("Hill", added.Result.lastNameField);
                Assert.Equal("I-OutlookPlugin", added.Result.mkt_Program_IDField);
            });
        }

        [Fact]
        public void UpdateToCrmChecksNamesAndChangesContact()
        {
            Ui.Run(async () =>
            {
                await Ui.LogIn();
                var dashboard = await Ui.Show(Mailbox.Folder("Inbox").Items.First(m => m.Subject == "Meeting next week"), "Chloe");
                var lastName = Ui.Find<TextBox>(dashboard, "txtLastName");
                // A last name of only a space counts as missing.
                lastName.Text = " ";
                Ui.Find<Button>(dashboard, "cmdSubmit").PerformClick();
                await Ui.UntilMessage("Last name is mandatory !");

                lastName.Text = "Dunn";
                // The changed city must reach the CRM, which is checked by searching the contact's
                // address afterwards.
                Ui.Find<TextBox>(dashboard, "txtCity").Text = "Casper";
                Ui.Find<Button>(dashboard, "cmdSubmit").PerformClick();
                await Ui.UntilMessage("Record updated to RalvoNex.");
                var updated = await new LeadRepository().Search(Ui.Token, new LeadSearch { field = "Internet_Address", fldVal = "chloe.dunn@fabrikam.example" });
                Assert.Equal("Casper", updated.Result.cityField);
            });
        }

        [Fact]
        public void SaveMailFromDashboardAddsNewContactAndTellsSecondSave()
        {
            Ui.Run(async () =>
            {
                await Ui.LogIn();
                var dashboard = await Ui.Show(Ui.NewMail("Inbox", "Hana Ito <hana.ito@umbrella.example>", "Samples"), "Hana");
                var save = Ui.Find<Button>(dashboard, "cmdSaveEmail");
                // Saving the mail of an unknown sender also adds the contact; once the dashboard
                // reads Update to CRM and the save button is enabled again, a second save of the
                // same mail is reported as already saved.
                save.PerformClick();
                await Ui.UntilMessage("Email successfully saved to RalvoNex.");
                await Ui.Until(() => Ui.Find<Button>(dashboard, "cmdSubmit").Text == "Update to CRM" && save.Enabled, "reload");
                save.PerformClick();
                await Ui.UntilMessage("Email was saved.");

                var contact = await new LeadRepository().Search(Ui.Token, new LeadSearch { field = "Internet_Address", fldVal = "hana.ito@umbrella.example" });
                var history = await new EmailRepository().Get(Ui.Token, contact.Result.contactIDField);
                // The history holds exactly one entry, so the second save added nothing.
                Assert.Equal("Samples", history.Result.Single().subjectField);
            });
        }

        [Fact]
        public void LogoutAndExpiredTokenBringBackLoginPane()
        {
            Ui.Run(async () =>
            {
                await Ui.LogIn();
                var dashboard = (lmDashboard)Ui.AddIn.DashboardTaskPane.Control;
                // Logging out must clear the saved credentials, swap back to the login pane and
                // show no message.
                Ui.Find<Button>(dashboard, "cmdLogout").PerformClick();
                await Ui.Until(() => Ui.AddIn.LoginTaskPane.Visible && !Ui.AddIn.DashboardTaskPane.Visible, "login pane");
                Assert.False(CustomCredentails.readCredentails().isSuccess);
                Assert.Empty(Ui.Messages);

                // Stores a token the server does not accept, with the dashboard marked as showing;
                // the panes are set as for a live session, and selecting an inbox mail then makes
                // the add-in use that token.
                CustomCredentails.writeCredentials(new LocalStorage { Token = "no-longer-valid", IsDashboardPaneShowing = true });
                Ui.AddIn.LoginTaskPane.Visible = false;
                Ui.AddIn.DashboardTaskPane.Visible = true;
                Ui.Host.ShowFolder(Mailbox.Folder("Inbox"));
                Mailbox.Explorer.Select(Mailbox.Folder("Inbox").Items.First(m => m.Subject == "Spring order"));
                // The server's TOKEN_EXPIRED answer must surface as the session message, bring
                // back the login pane and remove the saved credentials.
                await Ui.UntilMessage("Your current session is expired");
                await Ui.Until(() => Ui.AddIn.LoginTaskPane.Visible && !Ui.AddIn.DashboardTaskPane.Visible, "login pane after expiry");
                Assert.False(CustomCredentails.readCredentails().isSuccess);
            });
        }

        [Fact]
        public void GoToRecordWritesRedirectPageWithTokenAndRecord()
        {
            Ui.Run(async () =>
            {
                await Ui.LogIn();
                var dashboard = await Ui.Show(Mailbox.Folder("Inbox").Items.First(m => m.Subject == "Spring order"), "Anna");
                string redirect = Path.Combine(Path.GetTempPath(), "LM-Logs", "redirect.html");
                // Deleting the page first means the existence check below can only be met by the
                // page this click writes.
                File.Delete(redirect);
                Ui.Find<Button>(dashboard, "cmdRecord").PerformClick();
                await Ui.Until(() => File.Exists(redirect), "redirect page");
                // A short pause gives the write time to finish before the page is read.
                await Task.Delay(200);
                string page = File.ReadAllText(redirect);
                // The page posts to the CRM connect address with the session token as hash and
                // record number 5001 of the shown contact.
                Assert.Contains("action=\"https://app4.dialer-crm.example/index_connect.asp\"", page);
                Assert.Contains("name=\"hash\" value=\"" + Ui.Token + "\"", page);
                Assert.Contains("RECDNO=5001", page);
            });
        }

        [Fact]
        public void EmailPanelSubjectOpensEmailView()
        {
            Ui.Run(async () =>
            {
                await Ui.LogIn();
                var dashboard = await Ui.Show(Mailbox.Folder("Inbox").Items.First(m => m.Subject == "Spring order"), "Anna");
                // Four texts are expected in the e-mail panel before the subject label is looked
                // up inside the panel's first item control.
                await Ui.Until(() => Ui.PanelTexts(dashboard, "navEmail").Length == 4, "e-mail history");
                var subject = Ui.Find<VIBlend.WinForms.Controls.vNavPaneItem>(dashboard, "navEmail").ItemPanel.Controls[0].Controls.Cast<Control>().First(c => c.Text == "Quote for spring order");
                Ui.Click(subject);
                var view = Ui.OpenForm<EmailHistoryForm>();
                // The view address carries logon id 101, company 11, e-mail id 1, contact 7001 and
                // the quote flag of this history entry.
                Assert.EndsWith("imail_View.asp?logonid=101&cid=11&EmailID=1&ContactID=7001&IsQuote=1", view.Url);
                view.Close();
            });
        }

        [Fact]
        public void ReplyOpensResponseAddressedToSender()
        {
            Ui.Run(async () =>
            {
                await Ui.LogIn();
                await Ui.Show(Mailbox.Folder("Inbox").Items.First(m => m.Subject == "Introduction"), "Dave");
                var ribbon = Ui.AddIn.Ribbons.OfType<TaskPaneRibbon>().Single();
                // The reply must go to the sender with an RE: subject, and the toggle button must
                // be unchecked again afterwards.
                Ui.Press(Ui.Host, "SaveAndReplyButton");
                var compose = Ui.OpenForm<OutlookHost.ComposeWindow>();
                Assert.Equal(new[] { "dave.evans@globex.example", "RE: Introduction" }, new[] { compose.Mail.To, compose.Mail.Subject });
                Assert.False(ribbon.SaveAndReplyButton.Checked);
                compose.Close();
            });
        }

        [Fact]
        public void SaveEmailPopupSearchesPicksRowAndFilesMail()
        {
            Ui.Run(async () =>
            {
                // The save pop-up is first used without a login; its search must then end with the
                // retry message.
                Ui.LoggedOut();
                // The block's steps act on the pop-up that the toggle press below opens.
                Ui.Later(async () =>
                {
                    await Ui.Until(() => Ui.OpenForm<PopupPanelForSaveEmail>() != null, "save e-mail pop-up");
                    var popup = Ui.OpenForm<PopupPanelForSaveEmail>();
                    Ui.Find<TextBox>(popup, "CompnayNameTextBox").Text = "contoso";
                    Ui.Find<Button>(popup, "SearchButton").PerformClick();
                    await Ui.UntilMessage("Please try again.");
                    popup.Close();
                });
                Ui.Press(Ui.Host, "SaveEmailtoggleButton");

                await Ui.LogIn();
                await Ui.Show(Ui.NewMail("Inbox", "Ben Carter <ben.carter@contoso.example>", "Delivery dates"), "Ben");
                var rows = new System.Collections.Generic.List<string>();
                Ui.Later(async () =>
                {
                    await Ui.Until(() => Ui.OpenForm<PopupPanelForSaveEmail>() != null, "save e-mail pop-up");
                    var popup = Ui.OpenForm<PopupPanelForSaveEmail>();
                    var table = Ui.Find<TableLayoutPanel>(popup, "ResponsetableLayoutPanel");
                    Ui.Find<Button>(popup, "SearchButton").PerformClick();
                    // A search with both fields empty is refused.
                    await Ui.UntilMessage("Please enter a company name or uniqueID before clicking search.");

                    // A unique-id search yields exactly one row, whose labels hold unique id,
                    // first name, last name, company and address in that order.
                    Ui.Find<TextBox>(popup, "UniqueIdTextBox").Text = "FB-200";
                    Ui.Find<Button>(popup, "SearchButton").PerformClick();
                    await Ui.Until(() => table.Controls.OfType<RadioButton>().Count() == 1, "one row");
                    rows.Add(string.Join(",", table.Controls.OfType<Label>().Select(l => l.Text)));

                    Ui.Find<TextBox>(popup, "UniqueIdTextBox").Text = "";
                    Ui.Find<TextBox>(popup, "CompnayNameTextBox").Text = "contoso";
                    Ui.Find<Button>(popup, "SearchButton").PerformClick();
                    await Ui.Until(() => table.Controls.OfType<RadioButton>().Count() == 2, "two rows");
                    // Saving without a selected row is refused.
                    Ui.Find<Button>(popup, "SaveButton").PerformClick();
                    await Ui.UntilMessage("Please select a row before clicking Send.");

                    // Each row's radio button sits just before its first label in the table, so
                    // the control before the CT-101 label is that row's button.
                    int ben = table.Controls.IndexOf(table.Controls.OfType<Label>().First(l => l.Text == "CT-101"));
                    ((RadioButton)table.Controls[ben - 1]).Checked = true;
                    Ui.Find<Button>(popup, "SaveButton").PerformClick();
                });
                Ui.Press(Ui.Host, "SaveEmailtoggleButton");

                await Ui.UntilMessage("Email successfully saved to RalvoNex.");
                Assert.Equal("FB-200,Chloe,Dunn,Fabrikam Inc,chloe.dunn@fabrikam.example", rows.Single());
                // The mail must appear in the history of contact 7002, the record behind the
                // picked row.
                var history = await new EmailRepository().Get(Ui.Token, 7002);
                Assert.Contains("Delivery dates", history.Result.Select(h => h.subjectField));
            });
        }

        [Fact]
        public void SaveAndSendEmailChecksRecipientThenOpensLeadSearch()
        {
            Ui.Run(async () =>
            {
                await Ui.LogIn();
                var mail = new MailItem();
                mail.Display();
                var ribbon = Ui.AddIn.Ribbons.OfType<SendEmailRibbon>().Single();
                // Pressing save-and-send on a mail with no recipient is refused, and the ribbon
                // toggle is unchecked again.
                Ui.Press(Ui.OpenForm<OutlookHost.ComposeWindow>(), "cmdSaveAndSendEmail");
                await Ui.UntilMessage("Please specify at least one recipient.");
                Assert.False(ribbon.cmdSaveAndSendEmail.Checked);

                mail.To = "chloe.dunn@fabrikam.example; sam.seller@northwind.example";
                mail.Subject = "Proposal";
                mail.HTMLBody = "<p>See the <b>proposal</b>.</p>";
                // The attachment is written to TemporaryItems\mine beside Outlook Temp, which gets
                // an empty older subfolder; the whole TemporaryItems tree is deleted once the
                // checks pass.
                string cache = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Outlook", "TemporaryItems", "Outlook Temp");
                Directory.CreateDirectory(Path.Combine(cache, "older"));
                string file = Path.Combine(Directory.CreateDirectory(Path.Combine(cache, "..", "mine")).FullName, "proposal.txt");
                File.WriteAllText(file, "Prices for 2027");
                mail.Attachments.Add(file);
                // Set inside the block from the first company search, and checked after the send
                // completes.
                int rows = 0;
                Ui.Later(async () =>
                {
                    await Ui.Until(() => Ui.OpenForm<LeadSearchPopupPanel>() != null, "lead search pop-up");
                    var popup = Ui.OpenForm<LeadSearchPopupPanel>();
                    var table = Ui.Find<TableLayoutPanel>(popup, "ResponsetableLayoutPanel");
                    var company = Ui.Find<TextBox>(popup, "CompnayNameTextBox");
                    company.Text = "fabrikam";
                    Ui.Find<Button>(popup, "SearchButton").PerformClick();
                    await Ui.Until(() => table.Controls.OfType<RadioButton>().Any(), "search result");
                    rows = table.Controls.OfType<RadioButton>().Count();
                    table.Controls.OfType<RadioButton>().First().Checked = true;

                    // A search with no match shows a No Record label and drops the earlier
                    // selection, so Send is refused until a new search and pick.
                    company.Text = "nobody";
                    Ui.Find<Button>(popup, "SearchButton").PerformClick();
                    await Ui.Until(() => table.Controls.OfType<Label>().Any(l => l.Text == "No Record"), "no record");
                    Ui.Find<Button>(popup, "SendButton").PerformClick();
                    await Ui.UntilMessage("Please select a row before clicking Send.");

                    company.Text = "fabrikam";
                    Ui.Find<Button>(popup, "SearchButton").PerformClick();
                    await Ui.Until(() => table.Controls.OfType<RadioButton>().Any(), "search result");
                    table.Controls.OfType<RadioButton>().First().Checked = true;
                    Ui.Find<Button>(popup, "SendButton").PerformClick();
                });
                Ui.Press(Ui.OpenForm<OutlookHost.ComposeWindow>(), "cmdSaveAndSendEmail");
                await Ui.UntilMessage("Email is saved and sent successfully");
                Assert.Equal(1, rows);
                var sent = Mailbox.Folder("Sent Items").Items.Last();
                // The sent copy keeps both recipients, the HTML body and the attachment's content.
                Assert.Equal(new[] { "chloe.dunn@fabrikam.example; sam.seller@northwind.example", "<p>See the <b>proposal</b>.</p>" }, new[] { sent.To, sent.HTMLBody });
                Assert.Equal("Prices for 2027", File.ReadAllText(sent.Attachments.Cast<Attachment>().Single().PathName));
                var history = (await new EmailRepository().Get(Ui.Token, 7003)).Result.Single(h => h.subjectField == "Proposal");
                // The history entry for contact 7003 records the full To line and the address
                // asserted as sender.
                Assert.Equal(new[] { sent.To, "sam.seller@northwind.example" }, new[] { history.toAddressField, history.fromAddressField });
                Directory.Delete(Path.Combine(cache, ".."), true);
                // The compose window must close by itself after the send.
                await Ui.Until(() => Ui.OpenForm<OutlookHost.ComposeWindow>() == null, "compose window closed");
            });
        }

        [Fact]
        public void TemplatesPaneListsTemplatesFillsMailAndPreviews()
        {
            Ui.Run(async () =>
            {
                await Ui.LogIn();
                var mail = new MailItem { To = "anna.berg@contoso.example" };
                mail.Display();
                Ui.Press(Ui.OpenForm<OutlookHost.ComposeWindow>(), "cmdViewTemplate");
                var panel = (lmTemplatesPanel)Ui.AddIn.SentEmailTaskPane.Control;
                // Template labels are read only once one named lblTemplateSubject4 exists.
                await Ui.Until(() => panel.Controls.Find("lblTemplateSubject4", true).Any(), "three templates");
                Assert.Equal("Welcome to Northwind, [ContactFirstName]", Ui.Find<Label>(panel, "lblTemplateSubject0").Text);

                // Adding a template fills the open mail: [ContactFirstName] and the other
                // placeholders take values from the lead of the To address.
                Ui.Find<Button>(panel, "cmdAdd1").PerformClick();
                await Ui.Until(() => mail.Subject == "Welcome to Northwind, Anna", "template subject");
                Assert.Contains("Dear Ms. Berg,", mail.HTMLBody);
                Assert.Contains("on behalf of Contoso Ltd.", mail.HTMLBody);

                Ui.Find<Button>(panel, "cmdPreview2").PerformClick();
                var preview = Ui.OpenForm<frmTemplateDetails>();
                // The preview replaces [Leaddb.City] in the template subject with the contact's
                // city.
                await Ui.Until(() => Ui.Find<Label>(preview, "lblSubject").Text == "Our visit to Springfield", "preview subject");
                preview.Close();
                Ui.OpenForm<OutlookHost.ComposeWindow>().Close();
                // A second mail to another contact must get that contact's first name, so
                // placeholders are filled per mail.
                var second = new MailItem { To = "ben.carter@contoso.example" };
                second.Display();
                Ui.Find<Button>(panel, "cmdAdd1").PerformClick();
                await Ui.Until(() => second.Subject.StartsWith("Welcome"), "second template subject");
                Assert.Equal("Welcome to Northwind, Ben", second.Subject);
                Ui.OpenForm<OutlookHost.ComposeWindow>().Close();
            });
        }

        [Fact]
        public void SupportRequestMailsTheZippedLogs()
        {
            Ui.Run(async () =>
            {
                // The log file already has INFO entries from the add-in, the repositories and the
                // credentials helper before any login; each entry shows level and logger name
                // between pipes.
                string log = File.ReadAllText(Path.Combine(Path.GetTempPath(), "LM-Logs", "LMLog.txt"));
                Assert.Contains("|INFO|BrariVex.ThisAddIn|", log);
                Assert.Contains("|INFO|WinCustomRepository.", log);
                Assert.Contains("|INFO|WinCustomHelper.CustomCredentails|", log);

                await Ui.LogIn();
                Ui.Press(Ui.Host, "cmdSupport");
                var support = Ui.OpenForm<frmSupport>();
                Ui.Find<TextBox>(support, "txtDescription").Text = "The dashboard stays empty.";
                // Sending the support form opens a compose window whose body is the description
                // and whose single attachment, logs.zip, holds only LMLog.txt.
                Ui.Find<Button>(support, "cmdSend").PerformClick();
                var compose = Ui.OpenForm<OutlookHost.ComposeWindow>();
                Assert.Equal("The dashboard stays empty.", compose.Mail.Body);
                var zip = compose.Mail.Attachments.Cast<Attachment>().Single();
                Assert.Equal("logs.zip", zip.FileName);
                Assert.Equal(new[] { "LMLog.txt" }, Ionic.Zip.ZipFile.Read(zip.PathName).EntryFileNames);
                compose.Close();
                await Task.Yield();
            });
        }
    }
}
