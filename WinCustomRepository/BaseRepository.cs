/*
 * Sends the repositories' calls to the web API. Each call first checks the access token against
 * the login-info endpoint, and that answer is cached per token. The call then POSTs or GETs the
 * request and wraps the outcome in a ValidationResponse. getAPIPath builds every address by
 * appending a path and query to the API root, which the constructor reads. A failure becomes a
 * response with isSuccess false and a Message of TOKEN_EXPIRED, CONNECTION_ERROR or the status
 * text; any other exception is logged and rethrown.
 */
using BusinessObjects;
using System.Net.Http;
using System;
using WinCustomHelper;
using System.Threading.Tasks;

namespace WinCustomRepository
{
    public class BaseRepository
    {
        /// <summary>
        /// Falls back to the built-in default root when LM_API_ROOT is unset; it is read only in
        /// the constructor, so changing the variable later does not affect an existing instance.
        /// </summary>
        private string RootAPI { get; set; }
        /// <summary>
        /// Used by the token check and by both CallAPI methods for the lifetime of the instance.
        /// </summary>
        private HttpClient Client { get; set; }
        public BaseRepository()
        {
            RootAPI = Environment.GetEnvironmentVariable("LM_API_ROOT") ?? "https://webapi.crmhost.example";
            Client = new HttpClient();
        }
        /// <summary>
        /// Joins the two strings with nothing in between, so partialURL must begin with '/'. The
        /// logged text has the query removed, so values such as access_token do not appear in the
        /// log, while the returned path keeps the query.
        /// </summary>
        public string getAPIPath(string partialURL)
        {
            new Logger(GetType().ToString(), null).Info("getAPIPath - API Path : " + RootAPI + withoutQuery(partialURL) + " ");
            return RootAPI + partialURL;
        }

        /// <summary>
        /// Cuts at the first '?', so "/api/A?x=1?y" gives "/api/A"; a url with no '?' comes back
        /// unchanged and null stays null.
        /// </summary>
        protected static string withoutQuery(string url)
        {
            if (url == null)
                return null;
            int index = url.IndexOf('?');
            return index < 0 ? url : url.Substring(0, index);
        }

        /// <summary>
        /// The log line and the returned text differ only in the url: the log drops the query,
        /// while the returned text keeps the url as given. CallAPI uses the returned text as the
        /// response Message; the token check discards it.
        /// </summary>
        private string getErrorMessage(string url, HttpResponseMessage response)
        {
            new Logger(GetType().ToString(), null).Error(string.Format("Request Url : {0} Status code : {1} Error : {2}", withoutQuery(url), response.StatusCode, response.ReasonPhrase));
            return string.Format("Request Url : {0} Status code : {1} Error : {2}", url, response.StatusCode, response.ReasonPhrase);
        }

