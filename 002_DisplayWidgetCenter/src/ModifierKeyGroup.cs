/*
 * Records which of Ctrl, Alt and Shift are part of a key combination, as three settable flags.
 */
using System.Runtime.CompilerServices;

namespace DisplayWidgetCenter
{
    public class ModifierKeyGroup
    {
        public bool Ctrl
        {
            get;
            set;
        }

        public bool Alt
        {
            get;
            set;
        }
        public bool Shift
        {
            get;
            set;
        }
    }
}
