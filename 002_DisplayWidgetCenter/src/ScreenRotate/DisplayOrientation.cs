namespace ScreenRotate
{
    public enum DisplayOrientation
    {
        DMDO_DEFAULT = 0,
        DMDO_90 = 1,
        DMDO_180 = 2,
        DMDO_270 = 3
    }
}
