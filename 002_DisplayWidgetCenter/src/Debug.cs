/*
 * Writes a trace line tagged with the name of the method that called Log, taken from stack frame
 * 1.
 */
using System.Diagnostics;
using System.Windows;

namespace DisplayWidgetCenter
{
    internal static class Debug
    {
        public static void Log(string log)
        {
            var frame = new StackTrace();
            string caller = frame.GetFrame(1).GetMethod().Name;
            Trace.WriteLine($"[DisplayWidgetCenter::{caller}] {log}");
        }
    }
}
