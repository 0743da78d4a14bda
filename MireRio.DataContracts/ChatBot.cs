/*
 * Data contract for one chat bot exchange in a session. It holds the message, dialog state, intent
 * name and action info, plus three string-to-string maps for slots, session attributes and request
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class ChatBot
    {
        [DataMember(Name = "SessionID")]
        public string SessionID { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value serializes as DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "Created")]
        public DateTime Created { get; set; }

        [DataMember(Name = "Creator")]
        public bool Creator { get; set; }

        [DataMember(Name = "Message")]
        public string Message { get; set; }

        [DataMember(Name = "DialogState")]
        public string DialogState { get; set; }

        [DataMember(Name = "IntentName")]
        public string IntentName { get; set; }

        [DataMember(Name = "ActionInfo")]
        public string ActionInfo { get; set; }

        /// <summary>
        /// These three maps start null, since no constructor creates them.
        /// </summary>
        [DataMember(Name = "Slots")]
        public Dictionary<string, string> Slots { get; set; }

        [DataMember(Name = "SessionAttributes")]
        public Dictionary<string, string> SessionAttributes { get; set; }

        [DataMember(Name = "RequestAttributes")]
        public Dictionary<string, string> RequestAttributes { get; set; }
    }
}
