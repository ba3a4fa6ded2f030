/*
 * Keeps values in ascending order of a long key on top of DoublyLinkedList. CryptoReassembler
 * stores out-of-order fragments here keyed by offset, reads them from the head and drops consumed
 * ones with TrimTo or Clear.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    internal sealed class OrderedNodeQueue
    {
        private DoublyLinkedList nodes = new DoublyLinkedList();

        public DoublyLinkedList.ListNode GetHead() {
            return nodes.GetHead();
        }

        public bool IsEmpty() {
            return nodes.IsEmpty();
        }

        /// <summary>
        /// Walks back from the tail to the last node with a smaller key and links the new node
        /// behind it; if none is smaller it becomes the head. Example: keys 10, 30 and key 20 stop
        /// at 10, giving 10, 20, 30; a key equal to existing ones lands in front of them.
        /// </summary>
        public DoublyLinkedList.ListNode InsertOrdered(long key, Object value) {
            DoublyLinkedList.ListNode node = nodes.GetTail();
            for (; node != null; node = node.previous) {
                long nodeKey = (long)node.key;
                if (nodeKey < key) break;
            }
            DoublyLinkedList.ListNode added = null;
            if (node == null) {
                added = nodes.IsEmpty() ? nodes.AppendNode(value) : nodes.InsertAfter(nodes.GetHead(), value);
            } else {
                added = nodes.InsertBefore(node, value);
            }
            added.key = key;
            return added;
        }

        public Object RemoveNode(DoublyLinkedList.ListNode node) {
            return nodes.RemoveNode(node);
        }

        public void TrimTo(DoublyLinkedList.ListNode node) {
            nodes.RemoveUntil(node);
        }

        public void ReplaceNode(DoublyLinkedList.ListNode first, DoublyLinkedList.ListNode last) {
            nodes.ReplaceNode(first, last);
        }

        public void Clear() {
            nodes.Clear();
        }

        public ObjectList2 ToList() {
            return nodes.ToList();
        }
    }
}
