/*
 * Handles the ribbon shown in the main explorer and in read windows: the task pane toggle, the log
 * file, a support form, reply, reply all, forward and a save-email dialog. The three respond
 * handlers follow one pattern. Each takes the first item of the active explorer's selection, goes
 * on only if it is a mail with a sender, opens the new draft with Display without sending it, and
 * unpresses its toggle.
 */
using BusinessObjects;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net.NetworkInformation;
using WinCustomHelper;
using WinCustomRepository;
using WinCustomRepository.Interfaces;
using Microsoft.Win32;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;

namespace BrariVex
{
    public partial class TaskPaneRibbon
    {
        private LeadResponse leadResponse;

        private void cmdShowTaskPane_Click(object sender, RibbonControlEventArgs e)
        {

            // Pane visibility mirrors the toggle, so pressing again hides it.
            Globals.ThisAddIn.TaskPane.Visible = ((RibbonToggleButton)sender).Checked;
        }

        private void cmdViewLog_Click(object sender, RibbonControlEventArgs e)
        {
            // Process.Start on a file path opens the file with the program the shell associates
            // with its type.
            Process.Start(new Logger(this.GetType().ToString(), null).GetLogFilePath());
        }

        private void cmdSupport_Click(object sender, RibbonControlEventArgs e)
        {
            new frmSupport().Show();
        }

        #region EMAIL TASK PANEL

        private void cmdSaveEmail_Click(object sender, RibbonControlEventArgs e)
        {
            using (PopupPanelForSaveEmail leadPopup = new PopupPanelForSaveEmail())
                leadPopup.ShowDialog();
        }
        #endregion

        private void SaveAndReplyButton_Click(object sender, RibbonControlEventArgs e)
        {

            Explorer explorer = ThisAddIn.Application.ActiveExplorer();

            //assume one message is selected  
            Selection selection = explorer.Selection;

            // Outlook collections are 1-based, so selection[1] is the first selected item; any
            // others are ignored.
            if (selection.Count > 0)
            {
                // The as cast gives null for items that are not mail, and the handler then does
                // nothing.
                MailItem theMail = selection[1] as MailItem;

                if (theMail != null && theMail.Sender != null)
                {
                    theMail.Reply().Display();

                    // Cleared only after a draft opens; if no mail was usable, the toggle keeps
                    // the state the click gave it.
                    SaveAndReplyButton.Checked = false;



                }
            }


        }

        private void SaveAndReplyAllButton_Click(object sender, RibbonControlEventArgs e)
        {
            Explorer explorer = ThisAddIn.Application.ActiveExplorer();

            //assume one message is selected  
            Selection selection = explorer.Selection;

            if (selection.Count > 0)
            {
                MailItem theMail = selection[1] as MailItem;

                if (theMail != null && theMail.Sender != null)
                {
                    theMail.ReplyAll().Display();


                    SaveAndReplyAllButton.Checked = false;



                }
            }
        }

        private void SaveAndForwardButton_Click(object sender, RibbonControlEventArgs e)
        {
            Explorer explorer = ThisAddIn.Application.ActiveExplorer();

            //assume one message is selected  
            Selection selection = explorer.Selection;

            if (selection.Count > 0)
            {
                MailItem theMail = selection[1] as MailItem;

                if (theMail != null && theMail.Sender != null)
                {
                    theMail.Forward().Display();

                    SaveAndForwardButton.Checked = false;

                }
            }
        }

        private void SaveEmailtoggleButton_Click(object sender, RibbonControlEventArgs e)
        {
            using (PopupPanelForSaveEmail leadPopup = new PopupPanelForSaveEmail())
                leadPopup.ShowDialog();

            // The dialog is modal, so the toggle is unpressed only after it closes.
            SaveEmailtoggleButton.Checked = false;
        }
    }
}
