// Stands in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): plain Windows Forms, see README.
// Only the enum values that the library's forms use, plus each enum's default.
namespace ComponentFactory.Krypton.Toolkit
{
    public enum ButtonStyle
    {
        Standalone,
        LowProfile
    }

    public enum HeaderStyle
    {
        Primary
    }

    public enum PaletteDrawBorders
    {
        Inherit = -1,
        All = 15
    }

    public enum PaletteMode
    {
        Global,
        SparkleBlue,
        SparkleOrange
    }
}
