/*
 * Role response whose constructor starts Roles empty, ready for Add.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class RoleResponse : ResponseBase
    {
        public RoleResponse()
        {
            Roles = new List<Role>();
        }

        [DataMember]
        public List<Role> Roles { get; set; }
    }
}
