// Stands in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): plain Windows Forms, see README.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>A separator line: one dark row, and a light row under it when the edge is two or more pixels high.</summary>
    public class KryptonBorderEdge : Control
    {
        public KryptonBorderEdge()
        {
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            TabStop = false;
            Size = new Size(50, 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.ControlLightLight);
            // Always paints a horizontal dark top row, whereas Krypton's control follows its
            // Orientation and palette.
            using (Brush dark = new SolidBrush(SystemColors.ControlDark))
                e.Graphics.FillRectangle(dark, 0, 0, Width, 1);
        }
    }
}
