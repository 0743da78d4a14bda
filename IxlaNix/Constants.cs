/*
 * App-wide constants: job-costing level count and the format strings that turn a level number into
 * property names, scan and refresh timings, and the REST service address.
 */
using System;

namespace IxlaNix
{
    public static class Constants
    {
        #region Strings

        public const int DelayBetweenContinuousScans = 3000;

        public const int JobCostingRefreshCheckMins = 2;
        public const int JobCostingAutoRefreshCheckHours = 16;
        /// <summary>
        /// ClockDatabase loops from 1 to this value to build one subquery per level, and its SQL
        /// names Level1 to Level4 columns, so the two must agree.
        /// </summary>
        public const int JobCostingLevels = 4;
        /// <summary>
        /// {0} takes a level number; level 2 gives "Level2Code". The result fits the property-name
        /// argument of JobCostingUtils.
        /// </summary>
        public const string JobCostingCodeFormat = "Level{0}Code";
        public const string JobCostingDescriptionFormat = "Level{0}Description";
        public const string JobCostingNameFormat = "Level{0}Name";
        public const string JobCostingListFormat = "Level{0}List";

        public const string Login = "Employee";
        public const string Request = "R-TFPunchClock";

        /// <summary>
        /// Read once when the class is first used; if the environment variable is unset, the
        /// built-in default is used.
        /// </summary>
        public static readonly string WebServiceRest = Environment.GetEnvironmentVariable("IXLANIX_SERVICE") ?? "clockwebservicesv2.example/service";

        public static readonly string DatabaseFolder = "Database";
        #endregion

        #region TimeSpans

        public static TimeSpan ScanWait = new TimeSpan(0, 0, 2);

        public static TimeSpan TimeSpanTwo = new TimeSpan(0, 0, 2);

        public static TimeSpan TimeSpanThree = new TimeSpan(0, 0, 3);

        public static TimeSpan TimeSpanFour = new TimeSpan(0, 0, 4);

        public static TimeSpan TimeSpan100 = new TimeSpan(0, 0, 100);

        #endregion
    }
}
