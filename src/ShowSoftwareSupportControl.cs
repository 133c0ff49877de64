/*
 * Displays software support and license rows in a list view, refreshing whenever the control gets
 * a parent or the shared sort setting changes. A refresh clears the list and writes the header
 * rows on the UI thread. It then fetches the license set on a thread pool thread and marshals the
 * rows back to the UI thread with SafeBeginInvoke, sorted by the current SwSupportSortData.SortBy
 * value. PageUp and PageDown scroll by sending scroll messages, and Print stamps a title and
 * identifying header line before handing the list's print document to the print service.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Forms;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Agilent.SA.WindowsAPI;
using Agilent.Sa.SystemApplication;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;


namespace Agilent.SA.IACUI
{
    public class ShowSoftwareSupportControl : UserControl, ISystemView
    {
        #region Instance Globals
        protected ListViewEx _listView;
        protected ColumnHeader columnHeader1;
        protected ColumnHeader columnHeader2;
        protected ColumnHeader columnHeader3;
        protected ColumnHeader columnHeader4;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        #endregion
        #region ShowSoftwareSupportControl

        public ShowSoftwareSupportControl()
        {
            InitializeComponent();
            // Subscribes to a shared setting, so the event keeps this control reachable until
            // Dispose removes the handler.
            SwSupportSortData.SortBy.AfterValueChanged += SortBy_AfterValueChanged;
        }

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

                // Unhooking here releases the reference that the shared SortBy event holds to this
                // control.
                SwSupportSortData.SortBy.AfterValueChanged -= SortBy_AfterValueChanged;
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._listView = new ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // _listView
            // 
            this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listView.FitToPage = false;
            this._listView.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._listView.GridLines = true;
            this._listView.Header = "";
            this._listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this._listView.Location = new System.Drawing.Point(0, 0);
            this._listView.Name = "_listView";
            this._listView.Size = new System.Drawing.Size(784, 544);
            this._listView.TabIndex = 1;
            this._listView.Title = "";
            this._listView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 192;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 370;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 110;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 160;
            // 
            // ShowSoftwareSupportControl
            // 
            this.Controls.Add(this._listView);
            this.Name = "ShowSoftwareSupportControl";
            this.Size = new System.Drawing.Size(784, 544);
            this.ResumeLayout(false);

        }
        #endregion


        public void PageDown()
        {
            // Sends the same vertical-scroll message that a page click on the scroll bar would,
            // then repaints.
            WinUser32.SendMessageA(_listView.Handle, WinUser32.WM_VSCROLL, (IntPtr)WinUser32.SB_PAGEDOWN, IntPtr.Zero);
            _listView.Refresh();
        }

        public void PageUp()
        {
            WinUser32.SendMessageA(_listView.Handle, WinUser32.WM_VSCROLL, (IntPtr)WinUser32.SB_PAGEUP, IntPtr.Zero);
            _listView.Refresh();
        }

        public void Print()
        {
            if (_listView != null)
            {
                _listView.Title = SoftpanelResources.SoftwareSupportInformation;
                ShowContent.StdSysInfo content = new ShowContent.StdSysInfo();
                ISystemApplication system = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Agilent.SA.InstInterfaces.ISystemApplication>();
                // When no system service is available, the header line is not updated, but
                // printing still proceeds.
                if (system != null)
                {
                    string processConfigDisplayName = system.ProcessConfigDisplayName;
                    if (!string.IsNullOrEmpty(processConfigDisplayName))
                        processConfigDisplayName = ", " + processConfigDisplayName;
                    _listView.Header = ProductNames.CompanyName + ", " + system.Model + ", " + system.FirmwareLevel + ", " + content.FeatureContentDate + ", " + content.HostId + ", " + DateTime.Now.ToShortDateString() + processConfigDisplayName;
                }

                _listView.FitToPage = true;
                _listView.Prepare();
                IPrintService printSvc = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Agilent.SA.InstInterfaces.IPrintService>();
                if (printSvc != null)
                    printSvc.PrintDocument(_listView.PrintDoc);
            }
        }

        #endregion

        #region SORTBY

        class FeatureComparer : System.Collections.Generic.IComparer<ShowContent.SwSupportInfo>
        {
            public int Compare(ShowContent.SwSupportInfo x, ShowContent.SwSupportInfo y)
            {
                return x.Feature.CompareTo(y.Feature);
            }
        }

        class ExpDateComparer : System.Collections.Generic.IComparer<ShowContent.SwSupportInfo>
        {
            /// <summary>
            /// Orders by support status first, then by version date, and uses the feature name to
            /// break ties, so entries with equal status and date still sort deterministically.
            /// </summary>
            public int Compare(ShowContent.SwSupportInfo x, ShowContent.SwSupportInfo y)
            {
                int result = 0;
                result = x.SupportStatus.CompareTo(y.SupportStatus);
                if (result != 0)
                    return result;
                result = x.VersionAsDate.CompareTo(y.VersionAsDate);
                if (result != 0)
                    return result;
                result = x.Feature.CompareTo(y.Feature);
                return result;
            }
        }

        private void SortBy_AfterValueChanged(object sender, System.EventArgs e)
        {
            // The setting can change on any thread, so the rebuild is posted to the UI thread. It
            // reuses OnParentChanged, which only rebuilds while the control has a parent.
            ControlsHelper.SafeBeginInvoke(this, new MethodInvoker(() => OnParentChanged(EventArgs.Empty)));
        }
        #endregion
        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            // Without a parent nothing is loaded, so removing the control from its container does
            // not start a fetch.
            if (Parent != null)
            {
                ShowContent contentProvider = new ShowContent();
                ShowSwSupportInfo(contentProvider);
                // The same provider instance is handed to the background fetch. The license rows
                // are appended later, below the header rows already shown.
                ThreadPool.QueueUserWorkItem(GetLicenseInfo, contentProvider);
            }
        }

        protected virtual void ShowSwSupportInfo(ShowContent contentProvider)
        {
            const int valueColumnCount = 2;
            _listView.Items.Clear();
            AddSwSupportInfoHeader(contentProvider, valueColumnCount);
            ViewUtil.AddLine(_listView, "", "", valueColumnCount);
            // The designer hides the column headers, so the column titles are written as an
            // ordinary row instead. This row and the feature rows below share the four columns.
            string[] others = { SoftpanelResources.DescriptionColumnHeader, SoftpanelResources.SwSupExpColumnHeader, SoftpanelResources.SwSupportStatusTitle };
            ViewUtil.AddLine(_listView, SoftpanelResources.SoftwareLicense, others, valueColumnCount);
        }

        protected void AddSwSupportInfoHeader(ShowContent contentProvider, int valueColumnCount)
        {
            ViewUtil.AddListContent(_listView, contentProvider.CreateSwSupportHeader(), false);
        }

        private void GetLicenseInfo(object o)
        {
            // Any state object that is not a ShowContent is ignored, and no rows are added.
            ShowContent contentProvider = o as ShowContent;
            if (contentProvider != null)
            {
                SortedSet<ShowContent.SwSupportInfo> sortedSet = contentProvider.GetSwSupportInfo();
                MethodInvoker callback = () => LoadSortedInformation(sortedSet);
                // GetSwSupportInfo runs on the pool thread; only the list view update is
                // marshalled back.
                ControlsHelper.SafeBeginInvoke(this, callback);
            }
        }

        private void LoadSortedInformation(SortedSet<ShowContent.SwSupportInfo> swSupportInfo)
        {
            ListViewItem item = null;
            // The set is copied because its own order cannot be changed. For a SortBy value other
            // than the two cases below, the list keeps the set's enumeration order.
            List<ShowContent.SwSupportInfo> list = new List<ShowContent.SwSupportInfo>(swSupportInfo);

            var sortType = SwSupportSortData.SortBy.Value;
            switch (sortType)
            {
                case SwSupportSortEnum.ByFeature:
                    list.Sort(new FeatureComparer());
                    break;

                case SwSupportSortEnum.ByExpDate:
                    list.Sort(new ExpDateComparer());
                    break;
            }

            foreach (var info in list)
            {
                string status = info.ExpirationText;
                // A null or empty expiration text is shown as the OK resource text.
                if (String.IsNullOrEmpty(status))
                    status = SoftpanelResources.OK;
                // Rows are appended below the header rows written by ShowSwSupportInfo, which
                // cleared the list earlier.
                item = _listView.Items.Add(info.Feature);
                item.SubItems.Add(info.Description);
                item.SubItems.Add(info.VersionDateText);
                item.SubItems.Add(status);
            }
        }
    }
}
