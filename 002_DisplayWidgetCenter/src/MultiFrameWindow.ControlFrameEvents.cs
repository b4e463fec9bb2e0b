/*
 * Moves and resizes this window to one tile of a split-screen layout on the monitor at
 * targetIndex, chosen through hover and mouse-up on a grid of layout buttons. Each of the three
 * mouse handlers maps a button's Name to a per-button callback, and each callback carries a fixed
 * frame index. On enter, the callback highlights the button and shows a preview through
 * maskWindow. On leave, it restores the button and hides the preview. On mouse-up, it restores the
 * button, shows FramePageBorder, hides the preview and calls SetControlFramePosition, which turns
 * the index into a pixel rectangle for SetWindowPositionAndSize. The fields isMaskWindowShow,
 * frameIndex and targetIndex are shared across these calls, so an enter must be followed by a
 * leave or up before another preview can appear.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System;
using System.Diagnostics;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Net.Http;
using System.Text.Json;
using System.Windows.Media;
using System.Windows.Input;

using DisplayWidgetCenter.CalibrationReport;
using static DisplayWidgetCenter.CalibrationReport.CalibrationReport;
using System.Security.Policy;

namespace DisplayWidgetCenter
{
    public partial class MultiFrameWindow : Window
    {
        /// <summary>
        /// Turns a frame index into a rectangle inside the working area of the screen at
        /// targetIndex and applies it to this window. The parameter only picks the tile; the
        /// monitor always comes from the targetIndex field. An index with no matching case leaves
        /// all four values at 0, and that zero rectangle is still passed to
        /// SetWindowPositionAndSize.
        /// </summary>
        private void SetControlFramePosition(uint indexNumber)
        {
            // Any exception is logged and swallowed, so the window keeps its previous bounds and
            // the mouse-up path that called this still finishes. One example is a targetIndex
            // outside Screen.AllScreens.
            try
            {
                // WorkingArea leaves out the taskbar and is given in virtual-screen pixels, so
                // monLeft and monTop can be negative for a monitor placed left of or above the
                // primary one. Every xCoord and yCoord below is this origin plus an offset.
                int monLeft = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Left;
                int monTop = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Top;
                int monWidth = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Width;
                int monHeight = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Height;

                int xCoord = 0;
                int yCoord = 0;
                int width = 0;
                int height = 0;

                bool isSuperUltraWide = false;
                bool isUltraWide     = false;

                // Cast to double so the ratio is not truncated. It is taken from the working area,
                // not the full resolution: a 2560x1080 panel with a 40 px taskbar gives 2560/1040
                // = 2.46 (ultrawide), 5120x1400 gives 3.66 (super ultrawide), and 1920x1040 gives
                // 1.85 (neither). A zero height gives infinity rather than an exception, and
                // infinity counts as super ultrawide.
                double monAspectRatio = (double)monWidth / monHeight;

                // The two flags never both become true. isSuperUltraWide is read only by cases 111
                // to 113, and isUltraWide only by cases 31, 32, 41 and 42. A super-ultrawide
                // screen therefore takes the thirds split in cases 31 to 42.
                if(monAspectRatio >= 3.4) {
                    isSuperUltraWide = true;
                }
                else if(monAspectRatio >= 2.2 && monAspectRatio < 3.4) {
                    isUltraWide = true;
                }

                // In every case the size gets fixed extra pixels (+8 to +12 wide, +6 to +12 tall).
                // The second tile's offset repeats the first tile's padded-size expression minus a
                // few pixels, so neighbouring tiles overlap slightly. Changing one tile's
                // arithmetic means changing the matching expression in its neighbour's offset too.
                switch(indexNumber)
                {
                    // Whole working area plus 8 px width and 12 px height, anchored at the
                    // working-area origin.
                    case 0:
                        width = monWidth + 8;
                        height = monHeight + 12;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    //21:9 Frame
                    case 11:
                        // Top half: at 1920x1040 the window is 1928x526 at the working-area
                        // origin.
                        width = monWidth + 8;
                        height = monHeight / 2 + 6;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 12:
                        width = monWidth + 8;
                        height = monHeight / 2 + 6;

                        xCoord = monLeft + 0;
                        // height - 6 works out to monHeight/2. At 1040 tall this tile starts at
                        // top+520, and the 526-tall top tile of case 11 overlaps it by 6 px.
                        yCoord = monTop + (height - 6);
                        break;

                    case 21:
                        // Left half at full height: at 1920 wide the width is 972.
                        width = monWidth / 2 + 12;
                        height = monHeight + 12;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 22:
                        width = monWidth / 2 + 12;
                        height = monHeight + 12;

                        // width - 14 works out to monWidth/2 - 2. At 1920 wide the right half
                        // starts at left+958 and overlaps the 972-wide left half of case 21 by 14
                        // px.
                        xCoord = monLeft + (width - 14);
                        yCoord = monTop + 0;
                        break;

                    //16:9 ,32:9 and over Frame
                    case 31:
                        // The ultrawide split is 16/21 of the width. Multiplying before dividing
                        // keeps integer precision: 3440*16/21 = 2620, +12 gives 2632. Any other
                        // ratio, super ultrawide included, takes 2/3: at 1920 that is 1280 + 12 =
                        // 1292.
                        if(isUltraWide) {
                            width = (monWidth * 16) / 21 + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + 0;
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth * 2) / 3 + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + 0;
                            yCoord = monTop + 0;
                        }
                        break;

                    case 32:
                        if(isUltraWide) {
                            // The remaining 5/21 on ultrawide: at 3440 wide this is 819 + 12 =
                            // 831. The integer parts 2620 + 819 = 3439 fall one pixel short of the
                            // full width, and the padding covers that gap.
                            width = (monWidth * 5) / 21 + 12;
                            height = monHeight + 12;

                            // Starts at case 31's padded width minus 15. At 3440 wide that is
                            // left+2617, so this tile runs to 3448 and overlaps the 2632-wide left
                            // tile by 15 px.
                            xCoord = monLeft + ((monWidth * 16) / 21 + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth / 3) + 12;
                            height = monHeight + 12;

                            // At 1920 wide the right third starts at left + 1292 - 15 = 1277 and
                            // is 652 wide.
                            xCoord = monLeft + ((monWidth * 2) / 3 + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        break;

                    case 41:
                        // Mirror of cases 31/32: the narrow 5/21 (or 1/3) tile sits on the left.
                        // At 3440 wide it is 831 wide at the origin.
                        if(isUltraWide) {
                            width = (monWidth * 5) / 21 + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + 0;
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth / 3) + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + 0;
                            yCoord = monTop + 0;
                        }
                        break;

                    case 42:
                        if(isUltraWide) {
                            width = (monWidth * 16) / 21 + 12;
                            height = monHeight + 12;

                            // Starts where case 41's tile ends, less 15: at 3440 wide the
                            // 2632-wide tile is placed at left+816.
                            xCoord = monLeft + ((monWidth * 5) / 21 + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth * 2) / 3 + 12;
                            height = monHeight + 12;

                            // At 1920 wide: x = left + 640 + 12 - 15 = left+637, width 1292.
                            xCoord = monLeft + ((monWidth / 3) + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        break;

                    //9:16 Frame
                    case 51:
                        // Top two thirds at full width: at 1040 tall, 2080/3 = 693, so the height
                        // is 701.
                        width = monWidth + 8;
                        height = (monHeight * 2) / 3 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 52:
                        width = monWidth + 8;
                        height = (monHeight / 3) + 8;

                        xCoord = monLeft + 0;
                        // The offset works out to monHeight*2/3. At 1040 tall this 354-tall bottom
                        // third starts at top+693, and the 701-tall tile of case 51 overlaps it by
                        // 8 px.
                        yCoord = monTop + ((monHeight * 2) / 3 + 8) - 8;
                        break;

                    //16:9 Frame
                    case 61:
                        width = monWidth + 8;
                        // Top third: at 1040 tall, 346 + 8 = 354.
                        height = (monHeight / 3) + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 62:
                        width = monWidth + 8;
                        height = (monHeight * 2) / 3 + 8;

                        xCoord = monLeft + 0;
                        // Starts at monHeight/3, so at 1040 tall the 701-tall lower two thirds
                        // begin at top+346.
                        yCoord = monTop + ((monHeight / 3) + 8) - 8;
                        break;

                    //4:3 Frame
                    case 71:
                        // Top-left quarter: at 1920x1040 this is 970x528 at the origin.
                        width = monWidth / 2 + 10;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 72:
                        width = monWidth / 2 + 10;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        // The offset uses +10 against a height of +8 and works out to monHeight/2
                        // + 2. At 1040 tall the tile starts at top+522, overlapping case 71's
                        // 528-tall tile by 6 px.
                        yCoord = monTop + ((monHeight / 2 + 10) - 8);
                        break;

                    case 73:
                        width = monWidth / 2 + 10;
                        height = monHeight + 12;

                        // Right half at full height; x works out to monWidth/2 - 4, which is
                        // left+956 at 1920 wide.
                        xCoord = monLeft + ((monWidth / 2 + 10) - 14);
                        yCoord = monTop + 0;
                        break;

                    //3:4 Frame
                    case 81:
                        // Left half at full height, 970 wide at 1920.
                        width = monWidth / 2 + 10;
                        height = monHeight + 12;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 82:
                        width = monWidth / 2 + 10;
                        height = monHeight / 2 + 8;

                        // Top-right quarter; x works out to monWidth/2 - 6, which is left+954 at
                        // 1920 wide, overlapping case 81's 970-wide tile by 16 px.
                        xCoord = monLeft + ((monWidth / 2 + 10) - 16);
                        yCoord = monTop + 0;
                        break;

                    case 83:
                        width = monWidth / 2 + 10;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + ((monWidth / 2 + 10) - 16);
                        // Bottom-right quarter at the same x as case 82. y works out to
                        // monHeight/2 + 2, which is top+522 at 1040 tall.
                        yCoord = monTop + ((monHeight / 2 + 8) - 6);
                        break;

                    //4:3 in 16:9 Frame
                    case 91:
                        // Top half at full width, 8 px extra in height rather than the 6 of case
                        // 11.
                        width = monWidth + 8;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 92:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        // Bottom-left quarter; y works out to monHeight/2, which is top+520 at
                        // 1040 tall.
                        yCoord = monTop + ((monHeight / 2 + 8) - 8);
                        break;

                    case 93:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        // Bottom-right quarter; x works out to monWidth/2 - 4 (left+956 at 1920
                        // wide), and y is the same as case 92.
                        xCoord = monLeft + ((monWidth / 2 + 12) - 16);
                        yCoord = monTop + ((monHeight / 2 + 8) - 8);
                        break;

                    //16:9 in 4:3 Frame
                    case 101:
                        // Top-left quarter, 972x528 at 1920x1040.
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 102:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        // Top-right quarter; x works out to monWidth/2 - 4.
                        xCoord = monLeft + ((monWidth / 2 + 12) - 16);
                        yCoord = monTop + 0;
                        break;

                    case 103:
                        // Bottom half at full width, starting at monHeight/2 below the top.
                        width = monWidth + 8;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + ((monHeight / 2 + 8) - 8);
                        break;

                    case 111:
                        // On super ultrawide the columns are quarter, half, quarter; on any other
                        // ratio they are thirds. At 5120 wide this left tile is 1280 + 12 = 1292
                        // wide. At 1920 wide the else branch gives 640 + 12 = 652.
                        if(isSuperUltraWide) {
                            width = monWidth / 4 + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + 0;
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth / 3) + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + 0;
                            yCoord = monTop + 0;
                        }
                        break;

                    case 112:
                         if(isSuperUltraWide) {
                            // Middle half on super ultrawide: at 5120 wide it is 2572 wide at left
                            // + 1280 + 12 - 15 = left+1277.
                            width = (monWidth * 2) / 4 + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + ((monWidth / 4 + 12) - 15);
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth / 3) + 12;
                            height = monHeight + 12;

                            // Middle third: at 1920 wide it is 652 wide at left+637.
                            xCoord = monLeft + ((monWidth / 3) + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        break;

                    case 113:
                        if(isSuperUltraWide) {
                            width = monWidth / 4 + 12;
                            height = monHeight + 12;

                            // Right quarter: at 5120 wide, x = 3840 + 12 - 15 = left+3837, so the
                            // tile reaches 5129.
                            xCoord = monLeft + ((monWidth * 3) / 4 + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth / 3) + 12;
                            height = monHeight + 12;

                            // This offset subtracts 17 where the other right-hand tiles subtract
                            // 15. At 1920 wide it gives left+1275.
                            xCoord = monLeft + ((monWidth * 2) / 3 + 12) - 17;
                            yCoord = monTop + 0;
                        }
                        break;

                    //16:9 in 16:9 Frame
                    case 121:
                        // Three full-width bands, each monHeight/3 + 8 tall (354 at 1040); this
                        // one starts at the top.
                        width = monWidth + 8;
                        height = (monHeight / 3) + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 122:
                        width = monWidth + 8;
                        height = (monHeight / 3) + 8;

                        xCoord = monLeft + 0;
                        // The middle band starts at monHeight/3 + 2, which is top+348 at 1040
                        // tall.
                        yCoord = monTop + ((monHeight / 3) + 8) - 6;
                        break;

                    case 123:
                        width = monWidth + 8;
                        height = (monHeight / 3) + 8;

                        xCoord = monLeft + 0;
                        // The bottom band starts at monHeight*2/3 + 2, which is top+695 at 1040
                        // tall.
                        yCoord = monTop + ((monHeight * 2) / 3 + 8) - 6;
                        break;

                    //4:3 in 4:3 Frame
                    case 131:
                        // Quadrants of 972x528 at 1920x1040; this one is at the origin.
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 132:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        // Bottom-left quadrant, starting at monHeight/2 below the top.
                        yCoord = monTop + ((monHeight / 2 + 8) - 8);
                        break;

                    case 133:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        // Top-right quadrant; x works out to monWidth/2 - 2, which is left+958 at
                        // 1920 wide.
                        xCoord = monLeft + ((monWidth / 2) + 12 - 14);
                        yCoord = monTop + 0;
                        break;

                    case 134:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        // Bottom-right quadrant, at the x of case 133 and the y of case 132.
                        xCoord = monLeft + ((monWidth / 2) + 12 - 14);
                        yCoord = monTop + ((monHeight / 2 + 8) - 8);
                        break;
                }

                // All four values are in screen pixels, because they are derived from WorkingArea.
                // They are applied in one call through windowHandle.
                SetWindowPositionAndSize(windowHandle, xCoord, yCoord, width, height);
            }
            catch (Exception ex) {
                // Only the message is logged. Nothing is rethrown, so a failure shows up only in
                // trace output.
                Trace.WriteLine("[DisplayWidgetCenter::SetControlFramePosition] Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Hover handler shared by every layout button. A sender that is not a Button, or a Name
        /// with no case, is ignored. The Name strings must match the button names exactly.
        /// </summary>
        private void ControlFrame_Enter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Controls.Button targetButton = sender as System.Windows.Controls.Button;
            if (targetButton != null)
            {
                // When totalMonitorCount is 5 or more, hovering is ignored while FramePageBorder
                // is hidden: no highlight, no preview and no change to isMaskWindowShow. Mouse-up
                // sets FramePageBorder to Visible, which lifts this block. Leave and Up have no
                // such check.
                if( totalMonitorCount >= 5 && FramePageBorder.Visibility == System.Windows.Visibility.Hidden ) {
                    return;
                }

                // Each name maps to a callback that owns one fixed frame index. A new button needs
                // a case here, in ControlFrame_Leave and in ControlFrame_Up, plus a callback and a
                // matching case in SetControlFramePosition.
                switch (targetButton.Name)
                {
                    //8 Frame
                    case "ControlFrameHU":
                        CallBackFrameHU(Behavior.Enter);
                        break;

                    case "ControlFrameHD":
                        CallBackFrameHD(Behavior.Enter);
                        break;

                    case "ControlFrameVL":
                        CallBackFrameVL(Behavior.Enter);
                        break;

                    case "ControlFrameVR":
                        CallBackFrameVR(Behavior.Enter);
                        break;

                    //16 Frame
                    case "ControlFrameVLL":
                        CallBackFrameVLL(Behavior.Enter);
                        break;

                    case "ControlFrameVLR":
                        CallBackFrameVLR(Behavior.Enter);
                        break;

                    case "ControlFrameVRL":
                        CallBackFrameVRL(Behavior.Enter);
                        break;

                    case "ControlFrameVRR":
                        CallBackFrameVRR(Behavior.Enter);
                        break;

                    case "ControlFrameHUU":
                        CallBackFrameHUU(Behavior.Enter);
                        break;

                    case "ControlFrameHUD":
                        CallBackFrameHUD(Behavior.Enter);
                        break;

                    case "ControlFrameHDU":
                        CallBackFrameHDU(Behavior.Enter);
                        break;

                    case "ControlFrameHDD":
                        CallBackFrameHDD(Behavior.Enter);
                        break;

                    //32 Frame
                    case "ControlFrameVR3LU":
                        CallBackFrameVR3LU(Behavior.Enter);
                        break;

                    case "ControlFrameVR3LD":
                        CallBackFrameVR3LD(Behavior.Enter);
                        break;

                    case "ControlFrameVR3R":
                        CallBackFrameVR3R(Behavior.Enter);
                        break;

                    case "ControlFrameVL3L":
                        CallBackFrameVL3L(Behavior.Enter);
                        break;

                    case "ControlFrameVL3RU":
                        CallBackFrameVL3RU(Behavior.Enter);
                        break;

                    case "ControlFrameVL3RD":
                        CallBackFrameVL3RD(Behavior.Enter);
                        break;

                    case "ControlFrameHU3U":
                        CallBackFrameHU3U(Behavior.Enter);
                        break;

                    case "ControlFrameHU3DL":
                        CallBackFrameHU3DL(Behavior.Enter);
                        break;

                    case "ControlFrameHU3DR":
                        CallBackFrameHU3DR(Behavior.Enter);
                        break;

                    case "ControlFrameHD3UL":
                        CallBackFrameHD3UL(Behavior.Enter);
                        break;

                    case "ControlFrameHD3UR":
                        CallBackFrameHD3UR(Behavior.Enter);
                        break;

                    case "ControlFrameHD3D":
                        CallBackFrameHD3D(Behavior.Enter);
                        break;

                    case "ControlFrameV3L":
                        CallBackFrameV3L(Behavior.Enter);
                        break;

                    case "ControlFrameV3M":
                        CallBackFrameV3M(Behavior.Enter);
                        break;

                    case "ControlFrameV3R":
                        CallBackFrameV3R(Behavior.Enter);
                        break;

                    case "ControlFrameH3U":
                        CallBackFrameH3U(Behavior.Enter);
                        break;

                    case "ControlFrameH3M":
                        CallBackFrameH3M(Behavior.Enter);
                        break;

                    case "ControlFrameH3D":
                        CallBackFrameH3D(Behavior.Enter);
                        break;

                    //64 Frame
                    case "ControlFrameHV4LU":
                        CallBackFrameHV4LU(Behavior.Enter);
                        break;

                    case "ControlFrameHV4LD":
                        CallBackFrameHV4LD(Behavior.Enter);
                        break;

                    case "ControlFrameHV4RU":
                        CallBackFrameHV4RU(Behavior.Enter);
                        break;

                    case "ControlFrameHV4RD":
                        CallBackFrameHV4RD(Behavior.Enter);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Same name table as ControlFrame_Enter, but with no monitor-count check. Leaving a button
        /// therefore always restores its colours and hides a preview that is showing.
        /// </summary>
        private void ControlFrame_Leave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Controls.Button targetButton = sender as System.Windows.Controls.Button;
            if (targetButton != null)
            {
                switch (targetButton.Name)
                {
                    //8 Frame
                    case "ControlFrameHU":
                        CallBackFrameHU(Behavior.Leave);
                        break;

                    case "ControlFrameHD":
                        CallBackFrameHD(Behavior.Leave);
                        break;

                    case "ControlFrameVL":
                        CallBackFrameVL(Behavior.Leave);
                        break;

                    case "ControlFrameVR":
                        CallBackFrameVR(Behavior.Leave);
                        break;

                    //16 Frame
                    case "ControlFrameVLL":
                        CallBackFrameVLL(Behavior.Leave);
                        break;

                    case "ControlFrameVLR":
                        CallBackFrameVLR(Behavior.Leave);
                        break;

                    case "ControlFrameVRL":
                        CallBackFrameVRL(Behavior.Leave);
                        break;

                    case "ControlFrameVRR":
                        CallBackFrameVRR(Behavior.Leave);
                        break;

                    case "ControlFrameHUU":
                        CallBackFrameHUU(Behavior.Leave);
                        break;

                    case "ControlFrameHUD":
                        CallBackFrameHUD(Behavior.Leave);
                        break;

                    case "ControlFrameHDU":
                        CallBackFrameHDU(Behavior.Leave);
                        break;

                    case "ControlFrameHDD":
                        CallBackFrameHDD(Behavior.Leave);
                        break;

                    //32 Frame
                    case "ControlFrameVR3LU":
                        CallBackFrameVR3LU(Behavior.Leave);
                        break;

                    case "ControlFrameVR3LD":
                        CallBackFrameVR3LD(Behavior.Leave);
                        break;

                    case "ControlFrameVR3R":
                        CallBackFrameVR3R(Behavior.Leave);
                        break;

                    case "ControlFrameVL3L":
                        CallBackFrameVL3L(Behavior.Leave);
                        break;

                    case "ControlFrameVL3RU":
                        CallBackFrameVL3RU(Behavior.Leave);
                        break;

                    case "ControlFrameVL3RD":
                        CallBackFrameVL3RD(Behavior.Leave);
                        break;

                    case "ControlFrameHU3U":
                        CallBackFrameHU3U(Behavior.Leave);
                        break;

                    case "ControlFrameHU3DL":
                        CallBackFrameHU3DL(Behavior.Leave);
                        break;

                    case "ControlFrameHU3DR":
                        CallBackFrameHU3DR(Behavior.Leave);
                        break;

                    case "ControlFrameHD3UL":
                        CallBackFrameHD3UL(Behavior.Leave);
                        break;

                    case "ControlFrameHD3UR":
                        CallBackFrameHD3UR(Behavior.Leave);
                        break;

                    case "ControlFrameHD3D":
                        CallBackFrameHD3D(Behavior.Leave);
                        break;

                    case "ControlFrameV3L":
                        CallBackFrameV3L(Behavior.Leave);
                        break;

                    case "ControlFrameV3M":
                        CallBackFrameV3M(Behavior.Leave);
                        break;

                    case "ControlFrameV3R":
                        CallBackFrameV3R(Behavior.Leave);
                        break;

                    case "ControlFrameH3U":
                        CallBackFrameH3U(Behavior.Leave);
                        break;

                    case "ControlFrameH3M":
                        CallBackFrameH3M(Behavior.Leave);
                        break;

                    case "ControlFrameH3D":
                        CallBackFrameH3D(Behavior.Leave);
                        break;

                    //64 Frame
                    case "ControlFrameHV4LU":
                        CallBackFrameHV4LU(Behavior.Leave);
                        break;

                    case "ControlFrameHV4LD":
                        CallBackFrameHV4LD(Behavior.Leave);
                        break;

                    case "ControlFrameHV4RU":
                        CallBackFrameHV4RU(Behavior.Leave);
                        break;

                    case "ControlFrameHV4RD":
                        CallBackFrameHV4RD(Behavior.Leave);
                        break;
                }
            }
        }

        /// <summary>
        /// Mouse-up commits the layout. The handler does not check which mouse button was released.
        /// </summary>
        private void ControlFrame_Up(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.Button targetButton = sender as System.Windows.Controls.Button;
            if (targetButton != null)
            {
                switch (targetButton.Name)
                {
                    //8 Frame
                    case "ControlFrameHU":
                        CallBackFrameHU(Behavior.Up);
                        break;

                    case "ControlFrameHD":
                        CallBackFrameHD(Behavior.Up);
                        break;

                    case "ControlFrameVL":
                        CallBackFrameVL(Behavior.Up);
                        break;

                    case "ControlFrameVR":
                        CallBackFrameVR(Behavior.Up);
                        break;

                    //16 Frame
                    case "ControlFrameVLL":
                        CallBackFrameVLL(Behavior.Up);
                        break;

                    case "ControlFrameVLR":
                        CallBackFrameVLR(Behavior.Up);
                        break;

                    case "ControlFrameVRL":
                        CallBackFrameVRL(Behavior.Up);
                        break;

                    case "ControlFrameVRR":
                        CallBackFrameVRR(Behavior.Up);
                        break;

                    case "ControlFrameHUU":
                        CallBackFrameHUU(Behavior.Up);
                        break;

                    case "ControlFrameHUD":
                        CallBackFrameHUD(Behavior.Up);
                        break;

                    case "ControlFrameHDU":
                        CallBackFrameHDU(Behavior.Up);
                        break;

                    case "ControlFrameHDD":
                        CallBackFrameHDD(Behavior.Up);
                        break;

                    //32 Frame
                    case "ControlFrameVR3LU":
                        CallBackFrameVR3LU(Behavior.Up);
                        break;

                    case "ControlFrameVR3LD":
                        CallBackFrameVR3LD(Behavior.Up);
                        break;

                    case "ControlFrameVR3R":
                        CallBackFrameVR3R(Behavior.Up);
                        break;

                    case "ControlFrameVL3L":
                        CallBackFrameVL3L(Behavior.Up);
                        break;

                    case "ControlFrameVL3RU":
                        CallBackFrameVL3RU(Behavior.Up);
                        break;

                    case "ControlFrameVL3RD":
                        CallBackFrameVL3RD(Behavior.Up);
                        break;

                    case "ControlFrameHU3U":
                        CallBackFrameHU3U(Behavior.Up);
                        break;

                    case "ControlFrameHU3DL":
                        CallBackFrameHU3DL(Behavior.Up);
                        break;

                    case "ControlFrameHU3DR":
                        CallBackFrameHU3DR(Behavior.Up);
                        break;

                    case "ControlFrameHD3UL":
                        CallBackFrameHD3UL(Behavior.Up);
                        break;

                    case "ControlFrameHD3UR":
                        CallBackFrameHD3UR(Behavior.Up);
                        break;

                    case "ControlFrameHD3D":
                        CallBackFrameHD3D(Behavior.Up);
                        break;

                    case "ControlFrameV3L":
                        CallBackFrameV3L(Behavior.Up);
                        break;

                    case "ControlFrameV3M":
                        CallBackFrameV3M(Behavior.Up);
                        break;

                    case "ControlFrameV3R":
                        CallBackFrameV3R(Behavior.Up);
                        break;

                    case "ControlFrameH3U":
                        CallBackFrameH3U(Behavior.Up);
                        break;

                    case "ControlFrameH3M":
                        CallBackFrameH3M(Behavior.Up);
                        break;

                    case "ControlFrameH3D":
                        CallBackFrameH3D(Behavior.Up);
                        break;

                    //64 Frame
                    case "ControlFrameHV4LU":
                        CallBackFrameHV4LU(Behavior.Up);
                        break;

                    case "ControlFrameHV4LD":
                        CallBackFrameHV4LD(Behavior.Up);
                        break;

                    case "ControlFrameHV4RU":
                        CallBackFrameHV4RU(Behavior.Up);
                        break;

                    case "ControlFrameHV4RD":
                        CallBackFrameHV4RD(Behavior.Up);
                        break;
                }
            }
        }

        /// <summary>
        /// Index 11, the top half. Its logic matches CallBackFrame written out for one button, so a
        /// change to the shared enter/leave/up behaviour must be made here as well as in
        /// CallBackFrame.
        /// </summary>
        void CallBackFrameHU(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        // Runs inside the same dispatched action and before the highlight, so the
                        // highlight is applied after it.
                        ResetMainFrameBackground();

                        ControlFrameHU.Opacity = 0.9;
                        // A new brush is parsed from the string on every call. White at 0.9
                        // opacity marks hover; "#696969" at opacity 1 is the resting look that
                        // Leave and Up restore.
                        ControlFrameHU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    // Dispatcher.Invoke runs the action on the UI thread and waits for it, so the
                    // button is highlighted before the preview logic below runs.
                    this.Dispatcher.Invoke(actionEnter);

                    // Only the first enter after a leave or up shows a preview. While one is
                    // showing, a further enter neither updates frameIndex nor moves the preview.
                    if (!isMaskWindowShow)
                    {
                        frameIndex = 11;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHU.Opacity = 1;
                        ControlFrameHU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
                    };
                    this.Dispatcher.Invoke(actionLeave);

                    if (isMaskWindowShow)
                    {
                        // Clearing the flag here lets the next enter show a fresh preview.
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    break;

                case Behavior.Up:
                    Action actionUp = () => 
                    { 
                        ControlFrameHU.Opacity = 1;
                        ControlFrameHU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        // Setting FramePageBorder to Visible ends the block in ControlFrame_Enter
                        // for setups with 5 or more monitors.
                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    // This runs and the preview is hidden before the window is moved, so the
                    // preview is gone when the window lands on its tile.
                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    // Uses the literal index rather than frameIndex, so the commit applies this
                    // button's tile even if frameIndex was last set by another button.
                    SetControlFramePosition(11);
                    break;
            }
        }

        /// <summary>
        /// Index 12, the bottom half. It is the same written-out logic as CallBackFrameHU.
        /// </summary>
        void CallBackFrameHD(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHD.Opacity = 0.9;
                        ControlFrameHD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 12;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHD.Opacity = 1;
                        ControlFrameHD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
                    };
                    this.Dispatcher.Invoke(actionLeave);

                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    break;

                case Behavior.Up:
                    Action actionUp = () => 
                    { 
                        ControlFrameHD.Opacity = 1;
                        ControlFrameHD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(12);
                    break;
            }
        }

        /// <summary>
        /// Index 21, the left half at full height. It is the same written-out logic as
        /// CallBackFrameHU.
        /// </summary>
        void CallBackFrameVL(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVL.Opacity = 0.9;
                        ControlFrameVL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 21;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVL.Opacity = 1;
                        ControlFrameVL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
                    };
                    this.Dispatcher.Invoke(actionLeave);

                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    break;

                case Behavior.Up:
                    Action actionUp = () => 
                    { 
                        ControlFrameVL.Opacity = 1;
                        ControlFrameVL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(21);
                    break;
            }
        }

        /// <summary>
        /// Index 22, the right half at full height. It is the same written-out logic as
        /// CallBackFrameHU.
        /// </summary>
        void CallBackFrameVR(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVR.Opacity = 0.9;
                        ControlFrameVR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 22;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVR.Opacity = 1;
                        ControlFrameVR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
                    };
                    this.Dispatcher.Invoke(actionLeave);

                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    break;

                case Behavior.Up:
                    Action actionUp = () => 
                    { 
                        ControlFrameVR.Opacity = 1;
                        ControlFrameVR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(22);
                    break;
            }
        }

        /// <summary>
        /// Shared enter/leave/up logic for every button that passes its own Button and frame index,
        /// covering indices 31 to 134. The four callbacks above repeat this logic inline.
        /// </summary>
        void CallBackFrame(System.Windows.Controls.Button controlFrame, uint index, Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        controlFrame.Opacity = 0.9;
                        controlFrame.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        // frameIndex holds the index of the preview that is currently shown, and
                        // maskWindow sizes that preview for the same monitor the commit will use.
                        frameIndex = index;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        controlFrame.Opacity = 1;
                        controlFrame.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
                    };
                    this.Dispatcher.Invoke(actionLeave);

                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    break;

                case Behavior.Up:
                    Action actionUp = () => 
                    { 
                        controlFrame.Opacity = 1;
                        controlFrame.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    // The drag flag is cleared and the preview hidden before
                    // SetControlFramePosition runs. Because that method catches its own
                    // exceptions, a positioning failure leaves these steps already done.
                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(index);
                    break;
            }
        }

        void CallBackFrameVLL(Behavior behavior)
        {
            // Index 31: the left tile at 16/21 of the width on ultrawide, or 2/3 otherwise.
            CallBackFrame(ControlFrameVLL, 31, behavior);
        }

        void CallBackFrameVLR(Behavior behavior)
        {
            // Index 32: the right tile filling the rest of the 31 split.
            CallBackFrame(ControlFrameVLR, 32, behavior);
        }

        void CallBackFrameVRL(Behavior behavior)
        {
            // Index 41: the narrow left tile at 5/21, or 1/3.
            CallBackFrame(ControlFrameVRL, 41, behavior);
        }

        void CallBackFrameVRR(Behavior behavior)
        {
            // Index 42: the wide right tile next to the 41 tile.
            CallBackFrame(ControlFrameVRR, 42, behavior);
        }

        void CallBackFrameHUU(Behavior behavior)
        {
            // Index 51: the top two thirds at full width.
            CallBackFrame(ControlFrameHUU, 51, behavior);
        }

        void CallBackFrameHUD(Behavior behavior)
        {
            // Index 52: the bottom third at full width.
            CallBackFrame(ControlFrameHUD, 52, behavior);
        }

        void CallBackFrameHDU(Behavior behavior)
        {
            // Index 61: the top third at full width.
            CallBackFrame(ControlFrameHDU, 61, behavior);
        }

        void CallBackFrameHDD(Behavior behavior)
        {
            // Index 62: the bottom two thirds at full width.
            CallBackFrame(ControlFrameHDD, 62, behavior);
        }

        void CallBackFrameVR3LU(Behavior behavior)
        {
            // Index 71: the top-left quarter.
            CallBackFrame(ControlFrameVR3LU, 71, behavior);
        }

        void CallBackFrameVR3LD(Behavior behavior)
        {
            // Index 72: the bottom-left quarter.
            CallBackFrame(ControlFrameVR3LD, 72, behavior);
        }

        void CallBackFrameVR3R(Behavior behavior)
        {
            // Index 73: the right half at full height.
            CallBackFrame(ControlFrameVR3R, 73, behavior);
        }

        void CallBackFrameVL3L(Behavior behavior)
        {
            // Index 81: the left half at full height.
            CallBackFrame(ControlFrameVL3L, 81, behavior);
        }

        void CallBackFrameVL3RU(Behavior behavior)
        {
            // Index 82: the top-right quarter.
            CallBackFrame(ControlFrameVL3RU, 82, behavior);
        }

        void CallBackFrameVL3RD(Behavior behavior)
        {
            // Index 83: the bottom-right quarter.
            CallBackFrame(ControlFrameVL3RD, 83, behavior);
        }

        void CallBackFrameHU3U(Behavior behavior)
        {
            // Index 91: the top half at full width.
            CallBackFrame(ControlFrameHU3U, 91, behavior);
        }

        void CallBackFrameHU3DL(Behavior behavior)
        {
            // Index 92: the bottom-left quarter.
            CallBackFrame(ControlFrameHU3DL, 92, behavior);
        }

        void CallBackFrameHU3DR(Behavior behavior)
        {
            // Index 93: the bottom-right quarter.
            CallBackFrame(ControlFrameHU3DR, 93, behavior);
        }

        void CallBackFrameHD3UL(Behavior behavior)
        {
            // Index 101: the top-left quarter.
            CallBackFrame(ControlFrameHD3UL, 101, behavior);
        }

        void CallBackFrameHD3UR(Behavior behavior)
        {
            // Index 102: the top-right quarter.
            CallBackFrame(ControlFrameHD3UR, 102, behavior);
        }

        void CallBackFrameHD3D(Behavior behavior)
        {
            // Index 103: the bottom half at full width.
            CallBackFrame(ControlFrameHD3D, 103, behavior);
        }

        void CallBackFrameV3L(Behavior behavior)
        {
            // Index 111: the left column, a quarter on super ultrawide or a third otherwise.
            CallBackFrame(ControlFrameV3L, 111, behavior);
        }

        void CallBackFrameV3M(Behavior behavior)
        {
            // Index 112: the middle column, a half on super ultrawide or a third otherwise.
            CallBackFrame(ControlFrameV3M, 112, behavior);
        }

        void CallBackFrameV3R(Behavior behavior)
        {
            // Index 113: the right column, a quarter or a third.
            CallBackFrame(ControlFrameV3R, 113, behavior);
        }

        void CallBackFrameH3U(Behavior behavior)
        {
            // Index 121: the top of three full-width bands.
            CallBackFrame(ControlFrameH3U, 121, behavior);
        }

        void CallBackFrameH3M(Behavior behavior)
        {
            // Index 122: the middle band.
            CallBackFrame(ControlFrameH3M, 122, behavior);
        }

        void CallBackFrameH3D(Behavior behavior)
        {
            // Index 123: the bottom band.
            CallBackFrame(ControlFrameH3D, 123, behavior);
        }

        void CallBackFrameHV4LU(Behavior behavior)
        {
            // Index 131: the top-left quadrant.
            CallBackFrame(ControlFrameHV4LU, 131, behavior);
        }

        void CallBackFrameHV4LD(Behavior behavior)
        {
            // Index 132: the bottom-left quadrant.
            CallBackFrame(ControlFrameHV4LD, 132, behavior);
        }

        void CallBackFrameHV4RU(Behavior behavior)
        {
            // Index 133: the top-right quadrant.
            CallBackFrame(ControlFrameHV4RU, 133, behavior);
        }

        void CallBackFrameHV4RD(Behavior behavior)
        {
            // Index 134: the bottom-right quadrant.
            CallBackFrame(ControlFrameHV4RD, 134, behavior);
        }
    }
}
