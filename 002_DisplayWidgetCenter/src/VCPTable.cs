namespace DisplayWidgetCenter
{
    /// <summary>
    /// MCCS VCP codes sent over DDC/CI. MCCS leaves 0xE0 to 0xFF to the manufacturer, so the Vendor
    /// names hold only for these monitors.
    /// </summary>
    public enum VCPTable : uint
    {
        #region MCCS

        Brightness = 0x10,
        Contrast = 0x12,
        ColorTemp = 0x14,
        RedGain = 0x16,
        GreenGain = 0x18,
        BlueGain = 0x1A,
        RedSaturation = 0x59,
        YellowSaturation = 0x5A,
        GreenSaturation = 0x5B,
        BlueSaturation = 0x5D,
        InputSelect = 0x60,
        Backlight = 0x6B,
        BlackLevelRed = 0x6C,
        BlackLevelGreen = 0x6E,
        BlackLevelBlue = 0x70,
        Gamma = 0x72,
        Sharpness = 0x87,
        Saturation = 0x8A,
        Hue = 0x90,
        Orientation = 0xAA,
        FWVersion = 0xC9,
        Language = 0xCC,
        SplendidMode = 0xDC,

        #endregion

        #region Vendor

        OD = 0xE0,
        ASCR = 0xE1,
        HDR = 0xE2,
        Crosshair = 0xE3,
        Timer = 0xE4,
        /// <summary>
        /// Same code as Timer, so Enum.ToString and Enum.GetName may give either name for 0xE4.
        /// </summary>
        ProArtInputRange = 0xE4,
        ShadowBoost = 0xE5,
        BlueLightFilter = 0xE6,
        DisplayAlignment = 0xE7,
        GamePlusPosition = 0xE8,
        FPSCounter = 0xEA,
        OSDInstruction = 0xEB,
        Reset = 0xEC,
        RestReminder = 0xED,
        PowerSaving = 0xEE,
        MonitorSupport = 0xEF,
        AuraSync = 0xF2,
        /// <summary>
        /// Same code as AuraSync, with the same naming ambiguity for 0xF2.
        /// </summary>
        BlackLevelSignal = 0xF2,
        KVMMode = 0xF3,
        PIPPBPMode = 0xF4,
        PIPPBPSource = 0xF5,
        PIPPBPColorSetting = 0xF6,
        OLEDReminder = 0xF8,
        OLEDScreenMove = 0xF9,
        ToggleSettings2 = 0xFD

        #endregion
    }
}
