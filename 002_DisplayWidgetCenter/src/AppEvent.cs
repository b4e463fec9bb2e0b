using Serilog;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Usage counting: each count event is written to the app's log.
    /// </summary>
    public class AppEvent
    {
        /// <summary>
        /// Nothing leaves the process: each event is one log line, and count appears as the
        /// trailing "xN".
        /// </summary>
        public void SendCountEvent(DateType dateType, string eventCategory, string eventAction, string eventLabel, string eventValue1 = "", string eventValue2 = "", int count = 1)
        {
            Log.Information("[DisplayWidgetCenter::SendCountEvent] " + dateType + " " + eventCategory + " " + eventAction + " " + eventLabel
                + " " + eventValue1 + " " + eventValue2 + " x" + count);
        }
    }
}
