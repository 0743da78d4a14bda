/*
 * Response contract with the messenger list, agreement acceptance state and text, an employee ID
 * and a role list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class MessengerResponse : ResponseBase
    {
        public MessengerResponse()
        {
            // Only MessengerList is pre-created; Roles stays null unless assigned.
            this.MessengerList = new List<Messenger>();
        }

        [DataMember]
        public List<Messenger> MessengerList { get; set; }

        [DataMember]
        public bool AcceptedAgreement { get; set; }

        [DataMember]
        public string AgreementText { get; set; }

        [DataMember]
        public int EmployeeID { get; set; }

        [DataMember]
        public List<Role> Roles { get; set; }
    }
}
