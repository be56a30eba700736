// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), which can't be had here:
// the members the add-in calls, doing the real work on one in-memory mailbox that every
// Application reaches, as Outlook's single COM server does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }

    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();

    /// <summary>The one mailbox: its account, folders, explorer and open compose windows.</summary>
    public static class Mailbox
    {
        public static readonly Account Account = new Account();
        public static readonly List<MAPIFolder> Folders = new[] { "Inbox", "Sent Items", "Drafts", "Deleted Items" }.Select(n => new MAPIFolder(n)).ToList();
        public static readonly Explorer Explorer = new Explorer();
        public static Inspector ActiveInspector;
        /// <summary>Raised by MailItem.Display: the host opens a compose window for the item.</summary>
        public static event Action<MailItem> Displaying;
        /// <summary>Raised by MailItem.Delete: the host closes the item's compose window.</summary>
        public static event Action<MailItem> Deleted;

        public static MAPIFolder Folder(string name) => Folders.First(f => f.Name == name);

        internal static void Display(MailItem item)
        {
            ActiveInspector = new Inspector(item);
            Displaying?.Invoke(item);
        }

        internal static void Delete(MailItem item) => Deleted?.Invoke(item);

        internal static void Move(MailItem item, MAPIFolder to)
        {
            foreach (var folder in Folders)
                folder.Items.Remove(item);
            to?.Items.Add(item);
        }
    }

    public class Application
    {
        public Explorer ActiveExplorer() => Mailbox.Explorer;
        public Inspector ActiveInspector() => Mailbox.ActiveInspector;
        public MailItem CreateItem(OlItemType itemType) => new MailItem();
        public NameSpace Session => new NameSpace();
    }

    public class NameSpace
    {
        public Recipient CurrentUser => new Recipient(Mailbox.Account.DisplayName, Mailbox.Account.SmtpAddress);
    }

    public class Account
    {
        public string SmtpAddress { get; set; }
        public string DisplayName { get; set; }
    }

    public class MAPIFolder
    {
        public MAPIFolder(string name) { Name = name; }
        public string Name { get; }
        public List<MailItem> Items { get; } = new List<MailItem>();
    }

    public class Explorer
    {
        private readonly List<object> selected = new List<object>();
        public MAPIFolder CurrentFolder { get; set; } = Mailbox.Folders[0];
        public Selection Selection => new Selection(selected.ToList());
        public event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;

        /// <summary>What the user does in the mail list: selects items and Outlook raises SelectionChange.</summary>
        public void Select(params object[] items)
        {
            selected.Clear();
            selected.AddRange(items);
            SelectionChange?.Invoke();
        }
    }

    public class Selection : IEnumerable
    {
        private readonly List<object> items;
        internal Selection(List<object> items) { this.items = items; }
        public int Count => items.Count;
        /// <summary>1-based, as Outlook's collections are.</summary>
        public object this[int index] => items[index - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class Inspector
    {
        public Inspector(object item) { CurrentItem = item; }
        public object CurrentItem { get; }
        /// <summary>The host's compose window for this inspector.</summary>
        public object Tag { get; set; }
    }

    public class AddressEntry
    {
        public AddressEntry(string name, string address) { Name = name; Address = address; }
        public string Name { get; }
        public string Address { get; }
    }

    public class Recipient
    {
        public Recipient(string name, string address) { Name = name; Address = address; }
        public string Name { get; }
        public string Address { get; }
        /// <summary>CC and BCC are kept in the mail's CC and BCC text, so every recipient here is a To.</summary>
        public int Type => (int)OlMailRecipientType.olTo;
        /// <summary>
        /// Checks only that the address has a single @ with no spaces and at least one character on
        /// each side, and looks nothing up, unlike Outlook, which resolves the recipient against
        /// the address books.
        /// </summary>
        public bool Resolve() => Regex.IsMatch(Address ?? "", @"^[^@\s]+@[^@\s]+$");
    }

    public class Recipients : IEnumerable
    {
        internal readonly List<Recipient> Items = new List<Recipient>();
        public int Count => Items.Count;
        public Recipient Add(string name)
        {
            var match = Regex.Match(name.Trim(), @"^(.*?)\s*<([^>]+)>$");
            var recipient = match.Success ? new Recipient(match.Groups[1].Value.Trim('"', ' '), match.Groups[2].Value) : new Recipient(name.Trim(), name.Trim());
            Items.Add(recipient);
            return recipient;
        }
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public class Attachment
    {
        internal Attachment(string pathName) { PathName = pathName; }
        public string PathName { get; }
        public string FileName => Path.GetFileName(PathName);
        public void SaveAsFile(string path) => File.Copy(PathName, path, true);
    }

    public class Attachments : IEnumerable
    {
        internal readonly List<Attachment> Items = new List<Attachment>();
        public int Count => Items.Count;
        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            // Source is cast to a file path string and the other arguments are ignored. The
            // attachment keeps only that path, so SaveAsFile copies whatever the file holds at
            // save time. Outlook instead stores the file's content in the item when it is added,
            // and also accepts an Outlook item as Source.
            var attachment = new Attachment((string)Source);
            Items.Add(attachment);
            return attachment;
        }
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public class MailItem
    {
        private string htmlBody = "", body = "";
        public string Subject { get; set; } = "";
        /// <summary>Setting the plain text body drops an HTML body that no longer matches it.</summary>
        public string Body { get { return body; } set { body = value; htmlBody = ""; } }
        public string CC { get; set; } = "";
        public string BCC { get; set; } = "";
        public DateTime SentOn { get; set; } = new DateTime(4501, 1, 1);
        public string EntryID { get; private set; }
        public AddressEntry Sender { get; set; }
        public string SenderEmailAddress => Sender?.Address ?? "";
        public Recipients Recipients { get; } = new Recipients();
        public Attachments Attachments { get; } = new Attachments();
        /// <summary>Null, as in Outlook, while the mail goes from the default account.</summary>
        public Account SendUsingAccount { get; set; }
        public Application Application => new Application();

        /// <summary>Setting the HTML body also sets the plain text body, as Outlook does.</summary>
        public string HTMLBody
        {
            get { return htmlBody; }
            set
            {
                htmlBody = value ?? "";
                body = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(htmlBody, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "")).Trim();
            }
        }

        /// <summary>The To line reflects the recipients: reading joins them, setting replaces them.</summary>
        public string To
        {
            // Joins the address of every recipient, where Outlook's To lists the display names of
            // its To recipients only; so setting To to "Ann <a@b>" reads back here as a@b.
            get { return string.Join("; ", Recipients.Items.Select(r => r.Address)); }
            set
            {
                Recipients.Items.Clear();
                foreach (var part in (value ?? "").Split(';').Where(p => p.Trim().Length > 0))
                    Recipients.Add(part);
            }
        }

        public void Save()
        {
            if (EntryID == null)
                EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            if (!Mailbox.Folders.Any(f => f.Items.Contains(this)))
                Mailbox.Folder("Drafts").Items.Add(this);
        }

        public void Send()
        {
            if (EntryID == null)
                EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            // Nothing is delivered: the item itself moves straight to Sent Items with SentOn and
            // Sender set, and stays usable after Send, whereas Outlook submits it through the
            // Outbox and its object can no longer be used once sent.
            SentOn = DateTime.Now;
            var account = SendUsingAccount ?? Mailbox.Account;
            Sender = new AddressEntry(account.DisplayName, account.SmtpAddress);
            Mailbox.Move(this, Mailbox.Folder("Sent Items"));
        }

        public void Delete()
        {
            var deleted = Mailbox.Folder("Deleted Items");
            Mailbox.Move(this, deleted.Items.Contains(this) ? null : deleted);
            Mailbox.Delete(this);
        }

        public void Display() => Mailbox.Display(this);

        public MailItem Reply() => Respond("RE: ", false, true);

        public MailItem ReplyAll() => Respond("RE: ", true, true);

        public MailItem Forward()
        {
            var forward = Respond("FW: ", false, false);
            forward.Attachments.Items.AddRange(Attachments.Items);
            return forward;
        }

        private MailItem Respond(string prefix, bool all, bool toSender)
        {
            var response = new MailItem
            {
                Subject = prefix + Subject,
                Body = "\n\n-----Original Message-----\nFrom: " + SenderEmailAddress + "\nSubject: " + Subject + "\n\n" + Body
            };
            if (toSender && Sender != null)
                response.Recipients.Add(Sender.Name + " <" + Sender.Address + ">");
            if (all)
            {
                foreach (var recipient in Recipients.Items.Where(r => !string.Equals(r.Address, Mailbox.Account.SmtpAddress, StringComparison.OrdinalIgnoreCase)))
                    response.Recipients.Items.Add(recipient);
                response.CC = CC;
            }
            return response;
        }
    }
}
