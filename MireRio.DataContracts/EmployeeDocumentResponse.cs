/*
 * Returns employee documents in a list that the constructor starts empty after the ResponseBase
 * constructor runs. A deserialized instance can still hold null if the list element is absent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeDocumentResponse : ResponseBase
    {
        public EmployeeDocumentResponse()
            : base()
        {
            EmployeeDocumentList = new List<EmployeeDocument>();
        }
        [DataMember()]
        public List<EmployeeDocument> EmployeeDocumentList { get; set; }
    }
}
