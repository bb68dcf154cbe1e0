// Small working replacement of the maker's shared library XRite.Utility (cross-thread invoke helper).
using System.Windows.Forms;

namespace XRite.Utility
{
    public static class SynchronizedInvokeHelper
    {
        /// <summary>
        /// Runs the action on the thread that created the control, or at once when no handle exists
        /// or the caller already is on that thread.
        /// </summary>
        public static void ExecuteOnCreateThread(Control target, MethodInvoker action)
        {
            if (target != null && target.IsHandleCreated && target.InvokeRequired)
            {
                target.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
