/*
 * Holds one process-wide SessionInfo in a static, settable property.
 */
using MireRio.DataContracts;

namespace IxlaNix
{
    public class Globals
    {
        public static SessionInfo SessionInfo { get; set; }
    }
}
