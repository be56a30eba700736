/*
 * A three-step sign-in panel for an Office add-in task pane that walks the user from credentials
 * to a database choice to a company choice, then hands over to the dashboard pane. cmdLogin_Click
 * validates the text boxes and calls ILoginProcess.Login, and a positive logon id moves control to
 * loadDatabase. Choosing a database, by Submit or automatically, runs selectDatabase, which
 * invokes loadCompany. Choosing a company runs selectCompany, which fetches an access token and
 * writes the result through CustomCredentails before swapping the task panes. Each step resolves
 * ILoginProcess from a new Autofac lifetime scope begun on the add-in container, and the logon id
 * travels between steps through the static LOGONID.
 */
using Autofac;
using BusinessObjects;
using BrariVex.Properties;
using Microsoft.Office.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WinCustomHelper;

namespace BrariVex
{
    public partial class lmPanel : BasePanel
    {        
        /// <summary>
        /// Set only by a successful login and read later by loadCompany and selectCompany, so the
        /// login step must finish before either of them runs. Being static, it is shared by every
        /// lmPanel instance.
        /// </summary>
        internal static int LOGONID;

        /// <summary>
        /// These three delegates match loadCompany, loadDatabase and showHideForm_ThreadSafe so
        /// those methods can be passed to Control.Invoke with an object[] of arguments.
        /// </summary>
        private delegate void loadCompanyCallback(WinCustomRepository.Interfaces.ILoginProcess api, int DatabaseId);
        private delegate void loadDatabaseCallback(WinCustomRepository.Interfaces.ILoginProcess api, int LogonId, LocalStorage obj);
        private delegate void showHideFormCallback(Panel panel, bool isShow = true);

        public lmPanel()
        {
            try
            {
                // A failure while building the designer controls is logged and passed to
                // handleException, so the constructor does not throw to whoever creates the panel.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("lmPanel constructor - Error: " + ex.Message);
                handleException(ex);
            }
        }

        private void lmPanel_Load(object sender, EventArgs e)
        {
            try
            {
                // The panel always opens on the login step with both text boxes empty.
                ResetPanel();
                // This turns off the exception WinForms raises while debugging when a control is
                // touched from a thread other than the one that created it. The property is
                // static, so the setting covers every control in the process.
                CheckForIllegalCrossThreadCalls = false;
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("lmPanel_Load - Error: " + ex.Message);
                handleException(ex);
            }
        }

