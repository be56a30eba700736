/*
 * Calls each repository directly against the shared CRM server and checks the raw answers. It
 * covers the login steps, lead search, insert and update, and the e-mail, template, nurturing,
 * callback and notes reads. It also checks how duplicate saves, rejected or aged tokens and a
 * closed port are reported. Two tests point LM_API_ROOT at another port and set it back in a
 * finally block.
 */
using System;
using System.Linq;
using BusinessObjects;
using WinCustomRepository;
using Xunit;

namespace Tests
{
    /// <summary>Each repository call against the CRM stand-in.</summary>
    public class RepositoryTests
    {
        public RepositoryTests()
        {
            // Touching Crm.Port runs Crm's static constructor, so the server is up and LM_API_ROOT
            // is set before any repository call.
            _ = Crm.Port;
        }

        [Fact]
        public void LoginStepsGiveLogonDatabasesCompaniesAndToken()
        {
            var login = new LoginProcess();
            var request = new LoginRequest { UserName = "asmith", Password = "secret2" };
            // Login answers a list; the first entry's logon id feeds the database and company
            // lookups.
            int logonId = login.Login(request).Result[0].logonIDField;

            Assert.Equal(102, logonId);
            Assert.Equal(new[] { "Main CRM", "Archive CRM" }, login.GetDatabases(logonId).Result.Select(d => d.databaseNameField));
            // Database 2 of logon 102 has companies 21 and 22; the token request needs a company,
            // so it is set only afterwards.
            Assert.Equal(new[] { 21, 22 }, login.GetCompanies(logonId, 2).Result.Select(c => c.workgroupIDField));
            request.CompanyId = 22;
            Assert.False(string.IsNullOrEmpty(login.GetAccessToken(request).Result));
        }

        [Fact]
        public void WrongPasswordGivesLogonIdZeroAndNoToken()
        {
            var request = new LoginRequest { UserName = "jdoe", Password = "wrong", CompanyId = 11 };
            // A wrong password still yields an entry, with logon id 0 instead of a failure, and
            // the token comes back null.
            Assert.Equal(0, new LoginProcess().Login(request).Result[0].logonIDField);
            Assert.Null(new LoginProcess().GetAccessToken(request).Result);
        }

        [Fact]
        public void LeadSearchInsertUpdateAndSearchRecord()
        {
            string token = Crm.Token();
            var leads = new LeadRepository();

            // The upper-case address still finds record 5001, so the search ignores case; no match
            // gives record id 0 rather than an error.
            var known = leads.Search(token, new LeadSearch { field = "Internet_Address", fldVal = "ANNA.BERG@contoso.example" }).Result;
            Assert.Equal(5001, known.Result.recordIDField);
            Assert.Equal(0, leads.Search(token, new LeadSearch { field = "Internet_Address", fldVal = "nobody@x.example" }).Result.Result.recordIDField);

            var added = leads.Insert(token, new Lead { FirstName = "Eve", LastName = "Frost", Email = "eve.frost@repo.example", Company = "Repo Test" }).Result.Result;
            Assert.True(added.recordIDField > 0 && added.contactIDField > 0);
            // Only RecordID, ContactID and City are sent, yet the last name from the insert
            // survives the update.
            var updated = leads.Update(token, new Lead { RecordID = added.recordIDField, ContactID = added.contactIDField, City = "Oslo" }).Result.Result;
            Assert.Equal("Oslo", updated.cityField);
            Assert.Equal("Frost", updated.lastNameField);

            // A lower-case company name returns both matching records, CT-100 first.
            var byCompany = leads.SearchRecord(token, new RecordSearch { access_token = token, Field = "Company", FieldVal = "contoso" }).Result.Result;
            Assert.Equal(new[] { "CT-100", "CT-101" }, byCompany.Select(l => l.User_Field_23));
            var byId = leads.SearchRecord(token, new RecordSearch { access_token = token, Field = "User_Field_23", FieldVal = "FB-200" }).Result.Result;
            Assert.Equal(7003, byId.Single().ContactID);
        }

