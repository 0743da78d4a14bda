/*
 * Request contract carrying one ChatBot, which the constructor pre-creates so a request built in
 * code starts non-null.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class ChatBotRequest : RequestBase
    {
        public ChatBotRequest()
        {
            this.ChatBot = new ChatBot();
        }

        [DataMember]
        public ChatBot ChatBot { get; set; }
    }
}
