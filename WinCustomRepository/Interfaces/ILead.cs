/*
 * Declares insert, update, search and record search for leads, each taking the access token and
 * returning a ValidationResponse, with record search returning a list of lead data models.
 */
using BusinessObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WinCustomRepository.Interfaces
{
    public interface ILead : IDisposable
    {
        Task<ValidationResponse<LeadResponse>> Insert(string token, Lead input);
        Task<ValidationResponse<LeadResponse>> Update(string token, Lead input);
        Task<ValidationResponse<LeadResponse>> Search(string token, LeadSearch input);
        Task<ValidationResponse<List<LeadDataModel>>> SearchRecord(string token, RecordSearch input);
    }
}
