namespace IxlaNix
{
    /// <summary>
    /// Which clockings a ClockListPage shows; the values are the ones its Refresh reads.
    /// </summary>
    public static class ClockListType
    {
        public const int Today = 1;
        public const int Last5Days = 2;
        public const int All = 3;
        public const int Failures = 4;
    }
}