        [Fact]
        public void EmailHistoryTemplatesNurturingCallbacksAndNotes()
        {
            string token = Crm.Token();
            var emails = new EmailRepository();

            Assert.Equal(2, emails.Get(token, 7001).Result.Result.Count);
            Assert.Equal("Quote for spring order", emails.Content(token, 7001, 1).Result.Result.subjectField);
            Assert.Equal(3, emails.GetTemplates(token).Result.Result.Count);
            Assert.Equal("Our visit to [Leaddb.City]", emails.GetTemplateDetails(token, 2).Result.Result.templateSubjectField);
            Assert.Equal("New customer track", new LeadNurturingRepository().Get(token, 7001).Result.Result.Single().trackNameField);
            // Dates are built as month/day/year without zero padding, so the seventh of March
            // reads 3/7 before the year.
            string today = DateTime.Today.Month + "/" + DateTime.Today.Day + "/" + DateTime.Today.Year;
            string tomorrow = DateTime.Today.AddDays(1).Month + "/" + DateTime.Today.AddDays(1).Day + "/" + DateTime.Today.AddDays(1).Year;
            Assert.Equal("Call about the quote", new CallbacksRepository().Get(token, 7001, today, tomorrow).Result.Result.Single().eventNameField);
            Assert.StartsWith("Prefers e-mail.", new NotesRepository().Get(token, 7001).Result.Result);
        }

        [Fact]
        public void SecondSaveOfOneEmailAnswersAlreadyExists()
        {
            string token = Crm.Token();
            var email = new EmailHistory { rECDNOField = 5002, contactIDField = 7002, subjectField = "Hello", externalEmailIdField = "REPO-1" };

            Assert.Equal("Saved", new EmailRepository().Insert(token, email).Result.Result);
            Assert.Equal("AlreadyExists", new EmailRepository().Insert(token, email).Result.Result);
        }

        [Fact]
        public void ExpiredTokenGivesTokenExpired()
        {
            string valid = Crm.Token();
            Assert.True(new NotesRepository().Get(valid, 7001).Result.isSuccess);
            // A token with one extra character is also reported as TOKEN_EXPIRED, so any token the
            // server does not accept gets that message.
            Assert.Equal("TOKEN_EXPIRED", new NotesRepository().Get(valid + "X", 7001).Result.Message);

            int port = Crm.FreePort();
            // A second server whose tokens live 300 ms; the token is fetched from it after the
            // switch and used after a 500 ms sleep.
            var server = Crm.StartServer(port, TimeSpan.FromMilliseconds(300));
            string root = Environment.GetEnvironmentVariable("LM_API_ROOT");
            try
            {
                Environment.SetEnvironmentVariable("LM_API_ROOT", "http://127.0.0.1:" + port);
                string token = Crm.Token();
                System.Threading.Thread.Sleep(500);

                var response = new NotesRepository().Get(token, 7001).Result;

                Assert.False(response.isSuccess);
                Assert.Equal("TOKEN_EXPIRED", response.Message);
            }
            finally
            {
                // Restored in finally so later tests reach the shared server even when an
                // assertion fails.
                Environment.SetEnvironmentVariable("LM_API_ROOT", root);
                server.Stop();
            }
        }

        [Fact]
        public void StoppedServerGivesConnectionError()
        {
            // The token comes from the shared server before the switch, so only the connection can
            // fail.
            string token = Crm.Token();
            int port = Crm.FreePort();
            // Starting and stopping a server leaves a port known to have nothing listening.
            Crm.StartServer(port, TimeSpan.FromMinutes(1)).Stop();
            string root = Environment.GetEnvironmentVariable("LM_API_ROOT");
            try
            {
                Environment.SetEnvironmentVariable("LM_API_ROOT", "http://127.0.0.1:" + port);

                var response = new NotesRepository().Get(token, 7001).Result;

                Assert.Equal("CONNECTION_ERROR", response.Message);
            }
            finally
            {
                Environment.SetEnvironmentVariable("LM_API_ROOT", root);
            }
        }
    }
}
