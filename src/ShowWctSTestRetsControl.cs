using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Agilent.Sa.SystemApplication;
using Agilent.SA.InstConfInterfaces;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.WindowsAPI;
using Keysight.Ccl.Api.UI;

namespace Agilent.SA.IACUI
{
	/// <summary>
	/// Shows the self test results of a test module.
	/// </summary>
	public class ShowWctSTestRetsControl : Agilent.SA.IACUI.ShowContentControl, ISystemView
	{
		#region Private Field
        private ColumnHeader _date;
        private ColumnHeader _time;
        private ColumnHeader _name;
        private ColumnHeader _measValue;
        private ColumnHeader _validRange;
        private ColumnHeader _result;
	    private ColumnHeader[] _headerArray;
        /// <summary>
        /// Offset between loop position and list item: item index = lineCount - 3, so the first
        /// three passes have no item to fill.
        /// </summary>
        private int SELFT_TEST_FILE_HEADER_LINES = 3;
        /// <summary>
        /// Texts put into the first two cells of the column-label row.
        /// </summary>
        private string[] SELF_TEST_DATE_TIME_NAME = { "Date", "Time(GMT)" };

        private string _testName;
        /// <summary>
        /// Date and time taken from the last "Test Begins at:" line, copied into the first two
        /// cells of each later result row.
        /// </summary>
        private string[] _timeInfo = new string[2];

        /// <summary>
        /// A row has six cells: two for date and time, then the four comma-separated fields of a
        /// file line.
        /// </summary>
        private const int SELF_TEST_RESULTS_COLUMNS = 6;
        private const int SELF_TEST_RESULTS_FILE_COLUMNS = 4;
        #endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// The test name picks which module's results are fetched and is shown as the header title.
        /// </summary>
        public ShowWctSTestRetsControl(string testName)
        {
            this.InitializeComponent();

            // although we can set the header text using the designer (.Columns.AddRange in InitializeComponent method), in Win 7 it's hard to do the translation for strings
            _headerArray = new ColumnHeader[]{_date, _time, _name, _measValue, _validRange, _result};
 
            _testName = testName;
        }

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Columns start with empty text and width 1; ShowWctSTestRetsView widens them as it fills
        /// cells.
        /// </summary>
        private void InitializeComponent()
        {
            _date = new ColumnHeader();
            _time = new ColumnHeader();
            _name = new ColumnHeader();
            _measValue = new ColumnHeader();
            _validRange = new ColumnHeader();
            _result = new ColumnHeader();

            this.SuspendLayout();

            this._richTextBox.Name = "_richTextBox";
            
            // we can set the header text, but it's hard for translation.
            this._listView.Columns.Clear();
            _listView.Columns.AddRange(new ColumnHeader[]{
                                                            _date,
                                                            _time,
                                                            _name,
                                                            _measValue,
                                                            _validRange,
                                                            _result});
            
            this._listView.Name = "_listView";

            _date.Text = string.Empty;
            _date.Width = 1;
            _time.Text = string.Empty;
            _time.Width = 1;
            _name.Text = string.Empty;
            _name.Width = 1;
            _measValue.Text = string.Empty;
            _measValue.Width = 1;
            _validRange.Text = string.Empty;
            _validRange.Width = 1;
            _result.Text = string.Empty;
            _result.Width = 1;

            this.Name = "ShowWctSTestRetsControl";

            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// The view is rebuilt each time the control is given a parent; removing it from its parent
        /// rebuilds nothing.
        /// </summary>
        protected override void  OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (this.Parent != null)
            {
                ShowWctSTestRetsView();
            }
            
        }

