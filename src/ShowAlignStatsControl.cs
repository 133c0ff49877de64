/*
 * Shows alignment statistics in one docked two-column list and can print that list.
 * ShowAlignStatsList fills the list from ShowContent.GetAlignmentStats through
 * ViewUtil.AddListContent, between BeginUpdate and EndUpdate. Print sets a title and a header line
 * built from the ISystemApplication service, turns on fit-to-page, prepares the list, and then
 * passes its PrintDoc to the IPrintService if one is registered. Content_listView and
 * _listViewVisible give the hosting view the inner list and its visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Agilent.SA.InstInterfaces;

using Agilent.SA.PluginManager;
using Agilent.Sa.SystemApplication;

namespace Agilent.SA.IACUI
    {
    /// <summary>
    /// Summary description for ShowAlignStatsControl.
    /// </summary>
    public class ShowAlignStatsControl : System.Windows.Forms.UserControl
        {
        /// <summary>
        /// The single list fills the whole control with its header row hidden, and it is both the
        /// on-screen display and the source of the printed document.
        /// </summary>
        private Agilent.SA.Forms.ListViewEx _listView;

        #region Columns Headers for Alignment stats
        /// <summary>
        /// Key and value columns are 458 and 340 wide, and their header text is never set because
        /// the header row is hidden.
        /// </summary>
        private System.Windows.Forms.ColumnHeader _key;
        private System.Windows.Forms.ColumnHeader _val;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        #region Alignment Stats control Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ShowAlignStatsControl()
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
            // The designer container is released only on an explicit Dispose (disposing true); a
            // finalizer call goes straight to the base.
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
        /// List view control of main editor
        /// </summary>
        public System.Windows.Forms.ListView Content_listView
            {
            get { return _listView; }
            }

        /// <summary>
        /// Reads and writes the inner list's Visible flag directly; because the list fills the
        /// whole control, hiding it leaves the control blank.
        /// </summary>
        public bool _listViewVisible
            {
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
            this._listView = new Agilent.SA.Forms.ListViewEx();
            this._key = new System.Windows.Forms.ColumnHeader();
            this._val = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // _listView
            // 
            this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._key,
            this._val});
            this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listView.FitToPage = false;
            this._listView.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._listView.FullRowSelect = true;
            this._listView.GridLines = true;
            this._listView.Header = "";
            this._listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this._listView.Location = new System.Drawing.Point(0, 0);
            this._listView.MultiSelect = false;
            this._listView.Name = "_listView";
            this._listView.Size = new System.Drawing.Size(784, 544);
            this._listView.TabIndex = 1;
            this._listView.TabStop = false;
            this._listView.Title = "";
            this._listView.View = System.Windows.Forms.View.Details;
            // 
            // _key
            // 
            this._key.Width = 458;
            // 
            // _val
            // 
            this._val.Width = 340;
            // 
            // ShowAlignStatsControl
            // 
            this.Controls.Add(this._listView);
            this.Name = "ShowAlignStatsControl";
            this.Size = new System.Drawing.Size(784, 544);
            this.ResumeLayout(false);

        }
        #endregion

        #region Print function: Prints measurement views with small font
        /// <summary>
        /// Print
        /// </summary>
        public void Print()
            {
            // The title and header set below stay on the list after printing, and the header is
            // rebuilt only when the system service is present.
            if (this._listView != null)
                {

                //List view
                this._listView.Title = "Alignment Statistics";
                ISystemApplication sysservice = InstrumentServiceProvider.GetService<ISystemApplication>();

                if (sysservice != null)
                    {
                    string processConfigDisplayName = sysservice.ProcessConfigDisplayName;
                    if (!String.IsNullOrEmpty(processConfigDisplayName))
                        {
                        processConfigDisplayName = ", " + processConfigDisplayName;
                        }
                    // Worked example: with UsesSerialNumber true and config name "C", the header
                    // reads "<prefix>, Model, SN, Firmware, date, C". If the name is empty nothing
                    // is appended, and if UsesSerialNumber is false the serial part is dropped.
                    string serialNumber = sysservice.UsesSerialNumber ? ", " + sysservice.SerialNumber : string.Empty;
                    this._listView.Header = "Agilent Technologies, " + sysservice.Model + serialNumber + ", " + sysservice.FirmwareLevel + ", " + DateTime.Now.ToShortDateString() + processConfigDisplayName;
                    }
                // Prepare runs after the title, header and fit flag are set and before PrintDoc is
                // read, so the document is built from them; FitToPage stays true after printing.
                this._listView.FitToPage = true;
                this._listView.Prepare();

                // Without a print service the list is still prepared, but nothing is printed and
                // no error is raised.
                IPrintService printservice = InstrumentServiceProvider.GetService<IPrintService>();
                if (printservice != null)
                    {
                    printservice.PrintDocument(_listView.PrintDoc);
                    }
                }
            }
        #endregion
        #region ShowAlignStatsList List
        /// <summary>
        /// Display Alignment Stats List
        /// </summary>
        public void ShowAlignStatsList()
        {
            // Bracketing the fill with BeginUpdate and EndUpdate makes the list repaint once, not
            // once per added row.
            _listView.BeginUpdate();
            ShowContent content = new ShowContent();
            
                {
            ViewUtil.AddListContent(_listView, content.GetAlignmentStats(),true);
                }
           _listView.EndUpdate();
        }

        #endregion
    }
}
