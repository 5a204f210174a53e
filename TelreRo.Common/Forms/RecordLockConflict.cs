/*
 * A message form that adds nothing to the NGLForm it inherits. It therefore shows the license-key
 * caption and the red styling, and it can exit the application on close.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TelreRo.Common;
using TelreRo.Common.Forms;

namespace TelreRo.Common.Forms
{
    public class RecordLockConflict : NGLForm
    {
        private System.ComponentModel.IContainer components;

        public RecordLockConflict()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates an empty container, which Dispose then releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
