/*
 * Response contract carrying one ChatBot; the constructor supplies a fresh instance so a response
 * built in code starts non-null.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class ChatBotResponse : ResponseBase
    {
        public ChatBotResponse()
        {
            this.ChatBot = new ChatBot();
        }

        [DataMember]
        public ChatBot ChatBot { get; set; }
    }
}