        /// <summary>
        /// The check result is cached for a minute under a key made from the token, so each token
        /// gets its own answer.
        /// </summary>
        private async Task<bool> isValidToken(string token)
        {
            try
            {
                LMMemoryCache cache = new LMMemoryCache(token);
                // The cache stores the Task produced by the async lambda rather than its bool. The
                // first await takes that Task from the cache and the second awaits the request's
                // result, so calls with the same token within the minute reuse that Task and send
                // no new request.
                return await await cache.GetOrCreateAsync(async () =>
                {
                    bool result = false;

                    HttpResponseMessage response = await Client.GetAsync(getAPIPath(string.Format("/api/LMWebAPI/GetLoginInfo?access_token={0}", token)));
                    // A status other than 200 is only logged and leaves result false, so CallAPI
                    // reports TOKEN_EXPIRED rather than that status.
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        LogonInfo tokenResponse = await response.Content.ReadAsAsync<LogonInfo>();
                        // A token counts as valid only when the body is present and logonidField
                        // is above zero; a logonidField of 0 gives false.
                        if (tokenResponse != null && tokenResponse.logonidField > 0)
                            result = true;
                    }
                    else
                        getErrorMessage(getAPIPath(string.Format("/api/LMWebAPI/GetLoginInfo?access_token={0}", token)), response);

                    return result;

                });
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("isValidToken -  Error: " + ex.Message);
                // Rethrown unchanged, so an HttpRequestException raised here reaches CallAPI's
                // HttpRequestException handler and becomes CONNECTION_ERROR.
                throw;
            }
        }
        public async Task<ValidationResponse<T>> CallAPI<T, I>(string url, string token, string Method = "POST", I param = default(I))
        {

            try
            {
                if (await isValidToken(token))
                {
                    HttpResponseMessage response;
                    if (Method == "POST")
                        response = await Client.PostAsJsonAsync(getAPIPath(url), param);
                    else response = await Client.GetAsync(getAPIPath(url));
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var result = await response.Content.ReadAsAsync<T>();
                        return new ValidationResponse<T>
                        {
                            isSuccess = true,
                            Message = string.Empty,
                            Result = result
                        };
                    }
                    else
                        return new ValidationResponse<T>
                        {
                            isSuccess = false,
                            Message = getErrorMessage(url, response),
                            Result = default(T)
                        };
                }
                else
                {
                    // Reached whenever isValidToken returns false, which includes a non-200 answer
                    // from the login-info endpoint, not only an expired token.
                    new Logger(GetType().ToString(), null).Info("token is expired. checked while calling url: " + withoutQuery(url) + " with method : " + Method);
                    return new ValidationResponse<T>
                    {
                        isSuccess = false,
                        Message = "TOKEN_EXPIRED",
                        Result = default(T)
                    };
                }
            }
            catch (HttpRequestException ex)
            {
                // Connection failures from either the token check or the request itself end up
                // here and are returned as a response instead of being thrown.
                new Logger(GetType().ToString(), ex).Error("CallAPI -  Error: " + ex.Message);
                return new ValidationResponse<T>
                {
                    isSuccess = false,
                    Message = "CONNECTION_ERROR",
                    Result = default(T)
                };
            }
            catch (Exception ex)
            {
                // Any other failure, such as a body that cannot be read as T, is logged and passed
                // on to the caller.
                new Logger(GetType().ToString(), ex).Error("CallAPI -  Error: " + ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// Takes the same steps and returns the same responses as CallAPI, including log text that
        /// names CallAPI.
        /// </summary>
        public async Task<ValidationResponse<T>> CallAPII<T, I>(string url, string token, string Method = "POST", I param = default(I))
        {
            try
            {
                if (await isValidToken(token))
                {
                    HttpResponseMessage response;
                    if (Method == "POST")
                        response = await Client.PostAsJsonAsync(getAPIPath(url), param);
                    else response = await Client.GetAsync(getAPIPath(url));

                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var result = await response.Content.ReadAsAsync<T>();
                        return new ValidationResponse<T>
                        {
                            isSuccess = true,
                            Message = string.Empty,
                            Result = result
                        };
                    }
                    else
                        return new ValidationResponse<T>
                        {
                            isSuccess = false,
                            Message = getErrorMessage(url, response),
                            Result = default(T)
                        };
                }
                else
                {
                    new Logger(GetType().ToString(), null).Info("token is expired. checked while calling url: " + withoutQuery(url) + " with method : " + Method);
                    return new ValidationResponse<T>
                    {
                        isSuccess = false,
                        Message = "TOKEN_EXPIRED",
                        Result = default(T)
                    };
                }
            }
            catch (HttpRequestException ex)
            {
                new Logger(GetType().ToString(), ex).Error("CallAPI -  Error: " + ex.Message);
                return new ValidationResponse<T>
                {
                    isSuccess = false,
                    Message = "CONNECTION_ERROR",
                    Result = default(T)
                };
            }
            catch (Exception ex)
            {
                new Logger(GetType().ToString(), ex).Error("CallAPI -  Error: " + ex.Message);
                throw ex;
            }
        }


    }
}
