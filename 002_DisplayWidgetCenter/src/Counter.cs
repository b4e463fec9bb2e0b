namespace DisplayWidgetCenter
{
    // VCP:EA  GamePlus FPS counter
    public enum Counter
    {
        /// <summary>
        /// Off is 0, Numerical 1 and BarGraph 2, the values sent to the monitor.
        /// </summary>
        Off = 0,
        Numerical,
        BarGraph
    }
}
