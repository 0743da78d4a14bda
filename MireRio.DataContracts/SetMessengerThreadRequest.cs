/*
 * Request contract carrying one MessengerThread, pre-created by the constructor so a request built
 * in code can be filled directly.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetMessengerThreadRequest : RequestBase
    {
        public SetMessengerThreadRequest()
        {
            this.MessengerThread = new MessengerThread();
        }

        [DataMember]
        public MessengerThread MessengerThread { get; set; }
    }
}