        /// <summary>
        /// Show the self test results
        /// for Source / RFIO / FEC
        /// </summary>
        private void ShowWctSTestRetsView()
        {
            ShowContent.ContentData content = new ShowContent().CreateStandardHeader(true);
            string contents = GetSelfTestResults();
            // Splitting on both '\r' and '\n' with RemoveEmptyEntries drops blank lines, so a CRLF
            // ending yields no empty entries.
            string[] lines = contents.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // The first non-empty line must be the overall result; the loop below reads data from
            // lines[1] onward.
            string overallTestResult = lines[0];
            content.Add(new string[] { "Overall Pass/Fail", overallTestResult });
            
            ShowBasicHeader(_testName, content);

            var items = this._listView.Items;
            var itemsCount = items.Count;
            var testModuleName = string.Empty;
            // the updated open test will return a file without header
            // thus, the self test results column will be 4\
            // just combine "Date", "Time" with "MeasValue" (overwrite the content in first line)
            for (int lineCount = 0; (lineCount < itemsCount + SELFT_TEST_FILE_HEADER_LINES) || (lineCount < lines.Length-1); lineCount++)
            {
                // item index
                var itemsIndex = lineCount - SELFT_TEST_FILE_HEADER_LINES;

                // Trace with 8 lines (overall plus 7) and 2 existing items: the loop runs for
                // lineCount 0 to 6. Passes 3 and 4 reuse items 0 and 1, and passes 5 and 6 add
                // items 2 and 3. Line lines[lineCount + 1] is parsed, so lines[1] to lines[3] find
                // no item.
                ListViewItem curItem = null;
                if ((itemsIndex < items.Count) && (itemsIndex >= 0))
                {
                    curItem = items[itemsIndex];
                }
                else if ((itemsIndex < lines.Length-1) && (itemsIndex >= 0))
                {
                    curItem = items.Add(string.Empty);
                }
                else
                {
                    // for over items nothing is needed
                }

                // True while a line lines[lineCount + 1] remains; the else branch runs only when
                // old items outnumber the new lines.
                if (lineCount < lines.Length - 1)
                {
                    //lines[0] is overall test result
                    var str = lines[lineCount + 1]; 
                    // Separator lines are skipped, but an item reached by this pass stays in the
                    // list.
                    if (!(str.Contains("===") || str.Contains("--")))
                    {
                        if (str.Contains("Test Begins at:"))
                        {
                            //Self Test Begins at: 26/04/2018 10:09:00 PM
                            this._timeInfo[0] = Regex.Match(str, @"(?<date>(\ |\d)\d/\d{1,2}/\d{4})").Groups["date"].Value;
                            if (string.IsNullOrEmpty(_timeInfo[0]))
                            {
                                AssertUtil.DebugAssert("ShowWctSTestRetsView()", false, str + " should include the date info.");
                            }
                            // Matches h:mm:ss or hh:mm:ss followed by a space and AM/PM in either
                            // case, as in "10:09:00 PM".
                            this._timeInfo[1] = Regex.Match(str, @"(?<time>(\ |\d)\d:\d{2}:\d{2}\ (A|P|a|p)(m|M))").Groups["time"].Value;
                            if (string.IsNullOrEmpty(_timeInfo[1]))
                            {
                                AssertUtil.DebugAssert("ShowWctSTestRetsView()", false, str + " should include the time info.");
                            }
                        }
                        else if (str.Contains("Test for "))
                        {
                            //Test for Source:
                            testModuleName = Regex.Match(str, @"(?<=Test\ for\ )(?<testname>[a-zA-Z0-9]*):").Groups["testname"].Value;
                            if (curItem != null)
                            {
                                if (0 < curItem.SubItems.Count)
                                {
                                    if (curItem.SubItems[0].Text != testModuleName)
                                    {
                                        curItem.SubItems[0].Text = testModuleName;
                                    }
                                }
                                else
                                {
                                    curItem.SubItems.Add(testModuleName);
                                }

                                // Width grows only: "Source" has 6 characters, giving 60, which
                                // replaces any smaller width.
                                if (testModuleName.Length * 10 > this._headerArray[0].Width)
                                {
                                    this._headerArray[0].Width = testModuleName.Length * 10;
                                }
                            }
                        }
                        else if (str.Contains("MeasValue") && str.Contains("ValidRange") && str.Contains("Result"))
                        {
                            // The column-label line must split into exactly four comma fields.
                            // Cells 0 and 1 get "Date" and "Time(GMT)", and cells 2 to 5 get
                            // fields 0 to 3.
                            string[] STestResults = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            if ( STestResults.Length == SELF_TEST_RESULTS_FILE_COLUMNS && curItem != null )
                            {
                                for (int i_Cell = 0; i_Cell < SELF_TEST_RESULTS_COLUMNS; i_Cell++)
                                {
                                    //system test row content
                                    //subitem 0 is module name
                                    // Each row content fills into the same cell in Self Test Results
                                    string cell_content = string.Empty;
                                    int SELF_TEST_DTIME_COL = 2;
                                    if (i_Cell < SELF_TEST_DTIME_COL)
                                    {
                                        cell_content = this.SELF_TEST_DATE_TIME_NAME[i_Cell].Trim();
                                    }
                                    else
                                    {
                                        cell_content = STestResults[i_Cell - SELF_TEST_DTIME_COL].Trim();
                                    }

                                    // Existing subitems are overwritten only when their text
                                    // differs; missing ones are appended, so a reused item grows
                                    // to six cells.
                                    if (i_Cell < curItem.SubItems.Count)
                                    {
                                        if (curItem.SubItems[i_Cell].Text != cell_content)
                                        {
                                            curItem.SubItems[i_Cell].Text = cell_content;
                                        }
                                    }
                                    else
                                    {
                                        curItem.SubItems.Add(cell_content);
                                    }
                                    if (cell_content.Length * 10 > this._headerArray[i_Cell].Width)
                                    {
                                        this._headerArray[i_Cell].Width = cell_content.Length * 10;
                                    }
                                }
                            }
                            else
                            {
                                // A malformed line is skipped and the current item is left
                                // unchanged.
                                AssertUtil.DebugAssert("ShowWctSTestRetsView()", false, str + " content format is not correct.");
                                continue;
                            }
                        }
                        else if (str.Contains("Pass") || str.Contains("Fail"))
                        {
                            // Checked after the column-label case, so a line holding those labels
                            // is never treated as a result row here.
                            string[] STestResults = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            if (STestResults.Length == SELF_TEST_RESULTS_FILE_COLUMNS && curItem != null)
                            {
                                for (int i_Cell = 0; i_Cell < SELF_TEST_RESULTS_COLUMNS; i_Cell++)
                                {
                                    //system test row content
                                    //subitem 0 is module name
                                    // Each row content fills into the same cell in Self Test Results
                                    string cell_content = string.Empty;
                                    int SELF_TEST_DTIME_COL = 2;
                                    if (i_Cell < SELF_TEST_DTIME_COL)
                                    {
                                        // Date and time come from the last "Test Begins at:" line
                                        // parsed, so one should come before result rows.
                                        cell_content = this._timeInfo[i_Cell].Trim();
                                    }
                                    else
                                    {
                                        cell_content = STestResults[i_Cell - SELF_TEST_DTIME_COL].Trim();
                                    }

                                    if (i_Cell < curItem.SubItems.Count)
                                    {
                                        if (curItem.SubItems[i_Cell].Text != cell_content)
                                        {
                                            curItem.SubItems[i_Cell].Text = cell_content;
                                        }
                                    }
                                    else
                                    {
                                        curItem.SubItems.Add(cell_content);
                                    }
                                    if (cell_content.Length * 10 > this._headerArray[i_Cell].Width)
                                    {
                                        this._headerArray[i_Cell].Width = cell_content.Length * 10;
                                    }
                                }
                            }
                            else
                            {
                                AssertUtil.DebugAssert("ShowWctSTestRetsView()", false, str + " content format is not correct.");
                                continue;
                            }
                        }
                    }
                }
                else
                {
                    // Rows left over from a longer earlier file are removed from the end, down to
                    // the rows of the new file.
                    while (items.Count > Math.Max(0, lines.Length - 1 - SELFT_TEST_FILE_HEADER_LINES))
                        items.RemoveAt(items.Count - 1);
                }
            }
        }

