/*
 * Keeps a doubly linked chain of ListNode objects between head and tail, each with a value and an
 * optional key. It hands out the nodes themselves, so callers can insert next to, remove or trim
 * up to a node they hold. OrderedNodeQueue and StreamBuffer build on it, and an empty list has
 * both head and tail null.
 */
using System;
using CloudStorage2;

namespace CloudStorage2
{
  internal sealed class DoublyLinkedList {
      internal sealed class ListNode {
          public ListNode previous = null;
          public ListNode next = null;
          public Object value = null;
          /// <summary>
          /// Ordering key, set only by OrderedNodeQueue.InsertOrdered; AppendNode and the insert
          /// methods leave it null.
          /// </summary>
          public Object key = null;

          public ListNode(Object value) {
              this.value = value;
          }
      }

      private ListNode head = null;
      private ListNode tail = null;

      public ListNode GetHead() {
          return head;
      }

      public ListNode GetTail() {
          return tail;
      }

      public bool IsEmpty() {
          return head == null;
      }

      /// <summary>
      /// An empty list gets the node as both head and tail; otherwise InsertBefore(tail, ...) links
      /// it behind the tail, so walking from GetHead yields values in append order.
      /// </summary>
      public ListNode AppendNode(Object value) {
          if (tail == null) {
              head = new ListNode(value);
              tail = head;
              return head;
          }  else 
              return InsertBefore(tail, value);
      }

      /// <summary>
      /// Links the new node directly in front of node: in front of the head it becomes the new
      /// head, otherwise it goes between node.previous and node.
      /// </summary>
      public ListNode InsertAfter(ListNode node, Object value) {
          ListNode added = new ListNode(value);
          if (node == head) {
              if (head == tail) {
                  head = added;
                  head.next = tail;
                  tail.previous = head;
              } else {
                  head.previous = added;
                  added.next = head;
                  head = added;
              }
          } else {
              ListNode before = node.previous;
              added.next = node;
              node.previous = added;
              before.next = added;
              added.previous = before;
          }
          return added;
      }

      /// <summary>
      /// Links the new node directly behind node: behind the tail it becomes the new tail,
      /// otherwise it goes between node and node.next.
      /// </summary>
      public ListNode InsertBefore(ListNode node, Object value) {
          ListNode added = new ListNode(value);
          if (node == tail) {
              if (head == tail) {
                  tail = added;
                  head.next = tail;
                  tail.previous = head;
              } else {
                  tail.next = added;
                  added.previous = tail;
                  tail = added;
              }
          } else {
              ListNode after = node.next;
              node.next = added;
              added.previous = node;
              added.next = after;
              after.previous = added;
          }
          return added;
      }

      /// <summary>
      /// Removing the only node clears both head and tail; the removed node's links are cut before
      /// its value is returned.
      /// </summary>
      public Object RemoveNode(ListNode node) {
          if (node == head) {
              head = head.next;
              if (head == null) {
                  tail = null;
              } else {
                  head.previous = null;
              }
          } else if (node == tail) {
              tail = node.previous;
              if (tail == null) {
                  head = null;
              } else {
                  tail.next = null;
              }
          } else {
              ListNode before = node.previous;
              ListNode after = node.next;
              before.next = after;
              after.previous = before;
          }
          node.previous = node.next = null;
          return node.value;
      }

      /// <summary>
      /// Removes from the front until node is the head, keeping node; if node is not in the list,
      /// every node goes.
      /// </summary>
      public void RemoveUntil(ListNode node) {
          while (head != null && head != node) {
              RemoveNode(head);
          }
      }

      /// <summary>
      /// Splices the run first..last out by joining first.previous to last.next, moving head or
      /// tail when the run touches an end; the removed nodes keep their own links.
      /// </summary>
      public void ReplaceNode(ListNode first, ListNode last) {
          if (head == first) head = last.next;
          if (tail == last) tail = first.previous;
          if (first.previous != null) first.previous.next = last.next;
          if (last.next != null) last.next.previous = first.previous;
      }

        public void Clear() {
            head = null;
            tail = null;
        }

        public ObjectList2 ToList() {
            ObjectList2 list = new ObjectList2();
            for (ListNode node = head; node != null; node = node.next) {
                list.Add(node.value);
            }
            return list;
        }
  }
}
