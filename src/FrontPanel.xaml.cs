/*
 * Implements a window that imitates an instrument front panel. Each click handler maps one button
 * to a single KeyType and forwards it through PostKey to whatever IFrontPanel service
 * InstrumentServiceProvider returns at that moment. The window can be switched, one way only, from
 * closing to hiding, so one instance can be shown again after the user closes it. ToggleVisibility
 * lets callers show or hide a small fixed set of optional keys (the audio and tab keys), addressed
 * by KeyType.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Media;
using System.Resources;

using Agilent.SA.Web;
using Agilent.SA.Utils;
using Agilent.SA.InstInterfaces;
using Agilent.SA.IACUI;

namespace Agilent.SA.IACUI
{
	/// <summary>
	/// Interaction logic for FrontPanel.xaml
	/// </summary>
	public partial class FrontPanel : Window
	{
		/// <summary>
		/// Starts false, so by default closing destroys the window. Only HideOnClosing sets it, and
		/// nothing resets it, so once set it stays true for the life of the instance.
		/// </summary>
		private bool _hideOnClose = false;

		#region Constructors

		public FrontPanel()
		{
			InitializeComponent();
            // Title and Background are assigned after InitializeComponent, so these values win
            // over anything the markup sets for them.
            this.Title = ControlsHelper.AddConfigNameToTitle("Front Panel");
            this.Background = new SolidColorBrush(Color.FromRgb(210, 200, 190));
        }

		#endregion // Constructors
		
		/// <summary>
		/// Call this before the user can close the window. Afterwards every close request only
		/// hides the window.
		/// </summary>
		public void HideOnClosing()
		{
			_hideOnClose = true;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (_hideOnClose)
			{
				// Cancelling keeps the window and its handlers alive for a later Show.
				// base.OnClosing is skipped on this path, so subscribers to the Closing event are
				// not notified of the hide.
				e.Cancel = true;
				this.Visibility = Visibility.Hidden;
			}
			else
			{
				base.OnClosing(e);
			}
		}

		/// <summary>
		/// Each handler from here on only posts one KeyType. Adding a key means a button in the
		/// markup, a handler here and a matching KeyType value.
		/// </summary>
		void OnFrequencyClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.FREQ);
		}

		void OnSpanClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SPAN);
		}

		void OnInputOutputClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.IO);
		}

		void OnAmplitudeClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.AMPT);
		}

		void OnModeClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.MODE);
		}

		void OnMeasClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.MEAS);
		}

		void OnViewDisplayClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.VIEW);
		}

		void OnTraceDetectorClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.TRACE);
		}

		/// <summary>
		/// This handler and OnMeasSetup lack the Click suffix, and the markup must refer to them by
		/// these exact names.
		/// </summary>
		void OnModeSetup(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.MODE_SETUP);
		}

		void OnMeasSetup(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.MEAS_SETUP);
		}

		void OnAutoCoupleClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.AUTO_COUPLE);
		}

		void OnBwClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.BW);
		}

		void OnSourceClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SOURCE);
		}

		void OnTriggerClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.TRIGGER);
		}

		void OnSweepControlClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SWEEP_CONTROL);
		}

		void OnMarkerClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.MARKER);
		}

		void OnSystemClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SYSTEM);
		}

		void OnModePresetClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.MODE_PRESET);
		}

		void OnPeakSearchClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.PEAK_SEARCH);
		}

		void OnQuickSaveClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.QUICK_SAVE);
		}

		void OnUserPresetClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.USER_PRESET);
		}

		void OnMarkerToClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.MARKER_TO);
		}

		void OnMarkerFunctionClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.MARKER_FUNCTION);
		}

		void OnRestartClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.RESTART);
		}

		void OnSaveClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SAVE);
		}

		void OnFileClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.FILE);
		}

		void OnPrintClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.PRINT);
		}

		void OnRecallClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.RECALL);
		}

		void OnSingleClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SINGLE);
		}

		void OnContinuousClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.CONTINUOUS);
		}

		void OnEscCancelClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.ESC);
		}

		void OnDeleteClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.DELETE);
		}

		void OnBackSpaceClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.BACK_SPACE);
		}

		/// <summary>
		/// The keypad handlers map each digit button to NUM0 through NUM9. The period maps to DECI
		/// and the minus button to MINUS.
		/// </summary>
		void OnSevenClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NUM7);
		}

		void OnEightClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NUM8);
		}

		void OnNineClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NUM9);
		}

		void OnFourClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NUM4);
		}

		void OnFiveClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NUM5);
		}

		void OnSixClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NUM6);
		}

		void OnOneClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NUM1);
		}

		void OnTwoClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NUM2);
		}

		void OnThreeClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NUM3);
		}

		void OnZeroClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NUM0);
		}

		void OnPeriodClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.DECI);
		}

		void OnMinusClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.MINUS);
		}

		/// <summary>
		/// The service is looked up on every click rather than cached. A service registered or
		/// replaced after the window was built is therefore used. When the lookup returns null, the
		/// key press is silently dropped.
		/// </summary>
		private void PostKey(KeyType entry)
		{
			var fp = InstrumentServiceProvider.GetService<IFrontPanel>();
			if (fp != null)
			{
				fp.KeyEntry(entry);
			}
		}

		void OnSelectClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SELECT);
		}

		void OnHelpClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.HELP);
		}

		void OnFullScreenClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.FULL_SCREEN);
		}

		void OnZoomClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.ZOOM);
		}

		void OnNextWindowClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.NEXT_WINDOW);
		}

		void OnEnterClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.ENTER);
		}

		void OnLeftClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.LEFT);
		}

		void OnUpClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.UP);
		}

		void OnDownClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.DOWN);
		}

		void OnRightClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.RIGHT);
		}

		void OnTabLeftClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.TAB_LEFT);
		}

		void OnTabRightClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.TAB_RIGHT);
		}

		void OnReturnClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.RETURN);
		}

		void OnVolumeUpClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.AUDIO_VOLUME_UP);
		}

		void OnVolumeDnClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.AUDIO_VOLUME_DN);
		}

		void OnMuteClick(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.AUDIO_MUTE);
		}

		/// <summary>
		/// Soft keys 1 through 7 each post their own SOFT_KEY value. No soft key is handled by
		/// ToggleVisibility.
		/// </summary>
		void OnSoftKey1Click(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SOFT_KEY_1);
		}

		void OnSoftKey2Click(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SOFT_KEY_2);
		}

		void OnSoftKey3Click(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SOFT_KEY_3);
		}

		void OnSoftKey4Click(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SOFT_KEY_4);
		}

		void OnSoftKey5Click(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SOFT_KEY_5);
		}

		void OnSoftKey6Click(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SOFT_KEY_6);
		}

		void OnSoftKey7Click(object sender, RoutedEventArgs e)
		{
			PostKey(KeyType.SOFT_KEY_7);
		}

		/// <summary>
		/// Only the five keys in the switch are affected, and any other KeyType in the list is
		/// ignored. For example, passing AUDIO_MUTE and FREQ with visible false hides only _mute.
		/// Duplicate entries just set the same state again, and a null list throws when the loop
		/// starts.
		/// </summary>
		internal void ToggleVisibility(List<KeyType> hideKeys, bool visible)
		{
			// Hidden, not Collapsed, keeps each button's layout space, so the surrounding buttons
			// do not shift when keys are hidden.
			var state = visible ? Visibility.Visible : Visibility.Hidden;

			foreach (var k in hideKeys)
			{
				switch (k)
				{
					case KeyType.AUDIO_VOLUME_DN:
						_volumeDn.Visibility = state;
						break;
					case KeyType.AUDIO_VOLUME_UP:
						_volumeUp.Visibility = state;
						break;
					case KeyType.AUDIO_MUTE:
						_mute.Visibility = state;
						break;
					case KeyType.TAB_RIGHT:
						_tabRight.Visibility = state;
						break;
					case KeyType.TAB_LEFT:
						_tabLeft.Visibility = state;
						break;
				}
			}
		}
    }
}