        /// <summary>
        /// get the self test results file contents
        /// </summary>
        /// <returns>file contents</returns>
        private string GetSelfTestResults()
        {
            // The first substring match wins, checked in the order Source, RFIO, FEC.
            var wctService = InstrumentServiceProvider.GetService<IWctSTestService>();
            ListValue result = null;

            if (this._testName.Contains("Source"))
            {
                result = wctService.GetSourceSelfTestResult();
            }
            else if (this._testName.Contains("RFIO"))
            {
                result = wctService.GetRFIOSelfTestResult();
            }
            else if (this._testName.Contains("FEC"))
            {
                result = wctService.GetFECSelfTestResult();
            }
            else
            {

                AssertUtil.DebugAssert("GetSelfTestResults()", false, this._testName + " is not valid self test.");
            }

            // The ListValue's elements are turned into one string by way of an array.
            return new string(result.ToArray());
        }

        #region Implicit Interface ISystemView members
		/// <summary>
		/// Sends WM_VSCROLL with SB_PAGEDOWN to the list view's window to scroll it one page.
		/// </summary>
		public override void PageDown()
		{
            WinUser32.SendMessageA(this._listView.Handle, WinUser32.WM_VSCROLL, WinUser32.SB_PAGEDOWN, IntPtr.Zero);
		}

		public override void PageUp()
		{
            WinUser32.SendMessageA(this._listView.Handle, WinUser32.WM_VSCROLL, WinUser32.SB_PAGEUP, IntPtr.Zero);
		}

		/// <summary>
		/// Event handlers that forward to PageDown and PageUp.
		/// </summary>
		void OnPageDown(object sender, System.EventArgs e)
		{
			this.PageDown();
		}

		void OnPageUp(object sender, System.EventArgs e)
		{
			this.PageUp();
		}
		#endregion
	}
}
