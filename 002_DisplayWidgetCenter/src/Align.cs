namespace DisplayWidgetCenter
{
    // VCP:E7  GamePlus display alignment
    public enum Align
    {
        /// <summary>
        /// Off is 0 and On is 1, the values written to the monitor.
        /// </summary>
        Off = 0,
        On
    }
}
