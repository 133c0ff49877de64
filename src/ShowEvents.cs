using System;
using Agilent.SA.Utils;

namespace Agilent.SA.IACUI
{
  // This class contains events used to notify the view.
  public class ShowEvents
    {
    //Shows the errors
    public static event EventHandler ShowErrors;

    //Shows the system view
    public static event EventHandler ShowSystem;

    //Shows the software view
    public static event EventHandler ShowSoftware;

    //Shows the hardware 
    public static event EventHandler ShowHardware;

    //Shows the copyright
    public static event EventHandler ShowCopyright;

    /// <summary>
    /// Like every event here this is static, so a subscribed view stays referenced until it removes
    /// its handler.
    /// </summary>
    public static event EventHandler ShowSourceSelfTest;
    public static event EventHandler ShowRFIOSelfTest;
    public static event EventHandler ShowFECSelfTest;

    public static event EventHandler ShowHwStatistics;

    /// <summary>
    /// Showing and hiding the measurement bar are separate events, and neither carries the desired
    /// state.
    /// </summary>
    public static event EventHandler ShowMeasurementBar;
    public static event EventHandler HideMeasurementBar;

    public static event EventHandler ShowLxiView;
    public static event EventHandler ShowLxiEventLogView;

    public static event EventHandler ShowConfigModesView;
    public static event EventHandler ShowFpgaConfigView;

    public static event EventHandler ShowSoftwareSupport;

    // An event used to notify the UI to show the remote configuration screen
    public static event EventHandler ShowRemoteConfig;

    // An event used to notify the UI to select all item in the configuration screen
    internal static event EventHandler SelectAll;

    // An event used to notify the UI to deselect all item in the configuration screen
    internal static event EventHandler DeselectAll;

    // An event used to notify the UI to move current selected item in the list up
    internal static event EventHandler MoveUp;

    // An event used to notify the UI to move current selected item in the list down
    internal static event EventHandler MoveDown;

    // An event used to notify UI about the selection chage and the buttons should be update in the view.
    internal static event EventHandler SelectDeslect;

    // An event used for notification of the user requesting to apply the changes
    internal static event EventHandler ApplyChanges;

    // An event to trigger a remote restart of the XSA application
    internal static event EventHandler RestartXSA;

    /// <summary>
    /// Every raiser here passes a null sender and empty args, and does nothing when no handler is
    /// attached.
    /// </summary>
    public static void RaiseShowRemoteConfig()
      {
      if (ShowRemoteConfig != null)
        ShowRemoteConfig(null, EventArgs.Empty);
      }


    public static void RaiseShowErrors()
    {
      if (ShowErrors != null)
        ShowErrors(null, EventArgs.Empty);
    }

    /// <summary>
    /// Raises the same ShowErrors event with the same arguments as RaiseShowErrors, so handlers
    /// cannot tell the two calls apart.
    /// </summary>
    public static void RaiseShowErrorsNoStateChange()
      {
      if (ShowErrors != null)
        ShowErrors(null, EventArgs.Empty);
      }

    public static void RaiseShowSystem()
    {
      if (ShowSystem != null)
        ShowSystem(null, EventArgs.Empty);
    }

    public static void RaiseShowSoftware()
    {
      if (ShowSoftware != null)
        ShowSoftware(null, EventArgs.Empty);
    }

    public static void RaiseShowHardware()
    {
      if (ShowHardware != null)
        ShowHardware(null, EventArgs.Empty);
    }

    public static void RaiseShowCopyright()
    {
      if (ShowCopyright != null)
        ShowCopyright(null, EventArgs.Empty);
    }

    public static void RaiseShowHwStatistics()
      {
      if (ShowHwStatistics != null)
        ShowHwStatistics(null, EventArgs.Empty);
      }

    public static void RaiseShowSourceSelfTest()
      {
      if (ShowSourceSelfTest != null)
        ShowSourceSelfTest(null, EventArgs.Empty);
      }

    public static void RaiseShowRFIOSelfTest()
      {
      if (ShowRFIOSelfTest != null)
        ShowRFIOSelfTest(null, EventArgs.Empty);
      }

    public static void RaiseShowFECSelfTest()
      {
      if (ShowFECSelfTest != null)
        ShowFECSelfTest(null, EventArgs.Empty);
      }

    public static void RaiseShowMeasurementBar()
    {
      if (ShowMeasurementBar != null)
        ShowMeasurementBar(null, EventArgs.Empty);
    }

    public static void RaiseHideMeasurementBar()
    {
      if (HideMeasurementBar != null)
        HideMeasurementBar(null, EventArgs.Empty);
    }

    /// <summary>
    /// Raises ShowLxiView; the raiser name leaves out "Show".
    /// </summary>
    public static void RaiseLxi()
      {
      if (ShowLxiView != null)
        ShowLxiView(null, EventArgs.Empty);
      }

    public static void RaiseLxiEventLog()
      {
      if (ShowLxiEventLogView != null)
        ShowLxiEventLogView(null, EventArgs.Empty);
      }

    public static void RaiseConfigModesView()
      {
      if (ShowConfigModesView != null)
        ShowConfigModesView(null, EventArgs.Empty);
      }

    public static void RaiseFpgaConfigView()
      {
      if (ShowFpgaConfigView != null)
        ShowFpgaConfigView(null, EventArgs.Empty);
      }

    public static void RaiseShowSoftwareSupport()
      {
      if (ShowSoftwareSupport != null)
        ShowSoftwareSupport(null, EventArgs.Empty);
      }

    /// <summary>
    /// The configuration-screen raisers are internal, so they can be called only from this
    /// assembly.
    /// </summary>
    internal static void RaiseSelectAll()
    {
      if (SelectAll != null)
        SelectAll(null, EventArgs.Empty);
    }

    internal static void RaiseDeselectAll()
    {
      if (DeselectAll != null)
        DeselectAll(null, EventArgs.Empty);
    }

    internal static void RaiseMoveUp()
    {
      if (MoveUp != null)
        MoveUp(null, EventArgs.Empty);
    }

    internal static void RaiseMoveDown()
    {
      if (MoveDown != null)
        MoveDown(null, EventArgs.Empty);
    }

    internal static void RaiseSelectDeselect()
    {
      if (SelectDeslect != null)
        SelectDeslect(null, EventArgs.Empty);
    }

    /// <summary>
    /// This raiser is public although ApplyChanges is internal. Outside code can raise it, but only
    /// this assembly can subscribe.
    /// </summary>
    public static void RaiseApplyChanges()
    {
      if (ApplyChanges != null)
        ApplyChanges(null, EventArgs.Empty);
    }

    internal static void RaiseRestartXSA()
      {
      if (RestartXSA != null)
        RestartXSA(null, EventArgs.Empty);
      }
  }
}
