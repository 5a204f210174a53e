/*
 * A message form whose caption and default text are built from the current license key. It can
 * open an extra-info page in the default browser with that key as a query parameter. On closing,
 * it ends the application about one time in four. The base constructor first applies the
 * critical-warning style, and this class's designer code then repeats the red colors with a bold
 * header font.
 */
using System;
using System.Windows.Forms;

namespace TelreRo.Common.Forms
{
    public class NGLForm : KZMessageForm
    {
        private string text;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Reading CurrentLicense reads the license file, creating it with a demo key if it is
        /// absent.
        /// </summary>
        public NGLForm()
        {
            InitializeComponent();
            Caption = Utilities.DefaultFormCaption + LicenseManager.CurrentLicense.KeyValue;
            text = Utilities.DefaultFormText;
        }

        /// <summary>
        /// Copies the window title into WindowText before opening the browser, then returns it. The
        /// finally block resets the cursor even if the browser call throws.
        /// </summary>
        public string GetWindowText()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                WindowText = this.Text;
                DefaultBrowser.Open(Utilities.DefaultFormExtraInfo + "?License=" + LicenseManager.CurrentLicense.KeyValue);
            }
            finally
            {
                Cursor.Current = Cursors.Default;	//restore old cursor
            }
            return WindowText;
        }

        private void NonGenuineLicenseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Next(4) yields 0 to 3, so the application exits on about one close in four.
            Random r = new Random();
            if (r.Next(4) == 1)
                Utilities.ExitApplication();
        }

        public string WindowText
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottomLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Size = new System.Drawing.Size(471, 50);
            this.labelTitle.Values.Text = "This is a long text title in the example.  This is a long text title in the example.  ";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Values.Text = "Cancel";
            // 
            // buttonOk
            // 
            this.buttonOk.Values.Text = "Ok";
            // 
            // kryptonHeader1
            // 
            this.kryptonHeader1.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
            this.kryptonHeader1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparkleBlue;
            this.kryptonHeader1.Size = new System.Drawing.Size(471, 50);
            this.kryptonHeader1.Values.Description = " ";
            this.kryptonHeader1.Values.Heading = " ";
            this.kryptonHeader1.Values.Image = null;
            // 
            // panelMiddle
            // 
            this.panelMiddle.Size = new System.Drawing.Size(471, 227);
            // 
            // panelBottomLeft
            // 
            this.panelBottomLeft.Size = new System.Drawing.Size(293, 48);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(293, 2);
            // 
            // NGLForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(471, 327);
            this.HeaderSummaryText = " ";
            this.Name = "NGLForm";
            this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparkleOrange;
            this.StateCommon.Border.Color1 = System.Drawing.Color.Firebrick;
            this.StateCommon.Border.Color2 = System.Drawing.Color.Firebrick;
            this.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.StateCommon.Border.Width = 2;
            this.StateCommon.Header.Back.Color1 = System.Drawing.Color.Red;
            this.StateCommon.Header.Back.Color2 = System.Drawing.Color.Firebrick;
            this.StateCommon.Header.Content.ShortText.Color1 = System.Drawing.Color.White;
            this.StateCommon.Header.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NonGenuineLicenseForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottomLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
