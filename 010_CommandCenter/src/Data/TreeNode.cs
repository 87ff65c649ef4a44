/*
 * Builds a generic tree in which every node owns its child list and links back to its parent, so
 * any node can serve as the root of a subtree. Children are created only through AddChild, which
 * sets the parent link. Traverse and Flatten both go depth-first, visiting each node before its
 * children in insertion order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.Data
{
    /// <summary>
    /// Useful general purpose tree node
    /// Do not need to traverse the entire tree
    /// to extract a portion of its entirety.
    /// 
    /// Great for operations buildup operations.
    /// </summary>
    public class TreeNode<T>
    {
        public TreeNode(T value)
        {
            this.value = value;
        }

        public TreeNode<T> this[int i]
        {
            get
            {
                return children[i];
            }
        }

        public TreeNode<T> Parent { get; private set; }

        public T Value
        {
            get
            {
                return value;
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<TreeNode<T>>Children {
            get
            {
                // A read-only wrapper over the live list, so later additions show through it.
                return children.AsReadOnly();
            }
        }

        public TreeNode<T> AddChild(T value)
        {
            var node = new TreeNode<T>(value) { Parent = this };

            children.Add(node);

            return node;
        }

        public TreeNode<T>[] AddChildren(params T[] values)
        {
            // ToArray forces the lazy Select, so every child is added now rather than when the
            // result is enumerated.
            return values.Select (AddChild).ToArray();
        }

        public bool RemoveChild(TreeNode<T> node)
        {
            // Matches by reference and leaves the removed node's Parent unchanged.
            return children.Remove(node);
        }

        public void Traverse(Action<T> action)
        {
            action(Value);

            foreach (var child in children)
            {
                child.Traverse (action);
            }
        }

        public IEnumerable<T> Flatten ()
        {
            // Lazy pre-order sequence: a root A with children B, which has child C, and D yields
            // A, B, C, D.
            return new[] { Value }.Concat (children.SelectMany (x => x.Flatten ()));
        }

        private readonly T value;
        private readonly List<TreeNode<T>> children = new List<TreeNode<T>>();
    }
}
