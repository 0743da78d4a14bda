/*
 * Plain result with a success flag, one message, and a list of message strings.
 */
using System.Collections.Generic;

namespace MireRio.DataContracts
{
    public class NotificationMessageRefreshResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public List<string> Messages { get; set; }
    }
}
