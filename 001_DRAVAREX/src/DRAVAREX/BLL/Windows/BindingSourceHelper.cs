using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DRAVAREX.BLL.Windows
{
    /// <summary>
    /// A form's BindingSource with the BindingSources of the same container that take their data
    /// from it (detail lists bound through a DataMember).
    /// </summary>
    public class BindingSourceNode
    {
        public BindingSource Source { get; private set; }
        public List<BindingSourceNode> Children { get; private set; }

        public BindingSourceNode(BindingSource source)
        {
            Source = source;
            Children = new List<BindingSourceNode>();
        }

        /// <summary>
        /// The children follow, since their data source is this node's BindingSource.
        /// </summary>
        public void Bind(object dataSource)
        {
            Source.DataSource = dataSource;
        }

        /// <summary>
        /// Commits the pending edits of the children first, then of this node.
        /// </summary>
        public void Apply()
        {
            foreach (BindingSourceNode child in Children)
            {
                child.Apply();
            }
            Source.EndEdit();
        }

        /// <summary>
        /// Drops the pending edits and shows dataSource again.
        /// </summary>
        public void Cancel(object dataSource)
        {
            foreach (BindingSourceNode child in Children)
            {
                child.Source.CancelEdit();
            }
            Source.CancelEdit();
            Bind(dataSource);
        }

        public void Close()
        {
            Source.DataSource = null;
        }
    }

    public static class BindingSourceHelper
    {
        /// <summary>
        /// Builds the tree of root and, under it, every BindingSource in components whose data
        /// source is root, and so on down.
        /// </summary>
        public static BindingSourceNode InitializeBindingSourceTree(IContainer components, BindingSource root)
        {
            BindingSourceNode node = new BindingSourceNode(root);
            foreach (BindingSource source in components.Components.OfType<BindingSource>().Where(query => query.DataSource == root))
            {
                node.Children.Add(InitializeBindingSourceTree(components, source));
            }
            return node;
        }
    }
}
