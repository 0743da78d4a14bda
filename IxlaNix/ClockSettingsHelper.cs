/*
 * Fetches clock settings from the REST service: builds the standard post body, calls the
 * GetClockSettings operation and returns that operation's result from the response.
 */
using System;
using System.Threading.Tasks;
using IxlaNix.RestModels;

namespace IxlaNix
{
    public class ClockSettingsHelper
    {
        public async Task<MireRio.DataContracts.ClockSettingsResponse> GetClockSettings()
        {
            var postModel = new RestCallWrapperRequest
            {
                postData = await RestServiceHelper.CreatePostData()
            };
            var resp = await new RestService().ExecuteAsync(postModel, "GetClockSettings");
            return resp.GetClockSettingsResult;
        }
    }
}
