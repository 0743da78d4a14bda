/*
 * Response contract carrying only what ResponseBase provides.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetMessengerEmployeeDeleteResponse : ResponseBase
    {
    }
}
