using System.Windows.Forms;

namespace TelreRo.Common.Forms
{
    /// <summary>
    /// A message box with a question icon and Yes and No buttons; returns DialogResult.Yes or DialogResult.No.
    /// </summary>
    public static class MessageBoxYesNoQuestion
    {
        /// <summary>
        /// With YesNo the box offers no close button or Escape, so one of the two answers is
        /// returned.
        /// </summary>
        public static DialogResult Show(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
