/*
 * Reads a contact's lead nurturing track data with a GET through CallAPI, which checks the token
 * first; any exception that escapes is logged and rethrown.
 */
using BusinessObjects;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using WinCustomHelper;
using WinCustomRepository.Interfaces;

namespace WinCustomRepository
{
    public class LeadNurturingRepository : BaseRepository, ILeadNurturing
    {
        public void Dispose()
        { }
        public async Task<ValidationResponse<List<LeadNurturing>>> Get(string token, int ContactId)
        {
            try
            {
                string url = string.Format("/api/LMWebAPI/GetLNTrackData?access_token={0}&contactid={1}", token, ContactId);
                // An invalid token or a non-200 answer comes back with isSuccess false rather than
                // as an exception.
                return await CallAPI<List<LeadNurturing>, int>(url, token, "GET");
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("Get - Error: " + ex.Message);
                throw ex;
            }
        }


    }
}
