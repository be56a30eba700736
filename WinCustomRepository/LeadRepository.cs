/*
 * Adds, updates and searches leads by posting the lead or search object as JSON through CallAPI,
 * which first checks the token and wraps the outcome in a ValidationResponse. Exceptions that
 * escape CallAPI are logged with the method's name and rethrown.
 */
using BusinessObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WinCustomHelper;
using WinCustomRepository.Interfaces;

namespace WinCustomRepository
{
    public class LeadRepository : BaseRepository, ILead
    {
        public void Dispose()
        {
        }

        public async Task<ValidationResponse<LeadResponse>> Insert(string token, Lead input)
        {
            try
            {
                string url = "/api/LMWebAPI/AddLead?access_token=" + token;
                return await CallAPI<LeadResponse, Lead>(url, token, "POST", input);
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("Insert - Error: " + ex.Message);
                throw ex;
            }
        }

        public async Task<ValidationResponse<LeadResponse>> Search(string token, LeadSearch input)
        {
            try
            {
                string url = "/api/LMWebAPI/SearchAccountData?access_token=" + token;
                return await CallAPI<LeadResponse, LeadSearch>(url, token, "POST", input);

            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("Search - Error: " + ex.Message);
                throw ex;
            }

        }

        public async Task<ValidationResponse<List<LeadDataModel>>> SearchRecord(string token, RecordSearch input)
        {
            try
            {
                // Unlike the other calls, this URL carries no access_token in its query; the token
                // is used only for CallAPI's validation check before the post.
                string url = "/api/Automation/SearchRecord";
                return await CallAPI<List<LeadDataModel>, RecordSearch>(url, token, "POST", input);
            }
            catch (Exception ex)
            {
                // Logs under the label "Search", the same label the Search method uses, so log
                // lines alone do not tell the two apart.
                new Logger(GetType().ToString(), ex).Error("Search - Error: " + ex.Message);
                throw ex;
            }
        }

        public async Task<ValidationResponse<LeadResponse>> Update(string token, Lead input)
        {
            try
            {
                // Posts the same Lead type as Insert but to the update endpoint; in both methods
                // the response is read as a LeadResponse.
                string url = "/api/LMWebAPI/UpdateLead?access_token=" + token;
                return await CallAPI<LeadResponse, Lead>(url, token, "POST", input);
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("Update - Error: " + ex.Message);
                throw ex;
            }
        }

    }
}
