/*
 * Performs one blocking HTTP GET per call, joining endpoint and resource by plain concatenation
 * and authenticating through the handler's credentials. It returns the response body as a string,
 * or null for a 401 when the caller asks to tolerate it.
 */
using System.Net;
using System.Net.Http;
using Torritix.Services.Ph.Ome.ConnectorManager;

namespace Torritix.Services.PHome.Connectors
{
    /// <summary>
    /// Invoker that makes the REST requests over HTTP, with the credential on the handler
    /// </summary>
    public class HttpRestWebRequestInvoker : IWebRequestInvoker
    {
        public string MakeWebRequest(string webRequestEndPoint, string webRequestResource,
                                     NetworkCredential systemCredential, bool byPassUnauthorisedError = false)
        {
            using (var client = new HttpClient(new HttpClientHandler { Credentials = systemCredential }))
            using (var response = client.GetAsync(webRequestEndPoint + webRequestResource).GetAwaiter().GetResult())
            {
                // Only a 401 can be tolerated. Any other non-success status, or a 401 without the
                // flag, makes EnsureSuccessStatusCode throw HttpRequestException.
                if (byPassUnauthorisedError && response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return null;
                }

                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }
    }
}
