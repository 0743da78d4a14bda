/*
 * Response that returns one EmployeePhoto on top of ResponseBase.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class EmployeePhotoResponse : ResponseBase
    {
        public EmployeePhotoResponse()
        {
            // Creates an empty photo so the property is non-null after construction; both of its
            // arrays are still null.
            this.EmployeePhoto = new EmployeePhoto();
        }

        [DataMember]
        public EmployeePhoto EmployeePhoto { get; set; }
    }
}
