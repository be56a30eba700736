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
        [Fact]
        public void StartBuildsContainerPanesAndReopensSavedDashboard()
        {
            Ui.Run(async () =>
            {
                Assert.True(Ui.StartedWithDashboard);
                Assert.IsType<lmPanel>(Ui.AddIn.LoginTaskPane.Control);
                Assert.IsType<lmDashboard>(Ui.AddIn.DashboardTaskPane.Control);
                Assert.IsType<lmTemplatesPanel>(Ui.AddIn.SentEmailTaskPane.Control);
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

        [Fact]
        public void LogInPicksDatabaseAndCompanyAndShowsDashboard()
        {
            Ui.Run(async () =>
            {
                CustomCredentails.removeCredentials();
                Ui.AddIn.DashboardTaskPane.Visible = false;
                Ui.AddIn.LoginTaskPane.Visible = true;
                var login = (lmPanel)Ui.AddIn.LoginTaskPane.Control;
                Ui.Find<TextBox>(login, "txtUser").Text = "asmith";
                Ui.Find<TextBox>(login, "txtPassword").Text = "secret2";
                Ui.Find<Button>(login, "cmdLogin").PerformClick();

                var databases = Ui.Find<ListBox>(login, "lstDatabase");
                await Ui.Until(() => databases.Items.Count == 2, "two databases");
                databases.SelectedIndex = 1;
                Ui.Find<Button>(login, "cmdDatabase").PerformClick();
                var companies = Ui.Find<ListBox>(login, "lstCompany");
                await Ui.Until(() => companies.Items.Count == 2 && ((Company)companies.Items[0]).workgroupIDField == 21, "two companies");
                companies.SelectedIndex = 1;
                Ui.Find<Button>(login, "cmdCompany").PerformClick();

                await Ui.Until(() => Ui.AddIn.DashboardTaskPane.Visible, "dashboard pane");
                Assert.False(Ui.AddIn.LoginTaskPane.Visible);
                var saved = CustomCredentails.readCredentails().Result;
                Assert.Equal(new object[] { "asmith", 2, "Archive CRM", 22, "Archive Review", 102, true }, new object[] { saved.UserName, saved.DatabaseId, saved.DatabaseName, saved.CompanyId, saved.CompanyName, saved.LogonId, saved.IsDashboardPaneShowing });
                Assert.False(string.IsNullOrEmpty(saved.Token));
            });
        }
    }
}
