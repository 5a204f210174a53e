// Stands in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): plain Windows Forms, see README.
// Values.Text and Values.Image are the Button's own Text and Image; DialogResult is the Button's.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonButton : Button
    {
        private readonly ButtonValues values;
        private ButtonStyle buttonStyle = ButtonStyle.Standalone;

        public KryptonButton()
        {
            values = new ButtonValues(this);
        }

        public ButtonValues Values
        {
            get { return values; }
        }

        public ButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                // A low-profile button shows no frame until the mouse is over it.
                FlatStyle = value == ButtonStyle.LowProfile ? FlatStyle.Flat : FlatStyle.Standard;
                // Only two styles exist here, mapped onto FlatStyle, whereas Krypton draws each
                // button style from its palette.
                FlatAppearance.BorderSize = value == ButtonStyle.LowProfile ? 0 : 1;
            }
        }
    }

    public class ButtonValues
    {
        private readonly Button owner;

        public ButtonValues(Button owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Only Text and Image exist here, forwarded to the Button; Krypton's ButtonValues also
        /// carries ExtraText and image-state values.
        /// </summary>
        public string Text
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public Image Image
        {
            get { return owner.Image; }
            set { owner.Image = value; }
        }
    }
}
