/**********************************************************************
This is the Show Errors control used for displaying the instrument's error queue on the Show Errors view.
The error menu (ErrorsPanelInfo) drives it through ErrorEvents: History and Status choose the list, Refresh
re-reads it, Clear Error Queue empties the queue, and Previous/Next Page scroll it.
**********************************************************************/

using System;
using System.Globalization;
using System.Windows.Forms;

using Agilent.SA.AppCommon;
using Agilent.SA.Forms;
using Agilent.SA.InstInterfaces;
using Agilent.SA.WindowsAPI;

namespace Agilent.SA.IACUI
{
	/// <summary>
	/// Lists the error history (number, message, time) or the status conditions, and follows the
	/// error menu's events only while it has a parent.
	/// </summary>
	public class ShowErrorsControl : UserControl, ISystemView
	{
		protected ListViewEx _listView;
		protected ColumnHeader columnHeader1;
		protected ColumnHeader columnHeader2;
		protected ColumnHeader columnHeader3;

		/// <summary>
		/// True while the status conditions are listed, false for the error history.
		/// </summary>
		private bool _showStatus;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region ConstructorAndDispose
		public ShowErrorsControl()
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
				// The static events must not keep a disposed control.
				Unsubscribe();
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
			this._listView.FullRowSelect = true;
			this._listView.GridLines = true;
			this._listView.Header = "";
			this._listView.Location = new System.Drawing.Point(0, 0);
			this._listView.Name = "_listView";
			this._listView.Size = new System.Drawing.Size(784, 544);
			this._listView.TabIndex = 1;
			this._listView.Title = "";
			this._listView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Number";
			this.columnHeader1.Width = 90;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Message";
			this.columnHeader2.Width = 500;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Time";
			this.columnHeader3.Width = 190;
			// 
			// ShowErrorsControl
			// 
			this.Controls.Add(this._listView);
			this.Name = "ShowErrorsControl";
			this.Size = new System.Drawing.Size(784, 544);
			this.ResumeLayout(false);
		}
		#endregion

		#region System View Interface
		public void PageDown()
		{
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

		protected override void OnParentChanged(System.EventArgs e)
		{
			base.OnParentChanged(e);

			if (this.Parent != null)
			{
				Subscribe();
				ShowErrors();
			}
			else
			{
				Unsubscribe();
			}
		}

		/// <summary>
		/// Reads again once the error menu that opened this view is the current panel, so that
		/// its Status key gets the count.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			ControlsHelper.SafeBeginInvoke(this, ShowErrors);
		}

		private void Subscribe()
		{
			// Removed first so that a second parent change does not subscribe twice.
			Unsubscribe();
			ErrorEvents.PageUp += OnPageUp;
			ErrorEvents.PageDown += OnPageDown;
			ErrorEvents.RefreshShowErrorsPage += OnRefresh;
			ErrorEvents.ClearErrors += OnClearErrors;
			ErrorEvents.HistoryList += OnHistoryList;
			ErrorEvents.StatusList += OnStatusList;
		}

		private void Unsubscribe()
		{
			ErrorEvents.PageUp -= OnPageUp;
			ErrorEvents.PageDown -= OnPageDown;
			ErrorEvents.RefreshShowErrorsPage -= OnRefresh;
			ErrorEvents.ClearErrors -= OnClearErrors;
			ErrorEvents.HistoryList -= OnHistoryList;
			ErrorEvents.StatusList -= OnStatusList;
		}

		private void OnPageUp(object sender, EventArgs e)
		{
			ControlsHelper.SafeBeginInvoke(this, PageUp);
		}

		private void OnPageDown(object sender, EventArgs e)
		{
			ControlsHelper.SafeBeginInvoke(this, PageDown);
		}

		private void OnRefresh(object sender, EventArgs e)
		{
			ControlsHelper.SafeBeginInvoke(this, ShowErrors);
		}

		private void OnClearErrors(object sender, EventArgs e)
		{
			IMessageService messages = InstrumentServiceProvider.GetService<IMessageService>();
			if (messages != null)
			{
				messages.ClearErrorQueue();
			}
			ControlsHelper.SafeBeginInvoke(this, ShowErrors);
		}

		private void OnHistoryList(object sender, EventArgs e)
		{
			_showStatus = false;
			ControlsHelper.SafeBeginInvoke(this, ShowErrors);
		}

		private void OnStatusList(object sender, EventArgs e)
		{
			_showStatus = true;
			ControlsHelper.SafeBeginInvoke(this, ShowErrors);
		}

		/// <summary>
		/// Re-reads the chosen list from the message service, newest error first, and shows the
		/// number of status conditions on the error menu's Status key.
		/// </summary>
		private void ShowErrors()
		{
			_listView.BeginUpdate();
			_listView.Items.Clear();
			IMessageService messages = InstrumentServiceProvider.GetService<IMessageService>();
			int statusCount = 0;
			if (messages != null)
			{
				object[] conditions;
				messages.GetStatusLineItems(out conditions);
				statusCount = conditions.Length;
				if (_showStatus)
				{
					foreach (MessageOrStatusItem condition in conditions)
					{
						ViewUtil.AddLine(_listView, "", new[] { condition.Message, condition.Time.ToString("G", CultureInfo.CurrentCulture) }, 2);
					}
				}
				else
				{
					MessageOrStatusItem[] history = messages.GetErrorHistory();
					for (int i = history.Length - 1; i >= 0; i--)
					{
						ViewUtil.AddLine(_listView, history[i].Number.ToString(CultureInfo.InvariantCulture),
							new[] { history[i].Message, history[i].Time.ToString("G", CultureInfo.CurrentCulture) }, 2);
					}
				}
			}
			_listView.EndUpdate();

			IACMainForm mainForm = InstrumentServiceProvider.GetService<IContainerForm>() as IACMainForm;
			ErrorsPanelInfo errorsPanel = mainForm != null ? mainForm.ActivePanelContainer.CurrentContextInfo as ErrorsPanelInfo : null;
			if (errorsPanel != null)
			{
				errorsPanel.StatusItemCount = statusCount;
			}
		}

		#endregion
	}
}
