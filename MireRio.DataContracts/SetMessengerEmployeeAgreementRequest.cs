/*
 * Request contract with no members beyond those inherited from RequestBase.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class SetMessengerEmployeeAgreementRequest : RequestBase
    {
    }
}
