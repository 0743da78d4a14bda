/*
 * Uploads FileContents to storage under Folder and Key; ResizeImage is a flag sent with the
 * request, and the bytes serialize as base64.
 */
using System;
using System.Xml.Serialization;

namespace MireRio.DataContracts.StorageServices
{
    [Serializable]
    [XmlRoot(Namespace = "", ElementName = "FileUploadRequest")]
    public class FileUploadRequest : RequestBase
    {
        public string Folder { get; set; }
        public string Key { get; set; }
        public byte[] FileContents { get; set; }
        public bool ResizeImage { get; set; }
    }
}
