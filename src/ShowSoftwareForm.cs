/*
 * Lists software assemblies with their versions in a two-column table and prints that table
 * through the print service. The table is filled from ShowContent each time the control is given a
 * parent. Rows whose name begins with one of a fixed set of prefixes get a light gray background;
 * all others are white.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.Sa.SystemApplication;
using Agilent.SA.Forms;
using Agilent.SA.Instrument;
using Agilent.SA.InstInterfaces;
using Agilent.SA.WindowsAPI;

namespace Agilent.SA.IACUI
{
	public class ShowSoftwareForm : UserControl, ISystemView
	{
		private ListViewEx _listView;
		private ColumnHeader _colAssemblyName;
		private ColumnHeader _colVersion;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region ConstructorAndDispose
		public ShowSoftwareForm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

        /// <summary>
        /// Exposes the list view to callers that read or change its rows directly.
        /// </summary>
        public ListView ContentTable
        {
            get { return _listView; }
        }


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._listView = new Agilent.SA.Forms.ListViewEx();
			this._colAssemblyName = new System.Windows.Forms.ColumnHeader();
			this._colVersion = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// _listView
			// 
			this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colAssemblyName,
            this._colVersion});
			this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._listView.FitToPage = false;
			this._listView.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._listView.FullRowSelect = true;
			this._listView.GridLines = true;
			this._listView.Header = "";
			this._listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this._listView.Location = new System.Drawing.Point(0, 320);
			this._listView.Name = "m_listView";
			this._listView.Size = new System.Drawing.Size(784, 224);
			this._listView.TabIndex = 1;
			this._listView.Title = "";
			this._listView.View = System.Windows.Forms.View.Details;
			// 
			// colAssemblyName
			// 
			this._colAssemblyName.Text = "Software Assembly Name";
			this._colAssemblyName.Width = 300;
			// 
			// _colVersion
			// 
			this._colVersion.Text = "Version";
			this._colVersion.Width = 200;
			// 
			// ShowSoftwareForm
			// 
			this.Controls.Add(this._listView);
			this.Name = "ShowSoftwareForm";
			this.Size = new System.Drawing.Size(784, 544);
			this.ResumeLayout(false);
		}
		#endregion

		#region System View Interface
		public void PageDown()
		{
			// Scrolls the list one page down through the Win32 vertical-scroll message. PageUp
			// mirrors it upward.
			WinUser32.SendMessageA(_listView.Handle, WinUser32.WM_VSCROLL, (IntPtr)WinUser32.SB_PAGEDOWN, IntPtr.Zero);
		}
	
		public void PageUp()
		{
			WinUser32.SendMessageA(_listView.Handle, WinUser32.WM_VSCROLL, (IntPtr)WinUser32.SB_PAGEUP, IntPtr.Zero);
		}

		public void Print()
		{
			if (_listView != null)
			{
				// Sets the title and, when the system application service exists, a header. The
				// list's print document then goes to the print service if one is registered.
				_listView.Title = "Instrument Software List";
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

			// Rebuilt on every attach. Removal from a parent leaves the rows in place.
			if (this.Parent != null)
			{
				ShowSoftware();
			}
		}

		private void ShowSoftware()
		{
			// Cleared first, so a repeated attach replaces the rows rather than appending to them.
			this._listView.Items.Clear();

			ShowContent contentProvider = new ShowContent();
			ShowContent.ContentData data = contentProvider.GetSoftwareInfo();

			this._listView.BeginUpdate();
			foreach (ShowContent.RowData r in data)
			{
				// Each row carries the name in the first column and the version as its single
				// sub-item.
				ListViewItem item = this._listView.Items.Add(r.Column1);
				item.SubItems.Add(r.Column2);
				// String.StartsWith(string) compares case-sensitively under the current culture,
				// so "FPGA x" is gray while "fpga x" is white.
				if ( r.Column1.StartsWith("Agilent.SAPhysics")
					|| r.Column1.StartsWith("Agilent.Physics")
					|| r.Column1.StartsWith("Keysight.Ccl")
					|| r.Column1.StartsWith("Agilent.SA.xSA")
					|| r.Column1.StartsWith("Agilent.SA.GPSAMeasurement")
					|| r.Column1.StartsWith("FPGA "))
				{
					item.BackColor = Color.LightGray;
				}
				else
				{
					// White is set explicitly, so every row's color is decided here.
					item.BackColor = Color.White;
				}
			}
			this._listView.EndUpdate();
		}
		#endregion
	}
}
