using System;

namespace Agilent.SA.IACUI
{
  // This class contains events used between the LXI event log panel and its view.
  public class LxiEventLogEvents
  {
    //Empties the LXI event log and the view
    public static event EventHandler ClearEventLog;

    //An active function key of the event log panel was selected
    public static event EventHandler ActiveFunctionSelected;

    //The event log view got the focus
    public static event EventHandler LogFocused;

    /// <summary>
    /// Raises ClearEventLog. Handlers get a null sender and empty args.
    /// </summary>
    public static void RaiseEventLogClear()
    {
      if (ClearEventLog != null)
        ClearEventLog(null, EventArgs.Empty);
    }

    public static void RaiseActiveFunctionSelected()
    {
      if (ActiveFunctionSelected != null)
        ActiveFunctionSelected(null, EventArgs.Empty);
    }

    public static void RaiseLogFocused()
    {
      if (LogFocused != null)
        LogFocused(null, EventArgs.Empty);
    }
  }
}
