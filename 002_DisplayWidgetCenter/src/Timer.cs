namespace DisplayWidgetCenter
{
    // VCP:E4  GamePlus timer
    public enum Timer
    {
        /// <summary>
        /// Later members count up from Off, so Min30 is 1 and Min90 is 5.
        /// </summary>
        Off = 0,
        Min30,
        Min40,
        Min50,
        Min60,
        Min90
    }
}
