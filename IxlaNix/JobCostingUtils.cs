/*
 * Reads and writes properties by name through reflection, so callers can reach numbered properties
 * using names built from format strings such as Constants.JobCostingCodeFormat.
 */
using System;

namespace IxlaNix
{
    public class JobCostingUtils
    {
        public static string GetPropValue(object src, string propName)
        {
            try
            {
                // A missing property makes GetProperty return null; the call on it throws, and the
                // catch returns "". Non-string values become null via as, so they, like null
                // values, also yield "".
                var retVal = src.GetType().GetProperty(propName).GetValue(src, null) as string;
                if (retVal == null)
                    retVal = string.Empty;
                return retVal;
            }
            catch (Exception)
            { }
            return string.Empty;
        }

        public static void SetPropValue(object src, string propName, object value)
        {
            // No catch here: a missing property or a value of the wrong type throws to the caller.
            src.GetType().GetProperty(propName).SetValue(src, value);
        }
    }
}
