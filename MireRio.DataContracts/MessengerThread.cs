/*
 * Data contract for one message in a messenger thread. It holds the sender's ID and name, the
 * text, an optional picture and thumbnail, the creation time with its display strings, and creator
 * and notification flags.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    [Serializable()]
    public class MessengerThread
    {
        /// <summary>
        /// Nullable here, unlike Messenger.ID, so a thread entry may carry no ID at all.
        /// </summary>
        [DataMember(Name = "ID")]
        public int? ID { get; set; }

        [DataMember(Name = "MessengerID")]
        public int? MessengerID { get; set; }

        [DataMember(Name = "EmployeeID")]
        public int? EmployeeID { get; set; }

        [DataMember(Name = "EmployeeName")]
        public string EmployeeName { get; set; }

        [DataMember(Name = "Message")]
        public string Message { get; set; }

        /// <summary>
        /// Each image travels as a byte array and also as a string member, each with its own
        /// nullable width and height; any of these may be null.
        /// </summary>
        [DataMember(Name = "Picture")]
        public byte[] Picture { get; set; }

        [DataMember(Name = "ThumbnailPicture")]
        public byte[] ThumbnailPicture { get; set; }

        [DataMember(Name = "PictureFileContents")]
        public string PictureFileContents { get; set; }

        [DataMember(Name = "PictureWidth")]
        public int? PictureWidth { get; set; }

        [DataMember(Name = "PictureHeight")]
        public int? PictureHeight { get; set; }

        [DataMember(Name = "ThumbnailPictureFileContents")]
        public string ThumbnailPictureFileContents { get; set; }

        [DataMember(Name = "ThumbnailPictureWidth")]
        public int? ThumbnailPictureWidth { get; set; }

        [DataMember(Name = "ThumbnailPictureHeight")]
        public int? ThumbnailPictureHeight { get; set; }

        /// <summary>
        /// Created is the raw time. CreatedTitle and CreatedTimeTitle are separate strings and are
        /// not derived from it in this class.
        /// </summary>
        [DataMember(Name = "Created")]
        public DateTime? Created { get; set; }

        [DataMember(Name = "CreatedTitle")]
        public string CreatedTitle { get; set; }

        [DataMember(Name = "CreatedTimeTitle")]
        public string CreatedTimeTitle { get; set; }

        [DataMember(Name = "Creator")]
        public bool? Creator { get; set; }

        [DataMember(Name = "SendNotification")]
        public bool SendNotification { get; set; }
    }
}
