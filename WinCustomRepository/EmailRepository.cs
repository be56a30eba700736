/*
 * Reads and writes a contact's email history and reads email templates through the web API. Each
 * method builds a URL carrying the access token and hands it to CallAPI, which checks the token
 * and wraps the result. Each method logs and rethrows any exception CallAPI lets through, so
 * callers get either a ValidationResponse or that exception.
 */
using BusinessObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WinCustomHelper;
using WinCustomRepository.Interfaces;

namespace WinCustomRepository
{
    public class EmailRepository : BaseRepository, IEmail
    {
        /// <summary>
        /// Calls the same endpoint as Get but with a specific EmailID, and reads the body as a
        /// single EmailHistory instead of a list.
        /// </summary>
        public async Task<ValidationResponse<EmailHistory>> Content(string token, int ContactId, int EmailId)
        {
            try
            {
                string url = string.Format("/api/LMWebAPI/GetContactEmailHist?access_token={0}&ContactId={1}&EmailID={2}", token, ContactId, EmailId);
                // The int type argument only fills CallAPI's body parameter, which a GET does not
                // send.
                return await CallAPI<EmailHistory, int>(url, token, "GET");
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("Content - Error: " + ex.Message);
                throw ex;
            }
        }

        public void Dispose()
        {
        }

        public async Task<ValidationResponse<List<EmailHistory>>> Get(string token, int ContactId)
        {
            try
            {
                // Sends EmailID=0 where Content passes a real id, and reads the body as a list.
                string url = string.Format("/api/LMWebAPI/GetContactEmailHist?access_token={0}&ContactId={1}&EmailID=0", token, ContactId);
                return await CallAPI<List<EmailHistory>, int>(url, token, "GET");
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("Get Error: " + ex.Message);
                throw ex;
            }
        }


        public async Task<ValidationResponse<string>> Insert(string token, EmailHistory input)
        {
            try
            {
                string url = "/api/LMWebAPI/UpdateContactEmailHist?access_token=" + token;
                // Posts the history record as JSON and reads the API's answer back as a string.
                return await CallAPI<string, EmailHistory>(url, token, "POST", input);
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("Insert - Error: " + ex.Message);
                throw ex;
            }
        }

        public async Task<ValidationResponse<List<EmailTemplates>>> GetTemplates(string token)
        {
            try
            {
                string url = "/api/LMWebAPI/GetEmailTemplates?access_token=" + token;
                return await CallAPI<List<EmailTemplates>, int>(url, token, "GET");
            }
            catch (Exception ex)
            {

                new Logger(GetType().ToString(), ex).Error("GetTemplates Error: " + ex.Message);
                throw ex;
            }
        }

        public async Task<ValidationResponse<EmailTemplates>> GetTemplateDetails(string token, int TemplateID)
        {
            try
            {
                string url = string.Format("/api/LMWebAPI/GetEmailTemplateDetail?access_token={0}&TemplateID={1}", token, TemplateID);
                return await CallAPI<EmailTemplates, int>(url, token, "GET");
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("GetTemplateDetails Error: " + ex.Message);
                throw ex;
            }
        }
    }
}
