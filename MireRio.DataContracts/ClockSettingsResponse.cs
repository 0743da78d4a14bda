/*
 * Response that carries clock settings as optional flags and strings on top of ResponseBase.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class ClockSettingsResponse : ResponseBase
    {
        /// <summary>
        /// The flags are nullable, so null leaves a setting unstated, which is distinct from false.
        /// </summary>
        [DataMember]
        public bool? EnableJobCosting { get; set; }
        [DataMember]
        public bool? TakePhoto { get; set; }
        [DataMember]
        public bool? AutoPhoto { get; set; }
        [DataMember]
        public string QRCodeEmail { get; set; }
        [DataMember]
        public string ImportLabel { get; set; }
        [DataMember]
        public bool? EnableManualEntry { get; set; }
        [DataMember]
        public string ConfirmationText { get; set; }
    }
}
