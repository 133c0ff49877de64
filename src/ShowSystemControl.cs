/**********************************************************************
This is the Show System control used for displaying information on the Show System view
The scrollable part of showing the system page is in this control

The data is all in list format, with a heading line (exactly two columns) followed by rows of up to three columns.
**********************************************************************/

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Agilent.Sa.SystemApplication;
using Agilent.SA.Forms;
using Agilent.SA.Instrument;
using Agilent.SA.InstInterfaces;
using Agilent.SA.WindowsAPI;

namespace Agilent.SA.IACUI
{
	/// <summary>
	/// Base view for the system page. Derived classes override ShowSystem to change the fixed rows,
	/// while license rows are appended afterwards from a thread pool thread.
	/// </summary>
	public class ShowSystemControl : UserControl, ISystemView
	{
		/// <summary>
		/// Protected so derived views can fill it in ShowSystem. Its three columns are label, value
		/// and option version.
		/// </summary>
		protected ListViewEx _listView;
		protected ColumnHeader columnHeader1;
		protected ColumnHeader columnHeader2;
		protected ColumnHeader columnHeader3;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region ConstructorAndDispose
		public ShowSystemControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			this._listView = new Agilent.SA.Forms.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// _listView
			// 
			this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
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
			this.columnHeader1.Width = 200;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "";
			this.columnHeader2.Width = 430;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "";
			this.columnHeader3.Width = 150;
			// 
			// ShowSystemControl
			// 
			this.Controls.Add(this._listView);
			this.Name = "ShowSystemControl";
			this.Size = new System.Drawing.Size(784, 544);
			this.ResumeLayout(false);
		}
		#endregion

		#region System View Interface
		public void PageDown()
		{
			// The ListView auto scrolls
			WinUser32.SendMessageA(_listView.Handle, WinUser32.WM_VSCROLL, (IntPtr)WinUser32.SB_PAGEDOWN, IntPtr.Zero);
			// Refresh repaints at once after the scroll.
			_listView.Refresh();
		}

		public void PageUp()
		{
			// The ListView auto scrolls
			WinUser32.SendMessageA(_listView.Handle, WinUser32.WM_VSCROLL, (IntPtr)WinUser32.SB_PAGEUP, IntPtr.Zero);
			_listView.Refresh();
		}


		public void Print()
		{
			if (_listView != null)
			{
				// Title, then a header from the system application service when present, then the
				// prepared print document goes to the print service if one exists.
				_listView.Title = "Instrument System Information";
				ISystemApplication sysApp = InstrumentServiceProvider.GetService<ISystemApplication>();
				if (sysApp != null)
				{
					string profile = sysApp.ProcessConfigDisplayName;
					if (!String.IsNullOrEmpty(profile))
					{
						profile = ", " + profile;
					}
					string serialnumber = sysApp.UsesSerialNumber ? ", " + sysApp.SerialNumber : String.Empty;
					_listView.Header = "Agilent Technologies, " + sysApp.Model + serialnumber + ", "
					                   + sysApp.FirmwareLevel + ", " + DateTime.Now.ToShortDateString() + profile;
				}
				_listView.FitToPage = true;
				_listView.Prepare();
				IPrintService printService = InstrumentServiceProvider.GetService<IPrintService>();
				if (printService != null)
				{
					printService.PrintDocument(_listView.PrintDoc);
				}
			}
		}
		#endregion

		#region Show Page

		protected override void OnParentChanged(System.EventArgs e)
		{
			base.OnParentChanged(e);

			// Runs on each attach. Fixed rows are written synchronously on the control's thread,
			// then the same provider instance goes to the thread pool for license data.
			if (this.Parent != null)
			{
                ShowContent contentProvider = new ShowContent();
                ShowSystem(contentProvider);
                // Do slower file reading (to get license info) only after we've already clear/updated display
                ThreadPool.QueueUserWorkItem(GetLicenseInfo, contentProvider);	
            }
		}

		/// <summary>
		/// Clears the list, then adds the standard header, a blank line and the column heading for
		/// the option rows that ShowLicenseInfo appends later.
		/// </summary>
		protected virtual void ShowSystem(ShowContent contentProvider)
		{
			// Two value columns follow the label, matching the three designer columns.
			const int VALUE_COLUMN_COUNT = 2;
			_listView.Items.Clear();

			AddStandardContent(contentProvider, VALUE_COLUMN_COUNT);

			ViewUtil.AddLine(_listView, "", "", VALUE_COLUMN_COUNT);
			ViewUtil.AddLine(_listView, "Option", new[] { "Name / Description", "Option Version" }, VALUE_COLUMN_COUNT);
		}

		protected void AddStandardContent(ShowContent contentProvider, int valueColumnCount)
		{
			ViewUtil.AddListContent(_listView, contentProvider.CreateStandardHeader(false), false);
		}

		/// <summary>
		/// Runs on a thread pool thread. For any state object that is not a ShowContent, the cast
		/// yields null and nothing is shown.
		/// </summary>
		private void GetLicenseInfo(object o)
		{
			ShowContent contentProvider = o as ShowContent;
			if (contentProvider != null)
			{
				SortedList licList;
				SortedList oldList;

				// The provider fills both lists. Being SortedLists, they yield their keys in
				// sorted order, so rows appear in key order.
				contentProvider.GetLicenseInfo(out licList, out oldList);

				ShowLicenseInfo(licList, oldList);
			}
		}

		/// <summary>
		/// Builds rows inside a delegate run through SafeBeginInvoke, so the list is changed only
		/// on the control's thread. Rows from hlist come first with an empty version cell, then
		/// rows from list with their version.
		/// </summary>
		private void ShowLicenseInfo(SortedList list, SortedList hlist)
		{
            ListViewItem item;
            MethodInvoker methodInvoker = delegate()
            {
                // A separator is wanted only between the two groups. If hlist is empty, skip
                // starts true and no blank row is written; otherwise one blank row goes before the
                // first entry of list.
                bool skip = hlist.Count == 0;   // make the first blank line

                foreach (string key in hlist.Keys)
                {
                    // The option label is the text before the first colon of the key. A key
                    // "ABC:2" shows as "ABC", and a key with no colon shows whole.
                    string[] keyArray = key.Split(':');
                    string option = keyArray[0];
                    ShowContent.LicenseInfo val = (ShowContent.LicenseInfo)hlist[key];
                    item = _listView.Items.Add(option);
                    item.SubItems.Add(val.Description);
                    item.SubItems.Add("");
                }

                foreach (string key in list.Keys)
                {
                    string[] keyArray = key.Split(':');
                    string option = keyArray[0];
                    ShowContent.LicenseInfo val = (ShowContent.LicenseInfo)list[key];

                    if (!skip)
                    {
                        item = _listView.Items.Add("");
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                        skip = true;    // just make 1 blank line
                    }

                    item = _listView.Items.Add(option);
                    item.SubItems.Add(val.Description);
                    item.SubItems.Add(val.Version);
                }
            };

            ControlsHelper.SafeBeginInvoke(this, methodInvoker);
        }
        #endregion
	}
}
