namespace DisplayWidgetCenter
{
    public static class DeviceWhiteList
    {
        /// <summary>
        /// Static, so it is shared process-wide. It stays false until some code sets it.
        /// </summary>
        public static bool IsPG27AQDM;
    }
}
