/*
 * Locale formatting settings: currency string, format and decimals, date, time, list, thousand and
 * decimal separators, and short and long date and time formats. It also has AM and PM strings, a
 * century window and a normalized locale name, all as data members.
 */
using System.Runtime.Serialization;

namespace MireRio.DataContracts
{
    [DataContract]
    public class LocaleData
    {
        [DataMember]
        public string CurrencyString { get; set; }
        [DataMember]
        public string CurrencyFormat { get; set; }
        /// <summary>
        /// CurrencyDecimals, TwoDigitYearCenturyWindow and NegCurrFormat are nullable ints, so null
        /// means the value was not supplied, which a reader can tell apart from an explicit 0.
        /// </summary>
        [DataMember]
        public int? CurrencyDecimals { get; set; }
        [DataMember]
        public string DateSeparator { get; set; }
        [DataMember]
        public string TimeSeparator { get; set; }
        [DataMember]
        public string ListSeparator { get; set; }
        /// <summary>
        /// Format and separator values are plain strings; this contract does not define their
        /// pattern syntax.
        /// </summary>
        [DataMember]
        public string ShortDateFormat { get; set; }
        [DataMember]
        public string LongDateFormat { get; set; }
        [DataMember]
        public string TimeAMString { get; set; }
        [DataMember]
        public string TimePMString { get; set; }
        [DataMember]
        public string ShortTimeFormat { get; set; }
        [DataMember]
        public string LongTimeFormat { get; set; }
        [DataMember]
        public string ThousandSeparator { get; set; }
        [DataMember]
        public string DecimalSeparator { get; set; }
        [DataMember]
        public int? TwoDigitYearCenturyWindow { get; set; }
        [DataMember]
        public int? NegCurrFormat { get; set; }
        [DataMember]
        public string NormalizedLocaleName { get; set; }
    }
}
