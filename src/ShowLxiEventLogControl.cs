/*
 * Shows the LXI event log as a ten-column table, one row per record, with each record split on
 * commas into the columns after the row number. Attaching to a parent subscribes to static page,
 * focus, clear and function-selection events and rebuilds the table; detaching or disposing
 * unsubscribes. ShowLxiEventLogView reconciles the existing rows in place, adding or removing only
 * the difference, and widens columns to fit their longest text. Page events scroll the list, and
 * Print sends it to the print service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.Cdf.Api.Input;
using Agilent.Sa.SystemApplication;
using Agilent.SA.Instrument;
using Agilent.SA.InstInterfaces;
using Agilent.SA.WindowsAPI;
using Agilent.SA.BaseInst.ResourceCatalog;
using Agilent.SA.Forms;
using Agilent.SA.Utils;

namespace Agilent.SA.IACUI
{
	public class ShowLxiEventLogControl : UserControl, ISystemView
	{
		private ListViewEx _listView;
		private ColumnHeader _index;
		private ColumnHeader _date;
		private ColumnHeader _time;
		private ColumnHeader _type;
		private ColumnHeader _eventName;
		private ColumnHeader _edge;
		private ColumnHeader _identifier;
		private ColumnHeader _source;
		private ColumnHeader _srcAddress;
		private ColumnHeader _dstAddress;
        /// <summary>
        /// Holds the headers in the same order as the list's columns, so field k of a record maps
        /// to _headerArray[k + 1], the column after "#".
        /// </summary>
        private ColumnHeader[] _headerArray;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        #region ConstructorAndDispose
		public ShowLxiEventLogControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Column widths are indexed in the display order, so a field widens its own column.
			_headerArray = new[] { _index, _date, _time, _type, _eventName, _edge, _source, _identifier, _srcAddress, _dstAddress };

			Focus();
		}

		/// <summary>
		/// Subscribe and Unsubscribe touch the same six handlers. The events on ErrorEvents and
		/// LxiEventLogEvents are reached through their types, so they keep the control reachable
		/// until removed.
		/// </summary>
		private void Subscribe()
		{
			ErrorEvents.PageUp += OnPageUp;
			ErrorEvents.PageDown += OnPageDown;
			GotFocus += OnGotFocus;
			_listView.GotFocus += OnGotFocus;
			LxiEventLogEvents.ClearEventLog += OnClearEventLog;
			LxiEventLogEvents.ActiveFunctionSelected += OnActiveFunctionSelected;
		}
		private void Unsubscribe()
		{
			ErrorEvents.PageUp -= OnPageUp;
			ErrorEvents.PageDown -= OnPageDown;
			GotFocus -= OnGotFocus;
			_listView.GotFocus -= OnGotFocus;
			LxiEventLogEvents.ClearEventLog -= OnClearEventLog;
			LxiEventLogEvents.ActiveFunctionSelected -= OnActiveFunctionSelected;
		}

		/// <summary>
		/// Focus on either the control or its list view announces that the log has focus.
		/// </summary>
		private void OnGotFocus(object sender, EventArgs e)
		{
			LxiEventLogEvents.RaiseLogFocused();
		}

		/// <summary>
		/// Hands focus back to the parent when a function is selected. The handler is attached only
		/// while Parent is set.
		/// </summary>
		private void OnActiveFunctionSelected(object sender, EventArgs e)
		{
			Parent.Focus();
		}

		/// <summary>
		/// Rebuilds from the log service on the control's thread rather than emptying the list, so
		/// the view shows whatever records the log still holds.
		/// </summary>
		private void OnClearEventLog(object sender, System.EventArgs e)
		{
			ControlsHelper.SafeBeginInvoke(this, new MethodInvoker(delegate()
			{
				this.ShowLxiEventLogView();
			}));
		}

		/// <summary>
		/// Takes focus before scrolling, so the log is the active view when paged from the shared
		/// page events.
		/// </summary>
		private void OnPageDown(object sender, System.EventArgs e)
		{
			Focus();
			PageDown();
		}

		private void OnPageUp(object sender, System.EventArgs e)
		{
			Focus();
			PageUp();
		}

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

				// Detaches from the static events so they stop calling into a disposed control.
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
			this._index = new System.Windows.Forms.ColumnHeader();
			this._date = new System.Windows.Forms.ColumnHeader();
			this._time = new System.Windows.Forms.ColumnHeader();
			this._type = new System.Windows.Forms.ColumnHeader();
			this._eventName = new System.Windows.Forms.ColumnHeader();
			this._edge = new System.Windows.Forms.ColumnHeader();
			this._identifier = new System.Windows.Forms.ColumnHeader();
			this._source = new System.Windows.Forms.ColumnHeader();
			this._srcAddress = new System.Windows.Forms.ColumnHeader();
			this._dstAddress = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// _listView
			// 
			this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._index,
            this._date,
            this._time,
            this._type,
            this._eventName,
            this._edge,
            this._source,
            this._identifier,
            this._srcAddress,
            this._dstAddress});
			this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._listView.FitToPage = false;
            this._listView.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._listView.FullRowSelect = true;
			this._listView.GridLines = true;
			this._listView.Header = "";
			this._listView.Location = new System.Drawing.Point(0, 0);
			this._listView.Name = "_listView";
			this._listView.Size = new System.Drawing.Size(384, 352);
			this._listView.TabIndex = 0;
			this._listView.Title = "";
			this._listView.UseCompatibleStateImageBehavior = false;
			this._listView.View = System.Windows.Forms.View.Details;
			// 
			// _index
			// 
			this._index.Text = "#";
			this._index.Width = 30;
			// 
			// _date
			// 
			this._date.Text = "Date";
			this._date.Width = 40;
			// 
			// _time
			// 
			this._time.Text = "Time (GMT)";
            this._time.Width = 100;
			// 
			// _type
			// 
			this._type.Text = "Type";
			this._type.Width = 40;
			// 
			// _eventName
			// 
			this._eventName.Text = "Name";
			this._eventName.Width = 40;
			// 
			// _edge
			// 
			this._edge.Text = "Edge";
            this._edge.Width = 50;
			// 
			// _identifier
			// 
			this._identifier.Text = "Iden";
			this._identifier.Width = 50;
			// 
			// _source
			// 
			this._source.Text = "Source Event";
            this._source.Width = 120;
			// 
			// _srcAddress
			// 
			this._srcAddress.Text = "Src. Addr.";
			this._srcAddress.Width = 100;
			// 
			// _dstAddress
			// 
			this._dstAddress.Text = "Dst. Addr.";
			this._dstAddress.Width = 100;
			// 
			// ShowLxiEventLogControl
			// 
			this.Controls.Add(this._listView);
			this.Name = "ShowLxiEventLogControl";
			this.Size = new System.Drawing.Size(384, 352);
			this.ResumeLayout(false);
		}
		#endregion

		#region Show Page
		protected override void OnParentChanged(System.EventArgs e)
		{
			base.OnParentChanged(e);

			if (this.Parent != null)
			{
				// A move from one parent straight to another keeps one subscription.
				Unsubscribe();
				Subscribe();
				// Rebuilt on every attach so the rows match the log at that moment.
				ShowLxiEventLogView();
			}
			else
			{
				Unsubscribe();
			}
		}

		private void ShowLxiEventLogView()
		{
			ListViewItem item;
			// The records come from the instrument's LXI event log; without that service the loop
			// below only removes rows, so the view ends up empty.
			string[] logRecArray = InstrumentServiceProvider.GetService<ILxiEventLog>()?.GetRecords() ?? new string[0];

			// The # column gets 10 pixels per digit of the record count. 120 records give 3
			// digits, or 30 pixels, which equals the designer width, so nothing changes; 1000
			// records widen it to 40. Widths only grow.
			if ((logRecArray.Length.ToString().Length) * 10 > _index.Width)
			{
				_index.Width = (logRecArray.Length.ToString().Length) * 10;
			}

            // The row count before any change, together with the record count, bounds the loop.
            // The loop therefore runs as many times as the larger of the two.
            int itemCount = _listView.Items.Count;

			// Worked case: 5 rows shown and 3 records. Indices 0 to 2 renumber and refill the
			// existing rows. Index 3 renumbers row 3, then removes it, leaving 4 rows. Index 4
			// finds no row and no record, so item is null and row 3 is removed again, leaving 3.
			for (int index = 0; index < itemCount || index < logRecArray.Length; ++index)
			{
				// Rows are numbered from 1.
				int i = index + 1;
                if (index < _listView.Items.Count)
                {
                    // let's just change the current text rather than remove the item cause that will de-select the row which messes up autoscroll
					item = _listView.Items[index];
					item.Text = i.ToString();
				}
				else if (index < logRecArray.Length)
				{
					item = _listView.Items.Add(i.ToString());
				}
				else
				{
					item = null;
				}

                if (index < logRecArray.Length && item != null)
                {
                    string str = (string)logRecArray.GetValue(index);
                    // Field subI goes into sub-item subI + 1, since sub-item 0 holds the row
                    // number.
                    string[] substringArray = str.Split(new Char[] { ',' });
                    for (int subI = 0; subI < substringArray.Length; subI++)
                    {
                        string s = substringArray[subI];

                        // Existing cells are overwritten only when the text differs. Missing cells
                        // are appended in field order.
                        if (subI + 1 < item.SubItems.Count)
                        {
                            // let's just change the current text rather than remove the item cause that will de-select the row which messes up autoscroll
                            if (item.SubItems[subI + 1].Text != s)
                            {
                                item.SubItems[subI + 1].Text = s;
                            }
                        }
                        else
                        {
                            item.SubItems.Add(s);
                        }

                        // Each column widens to 10 pixels per character of the longest field seen.
                        // For example, a 6-character field in the 50-pixel Edge column (field 4)
                        // sets it to 60.
                        if (s.Length * 10 > _headerArray[subI + 1].Width)
                        {
                            _headerArray[subI + 1].Width = s.Length * 10;
                        }
                    }
                }
                else
                {
                    // done with adding/updating error log events, now just remove any error events we've previously displayed when they are problably old
                    _listView.Items.RemoveAt(logRecArray.Length);
                }

			}
		}

		#endregion


		#region System View Interface

		public void PageDown()
		{
			// Scrolls the list one page down through the Win32 vertical-scroll message. PageUp
			// does the same upward.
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
				_listView.Title = "LXI Event Log";
				ISystemApplication sysApp = InstrumentServiceProvider.GetService<ISystemApplication>();
				if (sysApp != null)
				{
					string profile = sysApp.ProcessConfigDisplayName;
					if (!String.IsNullOrEmpty(profile))
					{
						profile = ", " + profile;
					}
					// The header is the vendor, the model, the serial number only when
					// UsesSerialNumber is set, the firmware level, today's short date and the
					// profile when not empty.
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

	}
}
