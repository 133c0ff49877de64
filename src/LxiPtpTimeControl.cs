using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.SA.BaseInst.ResourceCatalog;
using Agilent.SA.Converters;
using Agilent.SA.LxiWebInterface;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.Lxi;

namespace Agilent.SA.IACUI
{
  /// <summary>
  /// Summary description for LxiPtpTimeControl.
  /// </summary>
  public class LxiPtpTimeControl : System.Windows.Forms.UserControl, IDisposable
  {
    #region Fields
    /// <summary>
    /// The control builds no list view of its own. These four rows are handed out through the row
    /// properties for a list view elsewhere to show.
    /// </summary>
    private ListViewItem _rawTimeRow = null;
    private ListViewItem _taiTimeRow = null;
    private ListViewItem _utcTimeRow = null;
    private ListViewItem _localTimeRow = null;
    /// <summary>
    /// These are the cached value cells, so an update writes text without looking up rows. _ptpTime
    /// is the value cell of the TAI row.
    /// </summary>
    private ListViewItem.ListViewSubItem _rawTime;
    private ListViewItem.ListViewSubItem _ptpTime;
    private ListViewItem.ListViewSubItem _utcTime;
    private ListViewItem.ListViewSubItem _localTime;

    /// <summary>
    /// Only Start and Stop change this flag. Within this class it is read only through IsUpdating.
    /// </summary>
    private bool _isUpdating = false;
    #endregion
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;

    #region Constructor
    /// <summary>
    /// Constructor
    /// </summary>
    public LxiPtpTimeControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // Each row is a label plus one empty value cell. The cell reference is kept for
      // UpdateTimerText.
      _taiTimeRow = new ListViewItem(SystemContent.LxiPtpTaiTime);
      _ptpTime = _taiTimeRow.SubItems.Add("");
      _utcTimeRow = new ListViewItem(SystemContent.LxiPtpUtcTime);
      _utcTime = _utcTimeRow.SubItems.Add("");
      _localTimeRow = new ListViewItem(SystemContent.LxiLocalTime);
      _localTime = _localTimeRow.SubItems.Add("");
      _rawTimeRow = new ListViewItem(SystemContent.LxiRawTime);
      _rawTime = _rawTimeRow.SubItems.Add("");

    }
    #endregion
    #region Properties
    /// <summary>
    /// The PTP (TAI) time row of the Lxi listview.
    /// </summary>
    public ListViewItem TaiTimeRow
    {
      get { return _taiTimeRow; }
    }

    /// <summary>
    /// The UTC time row of the Lxi listview.
    /// </summary>
    public ListViewItem UtcTimeRow
    {
      get { return _utcTimeRow; }
    }

    /// <summary>
    /// The Local time row of the Lxi listview.
    /// </summary>
    public ListViewItem LocalTimeRow
    {
      get { return _localTimeRow; }
    }

    /// <summary>
    /// The Raw time row of the Lxi listview.
    /// </summary>
    public ListViewItem RawTimeRow
    {
      get { return _rawTimeRow; }
    }

    public bool IsUpdating
    {
      get{ return _isUpdating; }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Starts updating PtpTime
    /// </summary>
    public void Start()
    {
      _isUpdating = true;
    }

    /// <summary>
    /// Stop Updating PtpTime
    /// </summary>
    public void Stop()
    {
      _isUpdating = false;
    }
    #endregion
    #region Private Functions

    /// <summary>
    /// May be called from any thread. The cell writes are queued to the UI thread through
    /// ControlsHelper.SafeBeginInvoke, and this method does not wait for them.
    /// </summary>
    private void UpdateTimerText(string ptpTime, string utcTime, string localTime, string rawTime)
    {
      ControlsHelper.SafeBeginInvoke(this, new MethodInvoker(() =>
        {
          // Any exception while writing is swallowed, so cells not yet written keep their previous
          // text.
          try
          {
            _ptpTime.Text = ptpTime;
            _utcTime.Text = utcTime;
            _localTime.Text = localTime;
            _rawTime.Text = rawTime;
          }
          catch{}
          
        }));
    }
    #endregion

    #region Dispose
    void IDisposable.Dispose()
    {
      Dispose();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #endregion
  }
}
