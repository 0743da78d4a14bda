/*
 * Response contract returning one EmployeePhoto, pre-created by the constructor so a response
 * built in code starts non-null.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeePhotoResponse : ResponseBase
    {
        public SetEmployeePhotoResponse()
        {
            this.EmployeePhoto = new EmployeePhoto();
        }

        [DataMember]
        public EmployeePhoto EmployeePhoto { get; set; }
    }
}
