/*
 * Adds nothing to the shared base, so an upload's outcome is carried entirely by the base fields.
 */
using System.Xml.Serialization;

namespace MireRio.DataContracts.StorageServices
{
    public class FileUploadResponse : ResponseBase
    {
    }
}
