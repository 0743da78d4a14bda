/*
 * Returns downloaded bytes and a list of file entries, on top of the shared response fields.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRio.DataContracts.StorageServices
{
    public class FileDownloadResponse : ResponseBase
    {
        public byte[] FileContents { get; set; }
        public List<FileObject> Files { get; set; }
    }
}
