/*
 * Request contract carrying one Messenger plus a ReplaceEmployees switch; the constructor
 * pre-creates the Messenger so a request built in code starts non-null.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetMessengerRequest : RequestBase
    {
        public SetMessengerRequest()
        {
            this.Messenger = new Messenger();
        }

        [DataMember]
        public Messenger Messenger { get; set; }

        [DataMember]
        public bool ReplaceEmployees { get; set; }
    }
}
