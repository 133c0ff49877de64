using System;

namespace Agilent.SA.IACUI
{
  // This class contains events used to notify the view.
  class PageEvents
  {
    //Page Up View Event
    public static event EventHandler PageUp;

    //Page Down View event
    public static event EventHandler PageDown;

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
  }
}
