/*
 * Reads a contact's note as a string with a GET through CallAPI, logging and rethrowing any
 * exception that escapes.
 */
using BusinessObjects;
using System;
using System.Threading.Tasks;
using WinCustomHelper;
using WinCustomRepository.Interfaces;

namespace WinCustomRepository
{
    public class NotesRepository : BaseRepository, INotes
    {
        public void Dispose()
        {
        }

        public async Task<ValidationResponse<String>> Get(string token, int ContactId)
        {
            // Built before the try so the catch can log the URL, with its query, and so the token,
            // stripped by withoutQuery.
            string url = string.Format("/api/LMWebAPI/GetContactNote?access_token={0}&ContactID={1}", token, ContactId);
            try
            {
                return await CallAPI<String, Object>(url, token, "GET");
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("Get - url :" + withoutQuery(url) + "  Error: " + ex.Message);
                throw ex;
            }
        }



    }
}
