/*
 * A work area with an ID, code, description and Selected flag. It is marked both [DataContract]
 * and [Serializable], so either serializer style can carry it.
 */
using System;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    [Serializable()]
    public class WorkArea
    {
        [DataMember(Name = "ID")] public int ID { get; set; }
        [DataMember(Name = "Code")] public string Code { get; set; }
        [DataMember(Name = "Description")] public string Description { get; set; }
        [DataMember(Name = "Selected")] public bool Selected { get; set; }
    }
}
