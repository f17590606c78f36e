// Stand-in for the maker's HIPAAUtilities.Database.SQLSetupUtil: the check-box trees of database fields in the setup forms.
using System.Drawing;
using System.Windows.Forms;
using DynamicArrayNamespace;

namespace HIPAAUtilities.Database
{
    /// <summary>
    /// Builds and reads the field trees of the setup forms. A node's Name is the column name. A
    /// required node is red, an optional one grey, and a node tagged "DefaultValue" can be given a
    /// default value. The checked nodes are saved as one attribute each, in tree order: a top-level
    /// node as its Name, a child as "Parent\Child".
    /// </summary>
    public static class SQLSetupUtil
    {
        /// <summary>The Tag of the nodes whose column can have a default value.</summary>
        public const string DefaultValueTag = "DefaultValue";

        public static TreeNode AddNode(TreeNode parent, string name, bool isChecked)
        {
            return AddNode(parent, name, name, isChecked);
        }

        public static TreeNode AddNode(TreeNode parent, string name, string text, bool isChecked)
        {
            TreeNode node = parent.Nodes.Add(name, text);
            node.Checked = isChecked;
            return node;
        }

        public static TreeNode AddNode(TreeView tree, string name, string text)
        {
            return tree.Nodes.Add(name, text);
        }

        public static TreeNode AddDefaultNode(TreeNode parent, string name, string text)
        {
            return Tagged(parent.Nodes.Add(name, text));
        }

        public static TreeNode AddDefaultNode(TreeView tree, string name, string text)
        {
            return Tagged(tree.Nodes.Add(name, text));
        }

        private static TreeNode Tagged(TreeNode node)
        {
            node.Tag = DefaultValueTag;
            return node;
        }

        public static TreeNode AddNodeOptional(TreeNode parent, string name)
        {
            return AddNodeOptional(parent, name, name);
        }

        public static TreeNode AddNodeOptional(TreeNode parent, string name, string text)
        {
            return Optional(parent.Nodes.Add(name, text));
        }

        public static TreeNode AddNodeOptional(TreeView tree, string name, string text)
        {
            return Optional(tree.Nodes.Add(name, text));
        }

        private static TreeNode Optional(TreeNode node)
        {
            node.ForeColor = Color.Gray;
            return node;
        }

        /// <summary>Marks the node required: the forms check red nodes and refuse to save without them.</summary>
        public static void SetRequired(TreeNode node)
        {
            node.ForeColor = Color.Red;
        }

        public static void SelectAll(TreeView tree)
        {
            SetChecked(tree.Nodes, true);
        }

        public static void SelectNone(TreeView tree)
        {
            SetChecked(tree.Nodes, false);
        }

        private static void SetChecked(TreeNodeCollection nodes, bool isChecked)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = isChecked;
                SetChecked(node.Nodes, isChecked);
            }
        }

        /// <summary>The checked nodes of the tree as the setting saves them.</summary>
        public static DynamicArray CheckedNodesInArrays(TreeView tree)
        {
            var fields = new DynamicArray();
            int i = 1;
            foreach (TreeNode node in tree.Nodes)
            {
                if (node.Checked)
                    fields.Value(i++, 1).StringValue = node.Name;
                foreach (TreeNode child in node.Nodes)
                {
                    if (child.Checked)
                        fields.Value(i++, 1).StringValue = node.Name + "\\" + child.Name;
                }
            }
            return fields;
        }

        /// <summary>Checks the nodes that the setting of this name lists; names the tree lacks are skipped.</summary>
        public static void CheckSelectedFieldsInTree(RegistryWrapper reg, string name, TreeView tree)
        {
            DynamicArray fields = reg.GetFieldInArray(name);
            for (int i = 1; i <= fields.Count(); i++)
            {
                string[] path = fields.Value(i, 1).StringValue.Split('\\');
                TreeNode node = tree.Nodes[path[0]];
                if (node != null && path.Length > 1)
                    node = node.Nodes[path[1]];
                if (node != null)
                    node.Checked = true;
            }
        }
    }
}
