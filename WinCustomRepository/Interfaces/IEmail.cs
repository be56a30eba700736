/*
 * Declares the email operations: inserting and reading a contact's email history and reading
 * templates, each taking the access token first and returning a ValidationResponse.
 */
using BusinessObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WinCustomRepository.Interfaces
{
    public interface IEmail : IDisposable
    {
        Task<ValidationResponse<string>> Insert(string token, EmailHistory input);
        Task<ValidationResponse<List<EmailHistory>>> Get(string token, int ContactId);
        Task<ValidationResponse<EmailHistory>> Content(string token, int ContactId, int EmailId);

        Task<ValidationResponse<List<EmailTemplates>>> GetTemplates(string token);

        Task<ValidationResponse<EmailTemplates>> GetTemplateDetails(string token, int TemplateID);
    }
}
