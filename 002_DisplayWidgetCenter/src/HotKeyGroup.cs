namespace DisplayWidgetCenter
{
    public enum HotKeyGroup
    {
        None,
        EZOSD,
        Brightness,
        Contrast,
        Saturation,
        OD,
        BlueLightFilter,
        ShadowBoost,
        ASCR,
        PIPPBP,
        KVM,
        PowerSaving
    }
}
