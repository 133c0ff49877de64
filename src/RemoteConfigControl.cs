/**********************************************************************
This is the remote analyzer list shown while the Select Analyzer panel is up.
Each row is one analyzer the remote-connection manager keeps: its address,
whether it is selected and what the last Verify found. The highlighted row
is the one the panel's keys act on.
**********************************************************************/

using System;
using System.Windows.Forms;

using Agilent.SA.Forms;
using Agilent.SA.InstInterfaces;
using Agilent.SA.WindowsAPI;

namespace Agilent.SA.IACUI
{
	/// <summary>
	/// Lists the remote-connection manager's analyzers and follows its changes; highlighting a row
	/// tells the manager which entry the keys act on.
	/// </summary>
	public class RemoteConfigControl : UserControl, ISystemView
	{
		protected ListViewEx _listView;
		protected ColumnHeader columnHeader1;
		protected ColumnHeader columnHeader2;
		protected ColumnHeader columnHeader3;

		private IRemoteConnectionInfoManager _manager;

		#region ConstructorAndDispose
		public RemoteConfigControl()
		{
			InitializeComponent();
			// The manager is fetched only once. If it is null, the list stays empty and
			// highlighting a row tells no one.
			_manager = InstrumentServiceProvider.GetService<IRemoteConnectionInfoManager>();
			if (_manager != null)
			{
				// This subscription is undone in Dispose. Otherwise the manager keeps a reference
				// to the control and keeps posting rebuilds to it after it is gone.
				_manager.RemoteConnectionsChanged += OnRemoteConnectionsChanged;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && _manager != null)
			{
				_manager.RemoteConnectionsChanged -= OnRemoteConnectionsChanged;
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
			this._listView.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._listView.FullRowSelect = true;
			this._listView.GridLines = true;
			this._listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this._listView.HideSelection = false;
			this._listView.MultiSelect = false;
			this._listView.Location = new System.Drawing.Point(0, 0);
			this._listView.Name = "_listView";
			this._listView.Size = new System.Drawing.Size(784, 544);
			this._listView.TabIndex = 1;
			this._listView.View = System.Windows.Forms.View.Details;
			this._listView.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Analyzer";
			this.columnHeader1.Width = 330;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Selected";
			this.columnHeader2.Width = 150;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Status";
			this.columnHeader3.Width = 300;
			// 
			// RemoteConfigControl
			// 
			this.Controls.Add(this._listView);
			this.Name = "RemoteConfigControl";
			this.Size = new System.Drawing.Size(784, 544);
			this.ResumeLayout(false);
		}
		#endregion

		#region System View Interface
		public void PageDown()
		{
			// The ListView auto scrolls
			WinUser32.SendMessageA(_listView.Handle, WinUser32.WM_VSCROLL, (IntPtr)WinUser32.SB_PAGEDOWN, IntPtr.Zero);
			_listView.Refresh();
		}

		public void PageUp()
		{
			WinUser32.SendMessageA(_listView.Handle, WinUser32.WM_VSCROLL, (IntPtr)WinUser32.SB_PAGEUP, IntPtr.Zero);
			_listView.Refresh();
		}
		#endregion

		#region Show Page

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			// The list is filled each time the control is attached. Detaching (Parent null) leaves
			// the old rows in place.
			if (this.Parent != null)
			{
				ShowList();
			}
		}

		/// <summary>
		/// The manager may report a change from any thread, so the list is rebuilt on the UI thread.
		/// </summary>
		private void OnRemoteConnectionsChanged(object sender, EventArgs e)
		{
			ControlsHelper.SafeBeginInvoke(this, ShowList);
		}

		private void ShowList()
		{
			// The list is rebuilt from scratch in manager order, so a row's index is the manager's
			// index, and HighlightedIndex maps to it directly.
			_listView.Items.Clear();
			if (_manager == null)
			{
				return;
			}
			foreach (RemoteConnectionInfo info in _manager.RemoteConnections)
			{
				ListViewItem item = _listView.Items.Add(info.IpAddress);
				item.SubItems.Add(info.Selected ? "Selected" : "");
				// Reachable is null until a Verify has run, and then the status cell is blank.
				item.SubItems.Add(info.Reachable == null ? "" : (info.Reachable.Value ? "Reachable" : "Not reachable"));
			}
			int highlighted = _manager.HighlightedIndex;
			// A negative or too-large highlight, e.g. -1 for none, selects no row.
			if (highlighted >= 0 && highlighted < _listView.Items.Count)
			{
				_listView.Items[highlighted].Selected = true;
			}
		}

		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			// An empty selection, e.g. while the list is being cleared, leaves the manager's
			// highlight as it was.
			if (_manager != null && _listView.SelectedIndices.Count > 0)
			{
				_manager.HighlightedIndex = _listView.SelectedIndices[0];
			}
		}

		#endregion
	}
}
