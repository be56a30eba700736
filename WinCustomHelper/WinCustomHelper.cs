/*
 * Provides Windows-side helpers built around a temp subfolder named LM-Logs. CustomBrowser writes
 * an auto-submitting HTML form there and opens it with the system's handler, then deletes it after
 * a delay via Helper.setTimeout. CustomCredentails stores a LocalStorage object in a file there as
 * JSON that StringCrypto encrypts, and reads it back the reverse way, deleting files that fail to
 * decrypt or parse. Logger loads an NLog configuration that writes LMLog.txt and nlog-internal.log
 * into the same folder, and zipLogFile packs those two files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using BusinessObjects;
using Ionic.Zip;
using Newtonsoft.Json;
using NLog;

namespace WinCustomHelper
{
    public class CustomBrowser
    {
        /// <summary>
        /// Form fields sent as hidden inputs; only the three-argument constructor sets this, and
        /// OpenWindow enumerates it, so it must be non-null before that call.
        /// </summary>
        private Dictionary<String, String> Params;
        private String BaseUrl;
        private String Url;
        private String Method;

        public CustomBrowser()
        {
            this.Method = "POST";
            // Target for relative URLs; the three-argument constructor appends its url argument to
            // this.
            this.BaseUrl = "https://app4.dialer-crm.example/";
            this.Url = this.BaseUrl;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomBrowser"/> class.
        /// </summary>
        /// <param name="param">Url parameters</param>
        /// <param name="method">GET or POST method</param>
        /// <param name="url">Url</param>
        public CustomBrowser(Dictionary<String, String> param, String method, String url)
            : this()
        {
            this.Params = param;
            // Normalised so "post" becomes "POST"; a null method throws here.
            this.Method = method.ToUpper();
            this.Url = url.Contains("http") ? url : (this.BaseUrl + url);
        }

        /// <summary>
        /// Opens the window.
        /// </summary>
        public void OpenWindow()
        {
            var html = new StringBuilder();
            html.Clear();
            // Every attribute value is HTML-encoded so quotes or angle brackets in the URL, keys
            // or values cannot end the attribute early.
            html.Append("<form name=\"frm\" id=\"frm\" action=\"" + WebUtility.HtmlEncode(this.Url) + "\" method=\"" + WebUtility.HtmlEncode(this.Method) + "\">");

            foreach (var p in this.Params)
                html.Append("<input type=\"hidden\" name=\"" + WebUtility.HtmlEncode(p.Key) + "\" value=\"" + WebUtility.HtmlEncode(p.Value) + "\">");

            html.Append("</form>");
            html.Append("<script type=\"text/javascript\">");
            // Submits the form as soon as the page loads, so opening the file sends Params to Url
            // with the chosen method.
            html.Append("document.frm.submit();");
            html.Append("</script>");
            this.OpenBrowser(html, "redirect.html");
        }

        /// <summary>
        /// Opens the browser.
        /// </summary>
        /// <param name="html">The HTML.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="timeout">The timeout.</param>
        private void OpenBrowser(StringBuilder html, String fileName, int timeout = 15000)
        {
            // The LM-Logs folder is not created here and must already exist before the file is
            // written.
            String path = Path.Combine(Path.GetTempPath(), "LM-Logs", fileName);
            if (File.Exists(path))
                File.Delete(path);
            // Any earlier copy is removed and an empty file created; the StreamWriter below then
            // fills it.
            File.Create(path).Close();

            using (StreamWriter file = new StreamWriter(path))
            {
                file.Write(html.ToString());
            }

            ProcessStartInfo processInfo = new ProcessStartInfo(path);
            Process.Start(processInfo);
            // Deletion waits for the timeout (15000 ms, 15 seconds, by default) so the opened
            // handler can still read the file before it disappears.
            Helper.setTimeout(() =>
            {
                File.Delete(path);
            }, timeout);
        }

    }

    public class CustomCredentails
    {
        private static String TEMP_FOLDER = Path.Combine(Path.GetTempPath(), "LM-Logs");
        /// <summary>
        /// Single credential file shared by readCredentails, writeCredentials and
        /// removeCredentials.
        /// </summary>
        static string path = Path.Combine(TEMP_FOLDER, "GVCf04CWVu.dat");
        /// <summary>
        /// Same key for encryptString and decryptString, so a file only reads back if it was
        /// written with this key.
        /// </summary>
        static string key = "YOUR_ENCRYPTION_KEY_HERE";

        /// <summary>
        /// Reads the credentails from the File.
        /// </summary>
        public static ValidationResponse<LocalStorage> readCredentails()
        {
            // A missing file is reported as a failed response with message INVALID_CREDENTIALS
            // rather than an exception.
            if (!File.Exists(path))
            {
                var log = new Logger(typeof(CustomCredentails).ToString(), null);
                log.Info("readCredentails - Credentials not found in local system.");
                return new ValidationResponse<LocalStorage>()
                {
                    isSuccess = false,
                    Message = "INVALID_CREDENTIALS",
                    Result = null
                };
            }

            var fileText = File.ReadAllText(path);

            try
            {
                var log = new Logger(typeof(CustomCredentails).ToString(), null);
                // Logged before decryption runs, so this line appears even when decryption or
                // parsing then fails.
                log.Info("readCredentails - Credentials found returning credentials.");
                return new ValidationResponse<LocalStorage>
                {
                    isSuccess = true,
                    Message = "",
                    Result = JsonConvert.DeserializeObject<LocalStorage>(decryptString(fileText))
                };
            }
            catch (Exception ex)
            {
                // These exception types mark the file as unreadable: it is deleted and the method
                // calls itself, and the second call finds no file and returns INVALID_CREDENTIALS,
                // so the recursion is one level deep.
                if (ex is System.Security.Cryptography.CryptographicException || ex is FormatException || ex is ArgumentException)
                {
                    var log = new Logger(typeof(CustomCredentails).ToString(), null);
                    log.Info("readCredentails - Credentials format is not proper. Removing credentials from system.");
                    File.Delete(path);
                    return readCredentails();
                }
                else
                {
                    // Any other exception leaves the file in place and returns its message in a
                    // failed response.
                    var log = new Logger(typeof(CustomCredentails).ToString(), ex);
                    log.Error("readCredentails -  Error: " + ex.Message);
                    return new ValidationResponse<LocalStorage>()
                    {
                        isSuccess = false,
                        Message = ex.Message,
                        Result = null
                    };
                }
            }
        }

        /// <summary>
        /// Saves the credentials locally
        /// </summary>
        /// <param name="obj">The object.</param>
        public static ValidationResponse<Boolean> writeCredentials(LocalStorage obj)
        {
            try
            {
                // The StreamWriter replaces any existing file; the data is serialized to JSON and
                // then encrypted, the reverse of readCredentails.
                using (StreamWriter file = new StreamWriter(path))
                {
                    file.Write(encryptString(JsonConvert.SerializeObject(obj)));
                }
                var log = new Logger(typeof(CustomCredentails).ToString(), null);
                log.Info("writeCredentials -  Credentials are successfully stored in local system for further retrieval");
                return new ValidationResponse<bool>()
                {
                    isSuccess = true,
                    Message = null,
                    Result = true
                };
            }
            catch (Exception ex)
            {
                var log = new Logger(typeof(CustomCredentails).ToString(), ex);
                log.Error("writeCredentials -  Error: " + ex.Message);
                return new ValidationResponse<bool>()
                {
                    isSuccess = false,
                    Message = ex.Message,
                    Result = false
                };
            }
        }

        /// <summary>
        /// Deletes the credential file; any exception is logged and then thrown again to the
        /// caller.
        /// </summary>
        public static void removeCredentials()
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception ex)
            {
                var log = new Logger(typeof(CustomCredentails).ToString(), ex);
                log.Error("removeCredentials -  Error: " + ex.Message);
                throw ex;
            }
        }

        public static string zipLogFile()
        {
            try
            {
                // Removes the previous archive so Save below writes a fresh one.
                File.Delete(Path.Combine(TEMP_FOLDER, "logs.zip"));
                // The same two files that Logger's NLog configuration writes into LM-Logs.
                var target = new List<string> { Path.Combine(TEMP_FOLDER, "LMLog.txt"), Path.Combine(TEMP_FOLDER, "nlog-internal.log") };
                CreateZipFile(target, Path.Combine(TEMP_FOLDER, "logs.zip"));
                return Path.Combine(TEMP_FOLDER, "logs.zip");
            }
            catch (Exception ex)
            {
                var log = new Logger(typeof(CustomCredentails).ToString(), ex);
                log.Error("zipLogFile -  Error: " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Encrypts the string
        /// </summary>
        /// <param name="input">The input.</param>
        private static String encryptString(string input)
        {
            try
            {
                return StringCrypto.Encrypt(input, key);
            }
            catch (Exception ex)
            {
                var log = new Logger(typeof(CustomCredentails).ToString(), ex);
                log.Error("encryptString -  Error: " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Decrypts the string.
        /// </summary>
        /// <param name="input">The input.</param>
        private static String decryptString(string input)
        {
            try
            {
                return StringCrypto.Decrypt(input, key);
            }
            catch (Exception ex)
            {
                var log = new Logger(typeof(CustomCredentails).ToString(), ex);
                log.Error("decryptString -  Error: " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Compresses the target file- file or directory to as zip file to the output target.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="destination">The destination.</param>
        private static void CreateZipFile(List<String> items, String destination)
        {
            // Builds one archive from the given paths; paths that are neither a file nor a
            // directory are skipped, so an empty or all-missing list gives an archive with no
            // entries.
            using (ZipFile zip = new ZipFile())
            {
                foreach (var item in items)
                {
                    if (File.Exists(item))
                    {
                        // An empty directory path places the file at the archive root under its
                        // own name.
                        zip.AddFile(item, "");
                    }
                    else if (Directory.Exists(item))
                    {
                        // A directory is stored under a folder with its own name, keeping its
                        // contents grouped.
                        zip.AddDirectory(item, new DirectoryInfo(item).Name);
                    }
                }
                zip.Save(destination);
            }
        }

        /// <summary>
        /// Creates the folder if it is missing, then adds an access rule to its ACL and writes the
        /// ACL back; the existing rules are kept.
        /// </summary>
        public static void GrantAccess(string folder)
        {
            var doesExist = Directory.Exists(folder);
            if (!doesExist)
            {
                Directory.CreateDirectory(folder);
            }
            else
            {
                Console.WriteLine("The Folder already exists");
            }
            DirectoryInfo dInfo = new DirectoryInfo(folder);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            dSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);
        }
    }

    public static class Helper
    {
        /// <summary>
        /// Runs TheAction once on a new thread after Timeout milliseconds; the try only covers
        /// creating and starting the thread, so exceptions thrown by TheAction are not caught here.
        /// </summary>
        public static void setTimeout(System.Action TheAction, int Timeout)
        {
            try
            {
                var thread = new System.Threading.Thread(() =>
                {
                    Thread.Sleep(Timeout);
                    TheAction();
                });

                thread.Start();
            }
            catch (Exception ex)
            {
                var log = new Logger(typeof(Helper).ToString(), ex);
                log.Error("setTimeout -  Error: " + ex.Message);
                throw ex;
            }
        }

    }

    /// <summary>
    /// Wraps an NLog logger, and the exception given to the constructor is attached to every level
    /// except Info.
    /// </summary>
    public class Logger
    {
        readonly NLog.Logger log;

        /// <summary>
        /// May be null, as the Info-only callers pass; it is reused for every Error, Trace, Warn,
        /// Fatal and Debug call on this instance.
        /// </summary>
        Exception ex;
        public Logger(string declaringType, Exception ex)
        {
            this.ex = ex;
            // Each construction reloads the file and replaces the process-wide NLog configuration,
            // which affects all loggers.
            NLog.LogManager.Configuration = new NLog.Config.XmlLoggingConfiguration(GetNLogPath(), false);
            // Makes NLog's own errors propagate to the caller instead of being swallowed.
            NLog.LogManager.ThrowExceptions = true;
            log = LogManager.GetLogger(declaringType);
        }

        public void Info(string message)
        {
            log.Info(message);
        }

        public void Error(string message)
        {
            log.Error(ex, message);
        }

        public void Trace(string message)
        {
            log.Trace(ex, message);
        }

        public void Warn(string message)
        {
            log.Warn(ex, message);
        }

        public void Fatal(string message)
        {
            log.Fatal(ex, message);
        }

        public void Debug(string message)
        {
            log.Debug(ex, message);
        }

        private string GetNLogPath()
        {
            // The config file is written only when it is absent, so an existing nlog.config in the
            // temp folder is used unchanged.
            if (!File.Exists(Path.Combine(Path.GetTempPath(), "nlog.config")))
            {
                using (StreamWriter file = new StreamWriter(Path.Combine(Path.GetTempPath(), "nlog.config")))
                {
                    file.Write(this.getXmlString());
                }
            }
            return Path.Combine(Path.GetTempPath(), "nlog.config");
        }

        private string getXmlString()
        {
            // The rule's minlevel is Info, so Trace and Debug messages never reach the file; the
            // log rolls over above 10485760 bytes (10 × 1024 × 1024, 10 MiB) and keeps at most 10
            // archives.
            return @"<?xml version=""1.0"" encoding=""utf-8"" ?>
                    <nlog xmlns=""http://www.nlog-project.org/schemas/NLog.xsd""
                          xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""
                          xsi:schemaLocation=""http://www.nlog-project.org/schemas/NLog.xsd NLog.xsd""
                          autoReload=""true""
                          throwExceptions=""true""
                          internalLogLevel=""Trace"" internalLogFile=""${tempdir:dir=LM-Logs:file=nlog-internal.log}"">
                      <targets>
                       <target name=""logfile"" xsi:type=""File"" fileName=""${tempdir:dir=LM-Logs:file=LMLog.txt}"" archiveAboveSize=""10485760"" maxArchiveFiles=""10"" layout =""${longdate}|${level:uppercase=true}|${logger}|${message}${newline}${exception:format=ToString,StackTrace}"" />
                      </targets>

                      <rules>
                        <logger name=""*"" minlevel=""Info"" writeTo=""logfile"" />
                      </rules>
                    </nlog>";
        }

        /// <summary>
        /// Matches the file target's path in getXmlString, the same LMLog.txt that zipLogFile
        /// collects.
        /// </summary>
        public String GetLogFilePath()
        {
            return Path.Combine(Path.GetTempPath(), "LM-Logs", "LMLog.txt");
        }
    }
}
