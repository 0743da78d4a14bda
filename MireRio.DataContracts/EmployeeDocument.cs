/*
 * One stored document for an employee: its metadata, its file name and the whole file as a byte
 * array, all in the same message. Opened and Private read false when not sent.
 */
using System;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeDocument
    {
        [DataMember()] public int ID { get; set; }
        [DataMember()] public DateTime Date { get; set; }
        [DataMember()] public Employee Employee { get; set; }
        [DataMember()] public string Description { get; set; }
        [DataMember()] public string Filename { get; set; }
        [DataMember()] public byte[] FileContents { get; set; }
        [DataMember()] public bool Opened { get; set; }
        [DataMember()] public bool Private { get; set; }
    }
}
