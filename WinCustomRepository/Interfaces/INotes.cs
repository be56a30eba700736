/*
 * Declares reading a contact's note as a string inside a ValidationResponse.
 */
using BusinessObjects;
using System;
using System.Threading.Tasks;

namespace WinCustomRepository.Interfaces
{
    public interface INotes : IDisposable
    {
       Task<ValidationResponse<String>> Get(string token, int ContactId);
    }
}
