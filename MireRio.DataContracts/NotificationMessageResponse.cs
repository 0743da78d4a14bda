/*
 * Plain result of the same shape: a success flag, one message and a list of message strings.
 */
using System.Collections.Generic;

namespace MireRio.DataContracts
{
    public class NotificationMessageResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public List<string> Messages { get; set; }
    }
}
