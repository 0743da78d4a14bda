namespace IxlaNix
{
    /// <summary>
    /// The app icon's badge, set by each platform.
    /// </summary>
    public interface IBadge
    {
        void SetBadge(int count);
    }
}
