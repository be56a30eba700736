/*
 * Base user control that gives derived panels shared helpers: a message box with a fixed caption,
 * a busy state that disables child controls and shows the wait cursor, exception reporting that
 * can open a support form, and tooltips taken from ToolTipHelper's shared per-name cache.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrariVex
{
    public class BasePanel : UserControl
    {
        protected void MsgBox(string message, MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxIcon icon = MessageBoxIcon.Error)
        {
            MessageBox.Show(message, "RalvoNex Outlook plug-in", buttons, icon);
        }

        /// <summary>
        /// Both branches go through Invoke, so a worker thread can toggle the busy state; Invoke
        /// blocks until the UI thread has run the delegate.
        /// </summary>
        protected void showLoading(bool displayLoader)
        {
            if (displayLoader)
            {
                Invoke((MethodInvoker)(() =>
                {
                    // Only direct children are toggled; nested controls follow their container's
                    // Enabled state.
                    foreach (Control ctrl in Controls)
                    {
                        ctrl.Enabled = false;
                    }

                    this.Cursor = Cursors.WaitCursor;
                }));
            }
            else
            {
                Invoke((MethodInvoker)(() =>
                {
                    foreach (Control ctrl in Controls)
                    {
                        ctrl.Enabled = true;
                    }

                    this.Cursor = Cursors.Default;
                }));
            }
        }

        protected void handleException(Exception ex)
        {
            if (ex is COMException) return;
            string buildError = "Error: " + ex.Message + Environment.NewLine + " Do you want to contact support team ?";
            DialogResult result = MessageBox.Show(buildError, "RalvoNex Outlook plug-in", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                new frmSupport().Show();
            }
        }

        /// <summary>
        /// Tooltips are cached by ctrl.Name, so controls with the same name share one ToolTip.
        /// </summary>
        protected void showTooltip(Control ctrl, string message)
        {
            var tooltip = ToolTipHelper.GetControlToolTip(ctrl.Name);
            tooltip.SetToolTip(ctrl, message);
        }
    }
}
