namespace DisplayWidgetCenter
{
    /// <summary>
    /// Monitor OSD language codes (VCP 0xCC) that pages compare with by name.
    /// </summary>
    public enum Language : uint
    {
        ENU = 2,
        RUS = 9
    }
}
