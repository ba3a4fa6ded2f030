/*
 * Keeps a stack of attribute lists, one per nested scope, but creates a scope's list only when its
 * first attribute arrives. Push only counts a pending scope, Add turns pending scopes into
 * entries, Pop drops the innermost, and Find searches from innermost outward.
 */
namespace CloudStorage2 {
  using System.Collections.Generic;

  internal sealed class ScopeStack3 {
    private IList<Attribute> currentList;

    public  IList<Attribute> GetCurrentList() {
      return currentList;
    }

    public  void Reset() {
      lists.Clear();
      currentList = null;
      pendingScopes = 0;
    }

    public  void Add(Attribute attribute) {
      if (currentList == null) {
        // With two pending scopes over [A], one null placeholder is added and then the new list,
        // giving [A, null, B]; once B is popped, a later Add fills the null slot instead of
        // appending.
        bool fillSlot = pendingScopes == 0 && lists.Count > 0 && lists[lists.Count - 1] == null;
        if (pendingScopes > 0) {
          for (int i = 0; i < pendingScopes - 1; i++) {
            lists.Add(null);
          }
          pendingScopes = 0;
        }
        currentList = new List<Attribute>();
        if (fillSlot) {
          lists[lists.Count - 1] = currentList;
        } else {
          lists.Add(currentList);
        }
      }
      currentList.Add(attribute);
    }

    public  void Push() {
      currentList = null;
      pendingScopes++;
    }

    /// <summary>
    /// A pending scope has no entry, so popping it removes nothing; while other scopes stay
    /// pending, the current list stays null.
    /// </summary>
    public  void Pop() {
      bool wasPending = false;
      if (pendingScopes > 0) {
        pendingScopes--;
        if (pendingScopes != 0) return;
        wasPending = true;
      }
      int count = lists.Count;
      if (!wasPending && count > 0) {
        count--;
        lists.RemoveAt(count);
      }
      currentList = count > 0 ? lists[count - 1] : null;
    }

    private IList<IList<Attribute>> lists = new List<IList<Attribute>>();

    private int pendingScopes = 0;

    public  Attribute Find(string prefix) {
      if (prefix == null) prefix = "";
      IList<Attribute> list;
      for (int i = lists.Count - 1; i >= 0; i--) {
        list = lists[i];
        if (list != null) {
          for (int j = 0; j < list.Count; j++) {
            Attribute attribute = list[j];
            if (prefix.Equals(attribute.Prefix())) return attribute;
          }
        }
      }
      return null;
    }
  }
}
