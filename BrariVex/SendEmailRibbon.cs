/*
 * Handles the two buttons on the mail compose ribbon. One shows or hides the add-in's sent-email
 * task pane to match its toggle state. The other checks the open draft and then opens a modal
 * lead-search dialog: the draft must name a recipient, and a blank subject and body need the
 * user's OK first.
 */
using BusinessObjects;
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using WinCustomHelper;
using WinCustomRepository;
using WinCustomRepository.Interfaces;
using Microsoft.Win32;
using Microsoft.Office.Tools.Ribbon;

namespace BrariVex
{
    public partial class SendEmailRibbon
    {
        LocalStorage localStorage;
        private void cmdViewTemplate_Click(object sender, RibbonControlEventArgs e)
        {
            // Visibility follows Checked, so a second press hides the pane again.
            Globals.ThisAddIn.SentEmailTaskPane.Visible =  ((RibbonToggleButton)sender).Checked;
        }

        private void CmdSaveAndSendEmail_Click(object sender, RibbonControlEventArgs e)
        {
            var currentInspector = ThisAddIn.Application.ActiveInspector();

            var mailItem = currentInspector.CurrentItem as Microsoft.Office.Interop.Outlook.MailItem;

            if (!String.IsNullOrEmpty(mailItem.To))
            {
                // A confirmation appears only when both subject and body are blank; Cancel opens
                // nothing.
                if (string.IsNullOrWhiteSpace(mailItem.Subject) && string.IsNullOrWhiteSpace(mailItem.Body))
                {
                    DialogResult results = MessageBox.Show("Send this message without a subject or text in the body?", "RalvoNex Outlook plug-in", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (results == DialogResult.OK)
                    {
                        OpenSendEmailPopup();
                    }
                }
                else
                {
                    OpenSendEmailPopup();
                }
            }
            else
            {
                MessageBox.Show("Please specify at least one recipient.", "RalvoNex Outlook plug-in", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Runs on every path, so the toggle acts like a push button.
            cmdSaveAndSendEmail.Checked = false;

        }

        void OpenSendEmailPopup()
        {
            // ShowDialog blocks until the popup closes; the using block then disposes it.
            using (LeadSearchPopupPanel leadPopup = new LeadSearchPopupPanel())
                leadPopup.ShowDialog();

        }
        
    }
}
