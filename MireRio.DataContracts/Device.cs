/*
 * XML-serialized device entry made of four public string fields under fixed element names;
 * NotificationMessage holds a list of these in DeviceList.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [XmlRootAttribute("Device")]
    [Serializable]
    public class Device
    {
       [XmlElementAttribute("DeviceToken")]
        public string DeviceToken;
        [XmlElementAttribute("DeviceType")]
        public string DeviceType;
        [XmlElementAttribute("DevicePushChannel")]
        public string DevicePushChannel;
        [XmlElementAttribute("AppName")]
        public string AppName;
    }
}
