/*
 * Tracks the cursor over the window's frame buttons and, in response, sets their highlight, a mask
 * window and a page border. Polling methods test the cursor against each control frame of the
 * active layout, chosen by a number from 1 to 13. Each frame keeps its own entered flag, and a
 * change in that flag becomes an enter, up or leave call. Button mouse events are routed by button
 * name to per-frame callbacks that take a Behavior value. Main-frame callbacks highlight a
 * main/sub pair and show or hide maskWindow for targetIndex, while sub-frame callbacks highlight
 * one button and move FramePageBorder. The shared state is targetIndex, frameIndex and
 * isMaskWindowShow, and totalMonitorCount below 5 or not picks which button set is styled.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DisplayWidgetCenter
{
	public partial class MultiFrameWindow : Window
	{
		/// <summary>
		/// Returns true as soon as any main or sub frame from 1 to 8 is under the cursor. Frames
		/// after the first hit are not checked in that call, so their enter and leave flags are
		/// left as they were.
		/// </summary>
		private bool IsHoverDisplayFrame1to8()
		{
			bool isHover = false;
			// Frames 1 to 7 are checked first, so frame 8 is only tested when none of them is
			// hovered.
			isHover = IsHoverDisplayFrame1to7();
			if (isHover) return isHover;

			// MainFrameB8 is tested before SubMainFrameB8, and the sub frame is skipped when the
			// main frame already reports hover.
			isHover = CheckMainFrameHover(MainFrameB8, ref isMainDragEnter8);
			if (!isHover)
			{
				isHover = CheckMainFrameHover(SubMainFrameB8, ref isSubDragEnter8);
			}

			return isHover;
		}

		/// <summary>
		/// Picks the hover check for the layout numbered by index, from 1 to 13. The bool each
		/// check returns is dropped here, so this call is only useful for the enter, up and leave
		/// calls it causes.
		/// </summary>
		private void CheckAllControlFramesHoverStatus(uint index)
		{
			switch (index)
			{
				case 1:
					IsMouseHoverControlFrame_Horizontal_Half();
					break;
				case 2:
					IsMouseHoverControlFrame_Vertical_Half();
					break;
				case 3:
					IsMouseHoverControlFrame_Vertical_Half_L();
					break;
				case 4:
					IsMouseHoverControlFrame_Vertical_Half_R();
					break;
				case 5:
					IsMouseHoverControlFrame_Horizontal_Half_T();
					break;
				case 6:
					IsMouseHoverControlFrame_Horizontal_Half_D();
					break;
				case 7:
					IsMouseHoverControlFrame_Trisection_R();
					break;
				case 8:
					IsMouseHoverControlFrame_Trisection_L();
					break;
				case 9:
					IsMouseHoverControlFrame_Trisection_T();
					break;
				case 10:
					IsMouseHoverControlFrame_Trisection_D();
					break;
				case 11:
					IsMouseHoverControlFrame_Horizontal_Trisection();
					break;
				case 12:
					IsMouseHoverControlFrame_Vertical_Trisection();
					break;
				case 13:
					IsMouseHoverControlFrame_Quarter();
					break;
				// Index 0 and any value above 13 match no layout, so no frame is polled and no
				// flags change.
				default:
					break;
			}
		}

		/// <summary>
		/// Turns one poll of a single control frame into an edge-triggered event by using isEnter
		/// as that frame's memory between polls. The cases are: cursor arrives, so Enter is called
		/// once; cursor still over the frame while the mouse hook reports no drag, so Up is called;
		/// cursor gone while the flag is set, so Leave is called. The return value is only whether
		/// the cursor is over the button right now.
		/// </summary>
		private bool CheckControlFrameHover(Button button, ref bool isEnter)
		{
			try
			{
				bool isHover = false;
				// The flag is worked on as a local copy and written back through the ref only
				// after the matching handler call returns. If a handler throws, the caller's flag
				// therefore keeps its old value.
				bool localIsEnter = isEnter;
				Button controlFrameButton = null;
				if (button != null)
				{
					controlFrameButton = button;
				}
				// The button goes to IsMouseHoverButton as given, including when it is null.
				isHover = IsMouseHoverButton(controlFrameButton);

				if (isHover)
				{
					// First poll with the cursor over the frame: Enter fires once and the drag
					// flags are cleared, so the following polls fall into the other branch instead
					// of calling Enter again.
					if (!localIsEnter)
					{
						ControlFrame_Enter(controlFrameButton, null);
						// Runs right after ControlFrame_Enter, so any drag flag set before
						// entering this frame is cleared once it has become the current frame.
						SetAllDragFlag(false);
						localIsEnter = true;
						isEnter = localIsEnter;
					}
					else
					{
						if (localIsEnter)
						{
							// While the hook still reports a drag, nothing happens and the flag
							// stays set. After the button is released over the frame, Up fires and
							// the flag is cleared. If the cursor is then still over the frame on
							// the next poll, the flag is false again and Enter is called once
							// more.
							if (!mouseHook.IsMouseDraging)
							{
								ControlFrame_Up(controlFrameButton, null);
								localIsEnter = false;
								isEnter = localIsEnter;
							}
						}
					}
				}
				else
				{
					// Leave is only sent when this frame had been entered, so a frame the cursor
					// never reached gets no Leave call.
					if (localIsEnter)
					{
						ControlFrame_Leave(controlFrameButton, null);
						localIsEnter = false;
						isEnter = localIsEnter;
					}
				}

				return isHover;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Each layout check below tests its frames in a fixed order and stops at the first hover.
		/// A frame listed later is only updated, including getting its Leave call, on polls where
		/// no earlier frame is hovered.
		/// </summary>
		private bool IsMouseHoverControlFrame_Horizontal_Half()
		{
			bool isHover = false;

			// Each control frame is paired with its own isMainDragEnter field. The field must not
			// be shared between frames, or one frame's enter would hide another frame's leave.
			isHover = CheckControlFrameHover(ControlFrameHU, ref isMainDragEnterHU);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameHD, ref isMainDragEnterHD);
			}

			return isHover;
		}

		private bool IsMouseHoverControlFrame_Vertical_Half()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameVL, ref isMainDragEnterVL);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameVR, ref isMainDragEnterVR);
			}

			return isHover;
		}

		private bool IsMouseHoverControlFrame_Vertical_Half_L()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameVLL, ref isMainDragEnterVLL);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameVLR, ref isMainDragEnterVLR);
			}

			return isHover;
		}

		private bool IsMouseHoverControlFrame_Vertical_Half_R()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameVRL, ref isMainDragEnterVRL);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameVRR, ref isMainDragEnterVRR);
			}

			return isHover;
		}

		private bool IsMouseHoverControlFrame_Horizontal_Half_T()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameHUU, ref isMainDragEnterHUU);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameHUD, ref isMainDragEnterHUD);
			}

			return isHover;
		}

		private bool IsMouseHoverControlFrame_Horizontal_Half_D()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameHDU, ref isMainDragEnterHDU);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameHDD, ref isMainDragEnterHDD);
			}

			return isHover;
		}

		/// <summary>
		/// The layouts with three frames follow the same pattern, with one more step in the chain.
		/// For example, if VR3LU is hovered, VR3LD and VR3R are not looked at in that poll.
		/// </summary>
		private bool IsMouseHoverControlFrame_Trisection_R()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameVR3LU, ref isMainDragEnterVR3LU);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameVR3LD, ref isMainDragEnterVR3LD);
			}
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameVR3R, ref isMainDragEnterVR3R);
			}

			return isHover;
		}

		private bool IsMouseHoverControlFrame_Trisection_L()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameVL3L, ref isMainDragEnterVL3L);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameVL3RU, ref isMainDragEnterVL3RU);
			}
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameVL3RD, ref isMainDragEnterVL3RD);
			}

			return isHover;
		}

		private bool IsMouseHoverControlFrame_Trisection_T()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameHU3U, ref isMainDragEnterHU3U);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameHU3DL, ref isMainDragEnterHU3DL);
			}
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameHU3DR, ref isMainDragEnterHU3DR);
			}

			return isHover;
		}

		private bool IsMouseHoverControlFrame_Trisection_D()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameHD3UL, ref isMainDragEnterHD3UL);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameHD3UR, ref isMainDragEnterHD3UR);
			}
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameHD3D, ref isMainDragEnterHD3D);
			}

			return isHover;
		}

		private bool IsMouseHoverControlFrame_Horizontal_Trisection()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameV3L, ref isMainDragEnterV3L);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameV3M, ref isMainDragEnterV3M);
			}
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameV3R, ref isMainDragEnterV3R);
			}

			return isHover;
		}

		private bool IsMouseHoverControlFrame_Vertical_Trisection()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameH3U, ref isMainDragEnterH3U);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameH3M, ref isMainDragEnterH3M);
			}
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameH3D, ref isMainDragEnterH3D);
			}

			return isHover;
		}

		/// <summary>
		/// Four-frame layout, checked in the order LU, LD, RU, RD.
		/// </summary>
		private bool IsMouseHoverControlFrame_Quarter()
		{
			bool isHover = false;

			isHover = CheckControlFrameHover(ControlFrameHV4LU, ref isMainDragEnterHV4LU);
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameHV4LD, ref isMainDragEnterHV4LD);
			}
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameHV4RU, ref isMainDragEnterHV4RU);
			}
			if (!isHover)
			{
				isHover = CheckControlFrameHover(ControlFrameHV4RD, ref isMainDragEnterHV4RD);
			}

			return isHover;
		}

		/// <summary>
		/// Moves and resizes an external window in two steps: first to a 1×1 size at (x, y), then
		/// to the full width and height at the same point. The calling thread is blocked for about
		/// 500 ms in total, so calling this on the UI thread freezes the window for that time.
		/// </summary>
		public void SetWindowPositionAndSize(IntPtr hWnd, int x, int y, int width, int height)
		{
			// A 400 ms wait before the first move, then 100 ms between the shrink and the final
			// resize. Both moves use the same x and y, so only the size differs between them.
			Thread.Sleep(400);
			WindowController.MoveWindow(hWnd, x, y, 1, 1, true);

			Thread.Sleep(100);
			WindowController.MoveWindow(hWnd, x, y, width, height, true);
		}

		private Point GetWindowLocation()
		{
			// Left and Top are in WPF device-independent units, not raw screen pixels.
			return new Point(this.Left, this.Top);
		}

		/// <summary>
		/// The size comes back as a Point, so X holds Width and Y holds Height.
		/// </summary>
		private Point GetWindowSize()
		{
			return new Point(this.Width, this.Height);
		}

		/// <summary>
		/// Places the page border under the first row of frames. With fewer than 5 devices its top
		/// margin is 112; with 5 or more it is 325. Its left margin is 2 in both cases.
		/// </summary>
		private void SetControlFramePageBorderPosition(uint deviceCnt)
		{
			if (deviceCnt < 5)
			{
				this.FramePageBorder.Margin = new Thickness(2, 112, 0, 0);
			}
			else
			{
				this.FramePageBorder.Margin = new Thickness(2, 325, 0, 0);
			}
		}

		/// <summary>
		/// The three mouse events a frame callback can receive. Up is only sent to main frames by
		/// Mouse_Up, and the sub-frame callbacks ignore it.
		/// </summary>
		private enum Behavior
		{
			Enter,
			Leave,
			Up
		};

		/// <summary>
		/// Routes a button's MouseEnter to its frame callback by the button's x:Name. A sender that
		/// is not a Button, or a name not listed, is ignored.
		/// </summary>
		private void Mouse_Enter(object sender, MouseEventArgs e)
		{
			Button btn = sender as Button;
			if (btn != null)
			{
				switch (btn.Name)
				{
					case "MainFrame":
						CallBackMainFrame1(Behavior.Enter);
						break;
					case "SubMainFrame":
						CallBackSubMainFrame1(Behavior.Enter);
						break;
					case "MainFrame2":
						CallBackMainFrame2(Behavior.Enter);
						break;
					case "SubMainFrame2":
						CallBackSubMainFrame2(Behavior.Enter);
						break;
					case "MainFrame3":
						CallBackMainFrame3(Behavior.Enter);
						break;
					case "SubMainFrame3":
						CallBackSubMainFrame3(Behavior.Enter);
						break;
					case "MainFrame4":
						CallBackMainFrame4(Behavior.Enter);
						break;
					case "SubMainFrame4":
						CallBackSubMainFrame4(Behavior.Enter);
						break;

					case "MainFrameB1":
						CallBackMainFrameB1(Behavior.Enter);
						break;
					// SubMainFrameB1 and SubMainFrameB2 share the callbacks of SubMainFrame and
					// SubMainFrame2. Those callbacks choose between the plain and B buttons from
					// totalMonitorCount, not from which button raised the event.
					case "SubMainFrameB1":
						CallBackSubMainFrame1(Behavior.Enter);
						break;
					case "MainFrameB2":
						CallBackMainFrameB2(Behavior.Enter);
						break;
					case "SubMainFrameB2":
						CallBackSubMainFrame2(Behavior.Enter);
						break;
					case "MainFrameB3":
						CallBackMainFrameB3(Behavior.Enter);
						break;
					case "SubMainFrameB3":
						CallBackSubMainFrameB3(Behavior.Enter);
						break;
					case "MainFrameB4":
						CallBackMainFrameB4(Behavior.Enter);
						break;
					case "SubMainFrameB4":
						CallBackSubMainFrameB4(Behavior.Enter);
						break;
					case "MainFrameB5":
						CallBackMainFrameB5(Behavior.Enter);
						break;
					case "SubMainFrameB5":
						CallBackSubMainFrameB5(Behavior.Enter);
						break;
					case "MainFrameB6":
						CallBackMainFrameB6(Behavior.Enter);
						break;
					case "SubMainFrameB6":
						CallBackSubMainFrameB6(Behavior.Enter);
						break;
					case "MainFrameB7":
						CallBackMainFrameB7(Behavior.Enter);
						break;
					case "SubMainFrameB7":
						CallBackSubMainFrameB7(Behavior.Enter);
						break;
					case "MainFrameB8":
						CallBackMainFrameB8(Behavior.Enter);
						break;
					case "SubMainFrameB8":
						CallBackSubMainFrameB8(Behavior.Enter);
						break;
				}
			}
		}

		/// <summary>
		/// Mirrors Mouse_Enter with Behavior.Leave, using the same name-to-callback table, so any
		/// new frame name must be added to both methods.
		/// </summary>
		private void Mouse_Leave(object sender, MouseEventArgs e)
		{
			Button btn = sender as Button;
			if (btn != null)
			{
				switch (btn.Name)
				{
					case "MainFrame":
						CallBackMainFrame1(Behavior.Leave);
						break;
					case "SubMainFrame":
						CallBackSubMainFrame1(Behavior.Leave);
						break;
					case "MainFrame2":
						CallBackMainFrame2(Behavior.Leave);
						break;
					case "SubMainFrame2":
						CallBackSubMainFrame2(Behavior.Leave);
						break;
					case "MainFrame3":
						CallBackMainFrame3(Behavior.Leave);
						break;
					case "SubMainFrame3":
						CallBackSubMainFrame3(Behavior.Leave);
						break;
					case "MainFrame4":
						CallBackMainFrame4(Behavior.Leave);
						break;
					case "SubMainFrame4":
						CallBackSubMainFrame4(Behavior.Leave);
						break;

					case "MainFrameB1":
						CallBackMainFrameB1(Behavior.Leave);
						break;
					case "SubMainFrameB1":
						CallBackSubMainFrame1(Behavior.Leave);
						break;
					case "MainFrameB2":
						CallBackMainFrameB2(Behavior.Leave);
						break;
					case "SubMainFrameB2":
						CallBackSubMainFrame2(Behavior.Leave);
						break;
					case "MainFrameB3":
						CallBackMainFrameB3(Behavior.Leave);
						break;
					case "SubMainFrameB3":
						CallBackSubMainFrameB3(Behavior.Leave);
						break;
					case "MainFrameB4":
						CallBackMainFrameB4(Behavior.Leave);
						break;
					case "SubMainFrameB4":
						CallBackSubMainFrameB4(Behavior.Leave);
						break;
					case "MainFrameB5":
						CallBackMainFrameB5(Behavior.Leave);
						break;
					case "SubMainFrameB5":
						CallBackSubMainFrameB5(Behavior.Leave);
						break;
					case "MainFrameB6":
						CallBackMainFrameB6(Behavior.Leave);
						break;
					case "SubMainFrameB6":
						CallBackSubMainFrameB6(Behavior.Leave);
						break;
					case "MainFrameB7":
						CallBackMainFrameB7(Behavior.Leave);
						break;
					case "SubMainFrameB7":
						CallBackSubMainFrameB7(Behavior.Leave);
						break;
					case "MainFrameB8":
						CallBackMainFrameB8(Behavior.Leave);
						break;
					case "SubMainFrameB8":
						CallBackSubMainFrameB8(Behavior.Leave);
						break;
				}

			}
		}

		/// <summary>
		/// Only main frames are routed for mouse-up. Sub frames are not listed here because their
		/// callbacks do nothing on Up.
		/// </summary>
		private void Mouse_Up(object sender, MouseButtonEventArgs e)
		{
			Button btn = sender as Button;
			if (btn != null)
			{
				switch (btn.Name)
				{
					case "MainFrame":
						CallBackMainFrame1(Behavior.Up);
						break;
					case "MainFrame2":
						CallBackMainFrame2(Behavior.Up);
						break;
					case "MainFrame3":
						CallBackMainFrame3(Behavior.Up);
						break;
					case "MainFrame4":
						CallBackMainFrame4(Behavior.Up);
						break;

					case "MainFrameB1":
						CallBackMainFrameB1(Behavior.Up);
						break;
					case "MainFrameB2":
						CallBackMainFrameB2(Behavior.Up);
						break;
					case "MainFrameB3":
						CallBackMainFrameB3(Behavior.Up);
						break;
					case "MainFrameB4":
						CallBackMainFrameB4(Behavior.Up);
						break;
					case "MainFrameB5":
						CallBackMainFrameB5(Behavior.Up);
						break;
					case "MainFrameB6":
						CallBackMainFrameB6(Behavior.Up);
						break;
					case "MainFrameB7":
						CallBackMainFrameB7(Behavior.Up);
						break;
					case "MainFrameB8":
						CallBackMainFrameB8(Behavior.Up);
						break;
				}
			}
		}

		/// <summary>
		/// Callback for frame 1, which has target index 0. With fewer than 5 monitors it styles
		/// MainFrame and SubMainFrame; otherwise it styles MainFrameB1 and SubMainFrameB1. The mask
		/// logic uses targetIndex 0.
		/// </summary>
		private void CallBackMainFrame1(Behavior behavior)
		{
			switch (behavior)
			{
				case Behavior.Enter:
					{
						// Clears every frame's highlight first, then highlights only this pair.
						// The page border is hidden because it is only shown while a sub frame is
						// entered.
						Action action = () =>
						{
							ResetMainFrameBackground();

							if (totalMonitorCount < 5)
							{
								MainFrame.Opacity = 0.9;
								MainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));

								SubMainFrame.Opacity = 0.9;
								SubMainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							}
							else
							{
								MainFrameB1.Opacity = 0.9;
								MainFrameB1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));

								SubMainFrameB1.Opacity = 0.9;
								SubMainFrameB1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							}

							this.FramePageBorder.Visibility = Visibility.Hidden;
						};
						// Dispatcher.Invoke runs the brush changes on the window's UI thread and
						// waits for them to finish, so this callback can be reached from another
						// thread and the styling is done before the mask state changes.
						this.Dispatcher.Invoke(action);

						// A mask that is showing for a different target is hidden first. For
						// example, with targetIndex 1 and the mask shown, it is hidden here and
						// then shown again for index 0 by the next block.
						if (targetIndex != 0)
						{
							maskWindow.SetWindowHide();
							isMaskWindowShow = false;
						}

						// When the mask is already up for this same target, it is not sized again.
						// The index is committed and frameIndex is reset to 0 only when the mask
						// is about to be shown.
						if (!isMaskWindowShow)
						{
							targetIndex = 0;
							frameIndex = 0;
							maskWindow.SetWindowSize(targetIndex, frameIndex);
							isMaskWindowShow = true;
						}
						break;
					}
				// Puts the pair back to opacity 1 and the base color, then hides the mask if it is
				// showing. targetIndex is left as it was.
				case Behavior.Leave:
					{
						Action action = () =>
						{

							if (totalMonitorCount < 5)
							{
								MainFrame.Opacity = 1;
								MainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

								SubMainFrame.Opacity = 1;
								SubMainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
							else
							{
								MainFrameB1.Opacity = 1;
								MainFrameB1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

								SubMainFrameB1.Opacity = 1;
								SubMainFrameB1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
						};
						this.Dispatcher.Invoke(action);

						if (isMaskWindowShow)
						{
							maskWindow.SetWindowHide();
							isMaskWindowShow = false;
						}

						break;
					}
				// Releasing over the frame ends the drag, hides the mask and sets this frame as
				// the target before SetControlFramePosition(0) is called. targetIndex must be set
				// before that call.
				case Behavior.Up:
					{
						SetMouseDragingFlagEnable(false);
						if (isMaskWindowShow)
						{
							maskWindow.SetWindowHide();
							isMaskWindowShow = false;
						}
						targetIndex = 0;
						SetControlFramePosition(0);

						break;
					}
			}
		}

		/// <summary>
		/// Callback for the sub frame of frame 1. It sets the target and hides the mask, but never
		/// shows the mask. It highlights only the sub button and shows the page border under column
		/// 0.
		/// </summary>
		private void CallBackSubMainFrame1(Behavior behavior)
		{
			switch (behavior)
			{
				case Behavior.Enter:
					// targetIndex is written before the mask is hidden, and no mask is shown here.
					// A following main-frame Enter for the same index 0 then finds the mask hidden
					// and shows it again.
					targetIndex = 0;
					if (isMaskWindowShow)
					{
						maskWindow.SetWindowHide();
						isMaskWindowShow = false;
					}

					Action action = () =>
					{
						ResetMainFrameBackground();
						if (totalMonitorCount < 5)
						{
							SubMainFrame.Opacity = 0.9;
							SubMainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							// Fewer than 5 monitors: the border sits at left 0, top 112. Otherwise
							// it sits at top 2, in the first row of the B layout.
							this.FramePageBorder.Margin = new Thickness(0, 112, 0, 0);
						}
						else
						{
							SubMainFrameB1.Opacity = 0.9;
							SubMainFrameB1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							this.FramePageBorder.Margin = new Thickness(0, 2, 0, 0);
						}

						this.FramePageBorder.Visibility = Visibility.Visible;
					};
					this.Dispatcher.Invoke(action);

					break;
				// Only the sub button is restored. The page border's visibility is left unchanged
				// and is hidden by the next main-frame Enter.
				case Behavior.Leave:
					{
						Action action2 = () =>
						{
							if (totalMonitorCount < 5)
							{
								SubMainFrame.Opacity = 1;
								SubMainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
							else
							{
								SubMainFrameB1.Opacity = 1;
								SubMainFrameB1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
						};
						this.Dispatcher.Invoke(action2);

						break;
					}
				// Release over a sub frame has no effect.
				case Behavior.Up:
					{
						break;
					}
			}
		}

		/// <summary>
		/// Same flow as CallBackMainFrame1 for frame 2, which has target index 1.
		/// </summary>
		private void CallBackMainFrame2(Behavior behavior)
		{
			switch (behavior)
			{
				case Behavior.Enter:
					{
						Action action = () =>
						{
							ResetMainFrameBackground();

							if (totalMonitorCount < 5)
							{
								MainFrame2.Opacity = 0.9;
								MainFrame2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));

								SubMainFrame2.Opacity = 0.9;
								SubMainFrame2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							}
							else
							{
								MainFrameB2.Opacity = 0.9;
								MainFrameB2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));

								SubMainFrameB2.Opacity = 0.9;
								SubMainFrameB2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							}

							this.FramePageBorder.Visibility = Visibility.Hidden;
						};
						this.Dispatcher.Invoke(action);

						// For example, with targetIndex 0 and the mask shown for frame 1, this
						// hides it, and the next block shows it again sized for index 1.
						if (targetIndex != 1)
						{
							maskWindow.SetWindowHide();
							isMaskWindowShow = false;
						}

						if (!isMaskWindowShow)
						{
							targetIndex = 1;
							frameIndex = 0;
							maskWindow.SetWindowSize(targetIndex, frameIndex);
							isMaskWindowShow = true;
						}

						break;
					}
				case Behavior.Leave:
					{
						Action action = () =>
						{
							if (totalMonitorCount < 5)
							{
								MainFrame2.Opacity = 1;
								MainFrame2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

								SubMainFrame2.Opacity = 1;
								SubMainFrame2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
							else
							{
								MainFrameB2.Opacity = 1;
								MainFrameB2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

								SubMainFrameB2.Opacity = 1;
								SubMainFrameB2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
						};
						this.Dispatcher.Invoke(action);

						if (isMaskWindowShow)
						{
							maskWindow.SetWindowHide();
							isMaskWindowShow = false;
						}

						break;
					}
				case Behavior.Up:
					{
						SetMouseDragingFlagEnable(false);
						if (isMaskWindowShow)
						{
							maskWindow.SetWindowHide();
							isMaskWindowShow = false;
						}

						// Target index 1 is committed before the control frames are positioned.
						targetIndex = 1;
						SetControlFramePosition(0);

						break;
					}
			}
		}

		/// <summary>
		/// Sub-frame callback for column 1. It places the page border at left 133, one column to
		/// the right of column 0's left 0.
		/// </summary>
		private void CallBackSubMainFrame2(Behavior behavior)
		{
			switch (behavior)
			{
				case Behavior.Enter:
					targetIndex = 1;
					if (isMaskWindowShow)
					{
						maskWindow.SetWindowHide();
						isMaskWindowShow = false;
					}

					Action action = () =>
					{
						ResetMainFrameBackground();

						if (totalMonitorCount < 5)
						{
							SubMainFrame2.Opacity = 0.9;
							SubMainFrame2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							// Left 133, top 112 with fewer than 5 monitors; left 133, top 2
							// otherwise.
							this.FramePageBorder.Margin = new Thickness(133, 112, 0, 0);
						}
						else
						{
							SubMainFrameB2.Opacity = 0.9;
							SubMainFrameB2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							this.FramePageBorder.Margin = new Thickness(133, 2, 0, 0);
						}

						this.FramePageBorder.Visibility = Visibility.Visible;
					};
					this.Dispatcher.Invoke(action);

					break;
				case Behavior.Leave:
					{
						Action action2 = () =>
						{
							if (totalMonitorCount < 5)
							{
								SubMainFrame2.Opacity = 1;
								SubMainFrame2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
							else
							{
								SubMainFrameB2.Opacity = 1;
								SubMainFrameB2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
						};
						this.Dispatcher.Invoke(action2);

						break;
					}
				case Behavior.Up:
					{
						break;
					}
			}
		}

		/// <summary>
		/// Shared form of the main-frame callbacks, used for frames 3 to 8. The plain pair
		/// (mainFrame, subMainFrame) is styled when totalMonitorCount is below 5, otherwise the B
		/// pair. The index is the target index passed to the mask window and compared with
		/// targetIndex.
		/// </summary>
		private void CallBackMainFrame(Button mainFrame, Button subMainFrame, Button mainFrameB, Button subMainFrameB, uint index, Behavior behavior)
		{
			switch (behavior)
			{
				case Behavior.Enter:
					{
						Action action = () =>
						{
							ResetMainFrameBackground();

							if (totalMonitorCount < 5)
							{
								mainFrame.Opacity = 0.9;
								mainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));

								subMainFrame.Opacity = 0.9;
								subMainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							}
							else
							{
								mainFrameB.Opacity = 0.9;
								mainFrameB.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));

								subMainFrameB.Opacity = 0.9;
								subMainFrameB.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							}

							this.FramePageBorder.Visibility = Visibility.Hidden;
						};
						this.Dispatcher.Invoke(action);

						// targetIndex and index are both uint, so a mask shown for any other frame
						// is hidden before it is shown again for this one.
						if (targetIndex != index)
						{
							maskWindow.SetWindowHide();
							isMaskWindowShow = false;
						}

						// frameIndex is always reset to 0 here before maskWindow.SetWindowSize is
						// called with the new target.
						if (!isMaskWindowShow)
						{
							targetIndex = index;
							frameIndex = 0;
							maskWindow.SetWindowSize(targetIndex, frameIndex);
							isMaskWindowShow = true;
						}

						break;
					}
				case Behavior.Leave:
					{
						Action action = () =>
						{
							if (totalMonitorCount < 5)
							{
								mainFrame.Opacity = 1;
								mainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

								subMainFrame.Opacity = 1;
								subMainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
							else
							{
								mainFrameB.Opacity = 1;
								mainFrameB.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));

								subMainFrameB.Opacity = 1;
								subMainFrameB.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
						};
						this.Dispatcher.Invoke(action);

						if (isMaskWindowShow)
						{
							maskWindow.SetWindowHide();
							isMaskWindowShow = false;
						}

						break;
					}
				// On release, the drag is ended, the mask is hidden, and this frame's index
				// becomes the target before SetControlFramePosition(0) is called.
				case Behavior.Up:
					{
						SetMouseDragingFlagEnable(false);
						if (isMaskWindowShow)
						{
							maskWindow.SetWindowHide();
							isMaskWindowShow = false;
						}

						targetIndex = index;
						SetControlFramePosition(0);

						break;
					}
			}
		}

		/// <summary>
		/// Frame 3 maps to target index 2, and frame 4 below maps to target index 3.
		/// </summary>
		private void CallBackMainFrame3(Behavior behavior)
		{
			CallBackMainFrame(MainFrame3, SubMainFrame3, MainFrameB3, SubMainFrameB3, 2, behavior);
		}

		private void CallBackMainFrame4(Behavior behavior)
		{
			CallBackMainFrame(MainFrame4, SubMainFrame4, MainFrameB4, SubMainFrameB4, 3, behavior);
		}

		/// <summary>
		/// The B1 to B4 buttons share the callbacks of frames 1 to 4. Which button set gets styled
		/// is chosen inside those callbacks from totalMonitorCount.
		/// </summary>
		private void CallBackMainFrameB1(Behavior behavior)
		{
			CallBackMainFrame1(behavior);
		}

		private void CallBackMainFrameB2(Behavior behavior)
		{
			CallBackMainFrame2(behavior);
		}

		private void CallBackMainFrameB3(Behavior behavior)
		{
			CallBackMainFrame3(behavior);
		}

		private void CallBackMainFrameB4(Behavior behavior)
		{
			CallBackMainFrame4(behavior);
		}

		/// <summary>
		/// Frames B5 to B8 exist only in the B layout, so the same button is passed for both pairs.
		/// That button is styled whatever totalMonitorCount is. The target indices are 4 to 7.
		/// </summary>
		private void CallBackMainFrameB5(Behavior behavior)
		{
			CallBackMainFrame(MainFrameB5, SubMainFrameB5, MainFrameB5, SubMainFrameB5, 4, behavior);
		}

		private void CallBackMainFrameB6(Behavior behavior)
		{
			CallBackMainFrame(MainFrameB6, SubMainFrameB6, MainFrameB6, SubMainFrameB6, 5, behavior);
		}

		private void CallBackMainFrameB7(Behavior behavior)
		{
			CallBackMainFrame(MainFrameB7, SubMainFrameB7, MainFrameB7, SubMainFrameB7, 6, behavior);
		}

		private void CallBackMainFrameB8(Behavior behavior)
		{
			CallBackMainFrame(MainFrameB8, SubMainFrameB8, MainFrameB8, SubMainFrameB8, 7, behavior);
		}

		/// <summary>
		/// Shared form of the sub-frame callbacks. The left argument is the border's horizontal
		/// offset for the column and index is the frame's target index. In the B layout the top
		/// offset depends on the row.
		/// </summary>
		private void CallBackSubMainFrame(Button subMainFrame, Button subMainFrameB, uint index, double left, Behavior behavior)
		{
			switch (behavior)
			{
				case Behavior.Enter:
					targetIndex = index;
					if (isMaskWindowShow)
					{
						maskWindow.SetWindowHide();
						isMaskWindowShow = false;
					}

					Action action = () =>
					{
						ResetMainFrameBackground();

						if (totalMonitorCount < 5)
						{
							subMainFrame.Opacity = 0.9;
							subMainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							this.FramePageBorder.Margin = new Thickness(left, 112, 0, 0);
						}
						else
						{
							subMainFrameB.Opacity = 0.9;
							subMainFrameB.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#696969"));
							// In the B layout, indices 0 to 3 are in the first row with top 2, and
							// indices 4 to 7 are in the second row with top 325. For example, B6
							// has index 5 and left 133, which gives a margin of (133, 325).
							this.FramePageBorder.Margin = new Thickness(left, index < 4 ? 2 : 325, 0, 0);
						}

						this.FramePageBorder.Visibility = Visibility.Visible;
					};
					this.Dispatcher.Invoke(action);

					break;
				case Behavior.Leave:
					{
						Action action2 = () =>
						{
							if (totalMonitorCount < 5)
							{
								subMainFrame.Opacity = 1;
								subMainFrame.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
							else
							{
								subMainFrameB.Opacity = 1;
								subMainFrameB.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1e1e1e"));
							}
						};
						this.Dispatcher.Invoke(action2);

						break;
					}
				case Behavior.Up:
					{
						break;
					}
			}
		}

		/// <summary>
		/// Column offsets go up by 133 per column: 0, 133, 266, 399. Sub frame 3 is column 2, so
		/// left 266 with target index 2.
		/// </summary>
		private void CallBackSubMainFrame3(Behavior behavior)
		{
			CallBackSubMainFrame(SubMainFrame3, SubMainFrameB3, 2, 266, behavior);
		}

		private void CallBackSubMainFrame4(Behavior behavior)
		{
			CallBackSubMainFrame(SubMainFrame4, SubMainFrameB4, 3, 399, behavior);
		}

		private void CallBackSubMainFrameB3(Behavior behavior)
		{
			CallBackSubMainFrame3(behavior);
		}

		private void CallBackSubMainFrameB4(Behavior behavior)
		{
			CallBackSubMainFrame4(behavior);
		}

		/// <summary>
		/// B5 starts the second row again at column 0, with left 0 and target index 4. Because
		/// index is 4 or more, the top is 325.
		/// </summary>
		private void CallBackSubMainFrameB5(Behavior behavior)
		{
			CallBackSubMainFrame(SubMainFrameB5, SubMainFrameB5, 4, 0, behavior);
		}

		private void CallBackSubMainFrameB6(Behavior behavior)
		{
			CallBackSubMainFrame(SubMainFrameB6, SubMainFrameB6, 5, 133, behavior);
		}

		private void CallBackSubMainFrameB7(Behavior behavior)
		{
			CallBackSubMainFrame(SubMainFrameB7, SubMainFrameB7, 6, 266, behavior);
		}

		/// <summary>
		/// Last column of the second row: index 7 is column 7 − 4 = 3, so left 3 × 133 = 399 and
		/// top 325.
		/// </summary>
		private void CallBackSubMainFrameB8(Behavior behavior)
		{
			CallBackSubMainFrame(SubMainFrameB8, SubMainFrameB8, 7, 399, behavior);
		}
	}
}
