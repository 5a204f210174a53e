using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelreRo.Common.Forms.Controls
{
    /// <summary>
    /// A label that can switch between its fore colour and an alternate fore colour (to draw attention to a state,
    /// e.g. "Restore in progress"), without losing the colour it switches back to.
    /// </summary>
    public class KZLabel : Label
    {
        /// <summary>
        /// Only changes of this flag repaint the label, because they raise ForeColorChanged.
        /// Setting it to its current value does nothing.
        /// </summary>
        private bool useAlternateForeColor;
        private Color alternateForeColor = Color.Firebrick;

        [DefaultValue(false)]
        public bool UseAlternateForeColor
        {
            get { return useAlternateForeColor; }
            set
            {
                if (useAlternateForeColor == value)
                    return;
                useAlternateForeColor = value;
                OnForeColorChanged(System.EventArgs.Empty);
            }
        }

        public Color AlternateForeColor
        {
            get { return alternateForeColor; }
            set
            {
                alternateForeColor = value;
                if (useAlternateForeColor)
                    OnForeColorChanged(System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// While the flag is set, the getter returns the alternate colour. The setter always writes
        /// the base colour, so a ForeColor set in that state shows only after the flag is cleared.
        /// </summary>
        public override Color ForeColor
        {
            get { return useAlternateForeColor ? alternateForeColor : base.ForeColor; }
            set { base.ForeColor = value; }
        }
    }
}
