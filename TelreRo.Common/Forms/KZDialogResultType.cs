namespace TelreRo.Common.Forms
{
    /// <summary>
    /// The buttons a KZMessageForm offers: OK and Cancel, Yes and No, or OK alone.
    /// </summary>
    public enum KZDialogResultType
    {
        OkCancel,
        YesNo,
        /// <summary>
        /// OkOnly hides the Cancel button and moves OK into its place.
        /// </summary>
        OkOnly
    }
}
