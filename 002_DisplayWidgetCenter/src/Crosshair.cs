namespace DisplayWidgetCenter
{
    // VCP:E3  GamePlus crosshair styles (7..12: the new crosshair set)
    public enum Crosshair
    {
        Off = 0,
        RedPoint,
        GreenPoint,
        RedDial,
        GreenDial,
        RedCrosshair,
        GreenCrosshair,
        /// <summary>
        /// BluePoint is 7, the first of the new set; values follow declaration order.
        /// </summary>
        BluePoint,
        GreenPoint2,
        BlueTargetDial,
        GreenTargetDial,
        BlueTargetCrosshair,
        GreenTargetCrosshair
    }
}
