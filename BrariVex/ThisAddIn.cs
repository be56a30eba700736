/*
 * Sets the add-in up when Outlook starts it and takes it down at shutdown. Startup builds an
 * Autofac container of repository types that forms later resolve from, adds three custom task
 * panes whose visibility events call into their hosted controls, and subscribes to the active
 * explorer's selection so the dashboard follows the selected mail. Shutdown relies on the explorer
 * and container that Startup set: it unhooks the one and disposes the other. TaskPane chooses
 * between the login and dashboard panes by reading the saved credentials on each call.
 */
using System;
using System.IO;
using Autofac;
using Microsoft.Office.Tools;
using WinCustomHelper;
using WinCustomRepository;
using WinCustomRepository.Interfaces;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace BrariVex
{
    public partial class ThisAddIn
    {
        internal IContainer Container { get; private set; }
        public CustomTaskPane LoginTaskPane { get; private set; }
        public CustomTaskPane DashboardTaskPane { get; private set; }
        public CustomTaskPane SentEmailTaskPane { get; private set; }
        private Outlook.Explorer explorer;

        /// <summary>
        /// The pane that the ribbon's Task Pane toggle and the dashboard's close button act on: the
        /// dashboard while a saved session exists, else the login pane.
        /// </summary>
        public CustomTaskPane TaskPane
        {
            // Nothing is cached here: each get reads the stored credentials again, so the answer
            // changes as soon as the saved session does.
            get { return CustomCredentails.readCredentails().isSuccess ? DashboardTaskPane : LoginTaskPane; }
        }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            try
            {
                // A failure here is only logged, so the rest of startup still runs.
                CustomCredentails.GrantAccess(Path.Combine(Path.GetTempPath(), "LM-Logs"));
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("ThisAddIn_Startup - GrantAccess Error: " + ex.Message);
            }

            // RegisterType with no lifetime setting gives a new instance on each resolve; forms
            // resolve these inside their own lifetime scopes on Container.
            var builder = new ContainerBuilder();
            builder.RegisterType<LoginProcess>().As<ILoginProcess>();
            builder.RegisterType<LeadRepository>().As<ILead>();
            builder.RegisterType<EmailRepository>().As<IEmail>();
            builder.RegisterType<NotesRepository>().As<INotes>();
            builder.RegisterType<LeadNurturingRepository>().As<ILeadNurturing>();
            builder.RegisterType<CallbacksRepository>().As<ICallbacks>();
            Container = builder.Build();

            // The login and dashboard panes carry the same title; TaskPane decides which one the
            // ribbon and the dashboard act on.
            LoginTaskPane = CustomTaskPanes.Add(new lmPanel(), "RalvoNex");
            LoginTaskPane.VisibleChanged += (s, args) => ((lmPanel)LoginTaskPane.Control).OnVisibilityChanged();
            DashboardTaskPane = CustomTaskPanes.Add(new lmDashboard(), "RalvoNex");
            // The new visibility is passed through, so initializeDashboard runs on hiding as well
            // as on showing.
            DashboardTaskPane.VisibleChanged += (s, args) => ((lmDashboard)DashboardTaskPane.Control).initializeDashboard(DashboardTaskPane.Visible);
            SentEmailTaskPane = CustomTaskPanes.Add(new lmTemplatesPanel(), "Templates");

            // Kept in a field so the explorer object behind the SelectionChange subscription stays
            // referenced for the life of the add-in.
            explorer = Application.ActiveExplorer();
            explorer.SelectionChange += Explorer_SelectionChange;

            var saved = CustomCredentails.readCredentails();
            // Only the dashboard is reopened here, and only when the saved session reads back and
            // marks it as showing; otherwise no pane opens at startup.
            if (saved.isSuccess && saved.Result.IsDashboardPaneShowing)
                DashboardTaskPane.Visible = true;
            new Logger(GetType().ToString(), null).Info("ThisAddIn_Startup - Add-in started.");
        }

        /// <summary>
        /// While the dashboard shows, a newly selected mail with a sender is loaded into it.
        /// </summary>
        private void Explorer_SelectionChange()
        {
            try
            {
                // Selections are ignored while the dashboard is hidden, and an empty selection
                // returns before the index below is used.
                if (!DashboardTaskPane.Visible || explorer.Selection.Count == 0)
                    return;
                // Outlook collections start at 1, so this is the first selected item; anything
                // other than a mail, such as a meeting, becomes null through as and is skipped.
                var mailItem = explorer.Selection[1] as Outlook.MailItem;
                if (mailItem != null && mailItem.Sender != null)
                    ((lmDashboard)DashboardTaskPane.Control).loadMailItemContent(mailItem);
            }
            catch (Exception ex)
            {
                // Errors from Outlook or the dashboard are logged and not rethrown, so they do not
                // propagate out of Outlook's event.
                new Logger(GetType().ToString(), ex).Error("Explorer_SelectionChange - Error: " + ex.Message);
            }
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            explorer.SelectionChange -= Explorer_SelectionChange;
            Container.Dispose();
        }
    }
}
