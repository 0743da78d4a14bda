/*
 * Outcome of a folder creation: a success flag and message text.
 */
namespace MireRio.DataContracts.ReportingServices
{
    public class CreateFolderResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
