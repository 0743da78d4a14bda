/*
 * Holds the result of a call: a Success flag and two message lists. One list has server log
 * entries, each with a level and an indent depth. The other has plain texts for the user. The
 * class carries both [DataContract] and [Serializable], so WCF contracts and formatters that
 * honour [Serializable] can both carry it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    /// <summary>
    /// The outcome of a call: Success, the server's log messages and the messages meant for the
    /// user.
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class BusinessMessages
    {
        /// <summary>
        /// Both lists start empty here. DataContractSerializer does not run constructors, so a
        /// received instance can still hold null lists when the payload omits them.
        /// </summary>
        public BusinessMessages()
        {
            Messages = new List<Message>();
            UserMessages = new List<UserMessage>();
        }

        [DataMember()] public bool Success { get; set; }
        [DataMember()] public List<Message> Messages { get; set; }
        [DataMember()] public List<UserMessage> UserMessages { get; set; }
    }

    [DataContract()]
    [Serializable()]
    public class UserMessage
    {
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
        [DataMember()] public int IndentLevel;        
    }
}
