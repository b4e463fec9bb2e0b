namespace DisplayWidgetCenter
{
    public enum ProductLine
    {
        NONE,
        Gaming,
        MainStream,
        Portable,
        ProArt,
        LightBar
    }
}
