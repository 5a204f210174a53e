/*
 * A WinForms TreeView subclass that adds a New/Edit/Rename/Delete context menu, Delete and F2
 * keys, and drag and drop that accepts DataGridView rows and its own nodes. During a drag,
 * ItemDrag records DraggingNode and starts DoDragDrop. DragOver highlights the node under the
 * cursor and uses OldNode to restore the previously highlighted one, and DragDrop restores colors,
 * raises the event matching the data and moves dragged nodes. Label editing is allowed only after
 * cancelEdit is cleared by F2, Rename or a click on the already selected node.
 * FillRecursiveTreeView builds the hierarchy from a self-referencing DataTable under the first
 * root node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TelreRo.Common.Properties;

namespace TelreRo.Common.Forms
{
    public class KZTreeView : TreeView
    {
        /// <summary>
        /// Last node highlighted during drag-over, kept so its colors can be reset when the cursor
        /// moves to another node or leaves the control.
        /// </summary>
        private TreeNode OldNode = null;
        /// <summary>
        /// Never added to the tree; its default BackColor and ForeColor are the colors every
        /// highlighted node is reset to.
        /// </summary>
        public TreeNode OriginalNode;
        /// <summary>
        /// Set by showItemDrag just before DoDragDrop and read by the drop handler to know which
        /// node is moving.
        /// </summary>
        public TreeNode DraggingNode = null;
        /// <summary>
        /// Node under the drop point, or null when the drop lands outside every visible node.
        /// </summary>
        public TreeNode DestinationNode = null;

        /// <summary>
        /// The two DataGridView events pass the dropped rows as the sender and null as the event
        /// args.
        /// </summary>
        public event EventHandler DataGridViewSelectedRowCollectionDropped;
        public event EventHandler DataGridViewRowDropped;
        public event TreeNodeDroppedEventHandler TreeViewNodeDropped;
        public event EventHandler NewItemClicked;
        public event EventHandler EditItemClicked;
        public event EventHandler DeleteItemClicked;
        public event EventHandler SelectedNodeChanged;

        /// <summary>
        /// Starts true so that LabelEdit being on does not let an ordinary click open the label
        /// editor; BeforeLabelEdit copies this into CancelEdit.
        /// </summary>
        private bool cancelEdit = true;
        private bool allowNodeDrag = true;

        public KZTreeView()
        {
            this.InitializeComponent();

            this.OriginalNode = new TreeNode();
            this.DragLeave += new EventHandler(this.KZTreeView_DragLeave);
            this.DragOver += new DragEventHandler(this.KZTreeView_DragOver);
            this.ItemDrag += new ItemDragEventHandler(this.KZTreeView_ItemDrag);
            this.DragDrop += new DragEventHandler(this.KZTreeView_DragDrop);
            this.MouseDown += new MouseEventHandler(KZTreeView_MouseDown);
            this.BeforeLabelEdit += new NodeLabelEditEventHandler(KZTreeView_BeforeLabelEdit);
            this.AfterSelect += new TreeViewEventHandler(KZTreeView_AfterSelect);
            this.KeyDown += new KeyEventHandler(KZTreeView_KeyDown);
            Application.Idle += new EventHandler(Application_Idle);
        }

        /// <summary>
        /// Delete raises DeleteItemClicked only while a node is selected. F2 clears cancelEdit
        /// before BeginEdit, so BeforeLabelEdit lets the edit start.
        /// </summary>
        void KZTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.SelectedNode == null)
                {
                    return;
                }

                if (this.DeleteItemClicked != null)
                {
                    this.DeleteItemClicked(sender, e);
                }
            }

            if (e.KeyCode == Keys.F2 && SelectedNode != null)
            {
                cancelEdit = false;
                SelectedNode.BeginEdit();
            }
        }

        void KZTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.SelectedNodeChanged != null)
            {
                SelectedNodeChanged(sender, e);
            }
        }

        /// <summary>
        /// Runs whenever the application goes idle and enables Delete, Edit and Rename only while a
        /// node is selected; New item is not touched here and stays enabled.
        /// </summary>
        void Application_Idle(object sender, EventArgs e)
        {
            this.toolStripMenuItemDeleteItem.Enabled = (SelectedNode == null ? false : true);
            this.toolStripMenuItemEditItem.Enabled = (SelectedNode == null ? false : true);
            this.toolStripMenuItemRename.Enabled = (SelectedNode == null ? false : true);
        }

        void KZTreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            e.CancelEdit = cancelEdit;
        }

        /// <summary>
        /// A click on the node that is already selected permits editing, so a second click renames
        /// it. A click anywhere else selects the node under the pointer, or clears the selection
        /// over empty space, and blocks editing.
        /// </summary>
        void KZTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            if (SelectedNode == GetNodeAt(e.X, e.Y))
            {
                cancelEdit = false;
                return;
            }

            SelectedNode = GetNodeAt(e.X, e.Y);
            cancelEdit = true;
        }

        /// <summary>
        /// Grid formats are matched only against the first format offered, while the node format is
        /// searched for in the whole list.
        /// </summary>
        private void KZTreeView_DragDrop(object sender, DragEventArgs e)
        {
            DestinationNode = FindTreeNode(this, e.X, e.Y);
            TreeNode setSelectedNodeTo = new TreeNode();

            if (DestinationNode != null)
            {
                DestinationNode.BackColor = this.OriginalNode.BackColor;
                DestinationNode.ForeColor = this.OriginalNode.ForeColor;
            }

            if (e.Data.GetFormats()[0] == "System.Windows.Forms.DataGridViewSelectedRowCollection")
            {
                if (this.DataGridViewSelectedRowCollectionDropped != null)
                {
                    this.DataGridViewSelectedRowCollectionDropped((DataGridViewSelectedRowCollection)e.Data.GetData("System.Windows.Forms.DataGridViewSelectedRowCollection"), null);
                }

                // If the drop missed every node, DestinationNode is null and the null check below
                // leaves the selection unchanged.
                setSelectedNodeTo = DestinationNode;
            }

            if (e.Data.GetFormats()[0] == "System.Windows.Forms.DataGridViewRow")
            {
                if (this.DataGridViewRowDropped != null)
                {
                    this.DataGridViewRowDropped((DataGridViewRow)e.Data.GetData("System.Windows.Forms.DataGridViewRow"), null);
                }

                setSelectedNodeTo = DestinationNode;
            }

            // .NET lists the Serializable format before the TreeNode one; Mono lists the TreeNode format alone
            if(Array.IndexOf(e.Data.GetFormats(), "System.Windows.Forms.TreeNode") >= 0)
            {
                // a node cannot be moved onto itself or under one of its own descendants
                TreeNode ancestor = DestinationNode;
                // Climbs from the target toward the root. Dragging A onto its grandchild C visits
                // C, B, then A, which equals DraggingNode, so ancestor stays non-null and nothing
                // moves. A drop on an unrelated node climbs past the root to null and the move
                // proceeds.
                while (ancestor != null && ancestor != DraggingNode)
                    ancestor = ancestor.Parent;

                if (DestinationNode != null && TreeViewNodeDropped != null && ancestor == null)
                {
                    // Raised before MoveNode, so handlers still see the node in its old position.
                    // The move happens only when a handler is subscribed.
                    TreeViewNodeDropped(sender, new TreeNodeDroppedEventArgs(DraggingNode, DestinationNode));

                    MoveNode(DraggingNode, DestinationNode);
                }

                // Selection follows the dragged node whether or not it was moved.
                setSelectedNodeTo = DraggingNode;
            }

            if (setSelectedNodeTo != null)
            {
                this.SelectedNode = setSelectedNodeTo;
            }
        }

        /// <summary>
        /// Node drags start only while AllowNodeDrag is true.
        /// </summary>
        private void KZTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!this.AllowNodeDrag)
            {
                return;
            }
            showItemDrag(e, this);
        }

        private void KZTreeView_DragOver(object sender, DragEventArgs e)
        {
            this.showDragOver(e, this);
        }

        /// <summary>
        /// Resets the last highlighted node when the drag leaves the control; OldNode is kept
        /// afterwards.
        /// </summary>
        private void KZTreeView_DragLeave(object sender, EventArgs e)
        {
            if (this.OldNode == null)
            {
                return;
            }

            this.OldNode.BackColor = this.OriginalNode.BackColor;
            this.OldNode.ForeColor = this.OriginalNode.ForeColor;
        }

        private void toolStripMenuItemDeleteItem_Click(object sender, EventArgs e)
        {
            if (this.DeleteItemClicked != null)
            {
                this.DeleteItemClicked(sender, e);
            }
        }

        private void toolStripMenuItemEditItem_Click(object sender, EventArgs e)
        {
            if (this.EditItemClicked != null)
            {
                this.EditItemClicked(sender, e);
            }
        }

        private void toolStripMenuItemNewItem_Click(object sender, EventArgs e)
        {
            if (this.NewItemClicked != null)
            {
                this.NewItemClicked(sender, e);
            }
        }

        /// <summary>
        /// Application_Idle enables this item only while a node is selected.
        /// </summary>
        private void toolStripMenuItemRename_Click(object sender, EventArgs e)
        {
            cancelEdit = false;
            SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Requires at least one root node. A null node starts at Nodes[0] and clears its children
        /// first. The filter becomes, for example, "ParentId = 0"; each matching row becomes a
        /// child whose Name and Tag are its childKey text, which must parse as an int. Example:
        /// rows (Id 1, Parent 0) and (Id 2, Parent 1) called with Id 0 add node 1 under the root,
        /// recurse with 1 to add node 2 under it, then recurse with 2 and find no rows. Sort runs
        /// after every level of the recursion.
        /// </summary>
        public void FillRecursiveTreeView(System.Data.DataTable dt, TreeNode node, int Id, string parentKey, string childKey, string childName)
        {
            if (node == null)
            {
                node = this.Nodes[0];
                this.Nodes[0].Nodes.Clear();
            }

            System.Data.DataRow[] rows = dt.Select(parentKey + " = " + Id.ToString());

            if (rows != null)
            {
                if (rows.Length > 0)
                {
                    TreeNode childNode;
                    int childId;

                    foreach (System.Data.DataRow rw in rows)
                    {
                        childNode = new TreeNode(rw[childName].ToString().Trim());
                        childNode.Name = rw[childKey].ToString();
                        childNode.Tag = rw[childKey].ToString();
                        node.Nodes.Add(childNode);
                        childId = int.Parse(rw[childKey].ToString());
                        FillRecursiveTreeView(dt, childNode, childId, parentKey, childKey, childName);
                    }
                }
            }
            this.Sort();
        }


        /// <summary>
        /// The coordinates are screen coordinates from DragEventArgs, so they are converted with
        /// PointToClient. The walk starts at tv.Nodes[0] and follows NextVisibleNode, so only
        /// expanded, visible nodes can be hit, and the first node whose Bounds contains the point
        /// is returned.
        /// </summary>
        public TreeNode FindTreeNode(TreeView tv, int horizontalCoordinate, int verticalCoordinate)
        {
            TreeNode nodeRoot = tv.Nodes[0];

            Point p = new Point(horizontalCoordinate, verticalCoordinate);
            p = this.PointToClient(p);
            while (nodeRoot != null)
            {
                if (nodeRoot.Bounds.Contains(p))
                    return nodeRoot;

                nodeRoot = nodeRoot.NextVisibleNode;
            }
            return null;
        }

        /// <summary>
        /// Always offers Move whatever the data is. It paints the hovered node dark blue on white
        /// and resets the previous one only when the cursor has moved to a different node.
        /// </summary>
        private void showDragOver(DragEventArgs e, TreeView tv)
        {
            e.Effect = DragDropEffects.Move;

            TreeNode foundNode = this.FindTreeNode(tv, e.X, e.Y);

            if (foundNode != null)
            {
                foundNode.BackColor = Color.DarkBlue;
                foundNode.ForeColor = Color.White;
                if (this.OldNode != null && this.OldNode != foundNode)
                {
                    this.OldNode.BackColor = this.OriginalNode.BackColor;
                    this.OldNode.ForeColor = this.OriginalNode.ForeColor;
                }

                this.OldNode = foundNode;
            }
        }

        /// <summary>
        /// A node dropped on itself is left alone. Otherwise it is detached and appended as the
        /// last child of the new parent.
        /// </summary>
        public void MoveNode(TreeNode nodeToMove, TreeNode newParentNode)
        {
            if (nodeToMove != newParentNode)
            {
                nodeToMove.Remove();
                newParentNode.Nodes.Add(nodeToMove);
            }
        }

        /// <summary>
        /// Records the selected node rather than e.Item as DraggingNode, and a node named "0" is
        /// never dragged. DoDragDrop blocks until the drop completes or is cancelled.
        /// </summary>
        private void showItemDrag(ItemDragEventArgs e, TreeView tv)
        {
            if (tv.SelectedNode != null)
            {
                if (tv.SelectedNode.Name == "0")
                {
                    return;
                }

                DraggingNode = tv.SelectedNode;

                this.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Checked only when a drag starts, so changing it does not affect a drag already in
        /// progress.
        /// </summary>
        public bool AllowNodeDrag
        {
            get { return this.allowNodeDrag; }
            set { this.allowNodeDrag = value; }
        }

        /// <summary>
        /// The menu text properties read and write the Text of the matching context menu item
        /// directly.
        /// </summary>
        public string NewItemMenuText
        {
            get { return this.toolStripMenuItemNewItem.Text; }
            set { this.toolStripMenuItemNewItem.Text = value; }
        }

        public string EditItemMenuText
        {
            get { return this.toolStripMenuItemEditItem.Text; }
            set { this.toolStripMenuItemEditItem.Text = value; }
        }

        public string DeleteItemMenuText
        {
            get { return this.toolStripMenuItemDeleteItem.Text; }
            set { this.toolStripMenuItemDeleteItem.Text = value; }
        }

        public string RenameItemMenuText
        {
            get { return this.toolStripMenuItemRename.Text; }
            set { this.toolStripMenuItemRename.Text = value; }
        }


        #region Generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Application.Idle is a static event, so the handler is removed here. Otherwise the static
        /// event would keep this control alive and the handler would keep touching its menu items
        /// after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Application.Idle -= new EventHandler(Application_Idle);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemNewItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEditItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNewItem,
            this.toolStripMenuItemEditItem,
            this.toolStripMenuItemRename,
            this.toolStripMenuItemDeleteItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(130, 92);
            // 
            // toolStripMenuItemNewItem
            // 
            this.toolStripMenuItemNewItem.Image = global::TelreRo.Common.Properties.Resources.NewFolderHS;
            this.toolStripMenuItemNewItem.Name = "toolStripMenuItemNewItem";
            this.toolStripMenuItemNewItem.Size = new System.Drawing.Size(129, 22);
            this.toolStripMenuItemNewItem.Text = "New item";
            this.toolStripMenuItemNewItem.Click += new System.EventHandler(this.toolStripMenuItemNewItem_Click);
            // 
            // toolStripMenuItemEditItem
            // 
            this.toolStripMenuItemEditItem.Image = global::TelreRo.Common.Properties.Resources.EditTableHS;
            this.toolStripMenuItemEditItem.Name = "toolStripMenuItemEditItem";
            this.toolStripMenuItemEditItem.Size = new System.Drawing.Size(129, 22);
            this.toolStripMenuItemEditItem.Text = "Edit item";
            this.toolStripMenuItemEditItem.Click += new System.EventHandler(this.toolStripMenuItemEditItem_Click);
            // 
            // toolStripMenuItemRename
            // 
            this.toolStripMenuItemRename.Image = global::TelreRo.Common.Properties.Resources.RenameFolderHS;
            this.toolStripMenuItemRename.Name = "toolStripMenuItemRename";
            this.toolStripMenuItemRename.Size = new System.Drawing.Size(129, 22);
            this.toolStripMenuItemRename.Text = "Rename";
            this.toolStripMenuItemRename.Click += new System.EventHandler(this.toolStripMenuItemRename_Click);
            // 
            // toolStripMenuItemDeleteItem
            // 
            this.toolStripMenuItemDeleteItem.Image = global::TelreRo.Common.Properties.Resources.DeleteFolderHS;
            this.toolStripMenuItemDeleteItem.Name = "toolStripMenuItemDeleteItem";
            this.toolStripMenuItemDeleteItem.Size = new System.Drawing.Size(129, 22);
            this.toolStripMenuItemDeleteItem.Text = "Delete";
            this.toolStripMenuItemDeleteItem.Click += new System.EventHandler(this.toolStripMenuItemDeleteItem_Click);
            // 
            // KZTreeView
            // 
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.LabelEdit = true;
            this.LineColor = System.Drawing.Color.Black;
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItemNewItem;
        private ToolStripMenuItem toolStripMenuItemEditItem;
        private ToolStripMenuItem toolStripMenuItemRename;
        private ToolStripMenuItem toolStripMenuItemDeleteItem;
    }

    /// <summary>
    /// Carries the dragged node and the node it was dropped on to TreeViewNodeDropped handlers.
    /// </summary>
    public class TreeNodeDroppedEventArgs : EventArgs
    {
        public TreeNode SourceNode;
        public TreeNode DestinationNode;

        public TreeNodeDroppedEventArgs(TreeNode SourceNode, TreeNode DestinationNode)
        {
            this.SourceNode = SourceNode;
            this.DestinationNode = DestinationNode;
        }
    }
}
