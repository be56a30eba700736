// Stand-in for the CRM web API, which can't be had here: a small HttpListener server on 127.0.0.1
// that answers every call of WinCustomRepository from a JSON data file, keeping changes in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using BusinessObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CrmApi
{
    public class CrmUser
    {
        public int logonID { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string fullName { get; set; }
        public List<CrmDatabase> databases { get; set; }
    }

    public class CrmDatabase : Database
    {
        public List<Company> workgroups { get; set; }
    }

    /// <summary>A callback whose start is given in days from today, so the data file stays current.</summary>
    public class CrmCallback : Callbacks
    {
        public int dayOffset { get; set; }
        public string time { get; set; }
    }

    public class CrmData
    {
        public List<CrmUser> users { get; set; }
        public List<LeadResponse> contacts { get; set; }
        public List<EmailHistory> emails { get; set; }
        public List<EmailTemplates> templates { get; set; }
        public Dictionary<int, List<LeadNurturing>> nurturing { get; set; }
        public Dictionary<int, List<CrmCallback>> callbacks { get; set; }
        public Dictionary<int, string> notes { get; set; }
    }

    public class CrmServer
    {
        private class Session { public CrmUser User; public int CompanyId; public DateTime Expires; }

        private readonly CrmData data;
        private readonly TimeSpan tokenLifetime;
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private HttpListener listener;

        public CrmServer(string dataFile, TimeSpan tokenLifetime)
        {
            data = JsonConvert.DeserializeObject<CrmData>(File.ReadAllText(dataFile));
            this.tokenLifetime = tokenLifetime;
        }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { break; }
                    lock (data) Handle(context);
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string path = context.Request.Url.AbsolutePath;
            int status = 200;
            object answer;
            try
            {
                answer = Route(path, query, body, ref status);
            }
            catch (Exception ex)
            {
                status = 500;
                answer = ex.Message;
            }
            Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, path, status);
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Blank(answer)));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object Route(string path, System.Collections.Specialized.NameValueCollection query, string body, ref int status)
        {
            string call = path.Substring(path.LastIndexOf('/') + 1);
            switch (call)
            {
                case "LMValidateLogonData":
                    {
                        var request = JsonConvert.DeserializeObject<LoginRequest>(body);
                        var user = FindUser(request);
                        return new[] { new LogonResponse { logonIDField = user == null ? 0 : user.logonID, userNameField = request.UserName } };
                    }
                case "LMGetDatabase":
                    return UserById(query["logonid"])?.databases.Select(d => new Database { databaseIDField = d.databaseIDField, databaseNameField = d.databaseNameField }).ToList() ?? new List<Database>();
                case "LMGetWorkgroups":
                    return UserById(query["logonid"])?.databases.FirstOrDefault(d => d.databaseIDField == Int(query["databaseid"]))?.workgroups ?? new List<Company>();
                case "GetAccessToken":
                    {
                        var request = JsonConvert.DeserializeObject<LoginRequest>(body);
                        var user = FindUser(request);
                        if (user == null || !user.databases.Any(d => d.workgroups.Any(w => w.workgroupIDField == request.CompanyId)))
                        {
                            status = 400;
                            return "Invalid user name, password or company.";
                        }
                        string token = Guid.NewGuid().ToString("N");
                        sessions[token] = new Session { User = user, CompanyId = request.CompanyId, Expires = DateTime.Now + tokenLifetime };
                        return token;
                    }
                case "GetLoginInfo":
                    {
                        var session = LiveSession(query["access_token"]);
                        return new LogonInfo { logonidField = session == null ? 0 : session.User.logonID, fullnameField = session?.User.fullName };
                    }
            }

            var recordSearch = call == "SearchRecord" ? JsonConvert.DeserializeObject<RecordSearch>(body) : null;
            if (LiveSession(recordSearch != null ? recordSearch.access_token : query["access_token"]) == null)
            {
                status = 401;
                return "Authorization has been denied for this request.";
            }

            switch (call)
            {
                case "SearchAccountData":
                    {
                        var search = JsonConvert.DeserializeObject<LeadSearch>(body);
                        return data.contacts.FirstOrDefault(c => string.Equals(c.emailField, search.fldVal, StringComparison.OrdinalIgnoreCase)) ?? new LeadResponse();
                    }
                case "SearchRecord":
                    {
                        var found = recordSearch.Field == "Company"
                            ? data.contacts.Where(c => (c.companyField ?? "").IndexOf(recordSearch.FieldVal ?? "", StringComparison.OrdinalIgnoreCase) >= 0)
                            : data.contacts.Where(c => c.user_Field_23Field == recordSearch.FieldVal);
                        return found.Select(c => Rename<LeadDataModel>(c, name => name.Substring(0, 1).ToUpper() + name.Substring(1, name.Length - 6))).ToList();
                    }
                case "AddLead":
                    {
                        var lead = LeadFromBody(body);
                        lead.recordIDField = data.contacts.Select(c => c.recordIDField).DefaultIfEmpty(0).Max() + 1;
                        lead.contactIDField = data.contacts.Select(c => c.contactIDField).DefaultIfEmpty(0).Max() + 1;
                        lead.enteredField = Today();
                        data.contacts.Add(lead);
                        return lead;
                    }
                case "UpdateLead":
                    {
                        var change = LeadFromBody(body);
                        var lead = data.contacts.FirstOrDefault(c => c.recordIDField == change.recordIDField && c.contactIDField == change.contactIDField);
                        if (lead == null)
                        {
                            status = 404;
                            return "No such record.";
                        }
                        foreach (var prop in typeof(LeadResponse).GetProperties())
                        {
                            object value = prop.GetValue(change);
                            if (value != null && !value.Equals(0) && !value.Equals(0d))
                                prop.SetValue(lead, value);
                        }
                        lead.editedField = Today();
                        return lead;
                    }
                case "GetContactEmailHist":
                    {
                        var emails = data.emails.Where(m => m.contactIDField == Int(query["ContactId"]));
                        int emailId = Int(query["EmailID"]);
                        return emailId == 0 ? (object)emails.ToList() : emails.FirstOrDefault(m => m.emailIDField == emailId);
                    }
                case "UpdateContactEmailHist":
                    {
                        var email = JsonConvert.DeserializeObject<EmailHistory>(body);
                        if (!string.IsNullOrEmpty(email.externalEmailIdField) && data.emails.Any(m => m.contactIDField == email.contactIDField && m.externalEmailIdField == email.externalEmailIdField))
                            return "AlreadyExists";
                        email.emailIDField = data.emails.Select(m => m.emailIDField).DefaultIfEmpty(0).Max() + 1;
                        data.emails.Add(email);
                        return "Saved";
                    }
                case "GetEmailTemplates":
                    return data.templates;
                case "GetEmailTemplateDetail":
                    return data.templates.FirstOrDefault(t => t.templateIDField == Int(query["TemplateID"]));
                case "GetLNTrackData":
                    return ForContact(data.nurturing, query["contactid"]) ?? new List<LeadNurturing>();
                case "SearchCallBackData":
                    {
                        DateTime start = DateTime.ParseExact(query["startdate"], "M/d/yyyy", CultureInfo.InvariantCulture);
                        DateTime end = DateTime.ParseExact(query["enddate"], "M/d/yyyy", CultureInfo.InvariantCulture);
                        var callbacks = ForContact(data.callbacks, query["contactid"]) ?? new List<CrmCallback>();
                        return callbacks.Where(c => DateTime.Today.AddDays(c.dayOffset) >= start && DateTime.Today.AddDays(c.dayOffset) <= end)
                            .Select(c =>
                            {
                                var callback = JsonConvert.DeserializeObject<Callbacks>(JsonConvert.SerializeObject(c));
                                callback.callBackStartDateField = Today(c.dayOffset) + " " + c.time;
                                return callback;
                            }).ToList();
                    }
                case "GetContactNote":
                    return ForContact(data.notes, query["ContactID"]) ?? "";
            }
            status = 404;
            return "No such call: " + path;
        }

        private CrmUser FindUser(LoginRequest request)
        {
            return data.users.FirstOrDefault(u => string.Equals(u.userName, request.UserName, StringComparison.OrdinalIgnoreCase) && u.password == request.Password);
        }

        private CrmUser UserById(string logonId)
        {
            return data.users.FirstOrDefault(u => u.logonID == Int(logonId));
        }

        private Session LiveSession(string token)
        {
            Session session;
            return token != null && sessions.TryGetValue(token, out session) && session.Expires > DateTime.Now ? session : null;
        }

        private static T ForContact<T>(Dictionary<int, T> byContact, string contactId) where T : class
        {
            T value;
            return byContact.TryGetValue(Int(contactId), out value) ? value : null;
        }

        private static int Int(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }

        /// <summary>A Lead as sent by AddLead and UpdateLead, in the LeadResponse form the data is kept in.</summary>
        private static LeadResponse LeadFromBody(string body)
        {
            return Rename<LeadResponse>(JObject.Parse(body), name => name.Substring(0, 1).ToLower() + name.Substring(1) + "Field");
        }

        /// <summary>Today plus some days, as M/d/yyyy.</summary>
        private static string Today(int days = 0)
        {
            return DateTime.Today.AddDays(days).ToString("M/d/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>Copies the properties of one wire type into another whose names follow the other naming style.</summary>
        private static T Rename<T>(object source, Func<string, string> rename)
        {
            var target = new JObject();
            foreach (var prop in (source as JObject ?? JObject.FromObject(source)).Properties())
                target[rename(prop.Name)] = prop.Value;
            return target.ToObject<T>(new JsonSerializer { MissingMemberHandling = MissingMemberHandling.Ignore });
        }

        /// <summary>String fields with no value answer "" as the CRM's columns do.</summary>
        private static object Blank(object answer)
        {
            var list = answer as System.Collections.IEnumerable;
            if (answer is string || answer == null)
                return answer;
            if (list != null)
            {
                foreach (var item in list)
                    Blank(item);
                return answer;
            }
            foreach (PropertyInfo prop in answer.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite))
                if (prop.GetValue(answer) == null)
                    prop.SetValue(answer, "");
            return answer;
        }
    }
}
