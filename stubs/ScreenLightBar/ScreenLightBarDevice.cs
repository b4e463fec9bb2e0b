namespace ScreenLightBar
{
    /// <summary>
    /// Stand-in for the light bar HID library's device record: one light bar found by EnumDevices.
    /// </summary>
    public class ScreenLightBarDevice
    {
        public string ModelName;
        public string SerialNumber;
    }
}
