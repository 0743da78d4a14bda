/*
 * Plain result holding an encrypted value string, a success flag and a message.
 */
namespace MireRio.DataContracts
{
    public class EncryptResponse
    {
        public string EncryptedValue { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
