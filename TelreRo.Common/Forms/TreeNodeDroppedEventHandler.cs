namespace TelreRo.Common.Forms
{
    /// <summary>
    /// Raised by KZTreeView when a tree node is dragged onto another node.
    /// </summary>
    public delegate void TreeNodeDroppedEventHandler(object sender, TreeNodeDroppedEventArgs e);
}
