/*
 * Shows instrument and LXI details as a two-column Item/Data list, and prints that list on
 * request. Each time the control gains a parent, ShowLxiView fills the list from a ShowContent
 * provider and caches the MAC address data cell. The provider later calls UpdateMacAddressText,
 * which writes into that cached cell on the control's thread. Static code-section timers measure
 * construction and list building; every instance shares them, and one trace switch gates them.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using Agilent.Cdf.Api.Input;
using Agilent.Sa.SystemApplication;
using System.Windows.Forms;
using Agilent.SA.BaseInst.ResourceCatalog;
using Agilent.SA.FPControlWindow;
using Agilent.SA.Forms;
using Agilent.SA.Instrument;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Agilent.SA.WindowsAPI;

namespace Agilent.SA.IACUI
{
	public class ShowLxi : UserControl, ISystemView
	{
		/// <summary>
		/// Fills the whole control and holds every row. Column 0 is the item label and column 1 its
		/// value.
		/// </summary>
		private ListViewEx _listView;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;

		/// <summary>
		/// Disposed with the control when set. StartPtpUpdate and StopPtpUpdate do nothing with it
		/// while it is null.
		/// </summary>
		private LxiPtpTimeControl _ptpTime;

		/// <summary>
		/// Set by ShowLxiView and read by UpdateMacAddressText, which writes the MAC text into
		/// _rawMac on the control's thread.
		/// </summary>
		private ListViewItem _rawMacRow;
		private ListViewItem.ListViewSubItem _rawMac;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private DateTime _lastPrintTime = DateTime.Now;

		#region ConstructorAndDispose
		public ShowLxi()
		{
			// The timers are static, so only the first instance creates them. Later instances
			// restart the same ones.
			if (_constructorTimer == null)
			{
				_constructorTimer = new CodeTimer.CodeSectionTimer("ShowLxiControl.ShowLxiControl()", _debug);
				_loadMacAddressTimer = new CodeTimer.CodeSectionTimer("ShowLxiControl.LoadMacAddress()", _debug);
				_showLxiViewTimer = new CodeTimer.CodeSectionTimer("ShowLxiControl.ShowLxiView()", _debug);
			}
			_constructorTimer.Start();

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_constructorTimer.Mark("InitializeComponent() complete");

			_ptpTime = null;

			_constructorTimer.Stop();
		}

		/// <summary>
		/// One switch shared by every instance. It gates this class's trace lines, is handed to
		/// each timer, and is exposed through DebugSwitch.
		/// </summary>
		protected static System.Diagnostics.TraceSwitch _debug =
			new Agilent.SA.Utils.DiagTraceSwitch("ShowLxiControl", "Control debug output from ShowLxiControl instances");

		protected static CodeTimer.CodeSectionTimer _constructorTimer = null;
		protected static CodeTimer.CodeSectionTimer _loadMacAddressTimer = null;
		protected static CodeTimer.CodeSectionTimer _showLxiViewTimer = null;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if(components != null)
				{
					components.Dispose();
				}
				if (_ptpTime != null)
				{
					_ptpTime.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion


		public static TraceSwitch DebugSwitch
		{
			get { return _debug; }
		}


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
			this.SuspendLayout();
			// 
			// _listView
			// 
			this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._listView.FitToPage = false;
			this._listView.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._listView.GridLines = true;
			this._listView.Header = "";
			this._listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this._listView.Location = new System.Drawing.Point(0, 0);
			this._listView.Name = "_listView";
			this._listView.Size = new System.Drawing.Size(384, 352);
			this._listView.TabIndex = 0;
			this._listView.Title = "";
			this._listView.UseCompatibleStateImageBehavior = false;
			this._listView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Item";
			this.columnHeader1.Width = 200;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Data";
			this.columnHeader2.Width = 400;
			// 
			// ShowLxi
			// 
			this.Controls.Add(this._listView);
			this.Name = "ShowLxi";
			this.Size = new System.Drawing.Size(384, 352);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Builds the list each time the control is placed into a parent. Removal from a parent
		/// (Parent null) leaves the rows as they are.
		/// </summary>
		protected override void OnParentChanged(System.EventArgs e)
		{
			base.OnParentChanged(e);

			if (this.Parent != null)
			{
				ShowLxiView();
			}
		}

		/// <summary>
		/// Stop the LXI PTP update
		/// </summary>
		public void StopPtpUpdate()
		{
			// IsUpdating is checked first, so Stop is called only on a running update.
			if (_ptpTime != null)
			{
				if (_ptpTime.IsUpdating)
				{
					_ptpTime.Stop();
				}
			}
		}

		/// <summary>
		/// Start the LXI PTP update
		/// </summary>
		public void StartPtpUpdate()
		{
			// When the PTP control is missing or already running, only a trace line is written,
			// and only if the switch's info level is on.
			if (_ptpTime != null)
			{
				if (!_ptpTime.IsUpdating)
				{
					_ptpTime.Start();
				}
				else
				{
					if (_debug.TraceInfo) Trace.WriteLine("StartPtpUpdate() update timer already started", _debug.DisplayName);
				}
			}
			else
			{
				if (_debug.TraceInfo)
				{
					Trace.WriteLine("StartPtpUpdate() _ptpTime is null, cannot start update timer", _debug.DisplayName);
				}
			}

		}


		#region Show Page

		private void ShowLxiView()
		{
			// BeginUpdate and EndUpdate bracket the whole rebuild, so the list repaints once,
			// after the MAC cell is cached.
			_listView.BeginUpdate();

			_showLxiViewTimer.Start();

			ShowContent contentProvider = new ShowContent();
			// The standard header rows go in first, then the LXI rows. The LXI header receives
			// UpdateMacAddressText as the callback that supplies the MAC address value.
			ViewUtil.AddListContent(_listView, contentProvider.CreateStandardHeader(false), true);
			ViewUtil.AddListContent(_listView, contentProvider.CreateLxiHeader(UpdateMacAddressText), false);

			// Store row and column in member variables so we don't have to find them
			// again each time the MAC address text changes.
			_rawMacRow = _listView.FindItemWithText(SystemContent.MacAddress);
			// SubItems[1] is the Data column of that row.
			_rawMac = _rawMacRow.SubItems[1];

			_showLxiViewTimer.Stop();

			_listView.EndUpdate();
		}

		/// <summary>
		/// Marshals through SafeBeginInvoke so the cell is written on the thread that owns the
		/// control, whichever thread calls back. Refresh then repaints at once.
		/// </summary>
		private void UpdateMacAddressText(string macAddress)
		{
			ControlsHelper.SafeBeginInvoke(this, new MethodInvoker(delegate()
			                                     	{
			                                     		_rawMac.Text = macAddress;
			                                     		Refresh();
			                                     	}));
		}

		#endregion


		#region System View Interface

		public void PageDown()
		{
			// Sends the Win32 vertical-scroll message with SB_PAGEDOWN to the list's native
			// handle, scrolling one page as a scrollbar track click would. PageUp does the same
			// upward.
			WinUser32.SendMessageA(_listView.Handle, WinUser32.WM_VSCROLL, (IntPtr) WinUser32.SB_PAGEDOWN, IntPtr.Zero);
		}

		public void PageUp()
		{
			WinUser32.SendMessageA(_listView.Handle, WinUser32.WM_VSCROLL, (IntPtr) WinUser32.SB_PAGEUP, IntPtr.Zero);
		}

		public void Print()
		{
			if (_listView != null)
			{
				// Title and Header are set just before printing. FitToPage is switched on, and
				// Prepare builds the print document from the current rows.
				_listView.Title = "Instrument LXI Information";
				ISystemApplication sysApp = InstrumentServiceProvider.GetService<ISystemApplication>();
				if (sysApp != null)
				{
					string profile = sysApp.ProcessConfigDisplayName;
					if (!String.IsNullOrEmpty(profile))
					{
						profile = ", " + profile;
					}
					// The header is the vendor, the model, the serial number (only when
					// UsesSerialNumber is set), the firmware level, today's short date and the
					// profile when not empty. For example, an empty profile and no serial give
					// four comma-separated parts.
					string serialnumber = sysApp.UsesSerialNumber ? ", " + sysApp.SerialNumber : String.Empty;
					_listView.Header = "Agilent Technologies, " + sysApp.Model + serialnumber + ", "
									   + sysApp.FirmwareLevel + ", " + DateTime.Now.ToShortDateString() + profile;
				}
				_listView.FitToPage = true;
				_listView.Prepare();
				// Each missing service skips its step: no header without the system application,
				// and no printing without the print service.
				IPrintService printService = InstrumentServiceProvider.GetService<IPrintService>();
				if (printService != null)
				{
					printService.PrintDocument(_listView.PrintDoc);
				}
			}
		}

		#endregion
	}
}
