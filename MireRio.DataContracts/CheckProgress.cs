/*
 * Snapshot of an operation's progress sent inside CheckProgressResponse: a caption, a percentage,
 * several status flags and a message list, every one a data member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class CheckProgress
    {
        [DataMember]
        public bool Success { get; set; }

        public CheckProgress()
        {
            // Caption starts as an empty string rather than null, while Messages has no default
            // and stays null until assigned.
            this.Caption = String.Empty;
        }

        [DataMember]
        public string Caption { get; set; }

        [DataMember]
        public double Percentage { get; set; }

        [DataMember]
        public bool CanCancel { get; set; }

        [DataMember]
        public bool Processing { get; set; }

        [DataMember]
        public bool ProcessResponse { get; set; }

        [DataMember]
        public List<Message> Messages { get; set; }
    }
}
