// Stands in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): plain Windows Forms, see README.
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>A one-line label that sizes itself to its text; Values.Text is the Label's Text.</summary>
    public class KryptonLabel : Label
    {
        private readonly LabelValues values;

        public KryptonLabel()
        {
            values = new LabelValues(this);
            AutoSize = true;
        }

        public LabelValues Values
        {
            get { return values; }
        }
    }

    public class LabelValues
    {
        private readonly Label owner;

        public LabelValues(Label owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }

    /// <summary>A label whose text wraps within its bounds.</summary>
    public class KryptonWrapLabel : Label
    {
    }
}
