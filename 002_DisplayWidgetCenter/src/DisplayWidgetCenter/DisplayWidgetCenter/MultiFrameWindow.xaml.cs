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
        private void SetControlFramePosition(uint indexNumber)
        {
            try
            {
                int monLeft = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Left;
                int monTop = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Top;
                int monWidth = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Width;
                int monHeight = System.Windows.Forms.Screen.AllScreens[targetIndex].WorkingArea.Height;

                int xCoord = 0;
                int yCoord = 0;
                int width = 0;
                int height = 0;

                bool scalething34over = false;
                bool scalething32    = false;

                double monAspectRatio = (double)monWidth / (double)monHeight;

                if(monAspectRatio >= 3.4) {
                    scalething34over = true;
                }
                else if(monAspectRatio >= 2.2 && monAspectRatio < 3.4) {
                    scalething32 = true;
                }

                switch(indexNumber)
                {
                    case 0:
                        width = monWidth + 8;
                        height = monHeight + 12;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    //21:9 Frame
                    case 11:
                        width = monWidth + 8;
                        height = monHeight / 2 + 6;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 12:
                        width = monWidth + 8;
                        height = monHeight / 2 + 6;

                        xCoord = monLeft + 0;
                        yCoord = monTop + (height - 6);
                        break;

                    case 21:
                        width = monWidth / 2 + 12;
                        height = monHeight + 12;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 22:
                        width = monWidth / 2 + 12;
                        height = monHeight + 12;

                        xCoord = monLeft + (width - 14);
                        yCoord = monTop + 0;
                        break;

                    //16:9 ,32:9 and over Frame
                    case 31:
                        if(scalething32) {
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
                        if(scalething32) {
                            width = (monWidth * 5) / 21 + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + ((monWidth * 16) / 21 + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth / 3) + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + ((monWidth * 2) / 3 + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        break;

                    case 41:
                        if(scalething32) {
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
                        if(scalething32) {
                            width = (monWidth * 16) / 21 + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + ((monWidth * 5) / 21 + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth * 2) / 3 + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + ((monWidth / 3) + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        break;

                    //9:16 Frame
                    case 51:
                        width = monWidth + 8;
                        height = (monHeight * 2) / 3 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 52:
                        width = monWidth + 8;
                        height = (monHeight / 3) + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + ((monHeight * 2) / 3 + 8) - 8;
                        break;

                    //16:9 Frame
                    case 61:
                        width = monWidth + 8;
                        height = (monHeight / 3) + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 62:
                        width = monWidth + 8;
                        height = (monHeight * 2) / 3 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + ((monHeight / 3) + 8) - 8;
                        break;

                    //4:3 Frame
                    case 71:
                        width = monWidth / 2 + 10;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 72:
                        width = monWidth / 2 + 10;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + ((monHeight / 2 + 10) - 8);
                        break;

                    case 73:
                        width = monWidth / 2 + 10;
                        height = monHeight + 12;

                        xCoord = monLeft + ((monWidth / 2 + 10) - 14);
                        yCoord = monTop + 0;
                        break;

                    //3:4 Frame
                    case 81:
                        width = monWidth / 2 + 10;
                        height = monHeight + 12;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 82:
                        width = monWidth / 2 + 10;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + ((monWidth / 2 + 10) - 16);
                        yCoord = monTop + 0;
                        break;

                    case 83:
                        width = monWidth / 2 + 10;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + ((monWidth / 2 + 10) - 16);
                        yCoord = monTop + ((monHeight / 2 + 8) - 6);
                        break;

                    //4:3 in 16:9 Frame
                    case 91:
                        width = monWidth + 8;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 92:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + ((monHeight / 2 + 8) - 8);
                        break;

                    case 93:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + ((monWidth / 2 + 12) - 16);
                        yCoord = monTop + ((monHeight / 2 + 8) - 8);
                        break;

                    //16:9 in 4:3 Frame
                    case 101:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 102:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + ((monWidth / 2 + 12) - 16);
                        yCoord = monTop + 0;
                        break;

                    case 103:
                        width = monWidth + 8;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + ((monHeight / 2 + 8) - 8);
                        break;

                    case 111:
                        if(scalething34over) {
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
                         if(scalething34over) {
                            width = (monWidth * 2) / 4 + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + ((monWidth / 4 + 12) - 15);
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth / 3) + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + ((monWidth / 3) + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        break;

                    case 113:
                        if(scalething34over) {
                            width = monWidth / 4 + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + ((monWidth * 3) / 4 + 12) - 15;
                            yCoord = monTop + 0;
                        }
                        else {
                            width = (monWidth / 3) + 12;
                            height = monHeight + 12;

                            xCoord = monLeft + ((monWidth * 2) / 3 + 12) - 17;
                            yCoord = monTop + 0;
                        }
                        break;

                    //16:9 in 16:9 Frame
                    case 121:
                        width = monWidth + 8;
                        height = (monHeight / 3) + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 122:
                        width = monWidth + 8;
                        height = (monHeight / 3) + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + ((monHeight / 3) + 8) - 6;
                        break;

                    case 123:
                        width = monWidth + 8;
                        height = (monHeight / 3) + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + ((monHeight * 2) / 3 + 8) - 6;
                        break;

                    //4:3 in 4:3 Frame
                    case 131:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + 0;
                        break;

                    case 132:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + 0;
                        yCoord = monTop + ((monHeight / 2 + 8) - 8);
                        break;

                    case 133:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + ((monWidth / 2) + 12 - 14);
                        yCoord = monTop + 0;
                        break;

                    case 134:
                        width = monWidth / 2 + 12;
                        height = monHeight / 2 + 8;

                        xCoord = monLeft + ((monWidth / 2) + 12 - 14);
                        yCoord = monTop + ((monHeight / 2 + 8) - 8);
                        break;
                }

                SetWindowPositionAndSize(windowHandle, xCoord, yCoord, width, height);
            }
            catch {
                Trace.WriteLine("[DisplayWidgetCenter::SetControlFramePosition] Error ");
            }
        }

        private void ControlFrame_Enter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Controls.Button targetButton = sender as System.Windows.Controls.Button;
            if (targetButton != null)
            {
                if( totalMonitorCount >= 5 && FramePageBorder.Visibility == System.Windows.Visibility.Hidden ) {
                    return;
                }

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

        void CallBackFrameHU(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHU.Opacity = 0.9;
                        ControlFrameHU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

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
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    break;

                case Behavior.Up:
                    Action actionUp = () => 
                    { 
                        ControlFrameHU.Opacity = 1;
                        ControlFrameHU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(11);
                    break;
            }
        }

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

        void CallBackFrameVLL(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVLL.Opacity = 0.9;
                        ControlFrameVLL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 31;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVLL.Opacity = 1;
                        ControlFrameVLL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameVLL.Opacity = 1;
                        ControlFrameVLL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(31);
                    break;
            }
        }

        void CallBackFrameVLR(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVLR.Opacity = 0.9;
                        ControlFrameVLR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 32;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVLR.Opacity = 1;
                        ControlFrameVLR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameVLR.Opacity = 1;
                        ControlFrameVLR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(32);
                    break;
            }
        }

        void CallBackFrameVRL(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVRL.Opacity = 0.9;
                        ControlFrameVRL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 41;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVRL.Opacity = 1;
                        ControlFrameVRL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameVRL.Opacity = 1;
                        ControlFrameVRL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(41);
                    break;
            }
        }

        void CallBackFrameVRR(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVRR.Opacity = 0.9;
                        ControlFrameVRR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 42;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVRR.Opacity = 1;
                        ControlFrameVRR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameVRR.Opacity = 1;
                        ControlFrameVRR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(42);
                    break;
            }
        }

        void CallBackFrameHUU(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHUU.Opacity = 0.9;
                        ControlFrameHUU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 51;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHUU.Opacity = 1;
                        ControlFrameHUU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHUU.Opacity = 1;
                        ControlFrameHUU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(51);
                    break;
            }
        }

        void CallBackFrameHUD(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHUD.Opacity = 0.9;
                        ControlFrameHUD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 52;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHUD.Opacity = 1;
                        ControlFrameHUD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHUD.Opacity = 1;
                        ControlFrameHUD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(52);
                    break;
            }
        }

        void CallBackFrameHDU(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHDU.Opacity = 0.9;
                        ControlFrameHDU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 61;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHDU.Opacity = 1;
                        ControlFrameHDU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHDU.Opacity = 1;
                        ControlFrameHDU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(61);
                    break;
            }
        }

        void CallBackFrameHDD(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHDD.Opacity = 0.9;
                        ControlFrameHDD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 62;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHDD.Opacity = 1;
                        ControlFrameHDD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHDD.Opacity = 1;
                        ControlFrameHDD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(62);
                    break;
            }
        }

        void CallBackFrameVR3LU(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVR3LU.Opacity = 0.9;
                        ControlFrameVR3LU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 71;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVR3LU.Opacity = 1;
                        ControlFrameVR3LU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameVR3LU.Opacity = 1;
                        ControlFrameVR3LU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(71);
                    break;
            }
        }

        void CallBackFrameVR3LD(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVR3LD.Opacity = 0.9;
                        ControlFrameVR3LD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 72;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVR3LD.Opacity = 1;
                        ControlFrameVR3LD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameVR3LD.Opacity = 1;
                        ControlFrameVR3LD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(72);
                    break;
            }
        }

        void CallBackFrameVR3R(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVR3R.Opacity = 0.9;
                        ControlFrameVR3R.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 73;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVR3R.Opacity = 1;
                        ControlFrameVR3R.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameVR3R.Opacity = 1;
                        ControlFrameVR3R.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(73);
                    break;
            }
        }

        void CallBackFrameVL3L(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVL3L.Opacity = 0.9;
                        ControlFrameVL3L.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 81;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVL3L.Opacity = 1;
                        ControlFrameVL3L.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameVL3L.Opacity = 1;
                        ControlFrameVL3L.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(81);
                    break;
            }
        }

        void CallBackFrameVL3RU(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVL3RU.Opacity = 0.9;
                        ControlFrameVL3RU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 82;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVL3RU.Opacity = 1;
                        ControlFrameVL3RU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameVL3RU.Opacity = 1;
                        ControlFrameVL3RU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(82);
                    break;
            }
        }

        void CallBackFrameVL3RD(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameVL3RD.Opacity = 0.9;
                        ControlFrameVL3RD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 83;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameVL3RD.Opacity = 1;
                        ControlFrameVL3RD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameVL3RD.Opacity = 1;
                        ControlFrameVL3RD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(83);
                    break;
            }
        }

        void CallBackFrameHU3U(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHU3U.Opacity = 0.9;
                        ControlFrameHU3U.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 91;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHU3U.Opacity = 1;
                        ControlFrameHU3U.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHU3U.Opacity = 1;
                        ControlFrameHU3U.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(91);
                    break;
            }
        }

        void CallBackFrameHU3DL(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHU3DL.Opacity = 0.9;
                        ControlFrameHU3DL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 92;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHU3DL.Opacity = 1;
                        ControlFrameHU3DL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHU3DL.Opacity = 1;
                        ControlFrameHU3DL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(92);
                    break;
            }
        }

        void CallBackFrameHU3DR(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHU3DR.Opacity = 0.9;
                        ControlFrameHU3DR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 93;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHU3DR.Opacity = 1;
                        ControlFrameHU3DR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHU3DR.Opacity = 1;
                        ControlFrameHU3DR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(93);
                    break;
            }
        }

        void CallBackFrameHD3UL(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHD3UL.Opacity = 0.9;
                        ControlFrameHD3UL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 101;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHD3UL.Opacity = 1;
                        ControlFrameHD3UL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHD3UL.Opacity = 1;
                        ControlFrameHD3UL.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(101);
                    break;
            }
        }

        void CallBackFrameHD3UR(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHD3UR.Opacity = 0.9;
                        ControlFrameHD3UR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 102;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHD3UR.Opacity = 1;
                        ControlFrameHD3UR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHD3UR.Opacity = 1;
                        ControlFrameHD3UR.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(102);
                    break;
            }
        }

        void CallBackFrameHD3D(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHD3D.Opacity = 0.9;
                        ControlFrameHD3D.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 103;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHD3D.Opacity = 1;
                        ControlFrameHD3D.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHD3D.Opacity = 1;
                        ControlFrameHD3D.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(103);
                    break;
            }
        }

        void CallBackFrameV3L(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameV3L.Opacity = 0.9;
                        ControlFrameV3L.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 111;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameV3L.Opacity = 1;
                        ControlFrameV3L.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameV3L.Opacity = 1;
                        ControlFrameV3L.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(111);
                    break;
            }
        }

        void CallBackFrameV3M(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameV3M.Opacity = 0.9;
                        ControlFrameV3M.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 112;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameV3M.Opacity = 1;
                        ControlFrameV3M.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameV3M.Opacity = 1;
                        ControlFrameV3M.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(112);
                    break;
            }
        }

        void CallBackFrameV3R(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameV3R.Opacity = 0.9;
                        ControlFrameV3R.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 113;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameV3R.Opacity = 1;
                        ControlFrameV3R.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameV3R.Opacity = 1;
                        ControlFrameV3R.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(113);
                    break;
            }
        }

        void CallBackFrameH3U(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameH3U.Opacity = 0.9;
                        ControlFrameH3U.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 121;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameH3U.Opacity = 1;
                        ControlFrameH3U.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameH3U.Opacity = 1;
                        ControlFrameH3U.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(121);
                    break;
            }
        }

        void CallBackFrameH3M(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameH3M.Opacity = 0.9;
                        ControlFrameH3M.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 122;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameH3M.Opacity = 1;
                        ControlFrameH3M.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameH3M.Opacity = 1;
                        ControlFrameH3M.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(122);
                    break;
            }
        }

        void CallBackFrameH3D(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameH3D.Opacity = 0.9;
                        ControlFrameH3D.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 123;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameH3D.Opacity = 1;
                        ControlFrameH3D.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameH3D.Opacity = 1;
                        ControlFrameH3D.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(123);
                    break;
            }
        }

        void CallBackFrameHV4LU(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHV4LU.Opacity = 0.9;
                        ControlFrameHV4LU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 131;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHV4LU.Opacity = 1;
                        ControlFrameHV4LU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHV4LU.Opacity = 1;
                        ControlFrameHV4LU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(131);
                    break;
            }
        }

        void CallBackFrameHV4LD(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHV4LD.Opacity = 0.9;
                        ControlFrameHV4LD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 132;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHV4LD.Opacity = 1;
                        ControlFrameHV4LD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHV4LD.Opacity = 1;
                        ControlFrameHV4LD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(132);
                    break;
            }
        }

        void CallBackFrameHV4RU(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHV4RU.Opacity = 0.9;
                        ControlFrameHV4RU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 133;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHV4RU.Opacity = 1;
                        ControlFrameHV4RU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHV4RU.Opacity = 1;
                        ControlFrameHV4RU.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(133);
                    break;
            }
        }

        void CallBackFrameHV4RD(Behavior behavior)
        {
            switch (behavior)
            {
                case Behavior.Enter:
                    Action actionEnter = () => 
                    {
                        ResetMainFrameBackground();

                        ControlFrameHV4RD.Opacity = 0.9;
                        ControlFrameHV4RD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#ffffff");
                    };
                    this.Dispatcher.Invoke(actionEnter);

                    if (!isMaskWindowShow)
                    {
                        frameIndex = 134;
                        maskWindow.SetWindowSize(targetIndex, frameIndex);
                        isMaskWindowShow = true;
                    }
                    break;

                case Behavior.Leave:
                    Action actionLeave = () => 
                    { 
                        ControlFrameHV4RD.Opacity = 1;
                        ControlFrameHV4RD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");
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
                        ControlFrameHV4RD.Opacity = 1;
                        ControlFrameHV4RD.Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#696969");

                        FramePageBorder.Visibility = System.Windows.Visibility.Visible;
                    };
                    this.Dispatcher.Invoke(actionUp);

                    SetMouseDragingFlagEnable(false);
                    if (isMaskWindowShow)
                    {
                        maskWindow.SetWindowHide();
                        isMaskWindowShow = false;
                    }
                    SetControlFramePosition(134);
                    break;
            }
        }
    }
}
