using System;
using System.Diagnostics;
using System.Drawing;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// The desktop's DPI scaling (1.0 at 96 DPI).
    /// </summary>
    public static class GetDisplayScaling
    {
        public static double ScalingValue = 1.0;

        public static bool IsReScalarWindowSize()
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                ScalingValue = graphics.DpiX / 96.0;
            }
            Trace.WriteLine("[DisplayWidgetCenter::IsReScalarWindowSize] ScalingValue: " + ScalingValue);

            return ScalingValue > 1.0;
        }
    }
}
