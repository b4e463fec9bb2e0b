namespace DisplayWidgetCenter
{
    /// <summary>
    /// Declaration order fixes the numeric values: ROG 0, Standard 1, ProArt 2.
    /// </summary>
    public enum ThemeStyle
    {
        ROG,
        Standard,
        ProArt
    }
}
