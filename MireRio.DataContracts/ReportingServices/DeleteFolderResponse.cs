/*
 * Outcome of a folder deletion: a success flag and message text.
 */
namespace MireRio.DataContracts.ReportingServices
{
    public class DeleteFolderResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
