using System.Collections;
using System.Collections.Generic;

namespace Utilities.Storage
{
    /// <summary>
    /// A node of a tree whose children are walked in a ring: a cursor marks one child, and the
    /// next or previous child after the last or first wraps around. Enumerating a node gives the
    /// node itself, then every node below it, depth first.
    /// </summary>
    public class TreeNode : IEnumerable<TreeNode>
    {
        private int cursor;

        public TreeNode Parent { get; private set; }

        public List<TreeNode> Children { get; } = new List<TreeNode>();

        public bool IsRoot => Parent == null;

        public bool IsLeaf => Children.Count == 0;

        public void AddChild(TreeNode child)
        {
            child.Parent = this;
            Children.Add(child);
        }

        /// <summary>
        /// Puts the cursor on the first child and returns it; null when there is none.
        /// </summary>
        public TreeNode FirstOrDefault()
        {
            cursor = 0;
            return IsLeaf ? null : Children[0];
        }

        /// <summary>
        /// Moves the cursor to the next child, the first after the last, and returns it.
        /// </summary>
        public TreeNode GetNextChild()
        {
            if (IsLeaf)
                return null;
            cursor = (cursor + 1) % Children.Count;
            return Children[cursor];
        }

        /// <summary>
        /// Moves the cursor to the previous child, the last before the first, and returns it.
        /// </summary>
        public TreeNode GetPreviousChild()
        {
            if (IsLeaf)
                return null;
            cursor = (cursor - 1 + Children.Count) % Children.Count;
            return Children[cursor];
        }

        public IEnumerator<TreeNode> GetEnumerator()
        {
            yield return this;
            foreach (var child in Children)
            {
                foreach (var node in child)
                    yield return node;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