        /// <summary>
        /// This is an async void handler, so anything thrown after the await can only be caught by
        /// its own catch block.
        /// </summary>
        private async void cmdLogin_Click(object sender, EventArgs e)
        {            
            try
            {
                using (var scope = ((ILifetimeScope)Globals.ThisAddIn.Container).BeginLifetimeScope())
                {
                    // Stored credentials are read by blocking on the task's Result, and a new
                    // LocalStorage is used when none come back. This object then goes to
                    // loadDatabase with the new username and password on it.
                    LocalStorage obj = WinCustomHelper.CustomCredentails.readCredentails().Result ?? new LocalStorage();                    
                    bool isValidate = false;
                    // Input that is only whitespace counts as empty. The username is checked
                    // before the password, so at most one message is shown and focus moves to the
                    // box that needs filling.
                    if (txtUser.Text.Trim().Length == 0)
                    {
                        MsgBox("Please enter username", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtUser.Focus();
                    }
                    else if (txtPassword.Text.Trim().Length == 0)
                    {
                        MsgBox("Please enter password.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtPassword.Focus();
                    }
                    else
                        isValidate = true;

                    if (isValidate)
                    {
                        showLoading(true);
                        // The request sends the text exactly as typed, untrimmed, even though the
                        // check above trimmed it.
                        LoginRequest request = new LoginRequest()
                        {
                            UserName = txtUser.Text,
                            Password = txtPassword.Text
                        };
                        var api = scope.Resolve<WinCustomRepository.Interfaces.ILoginProcess>();
                        List<LogonResponse> response = await api.Login(request);
                        showLoading(false);

                        if (response != null)
                        {
                            // Only the first entry of the response is read. A logonIDField above
                            // zero means success, while zero or a negative value means the
                            // credentials were rejected.
                            if (response[0].logonIDField > 0)
                            {
                                LOGONID = response[0].logonIDField;
                                obj.UserName = request.UserName;
                                obj.Password = request.Password;
                                loadDatabaseCallback callback = new loadDatabaseCallback(loadDatabase);
                                // Invoke runs loadDatabase on the UI thread. Because loadDatabase
                                // is async void, Invoke returns as soon as it reaches its first
                                // await.
                                Invoke(callback, new object[] {
                                    api,
                                    response[0].logonIDField,
                                    obj
                                });
                            }
                            else
                            {
                                MsgBox("Entered credentials are wrong. Please try again", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MsgBox("Internal server occurred when tried to login", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    
                    obj = null;
                }
            }
            catch (Exception ex)
            {
                // The same split is used in every step: an error that wraps a WebException gets a
                // connection message, and any other error goes to handleException. In both cases
                // the loading indicator is turned off.
                if (ex.InnerException is System.Net.WebException)
                {
                    new Logger(GetType().ToString(), ex).Error("cmdLogin_Click - Error: " + ex.Message);
                    MsgBox("There is a connection problem, please try again.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    showLoading(false);
                }
                else
                {
                    new Logger(GetType().ToString(), ex).Error("cmdLogin_Click - Error: " + ex.Message);
                    showLoading(false);
                    handleException(ex);
                }
            }
        }

        private async void loadDatabase(WinCustomRepository.Interfaces.ILoginProcess api, int LogonId, LocalStorage obj)
        {
            try
            {
                // Switching panels first means the database list is on screen while the request is
                // still running.
                showHideForm(lmDatabasePanel, true);
                showLoading(true);
                List<Database> response = await api.GetDatabases(LogonId);
                if (response != null)
                {
                    // The member names are property names on Database that the ListBox reads by
                    // reflection. They are set before DataSource so the first binding already uses
                    // them.
                    lstDatabase.DisplayMember = "databaseNameField";
                    lstDatabase.ValueMember = "databaseIDField";
                    lstDatabase.DataSource = response;
                    // With exactly one database it is selected and the flow goes straight on to
                    // the company step without waiting for Submit. With zero, or two or more, it
                    // waits for the user.
                    if(response.Count == 1)
                    {
                        lstDatabase.SelectedIndex = 0;
                        selectDatabase();
                    }
                }
                else
                {
                    MsgBox("Internal server occurred when tried to load databases list", MessageBoxButtons.OK, MessageBoxIcon.Error);                    
                }
                showLoading(false);
            }
            catch (Exception ex)
            {
                if (ex.InnerException is System.Net.WebException)
                {
                    new Logger(GetType().ToString(), ex).Error("loadDatabase - Error: " + ex.Message);
                    MsgBox("There is a connection problem, please try again.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    showLoading(false);
                }
                else
                {
                    new Logger(GetType().ToString(), ex).Error("loadDatabase - Error: " + ex.Message);
                    showLoading(false);
                    handleException(ex);
                }
            }
        }

        private async void loadCompany(WinCustomRepository.Interfaces.ILoginProcess api, int DatabaseId)
        {
            try
            {
                LocalStorage obj = WinCustomHelper.CustomCredentails.readCredentails().Result ?? new LocalStorage();
                showHideForm(lmCompanyPanel, true);
                showLoading(true);
                // The logon id comes from the static LOGONID set at login, not from a parameter.
                List<Company> response = await api.GetCompanies(LOGONID, DatabaseId);
                if (response != null)
                {
                    // Companies bind the same way as databases: the list shows workgroupNameField
                    // and uses workgroupIDField as the value.
                    lstCompany.DisplayMember = "workgroupNameField";
                    lstCompany.ValueMember = "workgroupIDField";
                    lstCompany.DataSource = response;
                    // A single company is chosen at once. A user with one database and one company
                    // therefore goes from Login straight to the dashboard.
                    if(response.Count == 1)
                    {
                        lstCompany.SelectedIndex = 0;
                        selectCompany();
                    }
                }
                else
                {
                    MsgBox("Internal server occurred when tried to load databases list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                showLoading(false);
            }
            catch (Exception ex)
            {
                if (ex.InnerException is System.Net.WebException)
                {
                    new Logger(GetType().ToString(), ex).Error("loadCompany - Error: " + ex.Message);
                    MsgBox("There is a connection problem, please try again.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    showLoading(false);
                }
                else
                {
                    new Logger(GetType().ToString(), ex).Error("loadCompany - Error: " + ex.Message);
                    showLoading(false);
                    handleException(ex);
                }
            }
        }

        private void showHideForm(Panel panel, bool isShow = true)
        {
            try
            {
                // A call made off the UI thread is marshalled back onto it with a blocking Invoke.
                // A call made on the UI thread runs directly.
                if (InvokeRequired)
                {
                    showHideFormCallback d = new showHideFormCallback(showHideForm_ThreadSafe);
                    Invoke(d, new object[] { panel, isShow });
                }
                else
                {
                    showHideForm_ThreadSafe(panel, isShow);
                }
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("loadCompany - Error: " + ex.Message);
                handleException(ex);
            }
        }

        private void showHideForm_ThreadSafe(Panel panel, bool isShow = true)
        {
            try
            {
                // All three panels are hidden first, so at most one step shows at a time. Passing
                // isShow as false leaves every panel hidden.
                lmDatabasePanel.Visible = false;
                lmLoginPanel.Visible = false;
                lmCompanyPanel.Visible = false;
                // The designer places the three panels side by side at x 3, 344 and 684. Moving
                // the chosen one to the login panel's spot, (3, 53), makes every step appear in
                // the same place.
                panel.Location = new Point(3, 53);
                panel.Visible = isShow;                
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("showHideForm_ThreadSafe - Error: " + ex.Message);
                handleException(ex);
            }
        }

        private void cmdDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                selectDatabase();                
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("cmdDatabase_Click - Error: " + ex.Message);
                handleException(ex);
            }
        }

        private void selectDatabase()
        {
            // With nothing selected, the as cast gives null and reading the field throws a
            // NullReferenceException. The caller's catch, in cmdDatabase_Click or loadDatabase,
            // handles it.
            int databaseId = (lstDatabase.SelectedItem as Database).databaseIDField;
            using (var scope = ((ILifetimeScope)Globals.ThisAddIn.Container).BeginLifetimeScope())
            {
                loadCompanyCallback callback = new loadCompanyCallback(loadCompany);
                // Invoke calls loadCompany on the UI thread with an ILoginProcess resolved from
                // this scope and the chosen database id.
                Invoke(callback, new object[] {
                        scope.Resolve<WinCustomRepository.Interfaces.ILoginProcess>(),
                        databaseId
                    });
            }
        }

        private void cmdCompany_Click(object sender, EventArgs e)
        {
            try
            {
                // selectCompany is async void, so errors after its first await are handled inside
                // it and never reach this catch.
                selectCompany();
            }
            catch (Exception ex)
            { 
                new Logger(GetType().ToString(), ex).Error("cmdCompany_Click - Error: " + ex.Message);
                showLoading(false);
                handleException(ex);
            }
        }

        private async void selectCompany()
        {
            try
            {
                // A missing company selection throws here, before the loading indicator turns on.
                // The catch below logs it and passes it to handleException.
                int companyId = (lstCompany.SelectedItem as Company).workgroupIDField;
                string token = string.Empty;
                showLoading(true);
                using (var scope = ((ILifetimeScope)Globals.ThisAddIn.Container).BeginLifetimeScope())
                {
                    var api = scope.Resolve<WinCustomRepository.Interfaces.ILoginProcess>();
                    // The token request reuses the username and password still held in the text
                    // boxes, so nothing may clear them (ResetPanel does) between login and this
                    // call.
                    token = await api.GetAccessToken(new LoginRequest()
                    {
                        UserName = txtUser.Text,
                        Password = txtPassword.Text,
                        CompanyId = companyId
                    });
                }


                // The saved record combines both list selections, the logon id, the text-box
                // credentials and the new token. IsDashboardPaneShowing is set to true before the
                // record is written.
                var localStorage = new LocalStorage();
                localStorage.CompanyId = companyId;
                localStorage.CompanyName = (lstCompany.SelectedItem as Company).workgroupNameField;
                localStorage.LogonId = LOGONID;
                localStorage.DatabaseId = (lstDatabase.SelectedItem as Database).databaseIDField;
                localStorage.DatabaseName = (lstDatabase.SelectedItem as Database).databaseNameField;
                localStorage.Password = txtPassword.Text;
                localStorage.UserName = txtUser.Text;
                localStorage.Token = token;
                localStorage.IsDashboardPaneShowing = true;
                // Turn Off login pane
                CustomCredentails.writeCredentials(localStorage);
                showLoading(false);
                // The login pane is hidden only after the credentials have been written. The
                // dashboard is given this panel instance before its pane is made visible.
                Globals.ThisAddIn.LoginTaskPane.Visible = false;
                // Show Dashboard pane
                lmDashboard.LoginPanel = this;
                Globals.ThisAddIn.DashboardTaskPane.Visible = true;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is System.Net.WebException)
                {
                    new Logger(GetType().ToString(), ex).Error("selectCompany - Error: " + ex.Message);
                    MsgBox("There is a connection problem, please try again.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    showLoading(false);
                }
                else
                {
                    new Logger(GetType().ToString(), ex).Error("selectCompany - Error: " + ex.Message);
                    showLoading(false);
                    handleException(ex);
                }
            }            
        }

        internal void ResetPanel()
        {
            try
            {
                // Resetting returns to the login panel and clears both text boxes. It leaves
                // LOGONID and the bound lists as they are, and they are replaced on the next
                // login.
                showHideForm(lmLoginPanel, true);
                txtUser.Text = string.Empty;
                txtPassword.Text = string.Empty;
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("ResetPanel - Error: " + ex.Message);
                handleException(ex);
            }
        }
        internal void OnVisibilityChanged()
        {
            // Any visibility change routed here returns the panel to the empty login step, whether
            // the pane is being shown or hidden.
            ResetPanel();
        }
    }
}
