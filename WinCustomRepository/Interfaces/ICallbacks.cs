/*
 * Declares the callback lookup for a contact between a start date and an end date, both given as
 * strings.
 */
using BusinessObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WinCustomRepository.Interfaces
{
    public interface ICallbacks : IDisposable
    {
       Task<ValidationResponse<List<Callbacks>>> Get(string token, int ContactId, string StartDate, String EndDate);
    }
}
