/*
 * Request that uploads a file for an employee as raw bytes, with a type, an ID and a description.
 */
using System;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetEmployeeUploadRequest : RequestBase
    {
        public SetEmployeeUploadRequest()
        {
        }

        [DataMember]

        public byte[] FileContents { get; set; }

        [DataMember]

        public string Type { get; set; }

        /// <summary>
        /// ID is a string here, unlike the int IDs of the other employee requests.
        /// </summary>
        [DataMember]

        public string ID { get; set; }

        [DataMember]

        public string Description { get; set; }
    }
}
