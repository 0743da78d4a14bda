/*
 * Punch request carrying a UtcDateTime, a separate Date and Time string, an OverrideTime string
 * with an Overridden flag, latitude and longitude as strings, and a nullable WorkAreaID. Nothing
 * here keeps the UTC value and the date and time fields consistent.
 */
using System;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeePunchClockRequest : RequestBase
    {
        [DataMember]
        public DateTime UtcDateTime { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string Time { get; set; }

        [DataMember]
        public string OverrideTime { get; set; }

        [DataMember]
        public bool Overridden { get; set; }

        [DataMember]
        public string Latitude { get; set; }

        [DataMember]
        public string Longitude { get; set; }

        [DataMember]
        public int? WorkAreaID { get; set; }
    }
}
