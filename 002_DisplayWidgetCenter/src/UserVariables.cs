namespace DisplayWidgetCenter
{
    /// <summary>
    /// The user's settings, kept in UserConfig\UserConfig.json by UserConfigClass.
    /// </summary>
    public static class UserVariables
    {
        #region GameVisual
        /// <summary>
        /// Every public static field here is saved and loaded by name through UserConfigClass, so
        /// renaming one drops its stored value.
        /// </summary>
        public static uint UIsPreviousOrNextMode = 1;
        public static bool UIsSettingsChanged = false;
        #endregion

        #region Application
        /// <summary>
        /// The loader sets this back to true whenever no config file exists.
        /// </summary>
        public static bool UIsAppFirstTimeStartUp = true;
        public static int UThemeIndex = 0;
        #endregion

        #region LightBar
        public static int UAuraMode = 0;
        #endregion

        #region MultiScreen
        public static uint UMFrameValue1 = 1;
        public static uint UMFrameValue2 = 2;
        public static uint UMFrameValue3 = 13;
        public static bool UCtrlFlag = false;
        public static bool UAltFlag = false;
        public static bool UShiftFlag = false;
        public static bool ULeftFlag = false;
        #endregion
    }
}
