/*
 * Groups the criteria of an employee filter: lists of notifications, work areas, skills and
 * employees, plus a description. No list is initialised, so a reader must handle null as well as
 * empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract()]
    public class EmployeeFilter
    {
        [DataMember()] public List<Notification> Notifications { get; set; }
        [DataMember()] public List<WorkArea> WorkAreas { get; set; }
        [DataMember()] public List<Skill> Skills { get; set; }
        [DataMember()] public List<Employee> Employees { get; set; }
        [DataMember()] public string Description { get; set; }
    }
}
