namespace DisplayWidgetCenter
{
    /// <summary>
    /// The period a count event is counted in.
    /// </summary>
    public enum DateType
    {
        /// <summary>
        /// The only member, so every count event is counted per month.
        /// </summary>
        Month
    }
}
