using Agilent.SA.SystemInternal;

using Keysight.FrontPanel;
using Keysight.XFramework.Presentation;

namespace Agilent.SA.IACUI
{
   ///<summary>
   ///A class that represents a touch device that is specialized for use in EXA/MXA front panel
   ///</summary>
   internal class TouchFrontPanel:SASSIFrontPanel,IFrontPanel
   {
       // Implementing IFrontPanel, an XFP interface

       #region IFrontPanel implementation


       /// <summary>
       /// Open the touch device and initialize it
       /// </summary>
       /// <returns>true if the touch device is connected to this program</returns>
       public bool Initialize()
       {
           // Every step below must succeed in order. The first failure logs an error and returns
           // false, and the key handler at the end is then never attached, so no key presses are
           // reported.
           if (!Open())
           {
               MessageLogger.Instance.PublishData("Open() failed", System.Diagnostics.EventLogEntryType.Error);
               return false;
           }

           
           // Get firmware information
            FirmwareInformation firmwareInfo = new FirmwareInformation();

            if(!GetFirmwareInformation(ref firmwareInfo))
            {
               MessageLogger.Instance.PublishData("GetFirmwareInformation() failed", System.Diagnostics.EventLogEntryType.Error);
               return false;
            }

            Hdr header = new Hdr();
            if(!ReadHeader(ref header))
            {
               MessageLogger.Instance.PublishData("ReadHeader() failed", System.Diagnostics.EventLogEntryType.Error);
               return false;
            }

            // The log line records the firmware version and the header identity fields, to show
            // which panel hardware was found.
            string panelInfo = string.Format("FW{0}.{1}, {2} {3} {4}, Hid{5},opf{6}", firmwareInfo.VersionMajor,firmwareInfo.VersionMinor, header.name,
                                                                        header.partNumber, header.serialNumber,
                                                                        header.hardwareId,header.optionFlags);
            MessageLogger.Instance.PublishData(panelInfo, System.Diagnostics.EventLogEntryType.Information);

           // Determine whether keyboard is 6U or 4U
           KeyboardLayout = KeyboardLayout.U6;

           // Layout was already preset to U6, so a name with neither tag keeps U6. "4U" is tested
           // first, so a name containing both tags gives U4.
           if (header.name.Contains("4U"))
           {
              KeyboardLayout = Keysight.XFramework.Presentation.KeyboardLayout.U4;
           }
           else if (header.name.Contains("6U"))
           {
              KeyboardLayout = Keysight.XFramework.Presentation.KeyboardLayout.U6;
           }

            // Make sure the LEDs are on 100 percent all the time
            SetBacklightBrightness(100);

           // Generate the default keymap
           KeyMap[] keymap = TouchFPUtil.GenerateKeymap(KeyboardLayout, true);
           // The null check has to come before keymap.Length is read below, or a failed generation
           // would throw instead of returning false.
           if (keymap == null)
           {
               MessageLogger.Instance.PublishData("GenerateKeymap() failed", System.Diagnostics.EventLogEntryType.Error);
               return false;
           }

           // Write the keymap
           if (!WriteKeyMap(keymap, keymap.Length))
           {
               MessageLogger.Instance.PublishData("WriteKeyMap() failed", System.Diagnostics.EventLogEntryType.Error);
               return false;
           }

           // Switch to reporting button events by (row, col) tuples
           if (!SetAlwaysReportRowColEnable(true))
           {
               MessageLogger.Instance.PublishData("SetAlwaysReportRowColEnable() failed", System.Diagnostics.EventLogEntryType.Error);
               return false;
           }

            // add generic row column change handler
           RowColKeyChange += new System.Action<int, int, bool>(OnRowColChange);

           return true;
        }

       /// <summary>
       /// generic row col change handler
       /// </summary>
       /// <param name="row"></param>
       /// <param name="col"></param>
       /// <param name="pressed"></param>
       private void OnRowColChange(int row, int col, bool pressed)
       {
           // Row and column are narrowed to byte, so only values 0 to 255 pass through unchanged.
           RowCol rc = new RowCol((byte)row, (byte)col);
           FPKey k = TouchFPUtil.RowColToFPKey(rc, KeyboardLayout);

            // With no subscribers, the key change is dropped.
            if (KeyPress != null)
                KeyPress(k, pressed);
        }

       public KeyboardLayout KeyboardLayout { get; private set; }
      
       // Event fires on a change of keypress state
       public event System.Action<FPKey, bool> KeyPress;

       // Set if the LEDs should be on or off
       public bool SetLedsOn(Leds leds)
       {
           // this is a no-op
           return false;
       }

       // Sets the label for a virtual key on the lowest row of soft keys on a virtual key-board
       public bool SetVirtualKeyLabel(FPKey k, string label)
       {
           // this is a no-op
           return false;
       }

       #endregion
   }
}
