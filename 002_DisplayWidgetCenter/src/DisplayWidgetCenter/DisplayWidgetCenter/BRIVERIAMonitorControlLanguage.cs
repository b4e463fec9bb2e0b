namespace DisplayWidgetCenter
{
    /// <summary>
    /// Monitor OSD language codes (VCP 0xCC).
    /// </summary>
    public enum BRIVERIAMonitorControlLanguage : uint
    {
        ChineseT = 1,
        English = 2,
        French = 3,
        German = 4,
        Italian = 5,
        Japanese = 6,
        Korean = 7,
        Portuguese = 8,
        Russian = 9,
        Spanish = 10,
        Türkçe = 12,
        ChineseS = 13,
        Croatian = 17,
        Czech = 18,
        Dutch = 20,
        Hungarian = 26,
        Indonesia = 30,
        Romanian = 31,
        Farsi = 35,
        Polish = 36,
        Thai = 37,
        Ukrainian = 38,
        Vietnamese = 39
    }
}
