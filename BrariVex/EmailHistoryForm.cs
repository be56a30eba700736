using System.Windows.Forms;

namespace BrariVex
{
    /// <summary>
    /// Shows one e-mail of the contact's history: the CRM's page at the given URL.
    /// </summary>
    public class EmailHistoryForm : Form
    {
        private WebBrowser emailBrowser;

        public EmailHistoryForm(string url)
        {
            Url = url;
            this.emailBrowser = new WebBrowser { Name = "emailBrowser", Dock = DockStyle.Fill };
            this.Controls.Add(this.emailBrowser);
            this.ClientSize = new System.Drawing.Size(700, 500);
            this.Text = "Email";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += (sender, e) => emailBrowser.Navigate(Url);
        }

        public string Url { get; }
    }
}
