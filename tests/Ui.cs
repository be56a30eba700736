/*
 * Runs the tests' Windows Forms UI on one background thread and gives test bodies a way to run and
 * wait on it. The first Run call starts that thread: it writes saved credentials, opens the host
 * window and starts a message loop. Every later Run, Later and the awaited helpers post to that
 * loop through the captured context. A 50 ms timer on the same thread answers message boxes as
 * they appear and keeps their text in Messages. The Until helpers poll state with awaited delays,
 * so the loop keeps running while a test waits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrariVex;
using BusinessObjects;
using Microsoft.Office.Interop.Outlook;
using OutlookHost;
using WinCustomHelper;
using Exception = System.Exception;

namespace Tests
{
    /// <summary>
    /// One UI thread for the whole run, with the Outlook stand-in host on it and the add-in started
    /// by it. Message boxes are answered (Yes or OK, but No to the support question) and their text kept.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Null until Start has run on the UI thread, so Run checks it to start the thread exactly
        /// once.
        /// </summary>
        private static SynchronizationContext context;
        /// <summary>
        /// Written only on the UI thread by the timer; LogIn clears it, and Until prints it on
        /// timeout.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        public static ExplorerWindow Host;
        public static bool StartedWithDashboard;
        private static readonly object starting = new object();

        /// <summary>
        /// The credentials are written before the host window is created, so they are already on
        /// disk when it starts.
        /// </summary>
        private static void Start()
        {
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "LM-Logs"));
            CustomCredentails.writeCredentials(new LocalStorage { UserName = "jdoe", Token = Crm.Token(), IsDashboardPaneShowing = true });

            // Start blocks until the host is shown and StartedWithDashboard is set, not until the
            // message loop is running; posts made before then wait in the queue.
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // Windows Forms timers also tick inside a modal dialog's own loop, so boxes opened
                // by a click are still answered.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerMessageBoxes();
                timer.Start();
                context = SynchronizationContext.Current;
                Program.LoadMailbox(Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "mailbox.json"));
                Host = new ExplorerWindow();
                Host.Show();
                StartedWithDashboard = Host.AddIn.DashboardTaskPane.Visible;
                ready.Set();
                System.Windows.Forms.Application.Run();
            }) { IsBackground = true };
            // Windows Forms expects its controls to be created on an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
        }

        public static ThisAddIn AddIn => Host.AddIn;

        /// <summary>Runs a test body on the UI thread and waits for it.</summary>
        public static void Run(Func<Task> body)
        {
            lock (starting)
                if (context == null)
                    Start();
            Exception error = null;
            var done = new ManualResetEventSlim();
            // The async lambda runs as async void, so its errors are caught here and handed to the
            // waiting test thread.
            context.Post(async _ =>
            {
                try { await body(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            }, null);
            // After a timeout the body may still be running on the UI thread.
            if (!done.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("The UI test did not finish.");
            // Rethrowing through ExceptionDispatchInfo keeps the body's original stack trace.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Runs work on the UI thread later, such as answering a modal pop-up that a click opens.</summary>
        public static void Later(Func<Task> body) => context.Post(async _ => await body(), null);

        /// <summary>
        /// Each awaited delay yields the UI thread, so posted work and timer ticks run between
        /// checks; the limit is 20 seconds.
        /// </summary>
        public static async Task Until(Func<bool> condition, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(20))
                    throw new TimeoutException("Waited in vain for: " + what + ". Messages: " + string.Join(" | ", Messages) + ". Open: " + string.Join(", ", System.Windows.Forms.Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f.Visible ? "" : "(hidden)"))));
                await Task.Delay(50);
            }
        }

        public static Task UntilMessage(string text) => Until(() => Messages.Any(m => m.Contains(text)), "message " + text);

        /// <summary>
        /// The search is recursive; First throws if no control has the name, and the cast throws if
        /// it has another type.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).First();

        /// <summary>A click on a ribbon button in the host window's tool bar.</summary>
        public static void Press(Form window, string name) =>
            window.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>()).First(b => b.Name == name).PerformClick();

        /// <summary>
        /// Returns the most recently opened form of the type, or null if none is open.
        /// </summary>
        public static T OpenForm<T>() where T : Form => System.Windows.Forms.Application.OpenForms.OfType<T>().LastOrDefault();

        /// <summary>
        /// This calls the protected OnClick through reflection, which raises Click on any control,
        /// including those with no PerformClick.
        /// </summary>
        public static void Click(Control control) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        public static MailItem NewMail(string folder, string from, string subject)
        {
            var mail = new MailItem { Subject = subject, Body = "Hello", To = "Sam Seller <sam.seller@northwind.example>", SentOn = DateTime.Now };
            // A throwaway mail parses the from text into a Recipient, so the sender's name and
            // address are split in the same way as a To line.
            var sender = new MailItem { To = from }.Recipients.Cast<Recipient>().First();
            mail.Sender = new AddressEntry(sender.Name, sender.Address);
            mail.Save();
            // The saved mail is taken out of Drafts so that it sits only in the target folder.
            Mailbox.Folder("Drafts").Items.Remove(mail);
            Mailbox.Folder(folder).Items.Add(mail);
            return mail;
        }

        /// <summary>A live session with the dashboard showing, as after a login.</summary>
        public static async Task LogIn()
        {
            var dashboard = AddIn.DashboardTaskPane.Control;
            // Waits until the dashboard is hidden or its submit button is enabled, so the
            // credentials are not rewritten during a load.
            await Until(() => !AddIn.DashboardTaskPane.Visible || Find<Control>(dashboard, "cmdSubmit").Enabled, "dashboard idle");
            CustomCredentails.writeCredentials(new LocalStorage { UserName = "jdoe", Token = Crm.Token(), LogonId = 101, CompanyId = 11, IsDashboardPaneShowing = true });
            Mailbox.Explorer.Select();
            AddIn.LoginTaskPane.Visible = false;
            // Hiding the pane first makes the next line a change from hidden to shown even if the
            // pane was already showing.
            AddIn.DashboardTaskPane.Visible = false;
            AddIn.DashboardTaskPane.Visible = true;
            await Task.Delay(300);
            // Clearing after the delay keeps boxes raised while logging in out of the test's
            // checks.
            Messages.Clear();
        }

        /// <summary>No saved session, with the login pane showing.</summary>
        public static lmPanel LoggedOut()
        {
            CustomCredentails.removeCredentials();
            AddIn.DashboardTaskPane.Visible = false;
            AddIn.LoginTaskPane.Visible = true;
            return (lmPanel)AddIn.LoginTaskPane.Control;
        }

        /// <summary>Selects a mail in the explorer, as a click in the mail list does, and waits for the dashboard to show it.</summary>
        public static async Task<lmDashboard> Show(MailItem mail, string firstName)
        {
            var dashboard = (lmDashboard)AddIn.DashboardTaskPane.Control;
            // Without clearing, a mail whose first name matched the previous one would satisfy the
            // wait at once.
            Find<TextBox>(dashboard, "txtFirstName").Text = "";
            // First throws if the mail is in no folder.
            Host.ShowFolder(Mailbox.Folders.First(f => f.Items.Contains(mail)));
            Mailbox.Explorer.Select(mail);
            await Until(() => Find<TextBox>(dashboard, "txtFirstName").Text == firstName && Find<Control>(dashboard, "cmdSubmit").Enabled, "dashboard for " + firstName);
            await Task.Delay(300);
            return dashboard;
        }

        /// <summary>The texts shown in one of the dashboard's panels (Email, Lead Nurturing, Callbacks).</summary>
        public static string[] PanelTexts(Control dashboard, string item) =>
            Find<VIBlend.WinForms.Controls.vNavPaneItem>(dashboard, item).ItemPanel.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).Select(c => c.Text).ToArray();

        /// <summary>
        /// Result blocks the calling thread until the credentials are read.
        /// </summary>
        public static string Token => CustomCredentails.readCredentails().Result.Token;

        private static void AnswerMessageBoxes()
        {
            // The list is copied because setting DialogResult closes a box and changes OpenForms.
            foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                // Boxes already answered or hidden are skipped, so a box still open at the next
                // tick is not recorded twice.
                if (box.DialogResult != DialogResult.None || !box.Visible)
                    continue;
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                var buttons = (MessageBoxButtons)box.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Messages.Add(text);
                // A YesNo box whose text mentions the support team gets No; any other YesNo gets
                // Yes; every other button set, such as OKCancel, gets OK.
                box.DialogResult = text.Contains("support team") ? DialogResult.No : buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
            }
        }
    }
}
