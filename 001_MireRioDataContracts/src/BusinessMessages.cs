using System;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    [Serializable()]
    public class UserMessage
    {
        /// <summary>
        /// Public fields, not properties, are what get serialized here.
        /// </summary>
        [DataMember()] public int ID;
        [DataMember()] public string Description;
    }

    [DataContract()]
    [Serializable()]
    public class Message
    {
        [DataMember()] public int ID;
        [DataMember()] public string Level;
        [DataMember()] public string Description;
        /// <summary>
        /// IndentLevel is a display nesting depth.
        /// </summary>
        [DataMember()] public int IndentLevel;        
    }
}
