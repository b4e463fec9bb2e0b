namespace DisplayWidgetCenter
{
    /// <summary>
    /// Monitor OSD language codes (VCP 0xCC), as in the MCCS language table; Indonesia and Farsi, which MCCS does not list, take codes past its last one.
    /// </summary>
    public enum BRIVERIAMonitorControlLanguage : uint
    {
        /// <summary>
        /// Codes are explicit and not contiguous, so a new language needs the exact code the
        /// monitor uses.
        /// </summary>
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
        /// <summary>
        /// Declared out of numeric order; only the value matters.
        /// </summary>
        Indonesia = 38,
        Romanian = 31,
        Farsi = 39,
        Polish = 30,
        Thai = 35,
        Ukrainian = 36,
        Vietnamese = 37
    }
}
