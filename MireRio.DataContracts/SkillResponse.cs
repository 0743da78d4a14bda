/*
 * Returns the skills found in Skills, a list the constructor starts empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class SkillResponse : ResponseBase
    {
        public SkillResponse()
            : base()
        {
            Skills = new List<Skill>();
        }
        [DataMember()]
        public List<Skill> Skills { get; set; }
    }
}
