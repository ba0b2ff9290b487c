namespace MeltaTor.Services.Services
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;

    using MeltaTor.BusinessObject.Logging;
    using MeltaTor.Services.Services.AccountServices;
    using Newtonsoft.Json;

    /// <summary>
    /// Sends one request to the service at ClientAccountServices' base address and returns the raw
    /// response body whatever the HTTP status, like ClientAccountServices does. A request that throws is
    /// logged and gives an empty string.
    /// </summary>
    internal static class ServiceRequest
    {
        public static string Send(HttpMethod method, string path, string authorization, HttpContent content = null) =>
            SendAsync(method, path, authorization, content).Result;

        public static async Task<string> SendAsync(HttpMethod method, string path, string authorization, HttpContent content = null)
        {
            string responseData = string.Empty;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var client = new HttpClient { BaseAddress = ClientAccountServices.ServiceApi })
                using (var request = new HttpRequestMessage(method, path) { Content = content })
                {
                    request.Headers.TryAddWithoutValidation("accept", "application/json");
                    if (authorization != null)
                    {
                        request.Headers.TryAddWithoutValidation("Authorization", authorization);
                    }
                    using (var response = await client.SendAsync(request).ConfigureAwait(false))
                    {
                        responseData = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);
            }
            return responseData;
        }

        /// <summary>A JSON request body.</summary>
        public static HttpContent Json(object body) => new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
    }
}
