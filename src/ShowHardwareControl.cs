using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.SA.BaseInst.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.PluginManager;
using Agilent.SA.Utils;
using Agilent.Sa.SystemApplication;

namespace Agilent.SA.IACUI
    {
    /// <summary>
    /// Summary description for ShowHardwareControl.
    /// </summary>
    public class ShowHardwareControl : ShowContentControl, ISystemView
        {
        #region Private Fields
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        #endregion

        #region ShowHardware control Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ShowHardwareControl()
            {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            }
        #endregion

        #region Clean up any resources being used.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing)
                {
                if (components != null)
                    {
                    components.Dispose();
                    }
                }
            base.Dispose(disposing);
            }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #region OnParentChanged override
        /// <summary>
        /// Called when the parent of the control changes
        /// </summary>
        /// <param name="e"></param>
        protected override void OnParentChanged(EventArgs e)
            {
            // Base runs first so Parent reflects the new value. The list is rebuilt every time the
            // control gets a parent; removal from a parent does nothing.
            base.OnParentChanged(e);

            if (this.Parent != null)
                {
                ShowHardware();
                }
            }
        #endregion

        #region Show Hardware
        /// <summary>
        /// Runs on the UI thread. It writes the header, then a wait row, then moves retrieval to a
        /// thread pool thread so the UI thread is not held while the data is gathered.
        /// </summary>
        private void ShowHardware()
            {
            ShowBasicHeader(Agilent.SA.BaseInst.ResourceCatalog.SystemContent.HwInfo_Title,null);

            // Right before lauching the thread, indicate wait prompt
            _listView.Items.Clear();
            // The wait message is the only row while retrieval runs.
            _listView.Items.Add(SystemContent.RetrievalWaitMsg);
            // Repaints at once so the wait message appears without waiting for the message loop.
            _listView.Update();

            // Launch thread
            System.Threading.ThreadPool.QueueUserWorkItem(GetHardwareInformation);
            }


        /// <summary>
        /// Retrieve the Hardware Imformation
        /// </summary>
        /// <param name="obj"></param>
        private void GetHardwareInformation(Object obj)
            {
            // Retrieve hardware information
            ShowContent content = new ShowContent();
            {
            // Runs on a pool thread. No control is touched here until the invoke below.
            var hwinfo = content.GetHardwareInfo();

            // Attempt to Invoke on UI thread; timeout after 5 seconds
            // so that retrieval thread will not hang on exit.
            ControlsHelper.SafeInvoke(this, new MethodInvoker(() => OnHardwareInfoReady(hwinfo)), 5000);
            }
            }
        /// <summary>
        /// Configure content for display in list box
        /// </summary>
        /// <param name="hwinfo">retrieved hardware content</param>
        private void OnHardwareInfoReady(ShowContent.ContentData hwinfo)
            {
            // Runs on the UI thread through the invoke in GetHardwareInformation.
            _listView.BeginUpdate();
            ViewUtil.AddListContent(_listView, hwinfo, true);
           _listView.EndUpdate();
           }


        private delegate void GetHardwareInformationCallback();
        #endregion

        #region PageDown overrides  
        /// <summary>
        /// Page down
        /// </summary>
        public override void PageDown()
            {            
               // Unlike the base version, this always scrolls the list, even when TableVisible is
               // false. The header box is never paged.
               Agilent.SA.WindowsAPI.WinUser32.SendMessageA(_listView.Handle, (int)Agilent.SA.WindowsAPI.WinUser32.MSGF.WM_VSCROLL, (IntPtr)Agilent.SA.WindowsAPI.WinUser32.SB_.SB_PAGEDOWN, IntPtr.Zero);
          }
        #endregion

        #region PageUp overrides
        /// <summary>
        /// Page Up
        /// </summary>
        public override void PageUp()
            {
                  Agilent.SA.WindowsAPI.WinUser32.SendMessageA(_listView.Handle, (int)Agilent.SA.WindowsAPI.WinUser32.MSGF.WM_VSCROLL, (IntPtr)Agilent.SA.WindowsAPI.WinUser32.SB_.SB_PAGEUP, IntPtr.Zero);
            }
        #endregion

        #region Event handlers for PageDown/PageUp events
        /// <summary>
        /// Page down event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPageDown(object sender, EventArgs e)
            {
            // Goes through the virtual method, so a further override is honored. Page-up below
            // works the same way.
            PageDown();
            }

        /// <summary>
        /// Page up event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPageUp(object sender, EventArgs e)
            {
            PageUp();
            }
        #endregion
        }
    }
