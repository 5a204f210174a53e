/*
 * Builds a fixed-size dialog frame: a header docked on top, a content panel filling the middle,
 * and a bottom strip holding a help area and the OK and Cancel buttons. The constructor runs
 * InitializeComponent, which creates, sizes and docks every control. Both buttons carry a
 * DialogResult and share one click handler. They are also the form's AcceptButton and
 * CancelButton, so Enter and Esc press them. Dispose releases the components container before the
 * base form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace TelreRo.Common.Forms
{
    /// <summary>
    /// Base of the library's dialogs, in three parts:
    /// a header on top (kryptonHeader1: icon, heading, description), the dialog's own content in panelMiddle,
    /// and a bottom strip with a help area on the left (panelBottomLeft) and the OK and Cancel buttons on the right
    /// (panel1). Derived forms fill panelMiddle and panelBottomLeft and change the texts; the panels and buttons are
    /// created here.
    /// </summary>
    public class ThreePanelFormBase : KryptonForm
    {
        private IContainer components = null;
        protected KryptonHeader kryptonHeader1;
        protected KryptonLabel labelTitle;
        protected KryptonPanel panelMiddle;
        protected KryptonPanel panelBottomLeft;
        protected KryptonPanel panel1;
        protected KryptonButton buttonOk;
        protected KryptonButton buttonCancel;
        private KryptonPanel panelBottom;
        private KryptonBorderEdge borderEdgeBottom;

        public ThreePanelFormBase()
        {
            InitializeComponent();
        }

        private void dialogButton_Click(object sender, EventArgs e)
        {
            // A button with a DialogResult closes a form shown with ShowDialog by itself; a form shown with Show
            // (LicenseManager's message) is closed here.
            IButtonControl button = (IButtonControl)sender;
            // The IsDisposed check keeps Close from being called on a form that has already been
            // disposed.
            if (button.DialogResult != DialogResult.None && !Modal && !IsDisposed)
                Close();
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
        /// WinForms docks controls from the last one added to the first. The header and the bottom
        /// strip therefore take their edges first, and panelMiddle, added first, fills only the
        /// space that is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonHeader1 = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.labelTitle = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panelMiddle = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panelBottom = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.borderEdgeBottom = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.panelBottomLeft = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.buttonOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.buttonCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottomLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader1
            // 
            this.kryptonHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonHeader1.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
            this.kryptonHeader1.Location = new System.Drawing.Point(0, 0);
            this.kryptonHeader1.Name = "kryptonHeader1";
            this.kryptonHeader1.Size = new System.Drawing.Size(384, 50);
            this.kryptonHeader1.TabIndex = 2;
            this.kryptonHeader1.Values.Description = " ";
            this.kryptonHeader1.Values.Heading = " ";
            // 
            // labelTitle
            // (the title of the older layout: the header shows the title now, so the label stays hidden)
            // 
            this.labelTitle.AutoSize = false;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(384, 50);
            this.labelTitle.TabIndex = 3;
            this.labelTitle.Values.Text = "";
            this.labelTitle.Visible = false;
            // 
            // panelMiddle
            // 
            this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMiddle.Location = new System.Drawing.Point(0, 50);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(384, 123);
            this.panelMiddle.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.panelBottomLeft);
            this.panelBottom.Controls.Add(this.panel1);
            this.panelBottom.Controls.Add(this.borderEdgeBottom);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 173);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(384, 50);
            this.panelBottom.TabIndex = 1;
            // 
            // borderEdgeBottom
            // 
            this.borderEdgeBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.borderEdgeBottom.Location = new System.Drawing.Point(0, 0);
            this.borderEdgeBottom.Name = "borderEdgeBottom";
            this.borderEdgeBottom.Size = new System.Drawing.Size(384, 2);
            // 
            // panelBottomLeft
            // 
            this.panelBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottomLeft.Location = new System.Drawing.Point(0, 2);
            this.panelBottomLeft.Name = "panelBottomLeft";
            this.panelBottomLeft.Size = new System.Drawing.Size(206, 48);
            this.panelBottomLeft.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonOk);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(206, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(178, 48);
            this.panel1.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(8, 14);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 25);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Values.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.dialogButton_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(93, 14);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Values.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.dialogButton_Click);
            // 
            // ThreePanelFormBase
            // 
            // No AutoScaleDimensions/AutoScaleMode here: the derived forms set them, and their one scaling covers the
            // controls made here too (Mono would scale these controls once more for every level that sets them).
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 223);
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.kryptonHeader1);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThreePanelFormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ThreePanelFormBase";
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottomLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
