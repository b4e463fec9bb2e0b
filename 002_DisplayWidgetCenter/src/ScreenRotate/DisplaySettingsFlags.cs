using System;

namespace ScreenRotate
{
    [Flags]
    public enum DisplaySettingsFlags
    {
        CDS_UPDATEREGISTRY = 0x00000001
    }
}
