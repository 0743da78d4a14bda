/*
 * Carries four separate counts: a general Count and one each for timesheets, leave and messenger.
 * Each is an int that reads 0 when not set.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class NotificationIncompleteCountResponse : ResponseBase
    {
        public NotificationIncompleteCountResponse()
            : base()
        {
        }

        [DataMember()]
        public int Count { get; set; }

        [DataMember()]
        public int TimesheetCount { get; set; }

        [DataMember()]
        public int LeaveCount { get; set; }

        [DataMember()]
        public int MessengerCount { get; set; }
    }
}
