/*
 * Defines skills, their categories and the link of a skill to an employee. EmployeeSkill wraps a
 * Skill with a comment and an optional date range. Both dates are nullable, so an open start or
 * end is sent as null. Skill carries its SkillCategory and a Selected flag, and every member pins
 * its wire name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeSkill  // Skills for an EMPLOYEE
    {
        [DataMember(Name="ID")] public int ID { get; set; }
        [DataMember(Name="Date")] public DateTime? Date { get; set; } // STARTDATE
        [DataMember(Name="EndDate")] public DateTime? EndDate { get; set; }
        [DataMember(Name="Description")] public string Description { get; set; }
        [DataMember(Name="Comment")] public string Comment { get; set; }
        /// <summary>
        /// Null unless a Skill is attached, so readers of Skill.Category must check both levels.
        /// </summary>
        [DataMember(Name="Skill")] public Skill Skill { get; set; }
    }

    [DataContract()]
    public class SkillCategory
    {
        [DataMember(Name="ID")] public int ID { get; set; }
        [DataMember(Name="Code")] public string Code { get; set; }
        [DataMember(Name="Description")] public string Description { get; set; }
    }

    [DataContract()]
    public class Skill  // List of skills in the system
    {
        [DataMember(Name="ID")] public int ID { get; set; }
        [DataMember(Name="Code")] public string Code { get; set; }
        [DataMember(Name="Description")] public string Description { get; set; }
        [DataMember(Name="Category")] public SkillCategory Category { get; set; }
        /// <summary>
        /// Selected lives on the Skill object itself, so one instance placed in several lists
        /// shares a single value.
        /// </summary>
        [DataMember(Name="Selected")] public bool Selected { get; set; }
    }
}
