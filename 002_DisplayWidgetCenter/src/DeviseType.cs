namespace DisplayWidgetCenter
{
    /// <summary>
    /// Tags entries of DeviceInfo.DeviseType. DisplayManager always adds Display.
    /// </summary>
    public enum DeviseType
    {
        Display,
        USB
    }
}
