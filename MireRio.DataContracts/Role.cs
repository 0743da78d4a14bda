/*
 * Role definition with an index, a description, kind flags, a list of per-object permissions, a
 * count and a default flag. Each DataMember has an explicit Name, which fixes the wire name
 * independently of the property name, so renaming a property does not change the contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class Role
    {
        [DataMember(Name = "Index")]
        public int Index { get; set; }

        [DataMember(Name = "DisplayDescription")]
        public string DisplayDescription { get; set; }

        [DataMember(Name = "EmployeeRoleOnly")]
        public bool EmployeeRoleOnly { get; set; }

        [DataMember(Name = "ManagerKind")]
        public bool ManagerKind { get; set; }

        [DataMember(Name = "AdminKind")]
        public bool AdminKind { get; set; }

        [DataMember(Name = "DelegateRole")]
        public bool DelegateRole { get; set; }

        [DataMember(Name = "RoleObjects")]
        public List<RoleObject> RoleObjects { get; set; }

        [DataMember(Name = "NumberRoles")]
        public int NumberRoles { get; set; }

        [DataMember(Name = "DefaultRole")]
        public bool DefaultRole { get; set; }
    }
}
