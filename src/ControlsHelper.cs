using System;
using System.Windows.Forms;
using Agilent.SA.InstInterfaces;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Runs work on a control's UI thread. A call on a control that is null, disposed or has no
    /// handle yet is dropped, so parameter events that arrive off the UI thread never throw here.
    /// </summary>
    public static class ControlsHelper
    {
        /// <summary>
        /// Queues the method on the control's UI thread and returns at once.
        /// </summary>
        public static void SafeBeginInvoke(this Control control, MethodInvoker method)
        {
            if (!CanInvoke(control))
            {
                return;
            }
            try
            {
                control.BeginInvoke(method);
            }
            catch (InvalidOperationException)
            {
                // The handle went away between the check and the call.
            }
        }

        /// <summary>
        /// Runs the method on the control's UI thread and waits for it, at most timeoutMs
        /// milliseconds. On the UI thread itself the method runs directly.
        /// </summary>
        public static void SafeInvoke(this Control control, MethodInvoker method, int timeoutMs)
        {
            if (!CanInvoke(control))
            {
                return;
            }
            if (!control.InvokeRequired)
            {
                method();
                return;
            }
            try
            {
                IAsyncResult result = control.BeginInvoke(method);
                result.AsyncWaitHandle.WaitOne(timeoutMs);
            }
            catch (InvalidOperationException)
            {
                // The handle went away between the check and the call.
            }
        }

        /// <summary>
        /// Adds the instrument's configuration name to a window title, e.g. "Front Panel - Config".
        /// Without a configuration name the title is returned unchanged.
        /// </summary>
        public static string AddConfigNameToTitle(string title)
        {
            ISystemApplication sysApp = InstrumentServiceProvider.GetService<ISystemApplication>();
            if (sysApp == null || String.IsNullOrEmpty(sysApp.ProcessConfigDisplayName))
            {
                return title;
            }
            return title + " - " + sysApp.ProcessConfigDisplayName;
        }

        private static bool CanInvoke(Control control)
        {
            return control != null && !control.IsDisposed && !control.Disposing && control.IsHandleCreated;
        }
    }
}
