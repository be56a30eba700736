/*
 * Declares one lookup of a contact's lead nurturing records, returned in a ValidationResponse.
 */
using BusinessObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WinCustomRepository.Interfaces
{
    public interface ILeadNurturing : IDisposable
    {
       Task<ValidationResponse<List<LeadNurturing>>> Get(string token, int ContactId);
    }
}
