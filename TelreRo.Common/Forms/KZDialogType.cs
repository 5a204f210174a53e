namespace TelreRo.Common.Forms
{
    /// <summary>
    /// The kind of message a KZMessageForm shows; it picks the header icon and colours.
    /// </summary>
    public enum KZDialogType
    {
        Information,
        InformationAlert,
        /// <summary>
        /// The only type that also recolours the border, header background and header text.
        /// </summary>
        CriticalWarning
    }
}
