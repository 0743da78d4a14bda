/*
 * Request contract carrying one EmployeePhoto, pre-created by the constructor so a request built
 * in code starts non-null.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeePhotoRequest : RequestBase
    {
        public SetEmployeePhotoRequest()
        {
            this.EmployeePhoto = new EmployeePhoto();
        }

        [DataMember]
        public EmployeePhoto EmployeePhoto { get; set; }
    }
}
