using System.Windows.Forms;

namespace TelreRo.Common.Forms
{
    /// <summary>
    /// A message box with an information icon and an OK button.
    /// </summary>
    public static class MessageBoxInformation
    {
        /// <summary>
        /// Returns DialogResult.OK, the only button offered.
        /// </summary>
        public static DialogResult Show(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
