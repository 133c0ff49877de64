using System;

namespace Agilent.SA.IACUI
{
  // This class contains events used to notify the error list view.
  public class ErrorEvents
  {
    //Page Up View Event
    public static event EventHandler PageUp;

    //Page Down View event
    public static event EventHandler PageDown;

    //Re-reads the error queue into the view
    public static event EventHandler RefreshShowErrorsPage;

    //Empties the error queue
    public static event EventHandler ClearErrors;

    //Shows the error history
    public static event EventHandler HistoryList;

    //Shows the status conditions
    public static event EventHandler StatusList;

    /// <summary>
    /// Handlers get a null sender and empty args. With no subscribers nothing happens.
    /// </summary>
    public static void RaisePageUp()
    {
      if (PageUp != null)
        PageUp(null, EventArgs.Empty);
    }

    public static void RaisePageDown()
    {
      if (PageDown != null)
        PageDown(null, EventArgs.Empty);
    }

    public static void RaiseRefreshShowErrorsPage()
    {
      if (RefreshShowErrorsPage != null)
        RefreshShowErrorsPage(null, EventArgs.Empty);
    }

    public static void RaiseClearErrors()
    {
      if (ClearErrors != null)
        ClearErrors(null, EventArgs.Empty);
    }

    public static void RaiseHistoryList()
    {
      if (HistoryList != null)
        HistoryList(null, EventArgs.Empty);
    }

    public static void RaiseStatusList()
    {
      if (StatusList != null)
        StatusList(null, EventArgs.Empty);
    }
  }
}
