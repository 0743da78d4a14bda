/*
 * Returns work areas as the WorkAreas list, started empty, and as the WorkAreasJson string, which
 * stays null unless set. Nothing here keeps the two in step.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class WorkAreaResponse : ResponseBase
    {
        public WorkAreaResponse()
            : base()
        {
            WorkAreas = new List<WorkArea>();
        }
        [DataMember()]
        public List<WorkArea> WorkAreas { get; set; }
        [DataMember()]
        public string WorkAreasJson { get; set; }
    }
}
