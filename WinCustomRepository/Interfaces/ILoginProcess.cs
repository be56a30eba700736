/*
 * Declares the login steps: validating credentials, getting an access token, and listing databases
 * and companies for a logon id, none of which takes a token.
 */
using BusinessObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WinCustomRepository.Interfaces
{
    public interface ILoginProcess : IDisposable
    {
        Task<List<LogonResponse>> Login(LoginRequest request);
        Task<string> GetAccessToken(LoginRequest request);
        Task<List<Database>> GetDatabases(int LogonId);
        Task<List<Company>> GetCompanies(int LogonId, int DatabaseId);
    }
}
