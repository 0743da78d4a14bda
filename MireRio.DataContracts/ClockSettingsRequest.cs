/*
 * Request for clock settings that adds no members of its own, so its contract is exactly that of
 * RequestBase.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class ClockSettingsRequest : RequestBase
    {
    }
}
