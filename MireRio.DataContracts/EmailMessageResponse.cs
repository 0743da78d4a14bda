/*
 * Plain outcome pair of a success flag and a message text, with no serialization attributes.
 */
namespace MireRio.DataContracts
{
    public class EmailMessageResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
