/*
 * Request contract for a messenger listing: optional ID and LastThreadID, a list of search items,
 * and ShowHidden and WasModeratorSearch switches, all under explicit wire names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class MessengerRequest : RequestBase
    {
        [DataMember(Name = "ID")]
        public int? ID { get; set; }

        [DataMember(Name = "LastThreadID")]
        public int? LastThreadID { get; set; }
        
        /// <summary>
        /// SearchItems has no default and is null unless the caller sets it.
        /// </summary>
        [DataMember(Name = "SearchItems")]
        public List<Item> SearchItems { get; set; }

        [DataMember(Name = "ShowHidden")]
        public bool ShowHidden { get; set; }

        [DataMember(Name = "WasModeratorSearch")]
        public bool WasModeratorSearch { get; set; }
    }
}
