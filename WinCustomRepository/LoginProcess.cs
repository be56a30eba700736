/*
 * Runs the login steps against the web API without any token check: validating credentials,
 * fetching an access token, and listing databases and companies for a logon. Each method posts
 * JSON to a path built by getAPIPath and reads the body only on status 200, returning null for any
 * other status, so callers must test for null. Exceptions are logged and rethrown rather than
 * turned into a ValidationResponse.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using BusinessObjects;
using WinCustomHelper;
using WinCustomRepository.Interfaces;

namespace WinCustomRepository
{
    public class LoginProcess : BaseRepository, ILoginProcess
    {
        /// <summary>
        /// Every request in this class goes through this HttpClient; the private one that
        /// BaseRepository also creates for each instance is not used here.
        /// </summary>
        HttpClient Client;
        public LoginProcess()
        {
            Client = new HttpClient();
        }
        public void Dispose()
        {
        }
        public async Task<string> GetAccessToken(LoginRequest credentials)
        {
            try
            {
                HttpResponseMessage response = await Client.PostAsJsonAsync(getAPIPath("/api/LMWebAPI/GetAccessToken"), credentials);
                return response.StatusCode == System.Net.HttpStatusCode.OK ? await response.Content.ReadAsAsync<string>() : null;
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("GetAccessToken -  Error: " + ex.Message);
                throw ex;
            }
        }

        public async Task<List<Company>> GetCompanies(int LogonId, int DatabaseId)
        {
            try
            {
                // The logon and database ids go both in the query string and in an anonymous JSON
                // body, so ids 5 and 2 give the body {"LogonId":5,"DatabaseId":2}.
                HttpResponseMessage response = await Client.PostAsJsonAsync(getAPIPath(string.Format("/api/LMWebAPI/LMGetWorkgroups?logonid={0}&databaseid={1}", LogonId, DatabaseId)), new { LogonId, DatabaseId });
                return response.StatusCode == System.Net.HttpStatusCode.OK ? await response.Content.ReadAsAsync<List<Company>>() : null;
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("GetCompanies -  Error: " + ex.Message);
                throw ex;
            }
        }
        public async Task<List<Database>> GetDatabases(int LogonId)
        {
            try
            {
                // Here the body is the bare logon id sent as a JSON number, in addition to the id
                // in the query.
                HttpResponseMessage response = await Client.PostAsJsonAsync(getAPIPath(string.Format("/api/LMWebAPI/LMGetDatabase?logonid={0}", LogonId)), LogonId);
                return response.StatusCode == System.Net.HttpStatusCode.OK ? await response.Content.ReadAsAsync<List<Database>>() : null;
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("GetDatabases -  Error: " + ex.Message);
                throw ex;
            }
        }

        public async Task<List<LogonResponse>> Login(LoginRequest credentials)
        {
            try
            {
                HttpResponseMessage response = await Client.PostAsJsonAsync(getAPIPath("/api/LMWebAPI/LMValidateLogonData"), credentials);
                return response.StatusCode == System.Net.HttpStatusCode.OK ? await response.Content.ReadAsAsync<List<LogonResponse>>() : null;
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("Login -  Error: " + ex.Message);
                throw ex;
            }
        }
    }
}
