// Stand-in for the maker's framework (Hand.Fendevio.Lambda): the tree of the folders under the
// data folder (My Documents/魔法陣/魔法陣データ).
using System;
using System.IO;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    public class UserControlFolderTree : UserControl
    {
        private readonly TreeView tree = new TreeView();

        public UserControlFolderTree()
        {
            tree.Dock = DockStyle.Fill;
            tree.HideSelection = false;
            tree.AfterSelect += (s, e) => { if (FolderSelected != null) FolderSelected(this, EventArgs.Empty); };
            Controls.Add(tree);
        }

        /// <summary>Raised when the user chooses a folder.</summary>
        public event EventHandler FolderSelected;

        public string SelectedFolder
        {
            get { return tree.SelectedNode != null ? (string)tree.SelectedNode.Tag : null; }
        }

        /// <summary>Shows the data folder and the folders under it, and chooses the data folder.</summary>
        public void ShowFolders()
        {
            tree.Nodes.Clear();
            TreeNode root = Node(FormMainBase.DataFolder);
            tree.Nodes.Add(root);
            root.Expand();
            tree.SelectedNode = root;
        }

        private static TreeNode Node(string folder_)
        {
            TreeNode node = new TreeNode(Path.GetFileName(folder_));
            node.Tag = folder_;
            if (Directory.Exists(folder_))
            {
                foreach (string sub in Directory.GetDirectories(folder_)) node.Nodes.Add(Node(sub));
            }
            return node;
        }

        /// <summary>Chooses the folder of that path, as the user's click does.</summary>
        public void SelectFolder(string folder_)
        {
            SelectIn(tree.Nodes, folder_);
        }

        private void SelectIn(TreeNodeCollection nodes_, string folder_)
        {
            foreach (TreeNode n in nodes_)
            {
                if ((string)n.Tag == folder_) tree.SelectedNode = n;
                SelectIn(n.Nodes, folder_);
            }
        }
    }
}
