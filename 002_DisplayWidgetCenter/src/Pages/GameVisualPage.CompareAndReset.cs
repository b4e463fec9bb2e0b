/*
 * Lets the user flip the monitor's on-screen controls between their live values and a saved
 * snapshot, and starts a factory reset followed by a reload of the page. Compare_Down swaps every
 * slider, check box and combo selection with a field of a settings object, so a second press swaps
 * everything back. The snapshot is PreviousSettings when isNewCompare is set and CurrentSettings
 * otherwise. Which controls take part depends on DeviceStatus.Series and, on the newer path, on
 * HDR or power-saving mode. Reset_Click sends the reset command, waits, and on one device variant
 * hides and disables parts of the page while Mode_Reset reloads on a worker thread.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Interaction logic for GameVisualPage.xaml
    /// </summary>
    public partial class GameVisualPage : BasePage
    {
        //New Compare Function
        private void Compare_Down(object sender, MouseButtonEventArgs e)
        {
            // Scratch value shared by every slider swap in this handler: it holds the control's
            // value while the stored value is written into the control.
            double tempValue = 0.0;
            // Scratch flag for the single check-box swap, which works on bool rather than double.
            bool tempBoolean = false;
            // Reused by every combo step in order and never reset between them. When a combo's
            // index falls outside the values its if-chain tests, this variable keeps whatever the
            // previous step left in it, and that value is what gets stored.
            uint selectedIndex = 0;

            // The usage count is sent before the button test below, so a press with any mouse
            // button is counted, even one that then changes no setting.
            appEvent.SendCountEvent(DateType.Month, "click", "CompareButton", "GameVisual", "", "", 1);
            // ButtonState is the state of the button that raised the event and LeftButton is the
            // state of the left button. On a press they match only when the left button is down,
            // so a right-button press alone does nothing here.
            if (e.LeftButton == e.ButtonState)
            {
                // Picks the snapshot to swap with: PreviousSettings on this path, CurrentSettings
                // on the other. Both paths work the same way, but they differ in which controls
                // they touch and in how they treat the colour gains.
                if (isNewCompare)
                {
                    #region NewCompare

                    // ProArt models expose their own set of controls, including input range,
                    // rotation, gamma, offsets, signal and backlight. The other branch drives the
                    // shared controls instead.
                    if (DeviceStatus.Series == ProductLine.ProArt)
                    {
                        #region ProArt

                        // Three-step swap. With the slider at 40 and the stored value at 60, the
                        // slider becomes 60 and the stored value becomes 40. A second press
                        // restores 40 to the slider, so the stored field always holds whichever
                        // side is not being shown.
                        tempValue = ProArtSharpnessSlider.Value;
                        ProArtSharpnessSlider.Value = PreviousSettings.Sharpness;
                        PreviousSettings.Sharpness = tempValue;

                        // Same swap applied to the OD slider. The blue filter slider below follows
                        // the same pattern.
                        tempValue = ProArtODSlider.Value;
                        ProArtODSlider.Value = PreviousSettings.OD;
                        PreviousSettings.OD = tempValue;

                        tempValue = ProArtBlueFilterSlider.Value;
                        ProArtBlueFilterSlider.Value = PreviousSettings.BlueFilter;
                        PreviousSettings.BlueFilter = tempValue;

                        //INPUT RANGE: 0~4 COMBOBOX SELECT FUNCTION
                        #region INPUT RANGE COMBOBOX INDEX
                        if (ProArtInputRangeCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ProArtInputRangeCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        else if (ProArtInputRangeCombo.SelectedIndex == 2)
                            selectedIndex = 2;
                        else if (ProArtInputRangeCombo.SelectedIndex == 3)
                            selectedIndex = 3;
                        else if (ProArtInputRangeCombo.SelectedIndex == 4)
                            selectedIndex = 4;
                        #endregion
                        // Moves the stored input range onto the combo. A stored value outside 0 to
                        // 4 matches no case and leaves the combo as it was, but the stored field
                        // is still overwritten on the next line.
                        switch (PreviousSettings.InputRange)
                        {
                            case 0:
                                ProArtInputRangeCombo.SelectedIndex = 0;
                                break;
                            case 1:
                                ProArtInputRangeCombo.SelectedIndex = 1;
                                break;
                            case 2:
                                ProArtInputRangeCombo.SelectedIndex = 2;
                                break;
                            case 3:
                                ProArtInputRangeCombo.SelectedIndex = 3;
                                break;
                            case 4:
                                ProArtInputRangeCombo.SelectedIndex = 4;
                                break;
                        }
                        // The saved side now holds the index the combo showed before this press.
                        // If nothing was selected (index -1), this is the initial 0, because no
                        // earlier combo step has run yet.
                        PreviousSettings.InputRange = selectedIndex;

                        //ROTATION: 0~4 COMBOBOX SELECT FUNCTION
                        #region ROTATION COMBOBOX INDEX
                        if (ProArtRotationCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ProArtRotationCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        else if (ProArtRotationCombo.SelectedIndex == 2)
                            selectedIndex = 2;
                        else if (ProArtRotationCombo.SelectedIndex == 3)
                            selectedIndex = 3;
                        else if (ProArtRotationCombo.SelectedIndex == 4)
                            selectedIndex = 4;
                        #endregion
                        // Rotation follows the same rule as input range: only stored values 0 to 4
                        // move the combo.
                        switch (PreviousSettings.Orient)
                        {
                            case 0:
                                ProArtRotationCombo.SelectedIndex = 0;
                                break;
                            case 1:
                                ProArtRotationCombo.SelectedIndex = 1;
                                break;
                            case 2:
                                ProArtRotationCombo.SelectedIndex = 2;
                                break;
                            case 3:
                                ProArtRotationCombo.SelectedIndex = 3;
                                break;
                            case 4:
                                ProArtRotationCombo.SelectedIndex = 4;
                                break;
                        }
                        // selectedIndex still carries the input-range value if the rotation
                        // combo's index was outside 0 to 4, so that value is what gets saved here.
                        PreviousSettings.Orient = selectedIndex;

                        // Picture sliders for brightness, contrast, saturation and hue are swapped
                        // one after another with the same three-step pattern.
                        tempValue = ProArtBrightnessSlider.Value;
                        ProArtBrightnessSlider.Value = PreviousSettings.Brightness;
                        PreviousSettings.Brightness = tempValue;

                        tempValue = ProArtContrastSlider.Value;
                        ProArtContrastSlider.Value = PreviousSettings.Contrast;
                        PreviousSettings.Contrast = tempValue;

                        tempValue = ProArtSaturationSlider.Value;
                        ProArtSaturationSlider.Value = PreviousSettings.Saturation;
                        PreviousSettings.Saturation = tempValue;

                        tempValue = ProArtHueSlider.Value;
                        ProArtHueSlider.Value = PreviousSettings.Hue;
                        PreviousSettings.Hue = tempValue;

                        //COLOR TEMPERATURE: 0~5 COMBOBOX SELECT FUNCTION
                        #region COLOR TEMPERATURE COMBOBOX INDEX
                        if (ProArtColorTempCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ProArtColorTempCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        else if (ProArtColorTempCombo.SelectedIndex == 2)
                            selectedIndex = 2;
                        else if (ProArtColorTempCombo.SelectedIndex == 3)
                            selectedIndex = 3;
                        else if (ProArtColorTempCombo.SelectedIndex == 4)
                            selectedIndex = 4;
                        else
                            selectedIndex = 5;
                        #endregion
                        //CASE 5 SWAPS THE GAINS ITSELF, SO THEY ARE NOT SWAPPED AGAIN BELOW
                        bool isGainSwappedByColorTemp = false;
                        // Restores the stored colour temperature. Only index 5 also carries custom
                        // RGB gains, so it is the one case that does more than set the combo.
                        switch (PreviousSettings.ColorTemp)
                        {
                            case 0:
                                ProArtColorTempCombo.SelectedIndex = 0;
                                break;
                            case 1:
                                ProArtColorTempCombo.SelectedIndex = 1;
                                break;
                            case 2:
                                ProArtColorTempCombo.SelectedIndex = 2;
                                break;
                            case 3:
                                ProArtColorTempCombo.SelectedIndex = 3;
                                break;
                            case 4:
                                ProArtColorTempCombo.SelectedIndex = 4;
                                break;
                            // Index 5 is the last entry. Its if-chain above maps any index that is
                            // not 0 to 4, including -1, to 5.
                            case 5:
                                ProArtColorTempCombo.SelectedIndex = 5;

                                // Swaps the gains here only when the snapshot holds at least one
                                // non-zero gain. With stored gains 0, 0, 0 this block is skipped,
                                // the flag stays false, and the swap further down still runs.
                                if (!(PreviousSettings.RedGain == 0 && PreviousSettings.GreenGain == 0 && PreviousSettings.BlueGain == 0))
                                {
                                    tempValue = ProArtColorRSlider.Value;
                                    ProArtColorRSlider.Value = PreviousSettings.RedGain;
                                    PreviousSettings.RedGain = tempValue;

                                    tempValue = ProArtColorGSlider.Value;
                                    ProArtColorGSlider.Value = PreviousSettings.GreenGain;
                                    PreviousSettings.GreenGain = tempValue;

                                    tempValue = ProArtColorBSlider.Value;
                                    ProArtColorBSlider.Value = PreviousSettings.BlueGain;
                                    PreviousSettings.BlueGain = tempValue;
                                    // Marks the gains as already exchanged, so the later gain swap
                                    // does not swap them a second time and undo this one.
                                    isGainSwappedByColorTemp = true;
                                }
                                break;
                        }
                        // Saves the colour temperature the combo showed before the press, so the
                        // next press can restore it.
                        PreviousSettings.ColorTemp = selectedIndex;

                        //GAMMA: 0~4 COMBOBOX SELECT FUNCTION
                        #region GAMMA COMBOBOX INDEX
                        if (ProArtGammaCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ProArtGammaCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        else if (ProArtGammaCombo.SelectedIndex == 2)
                            selectedIndex = 2;
                        else if (ProArtGammaCombo.SelectedIndex == 3)
                            selectedIndex = 3;
                        else if (ProArtGammaCombo.SelectedIndex == 4)
                            selectedIndex = 4;
                        else
                            selectedIndex = 0;
                        #endregion
                        //总结预设状态
                        if (PreviousSettings.Gamma != 0)
                        {
                            // Stored gamma 1 to 4 selects the matching entry, and 0 is handled by
                            // the else branch below. A stored value above 4 leaves the combo
                            // unchanged.
                            switch (PreviousSettings.Gamma)
                            {
                                case 1:
                                    ProArtGammaCombo.SelectedIndex = 1;
                                    break;
                                case 2:
                                    ProArtGammaCombo.SelectedIndex = 2;
                                    break;
                                case 3:
                                    ProArtGammaCombo.SelectedIndex = 3;
                                    break;
                                case 4:
                                    ProArtGammaCombo.SelectedIndex = 4;
                                    break;
                            }
                        }
                        else
                        {
                            //当预设状态 == 0 的时候这里 索引位置处理
                            ProArtGammaCombo.SelectedIndex = 0;
                        }
                        // The if-chain above maps any gamma index outside 0 to 4 to 0, so only 0
                        // to 4 are ever saved from this combo.
                        PreviousSettings.Gamma = selectedIndex;

                        // Runs when colour temperature was not 5, or when it was 5 but the stored
                        // gains were all zero. In that last case the sliders receive 0, 0, 0 and
                        // their old values are saved. This keeps the exchange to exactly one per
                        // press.
                        if (!isGainSwappedByColorTemp)
                        {
                            tempValue = ProArtColorRSlider.Value;
                            ProArtColorRSlider.Value = PreviousSettings.RedGain;
                            PreviousSettings.RedGain = tempValue;

                            tempValue = ProArtColorGSlider.Value;
                            ProArtColorGSlider.Value = PreviousSettings.GreenGain;
                            PreviousSettings.GreenGain = tempValue;

                            tempValue = ProArtColorBSlider.Value;
                            ProArtColorBSlider.Value = PreviousSettings.BlueGain;
                            PreviousSettings.BlueGain = tempValue;
                        }

                        // The red, green and blue offsets have no colour-temperature condition.
                        // They are swapped on every ProArt press.
                        tempValue = ProArtOffsetRSlider.Value;
                        ProArtOffsetRSlider.Value = PreviousSettings.RedOffset;
                        PreviousSettings.RedOffset = tempValue;

                        tempValue = ProArtOffsetGSlider.Value;
                        ProArtOffsetGSlider.Value = PreviousSettings.GreenOffset;
                        PreviousSettings.GreenOffset = tempValue;

                        tempValue = ProArtOffsetBSlider.Value;
                        ProArtOffsetBSlider.Value = PreviousSettings.BlueOffset;
                        PreviousSettings.BlueOffset = tempValue;

                        // Signal is a plain slider swap like the offsets above.
                        tempValue = ProArtSignalSlider.Value;
                        ProArtSignalSlider.Value = PreviousSettings.Signal;
                        PreviousSettings.Signal = tempValue;

                        //BACKLIGHT: 0~1 COMBOBOX SELECT FUNCTION
                        #region BACKLIGHT COMBOBOX INDEX
                        if (ProArtBacklightCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ProArtBacklightCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        #endregion
                        //总结上一次状态
                        switch (PreviousSettings.Backlight)
                        {
                            // Only 0 and 1 are valid backlight values. A stored value outside that
                            // range leaves the combo untouched.
                            case 0:
                                ProArtBacklightCombo.SelectedIndex = 0;
                                break;
                            case 1:
                                ProArtBacklightCombo.SelectedIndex = 1;
                                break;
                        }
                        // If the backlight combo's index is neither 0 nor 1, selectedIndex still
                        // holds the gamma result (0 to 4), and that value is saved here.
                        PreviousSettings.Backlight = selectedIndex;
                        #endregion
                    }
                    else
                    {
                        #region Normal
                        // With HDR or power saving on, only brightness takes part in the
                        // comparison, and every other stored field and control on this path is
                        // left as it is.
                        if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode)
                        {
                            tempValue = BrightnessSlider.Value;
                            BrightnessSlider.Value = PreviousSettings.Brightness;
                            PreviousSettings.Brightness = tempValue;
                        }
                        else
                        {
                            // Full comparison for non-ProArt models: the picture sliders,
                            // overdrive and blue filter, then the ASCR check box, the shadow boost
                            // combo and the colour temperature combo.
                            tempValue = BrightnessSlider.Value;
                            BrightnessSlider.Value = PreviousSettings.Brightness;
                            PreviousSettings.Brightness = tempValue;

                            tempValue = ContrastSlider.Value;
                            ContrastSlider.Value = PreviousSettings.Contrast;
                            PreviousSettings.Contrast = tempValue;

                            tempValue = SaturationSlider.Value;
                            SaturationSlider.Value = PreviousSettings.Saturation;
                            PreviousSettings.Saturation = tempValue;

                            tempValue = HueSlider.Value;
                            HueSlider.Value = PreviousSettings.Hue;
                            PreviousSettings.Hue = tempValue;

                            tempValue = ODSlider.Value;
                            ODSlider.Value = PreviousSettings.OD;
                            PreviousSettings.OD = tempValue;

                            tempValue = BlueFilterSlider.Value;
                            BlueFilterSlider.Value = PreviousSettings.BlueFilter;
                            PreviousSettings.BlueFilter = tempValue;

                            // IsChecked is a nullable bool, and reading .Value requires it to hold
                            // a value. An indeterminate check box would throw at this point,
                            // before the rest of the swap runs.
                            tempBoolean = ASCRCB_STD.IsChecked.Value;
                            ASCRCB_STD.IsChecked = PreviousSettings.ASCR;
                            PreviousSettings.ASCR = tempBoolean;

                            //SHADOW BOOST: 0~3 COMBOBOX SELECT FUNCTION (ASCR: ON)
                            #region SHADOW BOOST COMBOBOX INDEX
                            if (ShadowBoostCombo.SelectedIndex == 0)
                                selectedIndex = 0;
                            else if (ShadowBoostCombo.SelectedIndex == 1)
                                selectedIndex = 1;
                            else if (ShadowBoostCombo.SelectedIndex == 2)
                                selectedIndex = 2;
                            else
                                selectedIndex = 3;
                            #endregion
                            // Shadow boost uses indices 0 to 3. The if-chain above maps any other
                            // current index, including -1, to 3, while a stored value above 3
                            // leaves the combo unchanged.
                            switch (PreviousSettings.ShadowBoost)
                            {
                                case 0:
                                    ShadowBoostCombo.SelectedIndex = 0;
                                    break;
                                case 1:
                                    ShadowBoostCombo.SelectedIndex = 1;
                                    break;
                                case 2:
                                    ShadowBoostCombo.SelectedIndex = 2;
                                    break;
                                case 3:
                                    ShadowBoostCombo.SelectedIndex = 3;
                                    break;
                            }
                            // Saved after the ASCR swap, so the snapshot keeps shadow boost and
                            // ASCR from the same moment.
                            PreviousSettings.ShadowBoost = selectedIndex;

                            // Gaming models use an eight-entry colour combo with user at index 7.
                            // Other models use a four-entry combo with user at index 3. Both share
                            // the ColorR/G/B gain sliders.
                            if (DeviceStatus.Series == ProductLine.Gaming)
                            {
                                //COLOR TEMPERATURE: 0~7 (DEFAULT, SRGB, MOBA, FPS, RACING, CINEMA, RTS, USER)
                                #region COLOR TEMPERATURE COMBOBOX INDEX
                                if (GamingColorTempCombo.SelectedIndex == 0)
                                    selectedIndex = 0;
                                else if (GamingColorTempCombo.SelectedIndex == 1)
                                    selectedIndex = 1;
                                else if (GamingColorTempCombo.SelectedIndex == 2)
                                    selectedIndex = 2;
                                else if (GamingColorTempCombo.SelectedIndex == 3)
                                    selectedIndex = 3;
                                else if (GamingColorTempCombo.SelectedIndex == 4)
                                    selectedIndex = 4;
                                else if (GamingColorTempCombo.SelectedIndex == 5)
                                    selectedIndex = 5;
                                else if (GamingColorTempCombo.SelectedIndex == 6)
                                    selectedIndex = 6;
                                else
                                    selectedIndex = 7;
                                #endregion
                                // Indices 0 to 6 only select a preset entry. Only case 7, the user
                                // entry, touches the gain sliders.
                                switch (PreviousSettings.ColorTemp)
                                {
                                    case 0:
                                        GamingColorTempCombo.SelectedIndex = 0;
                                        break;
                                    case 1:
                                        GamingColorTempCombo.SelectedIndex = 1;
                                        break;
                                    case 2:
                                        GamingColorTempCombo.SelectedIndex = 2;
                                        break;
                                    case 3:
                                        GamingColorTempCombo.SelectedIndex = 3;
                                        break;
                                    case 4:
                                        GamingColorTempCombo.SelectedIndex = 4;
                                        break;
                                    case 5:
                                        GamingColorTempCombo.SelectedIndex = 5;
                                        break;
                                    case 6:
                                        GamingColorTempCombo.SelectedIndex = 6;
                                        break;
                                    // User colour temperature is the only selection whose gains
                                    // are exchanged on this path. On a gaming model, switching
                                    // from user to a preset keeps the live gains in place.
                                    case 7:
                                        GamingColorTempCombo.SelectedIndex = 7;

                                        // Skips the exchange when the snapshot's gains are all
                                        // zero, so the sliders keep their values and are not set
                                        // to 0, 0, 0. Unlike the ProArt path, no later step swaps
                                        // the gains afterwards.
                                        if (!(PreviousSettings.RedGain == 0 && PreviousSettings.GreenGain == 0 && PreviousSettings.BlueGain == 0))
                                        {
                                            tempValue = ColorRSlider.Value;
                                            ColorRSlider.Value = PreviousSettings.RedGain;
                                            PreviousSettings.RedGain = tempValue;

                                            tempValue = ColorGSlider.Value;
                                            ColorGSlider.Value = PreviousSettings.GreenGain;
                                            PreviousSettings.GreenGain = tempValue;

                                            tempValue = ColorBSlider.Value;
                                            ColorBSlider.Value = PreviousSettings.BlueGain;
                                            PreviousSettings.BlueGain = tempValue;
                                        }
                                        break;
                                }
                                // Saves the pre-press gaming colour index. Any index outside 0 to
                                // 6 was folded to 7 (user) by the chain above.
                                PreviousSettings.ColorTemp = selectedIndex;
                            }
                            else
                            {
                                //COLOR TEMPERATURE: 0~3 (COOL, NORMAL, WARM, USER)
                                #region COLOR TEMPERATURE COMBOBOX INDEX
                                if (ColorTempCombo.SelectedIndex == 0)
                                    selectedIndex = 0;
                                else if (ColorTempCombo.SelectedIndex == 1)
                                    selectedIndex = 1;
                                else if (ColorTempCombo.SelectedIndex == 2)
                                    selectedIndex = 2;
                                else
                                    selectedIndex = 3;
                                #endregion
                                // Four-entry colour combo: 0 to 2 only change the selection, and 3
                                // also exchanges gains.
                                switch (PreviousSettings.ColorTemp)
                                {
                                    case 0:
                                        ColorTempCombo.SelectedIndex = 0;
                                        break;
                                    case 1:
                                        ColorTempCombo.SelectedIndex = 1;
                                        break;
                                    case 2:
                                        ColorTempCombo.SelectedIndex = 2;
                                        break;
                                    // Index 3 is the user entry, and the chain above also maps any
                                    // unknown or unselected index to it.
                                    case 3:
                                        ColorTempCombo.SelectedIndex = 3;

                                        // Same all-zero guard as the gaming branch: a snapshot
                                        // with no stored gains leaves the gain sliders untouched.
                                        if (!(PreviousSettings.RedGain == 0 && PreviousSettings.GreenGain == 0 && PreviousSettings.BlueGain == 0))
                                        {
                                            tempValue = ColorRSlider.Value;
                                            ColorRSlider.Value = PreviousSettings.RedGain;
                                            PreviousSettings.RedGain = tempValue;

                                            tempValue = ColorGSlider.Value;
                                            ColorGSlider.Value = PreviousSettings.GreenGain;
                                            PreviousSettings.GreenGain = tempValue;

                                            tempValue = ColorBSlider.Value;
                                            ColorBSlider.Value = PreviousSettings.BlueGain;
                                            PreviousSettings.BlueGain = tempValue;
                                        }
                                        break;
                                }
                                // Saved last, after any gain exchange, so the snapshot's colour
                                // index and gains describe the same moment.
                                PreviousSettings.ColorTemp = selectedIndex;
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
                else
                {
                    #region OldCompare

                    // Older comparison that swaps against CurrentSettings. The swap steps match
                    // the newer path, except that gains are handled differently and there is no
                    // HDR or power-saving check.
                    if (DeviceStatus.Series == ProductLine.ProArt)
                    {
                        #region ProArt

                        // Same swap pattern as the newer path, written into CurrentSettings fields
                        // instead.
                        tempValue = ProArtSharpnessSlider.Value;
                        ProArtSharpnessSlider.Value = CurrentSettings.Sharpness;
                        CurrentSettings.Sharpness = tempValue;

                        tempValue = ProArtODSlider.Value;
                        ProArtODSlider.Value = CurrentSettings.OD;
                        CurrentSettings.OD = tempValue;

                        tempValue = ProArtBlueFilterSlider.Value;
                        ProArtBlueFilterSlider.Value = CurrentSettings.BlueFilter;
                        CurrentSettings.BlueFilter = tempValue;

                        //INPUT RANGE: 0~4 COMBOBOX SELECT FUNCTION
                        #region INPUT RANGE COMBOBOX INDEX
                        if (ProArtInputRangeCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ProArtInputRangeCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        else if(ProArtInputRangeCombo.SelectedIndex == 2)
                            selectedIndex = 2;
                        else if (ProArtInputRangeCombo.SelectedIndex == 3)
                            selectedIndex = 3;
                        else if (ProArtInputRangeCombo.SelectedIndex == 4)
                            selectedIndex = 4;
                        #endregion
                        // Input range restore: stored 0 to 4 sets the combo, and anything else
                        // leaves it alone.
                        switch (CurrentSettings.InputRange)
                        {
                            case 0:
                                ProArtInputRangeCombo.SelectedIndex = 0;
                                break;
                            case 1:
                                ProArtInputRangeCombo.SelectedIndex = 1;
                                break;
                            case 2:
                                ProArtInputRangeCombo.SelectedIndex = 2;
                                break;
                            case 3:
                                ProArtInputRangeCombo.SelectedIndex = 3;
                                break;
                            case 4:
                                ProArtInputRangeCombo.SelectedIndex = 4;
                                break;
                        }
                        // An index outside 0 to 4 leaves selectedIndex at its initial 0, since
                        // this is the first combo step on this path.
                        CurrentSettings.InputRange = selectedIndex;

                        //ROTATION: 0~4 COMBOBOX SELECT FUNCTION
                        #region ROTATION COMBOBOX INDEX
                        if (ProArtRotationCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ProArtRotationCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        else if (ProArtRotationCombo.SelectedIndex == 2)
                            selectedIndex = 2;
                        else if (ProArtRotationCombo.SelectedIndex == 3)
                            selectedIndex = 3;
                        else if (ProArtRotationCombo.SelectedIndex == 4)
                            selectedIndex = 4;
                        #endregion
                        // Rotation restore with the same 0 to 4 rule as input range.
                        switch (CurrentSettings.Orient)
                        {
                            case 0:
                                ProArtRotationCombo.SelectedIndex = 0;
                                break;
                            case 1:
                                ProArtRotationCombo.SelectedIndex = 1;
                                break;
                            case 2:
                                ProArtRotationCombo.SelectedIndex = 2;
                                break;
                            case 3:
                                ProArtRotationCombo.SelectedIndex = 3;
                                break;
                            case 4:
                                ProArtRotationCombo.SelectedIndex = 4;
                                break;
                        }
                        // Falls back to the input-range value if the rotation index was outside 0
                        // to 4.
                        CurrentSettings.Orient = selectedIndex;

                        // Brightness, contrast, saturation and hue are swapped in turn, exactly as
                        // on the newer ProArt path.
                        tempValue = ProArtBrightnessSlider.Value;
                        ProArtBrightnessSlider.Value = CurrentSettings.Brightness;
                        CurrentSettings.Brightness = tempValue;

                        tempValue = ProArtContrastSlider.Value;
                        ProArtContrastSlider.Value = CurrentSettings.Contrast;
                        CurrentSettings.Contrast = tempValue;

                        tempValue = ProArtSaturationSlider.Value;
                        ProArtSaturationSlider.Value = CurrentSettings.Saturation;
                        CurrentSettings.Saturation = tempValue;

                        tempValue = ProArtHueSlider.Value;
                        ProArtHueSlider.Value = CurrentSettings.Hue;
                        CurrentSettings.Hue = tempValue;

                        //COLOR TEMPERATURE: 0~5 COMBOBOX SELECT FUNCTION
                        #region COLOR TEMPERATURE COMBOBOX INDEX
                        if (ProArtColorTempCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ProArtColorTempCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        else if (ProArtColorTempCombo.SelectedIndex == 2)
                            selectedIndex = 2;
                        else if (ProArtColorTempCombo.SelectedIndex == 3)
                            selectedIndex = 3;
                        else if (ProArtColorTempCombo.SelectedIndex == 4)
                            selectedIndex = 4;
                        else
                            selectedIndex = 5;
                        #endregion
                        // Unlike the newer path, case 5 only sets the combo. The gains are swapped
                        // unconditionally a few steps below, whatever the colour temperature.
                        switch (CurrentSettings.ColorTemp)
                        {
                            case 0:
                                ProArtColorTempCombo.SelectedIndex = 0;
                                break;
                            case 1:
                                ProArtColorTempCombo.SelectedIndex = 1;
                                break;
                            case 2:
                                ProArtColorTempCombo.SelectedIndex = 2;
                                break;
                            case 3:
                                ProArtColorTempCombo.SelectedIndex = 3;
                                break;
                            case 4:
                                ProArtColorTempCombo.SelectedIndex = 4;
                                break;
                            case 5:
                                ProArtColorTempCombo.SelectedIndex = 5;
                                break;
                        }
                        // Stores 0 to 5, with any unknown current index folded to 5.
                        CurrentSettings.ColorTemp = selectedIndex;

                        //GAMMA: 0~4 COMBOBOX SELECT FUNCTION
                        #region GAMMA COMBOBOX INDEX
                        if (ProArtGammaCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ProArtGammaCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        else if (ProArtGammaCombo.SelectedIndex == 2)
                            selectedIndex = 2;
                        else if (ProArtGammaCombo.SelectedIndex == 3)
                            selectedIndex = 3;
                        else if (ProArtGammaCombo.SelectedIndex == 4)
                            selectedIndex = 4;
                        else
                            selectedIndex = 0;
                        #endregion
                        // Stored 0 is handled by the else branch, 1 to 4 by the switch, and higher
                        // values leave the combo unchanged.
                        if (CurrentSettings.Gamma != 0)
                        {
                            switch (CurrentSettings.Gamma)
                            {
                                case 1:
                                    ProArtGammaCombo.SelectedIndex = 1;
                                    break;
                                case 2:
                                    ProArtGammaCombo.SelectedIndex = 2;
                                    break;
                                case 3:
                                    ProArtGammaCombo.SelectedIndex = 3;
                                    break;
                                case 4:
                                    ProArtGammaCombo.SelectedIndex = 4;
                                    break;
                            }
                        }
                        else
                        {
                            ProArtGammaCombo.SelectedIndex = 0;
                        }
                        // Always 0 to 4, because the gamma if-chain maps anything else to 0.
                        CurrentSettings.Gamma = selectedIndex;

                        // Gains are exchanged on every ProArt press here, with no zero check. A
                        // snapshot holding 0, 0, 0 therefore sets the sliders to zero.
                        tempValue = ProArtColorRSlider.Value;
                        ProArtColorRSlider.Value = CurrentSettings.RedGain;
                        CurrentSettings.RedGain = tempValue;

                        tempValue = ProArtColorGSlider.Value;
                        ProArtColorGSlider.Value = CurrentSettings.GreenGain;
                        CurrentSettings.GreenGain = tempValue;

                        tempValue = ProArtColorBSlider.Value;
                        ProArtColorBSlider.Value = CurrentSettings.BlueGain;
                        CurrentSettings.BlueGain = tempValue;

                        // Offsets are swapped unconditionally, the same as on the newer path.
                        tempValue = ProArtOffsetRSlider.Value;
                        ProArtOffsetRSlider.Value = CurrentSettings.RedOffset;
                        CurrentSettings.RedOffset = tempValue;

                        tempValue = ProArtOffsetGSlider.Value;
                        ProArtOffsetGSlider.Value = CurrentSettings.GreenOffset;
                        CurrentSettings.GreenOffset = tempValue;

                        tempValue = ProArtOffsetBSlider.Value;
                        ProArtOffsetBSlider.Value = CurrentSettings.BlueOffset;
                        CurrentSettings.BlueOffset = tempValue;

                        // Signal slider swap, the last slider on the ProArt side.
                        tempValue = ProArtSignalSlider.Value;
                        ProArtSignalSlider.Value = CurrentSettings.Signal;
                        CurrentSettings.Signal = tempValue;

                        //BACKLIGHT: 0~1 COMBOBOX SELECT FUNCTION
                        #region BACKLIGHT COMBOBOX INDEX
                        if (ProArtBacklightCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ProArtBacklightCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        #endregion
                        // Backlight accepts only 0 or 1. Other stored values keep the current
                        // selection.
                        switch (CurrentSettings.Backlight)
                        {
                            case 0:
                                ProArtBacklightCombo.SelectedIndex = 0;
                                break;
                            case 1:
                                ProArtBacklightCombo.SelectedIndex = 1;
                                break;
                        }
                        // An out-of-range backlight index stores the gamma value still held in
                        // selectedIndex.
                        CurrentSettings.Backlight = selectedIndex;
                        #endregion
                    }
                    else
                    {
                        #region Normal
                        // No HDR or power-saving check on the old path: every control listed below
                        // is swapped regardless of mode.
                        tempValue = BrightnessSlider.Value;
                        BrightnessSlider.Value = CurrentSettings.Brightness;
                        CurrentSettings.Brightness = tempValue;

                        tempValue = ContrastSlider.Value;
                        ContrastSlider.Value = CurrentSettings.Contrast;
                        CurrentSettings.Contrast = tempValue;

                        tempValue = SaturationSlider.Value;
                        SaturationSlider.Value = CurrentSettings.Saturation;
                        CurrentSettings.Saturation = tempValue;

                        tempValue = HueSlider.Value;
                        HueSlider.Value = CurrentSettings.Hue;
                        CurrentSettings.Hue = tempValue;

                        tempValue = ODSlider.Value;
                        ODSlider.Value = CurrentSettings.OD;
                        CurrentSettings.OD = tempValue;

                        tempValue = BlueFilterSlider.Value;
                        BlueFilterSlider.Value = CurrentSettings.BlueFilter;
                        CurrentSettings.BlueFilter = tempValue;

                        // Same nullable read as the newer path: the check box must not be
                        // indeterminate.
                        tempBoolean = ASCRCB_STD.IsChecked.Value;
                        ASCRCB_STD.IsChecked = CurrentSettings.ASCR;
                        CurrentSettings.ASCR = tempBoolean;

                        //SHADOW BOOST: 0~3 COMBOBOX SELECT FUNCTION (ASCR: ON)
                        #region SHADOW BOOST COMBOBOX INDEX
                        if (ShadowBoostCombo.SelectedIndex == 0)
                            selectedIndex = 0;
                        else if (ShadowBoostCombo.SelectedIndex == 1)
                            selectedIndex = 1;
                        else if (ShadowBoostCombo.SelectedIndex == 2)
                            selectedIndex = 2;
                        else
                            selectedIndex = 3;
                        #endregion
                        // Shadow boost restore with indices 0 to 3, and unknown current indices
                        // are saved as 3.
                        switch (CurrentSettings.ShadowBoost)
                        {
                            case 0:
                                ShadowBoostCombo.SelectedIndex = 0;
                                break;
                            case 1:
                                ShadowBoostCombo.SelectedIndex = 1;
                                break;
                            case 2:
                                ShadowBoostCombo.SelectedIndex = 2;
                                break;
                            case 3:
                                ShadowBoostCombo.SelectedIndex = 3;
                                break;
                        }
                        // Saved right after ASCR, keeping the two related settings in one
                        // snapshot.
                        CurrentSettings.ShadowBoost = selectedIndex;

                        // Same model split as the newer path: gaming models use the eight-entry
                        // colour combo, and all others use the four-entry one.
                        if ( DeviceStatus.Series == ProductLine.Gaming)
                        {
                            //COLOR TEMPERATURE: 0~7 (DEFAULT, SRGB, MOBA, FPS, RACING, CINEMA, RTS, USER)
                            #region COLOR TEMPERATURE COMBOBOX INDEX
                            if (GamingColorTempCombo.SelectedIndex == 0)
                                selectedIndex = 0;
                            else if (GamingColorTempCombo.SelectedIndex == 1)
                                selectedIndex = 1;
                            else if (GamingColorTempCombo.SelectedIndex == 2)
                                selectedIndex = 2;
                            else if (GamingColorTempCombo.SelectedIndex == 3)
                                selectedIndex = 3;
                            else if (GamingColorTempCombo.SelectedIndex == 4)
                                selectedIndex = 4;
                            else if (GamingColorTempCombo.SelectedIndex == 5)
                                selectedIndex = 5;
                            else if (GamingColorTempCombo.SelectedIndex == 6)
                                selectedIndex = 6;
                            else
                                selectedIndex = 7;
                            #endregion
                            // Only the user entry, case 7, also moves gain values.
                            switch (CurrentSettings.ColorTemp)
                            {
                                case 0:
                                    GamingColorTempCombo.SelectedIndex = 0;
                                    break;
                                case 1:
                                    GamingColorTempCombo.SelectedIndex = 1;
                                    break;
                                case 2:
                                    GamingColorTempCombo.SelectedIndex = 2;
                                    break;
                                case 3:
                                    GamingColorTempCombo.SelectedIndex = 3;
                                    break;
                                case 4:
                                    GamingColorTempCombo.SelectedIndex = 4;
                                    break;
                                case 5:
                                    GamingColorTempCombo.SelectedIndex = 5;
                                    break;
                                case 6:
                                    GamingColorTempCombo.SelectedIndex = 6;
                                    break;
                                // No all-zero guard here. Restoring the user entry always
                                // exchanges the gains, even when the stored gains are 0, 0, 0.
                                case 7:
                                    GamingColorTempCombo.SelectedIndex = 7;
                                    tempValue = ColorRSlider.Value;
                                    ColorRSlider.Value = CurrentSettings.RedGain;
                                    CurrentSettings.RedGain = tempValue;

                                    tempValue = ColorGSlider.Value;
                                    ColorGSlider.Value = CurrentSettings.GreenGain;
                                    CurrentSettings.GreenGain = tempValue;

                                    tempValue = ColorBSlider.Value;
                                    ColorBSlider.Value = CurrentSettings.BlueGain;
                                    CurrentSettings.BlueGain = tempValue;
                                    break;
                            }
                            // Saves 0 to 7, with anything unknown folded to 7.
                            CurrentSettings.ColorTemp = selectedIndex;
                        }
                        else
                        {
                            //COLOR TEMPERATURE: 0~3 (COOL, NORMAL, WARM, USER)
                            #region COLOR TEMPERATURE COMBOBOX INDEX
                            if (ColorTempCombo.SelectedIndex == 0)
                                selectedIndex = 0;
                            else if (ColorTempCombo.SelectedIndex == 1)
                                selectedIndex = 1;
                            else if (ColorTempCombo.SelectedIndex == 2)
                                selectedIndex = 2;
                            else
                                selectedIndex = 3;
                            #endregion
                            // Four-entry colour restore: 0 to 2 change only the selection.
                            switch (CurrentSettings.ColorTemp)
                            {
                                case 0:
                                    ColorTempCombo.SelectedIndex = 0;
                                    break;
                                case 1:
                                    ColorTempCombo.SelectedIndex = 1;
                                    break;
                                case 2:
                                    ColorTempCombo.SelectedIndex = 2;
                                    break;
                                // The user entry exchanges gains unconditionally on this path,
                                // unlike the newer path, which skips an all-zero snapshot.
                                case 3:
                                    ColorTempCombo.SelectedIndex = 3;
                                    tempValue = ColorRSlider.Value;
                                    ColorRSlider.Value = CurrentSettings.RedGain;
                                    CurrentSettings.RedGain = tempValue;

                                    tempValue = ColorGSlider.Value;
                                    ColorGSlider.Value = CurrentSettings.GreenGain;
                                    CurrentSettings.GreenGain = tempValue;

                                    tempValue = ColorBSlider.Value;
                                    ColorBSlider.Value = CurrentSettings.BlueGain;
                                    CurrentSettings.BlueGain = tempValue;
                                    break;
                            }
                            // Last step of the old comparison. Nothing on this path re-reads the
                            // controls or sends values to the monitor.
                            CurrentSettings.ColorTemp = selectedIndex;
                        }
                        #endregion
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Sends a reset to the monitor, waits, and on one device variant hides the controls and
        /// reloads the page settings on a separate thread. On other variants the method ends after
        /// the wait, with no reload here.
        /// </summary>
        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            // Counted like the compare button, before the reset command is sent.
            appEvent.SendCountEvent(DateType.Month, "click", "ResetButton", "GameVisual", "", "", 1);
            // hMonitor identifies the target display. The second argument, 1, is passed as given.
            vcpAPI.SetReset(hMonitor, 1);
            // Blocks the calling thread, which here is the UI thread, for the monitor's delay plus
            // 50 ms. For example, a delay of 100 gives a 150 ms pause before the UI changes below.
            // It also gives the reset time to land before the reload starts.
            Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50);

            // Only this variant reloads after a reset, and only it hides and disables the controls
            // while doing so.
            if (DisplayVariables.IsBriveriaVCP)
            {
                // The control area and apply button are hidden so no setting can be changed while
                // the reload runs.
                ControlGrid.Visibility = Visibility.Hidden;
                ApplyBtn.Visibility = Visibility.Hidden;
                // Switches the page into its loading style for the duration of the reload.
                SetLoadingStyle(true);
                // All eight mode buttons are disabled, so a mode cannot be picked mid-reload.
                // Nothing in this method turns them back on.
                Cinema.IsEnabled = false;
                Scenery.IsEnabled = false;
                SRGB.IsEnabled = false;
                User.IsEnabled = false;
                Racing.IsEnabled = false;
                RTS.IsEnabled = false;
                FPS.IsEnabled = false;
                MOBA.IsEnabled = false;
                // Mode_Reset runs on a new foreground thread, so the click handler returns right
                // away instead of blocking during the reload.
                Thread resetThread = new Thread(Mode_Reset);
                // The thread is started without being kept or joined, so this handler does not
                // learn when the reload ends.
                resetThread.Start();
            }
        }

        /// <summary>
        /// Runs on the worker thread started by Reset_Click. It sets two flags and then calls
        /// LoadMode.
        /// </summary>
        private void Mode_Reset()
        {
            // Trace output records the reload after a reset.
            Trace.WriteLine("[DisplayWidgetCenter::Mode_Reset] Reload after reset");
            // Set before LoadMode runs, so the flag is already true during that call.
            CurrentSettings.InitialFlag = true;
            // The settings-changed marker is cleared, since a reset returns the monitor to its
            // defaults.
            UserVariables.UIsSettingsChanged = false;
            // Called from the worker thread, not the UI thread that raised Reset_Click.
            LoadMode();
        }
    }
}
