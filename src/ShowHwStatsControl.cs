/*
 * Shows hardware usage statistics in the inherited list, under the rich text header, each time the
 * control is placed into a parent. The designer code seeds nine label rows, renames the first two
 * columns to name and value, and hides the rest with zero widths. ShowHardwareStats writes the
 * header and then fills the list from ShowContent.GetHardwareStats through ViewUtil.AddListContent
 * on the calling thread. The paging overrides always scroll the list, whatever TableVisible says.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Agilent.SA.InstInterfaces;
using Agilent.SA.PluginManager;
using Agilent.Sa.SystemApplication;

namespace Agilent.SA.IACUI
    {
    /// <summary>
    /// Summary description for ShowHwStatsControl.
    /// </summary>
    public class ShowHwStatsControl : ShowContentControl, ISystemView
        {
        #region Private Fields
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        #endregion

        #region Show HW Statistics control Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ShowHwStatsControl()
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
            // The base Dispose releases the inherited text box, list and designer container.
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
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Mechanical Attenuator Switch Operations");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Preamp Switch Cycles");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("AC / DC Switch Cycles");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("High Temperature Extreme");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Low Temperature Extreme");
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Elapsed Time (Up-Time)");
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("USB Packets in");
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("USB Packets out");
            this.SuspendLayout();
            // 
            // _richTextBox
            // 
            this._richTextBox.Name = "_richTextBox";
            // 
            // _listView
            // 
            this._listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9});
            this._listView.Name = "_listView";			
            this._colAssemblyName.Text = "Component Name";
            this._colAssemblyName.Width = 387;
            this._colPart.Text = "Value";
            this._colPart.Width = 142;
            this._colSerial.Width = 0;
            this._colRevision.Width = 0;
            this._colHwId.Width = 0;
            this._colMaterialRev.Width = 0;
            this._colOFRev.Width = 0;
            this._colMisc.Width = 0;
            // 
            
            // ShowHwStatsControl
            // 
            this.Name = "ShowHwStatsControl";
			this.ResumeLayout(false);
            }
        #endregion

        #region OnParentChanged override
        /// <summary>
        /// Called when the parent of the control changes
        /// </summary>
        /// <param name="e"></param>
        protected override void OnParentChanged(EventArgs e)
            {
            base.OnParentChanged(e);

            // This runs for each new parent, so moving the control to another parent reads the
            // statistics again, while removing it (Parent null) does nothing.
            if (this.Parent != null)
                {
                ShowHardwareStats();
                }
            }
        #endregion

        #region Show Hardware HwStats
        private void ShowHardwareStats()
            {
            ShowBasicHeader(Agilent.SA.BaseInst.ResourceCatalog.SystemContent.HwStats_HwStatsInfo, null);

            // Unlike the hardware view, which fetches on a worker thread, this fetch runs
            // synchronously between BeginUpdate and EndUpdate, so the UI thread waits for
            // GetHardwareStats to finish.
            _listView.BeginUpdate();
            {
            ShowContent content = new ShowContent();
            ViewUtil.AddListContent(_listView, content.GetHardwareStats(), true);
            }
            _listView.EndUpdate();
            }
        #endregion

        #region PageDown override    
        /// <summary>
        /// Page down
        /// </summary>
        public override void PageDown()
            {
               // The override ignores TableVisible and always scrolls the list by one page, even
               // when the list is hidden.
               Agilent.SA.WindowsAPI.WinUser32.SendMessageA(_listView.Handle, (int)Agilent.SA.WindowsAPI.WinUser32.MSGF.WM_VSCROLL, (IntPtr)Agilent.SA.WindowsAPI.WinUser32.SB_.SB_PAGEDOWN, IntPtr.Zero);
            }
        #endregion

        #region PageUp override
        /// <summary>
        /// Page Up
        /// </summary>
        public override void PageUp()
            {
                // Like PageDown, this sends SB_PAGEUP only to the list, so the header text box is
                // never scrolled from this view.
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
