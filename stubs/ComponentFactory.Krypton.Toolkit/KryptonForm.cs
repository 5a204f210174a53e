// Stands in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): plain Windows Forms, see README.
// KryptonForm draws its own caption and border from StateCommon; here the window keeps the system's frame and
// StateCommon / PaletteMode are plain data that the forms set.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonForm : Form
    {
        private readonly PaletteForm stateCommon = new PaletteForm();

        public PaletteForm StateCommon
        {
            get { return stateCommon; }
        }

        /// <summary>
        /// PaletteMode is only stored here; in Krypton, setting it switches the palette the form
        /// draws with.
        /// </summary>
        public PaletteMode PaletteMode { get; set; }
    }

    public class PaletteForm
    {
        public PaletteForm()
        {
            Border = new PaletteBorder();
            Header = new PaletteHeader();
        }

        public PaletteBorder Border { get; private set; }
        public PaletteHeader Header { get; private set; }
    }

    public class PaletteBorder
    {
        public PaletteBorder()
        {
            Width = -1;
            Color1 = Color.Empty;
            Color2 = Color.Empty;
            DrawBorders = PaletteDrawBorders.Inherit;
        }

        public int Width { get; set; }
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public PaletteDrawBorders DrawBorders { get; set; }
    }

    public class PaletteHeader
    {
        public PaletteHeader()
        {
            Back = new PaletteBack();
            Content = new PaletteContent();
        }

        public PaletteBack Back { get; private set; }
        public PaletteContent Content { get; private set; }
    }

    public class PaletteBack
    {
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
    }

    public class PaletteContent
    {
        public PaletteContent()
        {
            ShortText = new PaletteContentText();
        }

        public PaletteContentText ShortText { get; private set; }
    }

    public class PaletteContentText
    {
        public Font Font { get; set; }
        public Color Color1 { get; set; }
    }
}
