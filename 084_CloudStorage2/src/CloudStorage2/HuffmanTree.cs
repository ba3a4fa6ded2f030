/*
 * Builds a binary decoding tree from every code HuffmanCodec lists, then turns one code's bits
 * back into its character. Each bit array holds one value per element: 1 means right and any other
 * value means left.
 */
namespace CloudStorage2
{
  /// <summary>
  /// Data structure pretaining to nodes in the Huffman code tree.
  /// </summary>
  /// 
  internal sealed class TreeNode
  {
    public TreeNode Left;
    public TreeNode Right;
    public TreeNode Parent;
    public char Symbol;
    internal TreeNode(TreeNode pn, TreeNode n0, TreeNode n1)
    {
      Left = n0;
      Right = n1;
      Parent = pn;
    }
  }

  /// <summary>
  /// Data structure used to represent the Huffman Code Tree.
  /// </summary>
  /// 
  internal sealed class HuffmanTree
  {
    #region Fields
    private TreeNode rootNode;
    #endregion

    #region Constructors
    internal HuffmanTree()
    {
      this.rootNode = new TreeNode(null, null, null);
      Init();
    }
    #endregion

    #region Private methods
    private void Init()
    {
      for (int i = 0; i < HuffmanCodec.CodeCount(); i++)
      {
        AddHcEntry(HuffmanCodec.GetCode(i), HuffmanCodec.GetSymbol(i));
      }

    }
    private void AddHcEntry(byte[] byteCode, char ch)
    {
      TreeNode node = this.rootNode;
      // Missing nodes along the path are created, so codes sharing a prefix share nodes. The node
      // reached after the last bit receives the symbol.
      for (int i = 0; i < byteCode.Length; i++)
      {
        if (byteCode[i] == 1)
        {
          if (node.Right == null)
          {
            node.Right = new TreeNode(node, null, null);
          }
          node = node.Right;
        }
        else
        {
          if (node.Left == null)
          {
            node.Left = new TreeNode(node, null, null);
          }
          node = node.Left;
        }
      }

      node.Symbol = ch;
    }
    #endregion

    #region Public methods

    public bool Decode(byte[] byteCode, TextBuilder dectector)
    {
      TreeNode node = this.rootNode;
      int cnt = 0;
      // The whole array is walked, so it must hold exactly one code. The method returns false when
      // the path leaves the tree or ends on an inner node.
      while (cnt < byteCode.Length)
      {
        node = (byteCode[cnt] == 1) ? node.Right : node.Left;
        if (node == null)
        {
          return false;
        }
        cnt++;
      }

      // Example: bits 0,1 step left then right. If that node has no children, its symbol is
      // appended to the builder.
      if (node.Left == null && node.Right == null)
      {
        dectector.Add(node.Symbol);
        return true;
      }
      return false;
    }
    #endregion
  }
}
