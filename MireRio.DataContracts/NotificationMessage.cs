/*
 * XML-serializable notification holding an alias, a subject, alert text, a URL, an optional badge
 * and refresh hints. It also holds a device list and a RefreshJson payload that wraps a messenger
 * list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Net.Mail;

namespace MireRio.DataContracts
{
    [XmlRootAttribute("NotificationMessage")]
    [Serializable]
    public class NotificationMessage
    {
        /// <summary>
        /// The public parameterless constructor lets XmlSerializer create instances when reading
        /// XML.
        /// </summary>
        public NotificationMessage()
        {
        }

        [XmlElementAttribute("Alias")]
        public string Alias { get; set; }

        [XmlElementAttribute("Subject")]
        public string Subject { get; set; }

        [XmlElementAttribute("Alert")]
        public string Alert { get; set; }

        [XmlElementAttribute("Url")]
        public string Url { get; set; }

        /// <summary>
        /// Badge and RefreshCount are nullable ints, so null means not set, which a reader can tell
        /// apart from 0.
        /// </summary>
        [XmlElementAttribute("Badge")]
        public int? Badge { get; set; }

        [XmlElementAttribute("Dev")]
        public bool Dev { get; set; }

        [XmlElementAttribute("RefreshType")]
        public string RefreshType { get; set; }

        [XmlElementAttribute("RefreshID")]
        public string RefreshID { get; set; }

        [XmlElementAttribute("RefreshCount")]
        public int? RefreshCount { get; set; }

        /// <summary>
        /// RefreshJson and DeviceList carry no XmlElement attribute, but XmlSerializer still writes
        /// them as public read/write properties under their property names.
        /// </summary>
        public RefreshJson RefreshJson { get; set; }

        public List<Device> DeviceList { get; set; }
    }

    /// <summary>
    /// Wraps a Messenger list so it travels as its own nested element inside a notification.
    /// </summary>
    [Serializable]
    public class RefreshJson
    {
        public List<Messenger> MessengerList { get; set; }
    }
}
