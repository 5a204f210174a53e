/*
 * A message dialog built on the three-panel base form. The dialog type restyles the border, header
 * and header icon. The result type relabels the two bottom buttons and sets the DialogResult each
 * one returns. The text properties pass straight through to the wrapping body label, the header
 * and the window caption. A help button in the bottom-left panel stays hidden until ShowHelpButton
 * is set, and clicking it raises the form's help-requested event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelreRo.Common.Forms
{
    public class KZMessageForm : Forms.ThreePanelFormBase
    {
        /// <summary>
        /// Backing value for DialogType; the setter both stores it and applies the matching
        /// styling.
        /// </summary>
        private KZDialogType dialogType;
        /// <summary>
        /// Remembered value for ShowHelpButton, kept alongside the button's own Visible state.
        /// </summary>
        private bool showHelpButton;
        /// <summary>
        /// Nothing in this class assigns it, so Dispose only releases it if it is set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel kzLabelText;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonHelp;

        /// <summary>
        /// InitializeComponent must run first: it sets the header image to null, so applying the
        /// dialog type before it would lose the icon.
        /// </summary>
        public KZMessageForm(KZDialogType MessageType)
        {
            InitializeComponent();
            this.DialogType = MessageType;
        }

        /// <summary>
        /// The parameterless form defaults to the red critical-warning styling.
        /// </summary>
        public KZMessageForm()
        {
            InitializeComponent();
            this.DialogType = KZDialogType.CriticalWarning;
        }

        #region Properties

        public KZDialogType DialogType
        {
            get { return dialogType; }
            set
            {
                dialogType = value;
                // Each case sets only the palette values it lists. Switching from CriticalWarning
                // to Information on the same instance keeps the red border and header colors, and
                // replaces only the icon, border width and header font.
                switch (value)
                {
                    case KZDialogType.Information:
                        StateCommon.Border.Width = 2;
                        StateCommon.Header.Content.ShortText.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        kryptonHeader1.Values.Image = TelreRo.Common.Properties.Resources.messagebox_info32;
                        break;

                    case KZDialogType.InformationAlert:
                        StateCommon.Border.Width = 2;
                        StateCommon.Header.Content.ShortText.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        kryptonHeader1.Values.Image = TelreRo.Common.Properties.Resources.messagebox_alert32;
                        break;

                    case KZDialogType.CriticalWarning:
                        StateCommon.Border.Color1 = Color.Firebrick;
                        StateCommon.Border.Color2 = Color.Firebrick;
                        StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
                        StateCommon.Border.Width = 2;
                        StateCommon.Header.Back.Color1 = Color.Red;
                        StateCommon.Header.Back.Color2 = Color.Firebrick;
                        StateCommon.Header.Content.ShortText.Color1 = Color.White;
                        StateCommon.Header.Content.ShortText.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                        kryptonHeader1.Values.Image = TelreRo.Common.Properties.Resources.messagebox_warning32;
                        break;



                    // Any other value is stored but changes no styling.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// This is the body text in the docked, wrapping label, not the header.
        /// </summary>
        public string HeaderText
        {
            get { return kzLabelText.Text; }
            set { kzLabelText.Text = value; }
        }

        /// <summary>
        /// Reads and writes the header control's own text.
        /// </summary>
        public string HeaderSummaryText
        {
            get
            {
                return this.kryptonHeader1.Text;
            }
            set
            {
                this.kryptonHeader1.Text = value;
            }
        }


        /// <summary>
        /// Alias for the form's title-bar text.
        /// </summary>
        public string Caption
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Write-only: the chosen layout is not stored, so it cannot be read back.
        /// </summary>
        public KZDialogResultType ResultType
        {
            set
            {
                switch (value)
                {
                    // Clicking either button closes a modally shown dialog with OK or Cancel as
                    // its result.
                    case KZDialogResultType.OkCancel:
                        this.buttonCancel.Text = "Cancel";
                        this.buttonOk.Text = "Ok";
                        this.buttonOk.DialogResult = DialogResult.OK;
                        this.buttonCancel.DialogResult = DialogResult.Cancel;
                        break;

                    // Same two buttons relabelled, now returning Yes or No.
                    case KZDialogResultType.YesNo:
                        this.buttonCancel.Text = "No";
                        this.buttonOk.Text = "Yes";
                        this.buttonOk.DialogResult = DialogResult.Yes;
                        this.buttonCancel.DialogResult = DialogResult.No;
                        break;

                    // Hides Cancel and moves Ok into Cancel's slot so the single button sits where
                    // Cancel was. Ok keeps whatever DialogResult it already had.
                    case KZDialogResultType.OkOnly:
                        this.buttonOk.Text = "Ok";
                        this.buttonCancel.Visible = false;
                        this.buttonOk.Location = this.buttonCancel.Location;
                        break;


                    default:
                        break;
                }
            }
        }

        public bool ShowHelpButton
        {
            get
            {
                return showHelpButton;
            }
            set
            {
                // The field and the button's visibility are set together so the getter matches
                // what is shown.
                showHelpButton = value;
                kryptonButtonHelp.Visible = value;
            }
        }
        #endregion

        private void kryptonButtonHelp_Click(object sender, EventArgs e)
        {
            // Raises the standard HelpRequested event with the cursor's screen position at click
            // time, so handlers attached by callers receive it.
            OnHelpRequested(new HelpEventArgs(Control.MousePosition ));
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
        /// Designer layout: it fills the middle panel with the wrapping label and places the hidden
        /// help button in the bottom-left panel while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.kzLabelText = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.kryptonButtonHelp = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
            this.panelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottomLeft)).BeginInit();
            this.panelBottomLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Values.Text = "This is a long text title in the example.  This is a long text title in the example.  ";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Values.Text = "Cancel";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(8, 14);
            this.buttonOk.Values.Text = "Ok";
            // 
            // kryptonHeader1
            // 
            this.kryptonHeader1.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
            this.kryptonHeader1.Values.Description = " ";
            this.kryptonHeader1.Values.Heading = " ";
            this.kryptonHeader1.Values.Image = null;
            // 
            // panelMiddle
            // 
            this.panelMiddle.Controls.Add(this.kzLabelText);
            this.panelMiddle.Size = new System.Drawing.Size(431, 225);
            // 
            // panelBottomLeft
            // 
            this.panelBottomLeft.Controls.Add(this.kryptonButtonHelp);
            // 
            // kzLabelText
            // 
            this.kzLabelText.AutoSize = false;
            this.kzLabelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kzLabelText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.kzLabelText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(91)))));
            this.kzLabelText.Location = new System.Drawing.Point(0, 0);
            this.kzLabelText.Name = "kzLabelText";
            this.kzLabelText.Padding = new System.Windows.Forms.Padding(10);
            this.kzLabelText.Size = new System.Drawing.Size(431, 225);
            this.kzLabelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // kryptonButtonHelp
            // 
            this.kryptonButtonHelp.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.kryptonButtonHelp.Location = new System.Drawing.Point(12, 14);
            this.kryptonButtonHelp.Name = "kryptonButtonHelp";
            this.kryptonButtonHelp.Size = new System.Drawing.Size(34, 25);
            this.kryptonButtonHelp.TabIndex = 8;
            this.kryptonButtonHelp.Values.Image = TelreRo.Common.Properties.Resources.help16;
            this.kryptonButtonHelp.Values.Text = "";
            this.kryptonButtonHelp.Visible = false;
            this.kryptonButtonHelp.Click += new System.EventHandler(this.kryptonButtonHelp_Click);
            // 
            // KZMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 325);
            this.Name = "KZMessageForm";
            this.Text = "KZMessageForm";
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
            this.panelMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottomLeft)).EndInit();
            this.panelBottomLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
