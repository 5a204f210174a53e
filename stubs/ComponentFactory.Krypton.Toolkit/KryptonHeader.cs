// Stands in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): plain Windows Forms, see README.
// The header shows Values.Image on the left, Values.Heading in bold and Values.Description under it, as an ordinary
// picture box and two labels on a window-coloured strip with a separator line at its foot. Text is the heading.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonHeader : Panel
    {
        private const int Gap = 8;
        private readonly HeaderValues values;
        private readonly PictureBox picture = new PictureBox();
        private readonly Label heading = new Label();
        private readonly Label description = new Label();
        private Font headingFont;

        public KryptonHeader()
        {
            values = new HeaderValues(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
            Size = new Size(200, 50);
            picture.SizeMode = PictureBoxSizeMode.CenterImage;
            picture.BackColor = Color.Transparent;
            foreach (Label label in new[] { heading, description })
            {
                label.AutoSize = false;
                label.AutoEllipsis = true;
                label.BackColor = Color.Transparent;
                label.TextAlign = ContentAlignment.MiddleLeft;
            }
            Controls.AddRange(new Control[] { picture, heading, description });
            UpdateHeadingFont();
            ValuesChanged();
        }

        public HeaderValues Values
        {
            get { return values; }
        }

        /// <summary>
        /// Stored but not used for drawing in this stub, unlike Krypton, where the header style
        /// changes the header's look.
        /// </summary>
        public HeaderStyle HeaderStyle { get; set; }

        /// <summary>
        /// Stored but not used in this stub, unlike Krypton, where the palette mode picks the
        /// colours the header is drawn with.
        /// </summary>
        public PaletteMode PaletteMode { get; set; }

        public override string Text
        {
            // The base constructor may touch Text before the values exist.
            get { return values != null ? values.Heading : base.Text; }
            set
            {
                if (values != null)
                    values.Heading = value;
                else
                    base.Text = value;
            }
        }

        internal void ValuesChanged()
        {
            heading.Text = values.Heading;
            description.Text = values.Description;
            picture.Image = values.Image;
            PerformLayout();
            Invalidate();
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateHeadingFont();
        }

        private void UpdateHeadingFont()
        {
            Font old = headingFont;
            headingFont = new Font(Font.FontFamily, Font.SizeInPoints + 1.5F, FontStyle.Bold, GraphicsUnit.Point);
            heading.Font = headingFont;
            if (old != null)
                old.Dispose();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (values == null)
                return;
            int height = ClientSize.Height - 1;
            int left = Gap;
            Image image = values.Image;
            picture.Visible = image != null;
            if (image != null)
            {
                picture.Bounds = new Rectangle(left, (height - image.Height) / 2, image.Width, image.Height);
                left += image.Width + Gap;
            }
            int width = System.Math.Max(0, ClientSize.Width - left - Gap);
            bool hasDescription = !string.IsNullOrEmpty(values.Description) && values.Description.Trim().Length > 0;
            description.Visible = hasDescription;
            if (hasDescription)
            {
                heading.Bounds = new Rectangle(left, 4, width, height / 2 - 4);
                description.Bounds = new Rectangle(left + Gap, height / 2, width - Gap, height / 2 - 4);
            }
            else
            {
                heading.Bounds = new Rectangle(left, 0, width, height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawLine(pen, 0, ClientSize.Height - 1, ClientSize.Width, ClientSize.Height - 1);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && headingFont != null)
            {
                headingFont.Dispose();
                headingFont = null;
            }
        }
    }

    public class HeaderValues
    {
        private readonly KryptonHeader owner;
        private string heading = "Heading";
        private string description = "Description";
        private Image image;

        public HeaderValues(KryptonHeader owner)
        {
            this.owner = owner;
        }

        public string Heading
        {
            get { return heading; }
            set { heading = value; owner.ValuesChanged(); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; owner.ValuesChanged(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; owner.ValuesChanged(); }
        }
    }
}
