/*
 * A code/description row passed to a selection list, with Display building its shown text from
 * Format.
 */
using System;
using System.Collections.Generic;

namespace IxlaNix
{
    /// <summary>
    /// List View Model to pass to modal.
    /// </summary>
    public class ListViewModel
    {
        public int ID { get; set; }
        public string Level { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Format { get; set; }

        public string Display
        {
            get
            {
                // Format is compared case-insensitively and must not be null, since Equals is
                // called on it. With Code "A1" and Description "Widget", "Description" gives
                // "Widget" and "DescriptionCode" gives "Widget A1".
                if (this.Format.Equals("Code", StringComparison.CurrentCultureIgnoreCase))
                {
                    return this.Code;
                }
                else if (this.Format.Equals("CodeDescription", StringComparison.CurrentCultureIgnoreCase))
                {
                    return string.Format("{0} {1}", this.Code, this.Description);
                }
                else if (this.Format.Equals("Description", StringComparison.CurrentCultureIgnoreCase))
                {
                    return this.Description;
                }
                else if (this.Format.Equals("DescriptionCode", StringComparison.CurrentCultureIgnoreCase))
                {
                    return string.Format("{0} {1}", this.Description, this.Code);
                }
                else
                {
                    // Any unrecognized Format falls back to code then description, the same as
                    // "CodeDescription".
                    return string.Format("{0} {1}", this.Code, this.Description);
                }
            }
        }

        public string PreviousSelected { get; set; }
    }
}
