/*
 * A base display control that puts a read-only rich text header docked at the top over a
 * ten-column hardware list that fills the rest of the area. The hardware and statistics views
 * derive from it. The constructor relabels several columns for one product family and shows the
 * two calibration columns only when the platform database turns that feature on. ShowBasicHeader
 * writes a title and system details into the text box. PageUp and PageDown scroll whichever part
 * TableVisible selects, and Print sends the list to the print service. Subclasses reach the
 * widgets through the protected fields and override the virtual paging and printing methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Agilent.SA.BaseInst.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.PluginManager;
using Agilent.Sa.SystemApplication;
using Keysight.SA.InstConfInterfaces;

namespace Agilent.SA.IACUI
    {
    /// <summary>
    /// Display control for system content.
    /// </summary>
    public class ShowContentControl : System.Windows.Forms.UserControl
        {
        #region Protected Fields
        //System content display rtf box
        protected Agilent.SA.AppCommon.RichTextBoxEx _richTextBox;

        //System Content Display listView
        protected Agilent.SA.Forms.ListViewEx _listView;

        #region Columns Headers for HardwareInformation
        /// <summary>
        /// These columns are added to the list in the order assembly, part, serial, material rev,
        /// revision, OF rev, HW id, cal date, cal interval, misc. Subclasses retitle them or hide
        /// them by setting a width of zero.
        /// </summary>
        protected System.Windows.Forms.ColumnHeader _colAssemblyName;
        protected System.Windows.Forms.ColumnHeader _colPart;
        protected System.Windows.Forms.ColumnHeader _colSerial;
        protected System.Windows.Forms.ColumnHeader _colRevision;
        protected System.Windows.Forms.ColumnHeader _colHwId;
        protected System.Windows.Forms.ColumnHeader _colMaterialRev;
        protected System.Windows.Forms.ColumnHeader _colOFRev;
        protected System.Windows.Forms.ColumnHeader _colMisc;

        /// <summary>
        /// The designer code gives the calibration columns no text or width, and the constructor
        /// then sets them to zero width unless the platform reports the feature.
        /// </summary>
        protected System.Windows.Forms.ColumnHeader _colCalDate;
        protected System.Windows.Forms.ColumnHeader _colCalDueInterval;


        #endregion

        #endregion

        #region Private fields
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// The header fonts, made once and shared by every ShowBasicHeader call.
        /// </summary>
        private static readonly System.Drawing.Font _headerTextFont = new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Regular);
        /// <summary>
        /// These fonts are static, so they are created once and shared by all instances, and this
        /// control's Dispose does not dispose them.
        /// </summary>
        private static readonly System.Drawing.Font _headerTitleFont = new System.Drawing.Font("Tahoma", 14, System.Drawing.FontStyle.Bold);
        #endregion

        #region SysInfo control Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ShowContentControl()
            {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // If the service is missing or the family differs, the resource-catalog titles set in
            // InitializeComponent stay in place.
            var system = InstrumentServiceProvider.GetService<ISystemApplication>();
            if (system != null && system.ProductFamily == ProductFamilyEnum.EMC_EE)
                {
                _colAssemblyName.Text = "Type";
                _colPart.Text = "Model #";
                _colSerial.Text = "Serial #";
                _colOFRev.Text = "OF Rev";
                _colMaterialRev.Text = "Options";
                _colHwId.Text = "Slot";
                }

            // Width 0 hides both calibration columns by default, which also hides them on every
            // derived view.
            _colCalDate.Width = 0;
            _colCalDueInterval.Width = 0;

            var modularContent = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (modularContent != null)
                {
                // A null table skips the feature check, and the calibration columns stay hidden.
                Hashtable ht = modularContent.DataDictionary.SafeGet<Hashtable>("PlatformDatabase");
                if (ht != null)
                    {
                    // The cast needs a bool under ModularObtHwFeature, because a missing key gives
                    // null from the Hashtable indexer and the unboxing throws.
                    bool obtHwInfo = (bool)ht["ModularObtHwFeature"];
                    if (obtHwInfo)
                        {
                        _colCalDate.Text = SystemContent.HWInfo_CalDate;
                        // When the feature is on, each calibration column becomes 120 wide, which
                        // adds 240 to the width of a row.
                        _colCalDate.Width = 120;
                        _colCalDueInterval.Text = SystemContent.HWInfo_CalInterval;
                        _colCalDueInterval.Width = 120;
                        } 
                    }
                }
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

        /// <summary>
        /// Rich text box editor of main display
        /// </summary>
        public Agilent.SA.AppCommon.RichTextBoxEx ContentEditor
            {
            get { return _richTextBox; }
            }

        /// <summary>
        /// List view control of main editor
        /// </summary>
        public System.Windows.Forms.ListView ContentTable
            {
            get { return _listView; }
            }

        /// <summary>
        /// RichTextBox/ListView toggle switch for main editor
        /// </summary>
        public bool TableVisible
            {
            // Only the list's visibility changes, and the text box stays shown either way; PageUp
            // and PageDown read this flag to choose which control to scroll.
            get { return _listView.Visible; }
            set { _listView.Visible = value; }
            }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._richTextBox = new Agilent.SA.AppCommon.RichTextBoxEx();
            this._listView = new Agilent.SA.Forms.ListViewEx();
            this._colAssemblyName = new System.Windows.Forms.ColumnHeader();
            this._colPart = new System.Windows.Forms.ColumnHeader();
            this._colSerial = new System.Windows.Forms.ColumnHeader();
            this._colMaterialRev = new System.Windows.Forms.ColumnHeader();
            this._colRevision = new System.Windows.Forms.ColumnHeader();
            this._colOFRev = new System.Windows.Forms.ColumnHeader();
            this._colHwId = new System.Windows.Forms.ColumnHeader();
            this._colMisc = new System.Windows.Forms.ColumnHeader();
            this._colCalDate = new System.Windows.Forms.ColumnHeader();
            this._colCalDueInterval = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // _richTextBox
            // 
            this._richTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this._richTextBox.HiglightColor = System.Drawing.Color.White;
            this._richTextBox.Location = new System.Drawing.Point(0, 0);
            this._richTextBox.Name = "_richTextBox";
            this._richTextBox.Size = new System.Drawing.Size(855, 176);
            this._richTextBox.TabIndex = 0;
            this._richTextBox.Text = "";
            this._richTextBox.TextColor = System.Drawing.Color.Black;
            // 
            // _listView
            // 
            this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colAssemblyName,
            this._colPart,
            this._colSerial,
            this._colMaterialRev,
            this._colRevision,
            this._colOFRev,
            this._colHwId,
            this._colCalDate,
            this._colCalDueInterval,
            this._colMisc});
            this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listView.FitToPage = false;
            this._listView.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._listView.FullRowSelect = true;
            this._listView.GridLines = true;
            this._listView.Header = "";
            this._listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._listView.Location = new System.Drawing.Point(0, 176);
            this._listView.Name = "_listView";
            this._listView.Size = new System.Drawing.Size(855, 368);
            this._listView.TabIndex = 1;
            this._listView.Title = "";
            this._listView.View = System.Windows.Forms.View.Details;
            // 
            // _colAssemblyName
            // 
            this._colAssemblyName.Text = Agilent.SA.BaseInst.ResourceCatalog.SystemContent.HWInfo_AssemblyName;
            this._colAssemblyName.Width = 176;
            // 
            // _colPart
            // 
            this._colPart.Text = Agilent.SA.BaseInst.ResourceCatalog.SystemContent.HWInfo_PartNumber;
            this._colPart.Width = 102;
            // 
            // _colSerial
            // 
            this._colSerial.Text = Agilent.SA.BaseInst.ResourceCatalog.SystemContent.HWInfo_SerialNumber;
            this._colSerial.Width = 206;
            // 
            // _colMaterialRev
            // 
            this._colMaterialRev.Text = Agilent.SA.BaseInst.ResourceCatalog.SystemContent.HWInfo_MatlRev;
            this._colMaterialRev.Width = 83;
            // 
            // _colRevision
            // 
            this._colRevision.Text = Agilent.SA.BaseInst.ResourceCatalog.SystemContent.HWInfo_Rev;
            this._colRevision.Width = 47;
            // 
            // _colOFRev
            // 
            this._colOFRev.Text = Agilent.SA.BaseInst.ResourceCatalog.SystemContent.HWInfo_OFRev;
            this._colOFRev.Width = 72;
            // 
            // _colHwId
            // 
            this._colHwId.Text = Agilent.SA.BaseInst.ResourceCatalog.SystemContent.HWInfo_HwID;
            this._colHwId.Width = 63;
            // 
            // _colMisc
            // 
            this._colMisc.Text = Agilent.SA.BaseInst.ResourceCatalog.SystemContent.HWInfo_Misc;
            this._colMisc.Width = 100;
            // 
            // ShowContentControl
            // 
            this.Controls.Add(this._listView);
            this.Controls.Add(this._richTextBox);
            this.Name = "ShowContentControl";
            this.Size = new System.Drawing.Size(855, 544);
            this.ResumeLayout(false);
        }
        #endregion

        #region PageDown virtual function - to  be overridden by views if needed
        /// <summary>
        /// Page down
        /// </summary>
        public virtual void PageDown()
            {
            // WM_VSCROLL with SB_PAGEDOWN is sent straight to the window, which scrolls it one
            // page as if the scrollbar were clicked; reading Handle creates the window if it does
            // not exist yet.
            if (TableVisible)
                {
                  Agilent.SA.WindowsAPI.WinUser32.SendMessageA(_listView.Handle, (int)Agilent.SA.WindowsAPI.WinUser32.MSGF.WM_VSCROLL, (IntPtr)Agilent.SA.WindowsAPI.WinUser32.SB_.SB_PAGEDOWN, IntPtr.Zero);
          }
            else
                {
                  Agilent.SA.WindowsAPI.WinUser32.SendMessageA(this._richTextBox.Handle, (int)Agilent.SA.WindowsAPI.WinUser32.MSGF.WM_VSCROLL, (IntPtr)Agilent.SA.WindowsAPI.WinUser32.SB_.SB_PAGEDOWN, IntPtr.Zero);
                }
            }
        #endregion

        #region PageUp virtual function - to  be overridden by views if needed
        /// <summary>
        /// Page Up
        /// </summary>
        public virtual void PageUp()
            {
            // This mirrors PageDown with SB_PAGEUP, and it scrolls the text box instead whenever
            // the table is hidden.
            if (TableVisible)
                {
                   Agilent.SA.WindowsAPI.WinUser32.SendMessageA(_listView.Handle, (int)Agilent.SA.WindowsAPI.WinUser32.MSGF.WM_VSCROLL, (IntPtr)Agilent.SA.WindowsAPI.WinUser32.SB_.SB_PAGEUP, IntPtr.Zero);
                }
            else
                {
                   Agilent.SA.WindowsAPI.WinUser32.SendMessageA(this._richTextBox.Handle, (int)Agilent.SA.WindowsAPI.WinUser32.MSGF.WM_VSCROLL, (IntPtr)Agilent.SA.WindowsAPI.WinUser32.SB_.SB_PAGEUP, IntPtr.Zero);
                }
            }
        #endregion

        #region Print function: Prints measurement views with small font
        /// <summary>
        /// Print
        /// </summary>
        public virtual void Print()
            {
            // This is virtual so a derived view can print something else; the base prints only the
            // list, never the rich text header.
            if (this._listView != null)
                {

                //List view
                this._listView.Title = "Instrument Hardware List";
                ISystemApplication sysservice = InstrumentServiceProvider.GetService<ISystemApplication>();

                if (sysservice != null)
                    {
                    string processConfigDisplayName = sysservice.ProcessConfigDisplayName;
                    if (!String.IsNullOrEmpty(processConfigDisplayName))
                        {
                        processConfigDisplayName = ", " + processConfigDisplayName;
                        }
                    string serialNumber = sysservice.UsesSerialNumber ? ", " + sysservice.SerialNumber : string.Empty;
                    // The date comes from the local clock in the current culture's short format.
                    // For example, with UsesSerialNumber false and no config name the header is
                    // "<prefix>, Model, Firmware, date".
                    this._listView.Header = "Agilent Technologies, " + sysservice.Model + serialNumber + ", " + sysservice.FirmwareLevel + ", " + DateTime.Now.ToShortDateString() + processConfigDisplayName;
                    
                    }
                this._listView.FitToPage = true;
                this._listView.Prepare();

                IPrintService printservice = InstrumentServiceProvider.GetService<IPrintService>();
                if (printservice != null)
                    {
                    printservice.PrintDocument(_listView.PrintDoc);
                    }
                }
            }
        #endregion

        #region ShowBasicHeader: Shows basic information in rich edit box
        /// <summary>
        /// Callers may pass prepared ContentData, and null builds the standard header through
        /// ShowContent.CreateStandardHeader(true).
        /// </summary>
        protected void ShowBasicHeader(string title, ShowContent.ContentData sysInfo = null)
            {
            if (sysInfo == null)
                {
                ShowContent content = new ShowContent();
                sysInfo = content.CreateStandardHeader(true);
                }

            System.Drawing.Font textFont = _headerTextFont;
            System.Drawing.Font headerFont = _headerTitleFont;

            // Clearing first makes each call replace any earlier header rather than append to it.
            _richTextBox.Clear();
            _richTextBox.ReadOnly = true;
            this._richTextBox.BackColor = System.Drawing.Color.White;

            // Add item to title, instrument type
            if (title != null)
                {
                _richTextBox.InsertTextAsRtf(title, headerFont);
                }

            // Row 0 adds only its value, as the first line under the title, and each later row is
            // written as "name: value" on its own line. For example, rows (x, A) and (Model, M)
            // give "A" and then "Model: M". Empty data leaves only the title.
            if (sysInfo != null && sysInfo.Count > 0)
                {
                // Add line to indicate start of header information
                _richTextBox.InsertTextAsRtf(Environment.NewLine, textFont);

                // Add the options information
                _richTextBox.InsertTextAsRtf(sysInfo[0][1], textFont);
                for (int i = 1; i < sysInfo.Count; i++)
                    {
                     _richTextBox.InsertTextAsRtf(Environment.NewLine, textFont);
                     _richTextBox.InsertTextAsRtf(sysInfo[i][0] + ": " + sysInfo[i][1], textFont);
                    }
                }
            // Refresh repaints the box at once after all the inserts.
            _richTextBox.Refresh();
            }
        #endregion
        }
    }
