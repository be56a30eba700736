/*
 * Fetches a contact's callback records between two dates through BaseRepository.CallAPI, logging
 * and rethrowing any exception that escapes it.
 */
using BusinessObjects;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using WinCustomHelper;
using WinCustomRepository.Interfaces;

namespace WinCustomRepository
{
    public class CallbacksRepository : BaseRepository, ICallbacks
    {
        public void Dispose()
        {
        }
        public async Task<ValidationResponse<List<Callbacks>>> Get(string token, int ContactId, string StartDate, string EndDate)
        {
            try
            {
                string url = string.Format("/api/LMWebAPI/SearchCallBackData?access_token={0}&contactid={1}&startdate={2}&enddate={3}", token, ContactId, StartDate, EndDate);
                // Uses CallAPI's default method, so this is a POST whose JSON body is the null
                // default of object, with every filter carried in the query string.
                return await CallAPI<List<Callbacks>, object>(url, token);
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("Get - Error: " + ex.Message);
                throw ex;
            }
        }
    }
}
