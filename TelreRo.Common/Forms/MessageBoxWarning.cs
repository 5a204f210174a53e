using System;
using System.Windows.Forms;

namespace TelreRo.Common.Forms
{
    /// <summary>
    /// A message box with a warning icon and an OK button. Callers may be on a worker thread (RestoreDatabase's
    /// background restore): the box is then shown on the thread of the application's first open form, over it.
    /// </summary>
    public static class MessageBoxWarning
    {
        public static DialogResult Show(string message, string caption)
        {
            Form owner = null;
            try
            {
                // The first form opened that is still open.
                if (Application.OpenForms.Count > 0)
                    owner = Application.OpenForms[0];
            }
            catch (InvalidOperationException)
            {
                // the list of open forms changed while it was read: show the box without an owner
            }

            // Invoke blocks the worker until the box is closed. On the owner's own thread, or with
            // no usable owner, the box is shown directly without an owner.
            if (owner != null && !owner.IsDisposed && owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(new Func<DialogResult>(
                    () => MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning)));
            }
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
