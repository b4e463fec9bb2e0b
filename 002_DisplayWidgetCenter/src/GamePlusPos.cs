namespace DisplayWidgetCenter
{
    // VCP:E8  GamePlus position moves (same direction codes as VCPAPI.OSDOperate)
    public enum GamePlusPos
    {
        Up = 2,
        Down,
        Right,
        Left
    }
}
