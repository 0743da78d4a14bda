using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace IxlaNix
{
    /// <summary>
    /// Get the connectivity profile for the device. Wifi, LTE etc...
    /// </summary>
    public static class ReachabilityService
    {
        /// <summary>
        /// Poke the web server and determine if a good connection exists
        /// </summary>
        /// <param name="hostname">Web Service Url to poke</param>
        /// <returns>bool</returns>
        public static async Task<bool> IsHostOnline(string hostname)
        {
            // Returns false on any exception, timeout or non-2xx reply; callers cannot tell these
            // apart.
            var online = false;

            try
            {
                using (var client = new HttpClient(new HttpClientHandler()))
                {
                    client.DefaultRequestHeaders.UserAgent.Add(ProductInfoHeaderValue.Parse("check"));
                    // A 3-second timeout keeps the check short when the network is poor.
                    client.Timeout = new TimeSpan(0, 0, 3);
                    // HEAD fetches only the headers, not the body. A malformed hostname throws here
                    // and reports offline.
                    using (var request = new HttpRequestMessage(HttpMethod.Head, new Uri(hostname)))
                    using (var response = await client.SendAsync(request))
                    {
                        if ((response != null) && (response.IsSuccessStatusCode))
                        {
                            online = true;
                        }
                    }
                }
            }
            catch
            {

            }

            return online;
        }
    }
}
