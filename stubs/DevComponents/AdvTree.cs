// Stands in for the DevComponents AdvTree library (DevComponents.AdvTree): a TreeView with its nodes.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
  public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);

  public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);

  public class AdvTreeNodeCancelEventArgs : CancelEventArgs
  {
    internal AdvTreeNodeCancelEventArgs(Node node)
    {
      Node = node;
    }

    public Node Node { get; }
  }

  public class AdvTreeNodeEventArgs : EventArgs
  {
  }

  public class NodeConnector
  {
    private Color m_LineColor;
    internal TreeView m_Tree;

    public Color LineColor
    {
      get { return m_LineColor; }
      set
      {
        m_LineColor = value;
        if (m_Tree != null)
          m_Tree.LineColor = value;
      }
    }
  }

  // The nodes of a tree or node; a collection made with new NodeCollection() stands alone.
  public class NodeCollection : IEnumerable
  {
    private readonly IList m_List;

    public NodeCollection()
    {
      m_List = new ArrayList();
    }

    internal NodeCollection(TreeNodeCollection nodes)
    {
      m_List = nodes;
    }

    public int Count
    {
      get { return m_List.Count; }
    }

    public Node this[int index]
    {
      get { return (Node)m_List[index]; }
    }

    public int Add(Node node)
    {
      return m_List.Add(node);
    }

    public void AddRange(Node[] nodes)
    {
      foreach (Node node in nodes)
        m_List.Add(node);
    }

    public void Clear()
    {
      m_List.Clear();
    }

    public IEnumerator GetEnumerator()
    {
      return m_List.GetEnumerator();
    }
  }

  public class Node : TreeNode
  {
    private Image m_Image;

    public Node()
    {
      Nodes = new NodeCollection(base.Nodes);
    }

    public Node(string text) : base(text)
    {
      Nodes = new NodeCollection(base.Nodes);
    }

    public new NodeCollection Nodes { get; }

    public new Node Parent
    {
      get { return base.Parent as Node; }
    }

    public bool Expanded
    {
      get { return IsExpanded; }
      set
      {
        if (value)
          Expand();
        else
          Collapse();
      }
    }

    public Image Image
    {
      get { return m_Image; }
      set
      {
        m_Image = value;
        (TreeView as AdvTree)?.ShowImage(this);
      }
    }
  }

  public class AdvTree : TreeView, ISupportInitialize
  {
    private ElementStyle m_NodeStyle;
    private NodeConnector m_NodesConnector;

    public AdvTree()
    {
      Nodes = new NodeCollection(base.Nodes);
      BackgroundStyle = new ElementStyle(this);
    }

    public event EventHandler SelectionChanged;

    public new NodeCollection Nodes { get; }
    public ElementStyle BackgroundStyle { get; }
    public ElementStyleCollection Styles { get; } = new ElementStyleCollection();
    public bool AllowUserToResizeColumns { get; set; }
    /// <summary>
    /// Only stored here, so nodes cannot be dragged. The DotNetBar AdvTree lets the user drag nodes
    /// when this is on.
    /// </summary>
    public bool DragDropEnabled { get; set; }
    public bool DragDropNodeCopyEnabled { get; set; }
    public string LicenseKey { get; set; }
    public int NodeSpacing { get; set; }

    public new Node SelectedNode
    {
      get { return (Node)base.SelectedNode; }
      set { base.SelectedNode = value; }
    }

    // The text colour of the node style is the text colour of the tree.
    public ElementStyle NodeStyle
    {
      get { return m_NodeStyle; }
      set
      {
        m_NodeStyle = value;
        if (value != null)
          value.Owner = this;
      }
    }

    public NodeConnector NodesConnector
    {
      get { return m_NodesConnector; }
      set
      {
        m_NodesConnector = value;
        if (value == null)
          return;
        value.m_Tree = this;
        if (!value.LineColor.IsEmpty)
          LineColor = value.LineColor;
      }
    }

    public void BeginInit()
    {
      BeginUpdate();
    }

    public void EndInit()
    {
      EndUpdate();
    }

    protected override void OnAfterSelect(TreeViewEventArgs e)
    {
      base.OnAfterSelect(e);
      SelectionChanged?.Invoke(this, EventArgs.Empty);
    }

    // Node images go into the tree's image list; its first image is blank for nodes without one.
    internal void ShowImage(Node node)
    {
      if (node.Image == null)
      {
        node.ImageIndex = node.SelectedImageIndex = 0;
        return;
      }
      if (ImageList == null)
      {
        ImageList = new ImageList();
        ImageList.ColorDepth = ColorDepth.Depth32Bit;
        ImageList.Images.Add(new Bitmap(16, 16));
      }
      ImageList.Images.Add(node.Image);
      node.ImageIndex = node.SelectedImageIndex = ImageList.Images.Count - 1;
    }
  }
}
