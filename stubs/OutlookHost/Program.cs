// Stand-in for Outlook as the host of the add-in, which can't be had here: it shows the stand-in
// mailbox in an explorer window, the add-in's ribbons as tool bars and its task panes docked at the
// right, opens compose windows, and starts and stops the add-in through ThisAddIn as Outlook does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json.Linq;
using BrariVex;

namespace OutlookHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            LoadMailbox(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailbox.json"));
            // Outlook's attachment cache, made as Outlook makes it when missing: the lead search pop-up saves
            // attachments into its newest subfolder.
            var attachmentCache = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Outlook", "TemporaryItems", "Outlook Temp");
            if (!Directory.Exists(attachmentCache) || Directory.GetDirectories(attachmentCache).Length == 0)
                Directory.CreateDirectory(Path.Combine(attachmentCache, Path.GetRandomFileName().Replace(".", "").ToUpperInvariant()));
            System.Windows.Forms.Application.Run(new ExplorerWindow());
        }

        /// <summary>Fills the stand-in mailbox from a mailbox file.</summary>
        public static void LoadMailbox(string file)
        {
            var data = JObject.Parse(File.ReadAllText(file));
            Mailbox.Account.DisplayName = (string)data["account"]["name"];
            Mailbox.Account.SmtpAddress = (string)data["account"]["address"];
            foreach (var folder in (JObject)data["folders"])
                foreach (var mail in folder.Value)
                {
                    var item = new MailItem { Subject = (string)mail["subject"], Body = (string)mail["body"], CC = (string)mail["cc"] ?? "", To = (string)mail["to"] };
                    var from = new MailItem { To = (string)mail["from"] }.Recipients.Cast<Recipient>().First();
                    item.Sender = new AddressEntry(from.Name, from.Address);
                    item.SentOn = DateTime.Now.AddHours(-(double)mail["hoursAgo"]);
                    item.Save();
                    Mailbox.Folder("Drafts").Items.Remove(item);
                    Mailbox.Folder(folder.Key).Items.Add(item);
                }
        }

        /// <summary>A ribbon as a tool bar: a button per control, pressed while a toggle is checked.</summary>
        public static ToolStrip RibbonBar(RibbonBase ribbon)
        {
            var bar = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(16, 16) };
            var buttons = new List<Tuple<ToolStripButton, RibbonControl>>();
            foreach (var group in ribbon.Tabs.SelectMany(t => t.Groups))
            {
                bar.Items.Add(new ToolStripLabel(group.Label ?? "") { ForeColor = Color.Gray });
                foreach (var control in group.Items)
                {
                    var button = new ToolStripButton(control.Label, control.ShowImage ? control.Image : null) { Name = control.Name, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
                    button.Click += (s, e) =>
                    {
                        try
                        {
                            var window = bar.FindForm();
                            control.PerformClick();
                            // Mono leaves the window disabled when a modal pop-up is disposed instead of closed;
                            // a compose window whose item the click deleted is closed by then.
                            if (!window.IsDisposed)
                                window.Enabled = true;
                        }
                        catch (System.Exception ex)
                        {
                            Console.Error.WriteLine("Ribbon button " + control.Name + " failed: " + ex);
                        }
                        foreach (var pair in buttons)
                            pair.Item1.Checked = (pair.Item2 as RibbonToggleButton)?.Checked ?? false;
                    };
                    buttons.Add(Tuple.Create(button, control));
                    bar.Items.Add(button);
                }
                bar.Items.Add(new ToolStripSeparator());
            }
            return bar;
        }
    }

    public class ExplorerWindow : Form
    {
        public readonly ThisAddIn AddIn;
        /// <summary>
        /// MultiSelect is off, so the add-in only ever sees a Selection of zero or one item, unlike
        /// Outlook's mail list, where several items can be selected at once.
        /// </summary>
        public readonly ListView MailList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
        private readonly ListBox folderList = new ListBox { Dock = DockStyle.Left, Width = 130 };
        private readonly TextBox readingPane = new TextBox { Dock = DockStyle.Bottom, Height = 180, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly Panel paneArea = new Panel { Dock = DockStyle.Right, Width = 345, Visible = false };

        public ExplorerWindow()
        {
            Text = "Outlook (stand-in) - " + Mailbox.Account.SmtpAddress;
            ClientSize = new Size(1200, 720);
            MailList.Columns.Add("From", 170);
            MailList.Columns.Add("Subject", 260);
            MailList.Columns.Add("Date", 130);
            folderList.Items.AddRange(Mailbox.Folders.Select(f => f.Name).ToArray());
            folderList.SelectedIndexChanged += (s, e) => ShowFolder(Mailbox.Folders[folderList.SelectedIndex]);
            MailList.SelectedIndexChanged += (s, e) =>
            {
                var mail = MailList.SelectedItems.Count > 0 ? (MailItem)MailList.SelectedItems[0].Tag : null;
                readingPane.Text = mail == null ? "" : ("From: " + mail.SenderEmailAddress + "\r\nTo: " + mail.To + "\r\nSubject: " + mail.Subject + "\r\n\r\n" + mail.Body).Replace("\r\n", "\n").Replace("\n", "\r\n");
                if (mail != null)
                    Mailbox.Explorer.Select(mail);
                else
                    Mailbox.Explorer.Select();
            };
            var middle = new Panel { Dock = DockStyle.Fill };
            middle.Controls.Add(MailList);
            middle.Controls.Add(readingPane);
            Controls.Add(middle);
            Controls.Add(paneArea);
            Controls.Add(folderList);

            AddIn = new ThisAddIn();
            Mailbox.Displaying += mail => new ComposeWindow(this, mail).Show();
            AddIn.CustomTaskPanes.Showing += pane => ShowPane(pane);
            AddIn.OnStartup();
            var outlookBar = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            outlookBar.Items.Add("New Email", null, (s, e) => new MailItem().Display());
            outlookBar.Items.Add("Refresh", null, (s, e) => ShowFolder(Mailbox.Explorer.CurrentFolder));
            foreach (var ribbon in AddIn.Ribbons.Where(r => r.RibbonType.Contains("Explorer")))
                Controls.Add(Program.RibbonBar(ribbon));
            Controls.Add(outlookBar);

            folderList.SelectedIndex = 0;
            // The add-in's Shutdown runs when this window closes, whereas Outlook by default does
            // not raise an add-in's Shutdown event when it exits.
            FormClosed += (s, e) => AddIn.OnShutdown();
        }

        /// <summary>
        /// Rebuilds the list from the folder and clears the selection. It runs only when a folder
        /// is chosen, on Refresh, and after a compose window sends or deletes its mail, so other
        /// changes to a folder stay unseen until then, unlike Outlook, whose list follows its
        /// folders as they change.
        /// </summary>
        public void ShowFolder(MAPIFolder folder)
        {
            Mailbox.Explorer.CurrentFolder = folder;
            MailList.Items.Clear();
            foreach (var mail in folder.Items.OrderByDescending(m => m.SentOn))
                MailList.Items.Add(new ListViewItem(new[] { mail.Sender?.Name ?? "", mail.Subject, mail.SentOn.Year > 4000 ? "" : mail.SentOn.ToString("g") }) { Tag = mail });
            Mailbox.Explorer.Select();
        }

        /// <summary>Docks the explorer's visible panes at the right; the templates pane goes to the active compose window.</summary>
        private void ShowPane(CustomTaskPane pane)
        {
            if (pane == AddIn.SentEmailTaskPane)
            {
                (Mailbox.ActiveInspector?.Tag as ComposeWindow)?.ShowTemplates();
                return;
            }
            if (pane.Control.Parent != paneArea)
            {
                pane.Control.Dock = DockStyle.Fill;
                paneArea.Controls.Add(pane.Control);
            }
            pane.Control.Visible = pane.Visible;
            paneArea.Visible = AddIn.CustomTaskPanes.Any(p => p != AddIn.SentEmailTaskPane && p.Visible);
        }
    }

    /// <summary>The compose window (Outlook's Inspector): its fields stay bound to the mail item.</summary>
    public class ComposeWindow : Form
    {
        public readonly MailItem Mail;
        public readonly Inspector Inspector;
        private readonly ExplorerWindow explorer;
        private readonly Panel paneArea = new Panel { Dock = DockStyle.Right, Width = 330 };
        private readonly Dictionary<string, TextBox> fields = new Dictionary<string, TextBox>();

        public ComposeWindow(ExplorerWindow explorer, MailItem mail)
        {
            this.explorer = explorer;
            Mail = mail;
            Inspector = Mailbox.ActiveInspector;
            Text = (string.IsNullOrEmpty(mail.Subject) ? "Untitled" : mail.Subject) + " - Message";
            ClientSize = new Size(900, 600);
            var form = new TableLayoutPanel { Dock = DockStyle.Top, Height = 120, ColumnCount = 2 };
            form.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
            form.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var name in new[] { "To", "CC", "BCC", "Subject" })
            {
                form.Controls.Add(new Label { Text = name, TextAlign = ContentAlignment.MiddleRight, Dock = DockStyle.Fill });
                form.Controls.Add(fields[name] = new TextBox { Name = "txt" + name, Dock = DockStyle.Fill });
            }
            fields["Body"] = new TextBox { Name = "txtBody", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
            ToWindow();
            foreach (var field in fields)
                field.Value.TextChanged += (s, e) => { if (field.Value.Focused) FromWindow(field.Key); };
            var timer = new Timer { Interval = 300, Enabled = true };
            timer.Tick += (s, e) => ToWindow();
            FormClosed += (s, e) => timer.Dispose();

            var outlookBar = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            outlookBar.Items.Add("Send", null, (s, e) => { Mail.Send(); Close(); explorer.ShowFolder(Mailbox.Explorer.CurrentFolder); });
            Controls.Add(fields["Body"]);
            Controls.Add(paneArea);
            Controls.Add(form);
            foreach (var ribbon in explorer.AddIn.Ribbons.Where(r => r.RibbonType.Contains("Compose")))
                Controls.Add(Program.RibbonBar(ribbon));
            Controls.Add(outlookBar);

            Inspector.Tag = this;
            Activated += (s, e) => { Mailbox.ActiveInspector = Inspector; ShowTemplates(); };
            FormClosing += (s, e) => paneArea.Controls.Clear();
            Action<MailItem> closeWhenDeleted = deleted => { if (deleted == Mail) { Close(); explorer.ShowFolder(Mailbox.Explorer.CurrentFolder); } };
            Mailbox.Deleted += closeWhenDeleted;
            FormClosed += (s, e) => { Mailbox.Deleted -= closeWhenDeleted; if (Mailbox.ActiveInspector == Inspector) Mailbox.ActiveInspector = null; };
            ShowTemplates();
        }

        public void ShowTemplates()
        {
            var templates = explorer.AddIn.SentEmailTaskPane;
            if (Mailbox.ActiveInspector != Inspector)
                return;
            if (templates.Visible && templates.Control.Parent != paneArea)
            {
                templates.Control.Dock = DockStyle.Fill;
                paneArea.Controls.Add(templates.Control);
            }
            paneArea.Visible = templates.Visible;
        }

        private void ToWindow()
        {
            var values = new Dictionary<string, string> { { "To", Mail.To }, { "CC", Mail.CC }, { "BCC", Mail.BCC }, { "Subject", Mail.Subject }, { "Body", (Mail.Body ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n") } };
            foreach (var field in fields)
                if (!field.Value.Focused && field.Value.Text != values[field.Key])
                    field.Value.Text = values[field.Key];
        }

        private void FromWindow(string name)
        {
            string text = fields[name].Text;
            switch (name)
            {
                case "To": Mail.To = text; break;
                case "CC": Mail.CC = text; break;
                case "BCC": Mail.BCC = text; break;
                case "Subject": Mail.Subject = text; break;
                // The body field edits plain text, and setting Body drops any HTML body, so typing
                // here loses the mail's HTML formatting, unlike Outlook's editor, which keeps the
                // HTML as it is edited.
                case "Body": Mail.Body = text.Replace("\r\n", "\n"); break;
            }
        }
    }
}
