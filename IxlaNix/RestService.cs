/*
 * Posts JSON requests to the REST service and always returns a RestCallWrapperResponse. Request
 * and response share one serializer setup that uses the Microsoft date format and local time. Any
 * failure, including a non-success status, is turned into a response with ExceptionThrown set
 * instead of being thrown to the caller.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using IxlaNix.RestModels;

namespace IxlaNix
{
    /// <summary>
    /// Rest Service for running MVC API calls.
    /// </summary>
    public class RestService
    {
        /// <summary>
        /// Each call posts to this base plus "/" and the method name passed to ExecuteAsync.
        /// </summary>
        string BaseUrl = "https://" + Constants.WebServiceRest;
        string MediaType = "application/json";

        public RestService()
        {

        }

        /// <summary>
        /// Executes API call.
        /// Formats any errors.
        /// </summary>
        /// <param name="request">Request Object</param>
        /// <param name="method">Name of the supported method calls</param>
        /// <returns></returns>
        public async Task<RestCallWrapperResponse> ExecuteAsync(RestCallWrapperRequest request, string method)
        {
            var result = await this.PostDataHttpClient(request, method);
            return result;
        }

        private async Task<RestCallWrapperResponse> PostDataHttpClient(RestCallWrapperRequest request, string method)
        {
            // Dates travel in the Microsoft JSON form, a milliseconds count inside a Date()
            // wrapper, and are read back as local time. Request and response use the same settings
            // so both directions agree.
            var microsoftDateFormatSettings = new JsonSerializerSettings
            {
                DateFormatHandling = Newtonsoft.Json.DateFormatHandling.MicrosoftDateFormat,
                DateTimeZoneHandling = DateTimeZoneHandling.Local
            };

            var response = new RestCallWrapperResponse();

            try
            {
                var json = JsonConvert.SerializeObject(request, microsoftDateFormatSettings);
                var handler = new HttpClientHandler();

                // Gzip decompression is turned on only when the platform handler supports it.
                if (handler.SupportsAutomaticDecompression)
                {
                    handler.AutomaticDecompression = System.Net.DecompressionMethods.GZip;
                }

                // A new client is created and disposed for each call, and disposing it also
                // releases the handler.
                using (HttpClient client = new HttpClient(handler))
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(MediaType));

                    using (HttpResponseMessage result = await client.PostAsync(BaseUrl + "/" + method, new StringContent(json, Encoding.UTF8, MediaType)))
                    {
                        if (!result.IsSuccessStatusCode)
                        {
                            // Throwing here sends a non-success status into the same catch as
                            // network and parse errors, for example "Invalid Status Code Returned:
                            // 500".
                            throw new Exception("Invalid Status Code Returned: " + ((int)result.StatusCode).ToString());
                        }

                        var content = await result.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The server's body replaces the empty response created above, so its own
                        // ExceptionThrown and Message values pass through unchanged.
                        response = JsonConvert.DeserializeObject<RestCallWrapperResponse>(content, microsoftDateFormatSettings);
                    }
                }
            }
            catch (Exception ex)
            {
                response.ExceptionThrown = true;
                // The message starts with the local time formatted as dd/MM/yyyy HH:mm:ss, then
                // three spaces, then the exception message.
                response.Message = string.Format("{0:dd/MM/yyyy HH:mm:ss}   {1}", DateTime.Now, ex.Message);
            }

            return response;
        }
    }
}
