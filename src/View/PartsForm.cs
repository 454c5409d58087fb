/*
 * Shows the items of the active MDI child as a tree in a tool window, and selects the matching
 * item when a node is clicked. UpdateWindow reads the child's item list in click order. If the
 * child's title differs from the one last shown, it rebuilds the whole tree under a single
 * "[Page]" root; otherwise it rebuilds only the root's children, and only when isUpdateItemList
 * finds a changed count, label or child list. Each node's Name holds its item's Index as text, and
 * selection and the change check both match items through that key.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using TorviTra.Common;
using TorviTra.Enums;
using TorviTra.Item;

namespace TorviTra.View
{
    public partial class PartsForm : Form
    {

        /// <summary>
        /// Title of the child window the tree was last fully built for; checkAllUpdate compares it
        /// with the current title to choose a full or a partial rebuild.
        /// </summary>
        private string pDisplayWindowName;
        public string DisplayWindowName
        {
            get { return pDisplayWindowName; }
            set { pDisplayWindowName = value; }
        }

        public PartsForm()
        {
            InitializeComponent();
        }

        private void PartsForm_Load(object sender, System.EventArgs e)
        {
            UpdateWindow();
        }

        public void UpdateWindow()
        {
            List<JaldarelItemBase> itemList = null;
            string windowName = "";

            if (partsTreeView.IsDisposed)
            {
                return;
            }
            if (this.Owner != null)
            {
                // フリッカー防止
                partsTreeView.Visible=false;
                // With no active child, itemList stays null and windowName stays empty.
                JaldarelForm frame = (JaldarelForm)this.Owner.ActiveMdiChild;
                List<TreeNode> childNodeList = new List<TreeNode>();
                if (frame != null) {
                    // [2013/10/02] ソートを依頼順へ修正
                    itemList = frame.ItemControl.getItemList(SortTypeEnum.CLICK);
                    windowName = frame.Text;
                }

                // A different title means another child window, so the whole tree including its
                // root is rebuilt; with the same title, work is done only when the items changed.
                if (checkAllUpdate(windowName))
                {
                    // Tree構造の全体データ更新
                    partsTreeView.Nodes.Clear();
                    DisplayWindowName = windowName;
                    childNodeList = CreateChildTree(itemList);

                    // The "[Page]" root is the node that clears the selection in selectItem, and
                    // the partial path below and isUpdateItemList expect the item nodes under
                    // Nodes[0].
                    TreeNode n = new TreeNode("[Page]", childNodeList.ToArray());
                    TreeNode[] nodes = { n };
                    partsTreeView.Nodes.AddRange(nodes);
                    partsTreeView.TopNode.ExpandAll();
                }
                else if (itemList != null)
                {
                    // 更新チェック
                    if (isUpdateItemList(itemList, null))
                    {
                        // Tree構造の広域名称データ更新
                        partsTreeView.Nodes[0].Nodes.Clear();
                        // The partial path replaces every child of the root at once, and ExpandAll
                        // then opens the whole tree again.
                        partsTreeView.Nodes[0].Nodes.AddRange(CreateChildTree(itemList).ToArray());
                        partsTreeView.TopNode.ExpandAll();
                    }
                }
                else
                {
                    // Reached when the title matches the shown one but there is no item list, for
                    // instance with no active child while an empty title is shown, so the tree is
                    // emptied.
                    partsTreeView.Nodes.Clear();
                }
                // フリッカー防止
                partsTreeView.Visible = true;
            }
        }

        /// <summary>
        /// 親ウィンドウ(DIDFrame)が更新された場合にクリアする
        /// </summary>
        public void Clear()
        {
            if ((partsTreeView.IsDisposed))
            {
                return;
            }
            partsTreeView.Nodes.Clear();
            // The next update rebuilds the tree, even for a window of the same name (another view).
            DisplayWindowName = null;
        }

        /// <summary>
        /// Builds one node per item in list order and recurses into getItemList for items with
        /// ParentFlg set, so nested items become nested nodes; a null list gives an empty result.
        /// Labels read "[name](X=x / Y=y)", with coordinates from Util.formatFloatString.
        /// </summary>
        private List<TreeNode> CreateChildTree(List<JaldarelItemBase> itemList)
        {
            List<TreeNode> childNodeList = new List<TreeNode>();
            if ((itemList != null))
            {
                foreach (JaldarelItemBase item in itemList)
                {
                    string nodeName = "[" + item.BaseItem.ItemName + "](X=" +
                        Util.formatFloatString(item.BaseItem.POS.X, ShosubuStyleEnum.NORMAL) + " / Y=" +
                        Util.formatFloatString(item.BaseItem.POS.Y, ShosubuStyleEnum.NORMAL) + ")";
                    TreeNode n = null;
                    if (item.ParentFlg)
                    {
                        n = new TreeNode(nodeName, CreateChildTree(item.getItemList(SortTypeEnum.CLICK)).ToArray());
                    }
                    else
                    {
                        n = new TreeNode(nodeName);
                    }
                    // The Index text is the key that isUpdateItemList, updateTreeView and
                    // selectItem use to match a node to its item.
                    n.Name = item.Index.ToString();
                    childNodeList.Add(n);
                }
            }
            return childNodeList;
        }

        /// <summary>
        /// Makes a childless node with the same label and key as CreateChildTree; updateTreeView
        /// adds any children itself.
        /// </summary>
        private TreeNode createNode(JaldarelItemBase item)
        {
            string nodeName = "[" + item.BaseItem.ItemName + "](X=" +
                Util.formatFloatString(item.BaseItem.POS.X, ShosubuStyleEnum.NORMAL) + " / Y=" +
                Util.formatFloatString(item.BaseItem.POS.Y, ShosubuStyleEnum.NORMAL) + ")";
            TreeNode n = new TreeNode (nodeName);
            n.Name = item.Index.ToString();
            return n;
        }

        private void PartsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Unchecks the owner's menu entry for this window so the menu shows it as closed.
            MainFrame frame = (MainFrame)this.Owner;
            frame.ViewPartsWndToolStripMenuItemCheck(false);
        }

        private void partsTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            selectItem(e.Node);
        }

        /// <summary>
        /// クリックされるたびに動作するよう、ダブルクリック動作を廃止して[2014/09/16]
        /// </summary>
        private void partsTreeView_Click(object sender, System.EventArgs e)
        {
            // Clicking the already selected node raises no AfterSelect, so this handler lets a
            // repeated click select the item again.
            selectItem(partsTreeView.SelectedNode);
        }
        /// <summary>
        ///  アイテム数または、アイテム名を最優先でチェックします。
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="workNodes"></param>
        private bool isUpdateItemList(List<JaldarelItemBase> itemList, TreeNodeCollection workNodes)
        {
            // Compares items and nodes position by position. It returns true when a level has a
            // different number of nodes than items, or when a node whose key matches its item
            // carries a different label; otherwise it recurses into each item's child list against
            // that node's children. For example, 2 nodes against 3 items returns true at once.
            TreeNodeCollection nodes = workNodes;
            if (nodes == null)
            {
                nodes = partsTreeView.Nodes[0].Nodes;
            }

            // アイテム数チェック
            if (nodes.Count != itemList.Count)
            {
                return true;
            }
            else
            {
                for (int count = 0; count < itemList.Count; count++)
                {
                    JaldarelItemBase item = itemList[count];
                    TreeNode n = nodes[count];
                    // The label is compared only when the node at this position carries this
                    // item's key; the child check below runs either way.
                    if (n.Name.Equals(item.Index.ToString()))
                    {
                        string nodeName = "[" + item.BaseItem.ItemName + "](X=" +
                                    Util.formatFloatString(item.BaseItem.POS.X, ShosubuStyleEnum.NORMAL) + " / Y=" +
                                    Util.formatFloatString(item.BaseItem.POS.Y, ShosubuStyleEnum.NORMAL) + ")";
                        if (!nodeName.Equals(n.Text))
                        {
                            // アイテム名チェック
                            return true;
                        }
                    }

                    // 子ツリーチェック
                    bool ret = isUpdateItemList(item.getItemList(SortTypeEnum.CLICK), n.Nodes);
                    if (ret)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Patches nodes in place. It first removes nodes whose key matches no item, then walks the
        /// items in order: it updates the label of a node already in the right position, recreates
        /// at the item's position a node found elsewhere, or inserts a new node, and recurses for
        /// items with children.
        /// </summary>
        private void updateTreeView(TreeNodeCollection nodes, List<JaldarelItemBase> itemList)
        {
            // まず、削除を実施
            for (int count = nodes.Count - 1; count >= 0; count--)
            {
                // Stays true only when no item has this node's key; walking backwards keeps the
                // indexes of unvisited nodes valid after a removal.
                bool exsit = true;
                TreeNode n = nodes[count];
                foreach (JaldarelItemBase item in itemList)
                {
                    if (n.Name.Equals(item.Index.ToString()))
                    {
                        exsit = false;
                        break;
                    }
                }

                if (exsit)
                {
                    nodes.Remove(n);
                }
            }

            // ツリー作る
            for (int count = 0; count < itemList.Count; count++)
            {
                JaldarelItemBase item = itemList[count];
                // A fresh node has an empty Name, so past the end of the collection no key matches
                // and the item falls through to the move or insert branch.
                TreeNode n = new TreeNode ();
                bool isRemoveMove = false;
                if (nodes.Count > count)
                {
                    n = nodes[count];
                }
                if (n.Name.Equals(item.Index.ToString()))
                {
                    string nodeName = "[" + item.BaseItem.ItemName + "](X=" +
                                Util.formatFloatString(item.BaseItem.POS.X, ShosubuStyleEnum.NORMAL) + " / Y=" +
                                Util.formatFloatString(item.BaseItem.POS.Y, ShosubuStyleEnum.NORMAL) + ")";
                    if (!nodeName.Equals(n.Text))
                    {
                        n.Text = nodeName;
                    }
                    if (item.ChildItemList.Count > 0)
                    {
                        updateTreeView(n.Nodes, item.getItemList(SortTypeEnum.CLICK));
                    }
                }
                else
                {
                    foreach (TreeNode wn in nodes)
                    {   // Indexの変更かしら〜
                        if (wn.Name.Equals(item.Index.ToString()))
                        {
                            // The moved node is rebuilt from the item, so its old children are
                            // dropped and recreated only when the item has children; the loop
                            // breaks right away because the collection has just changed.
                            nodes.Remove(wn);
                            TreeNode removeMoveNode = createNode(item);
                            nodes.Insert(count, removeMoveNode);
                            isRemoveMove = true;

                            if (item.ChildItemList.Count > 0)
                            {
                                updateTreeView(removeMoveNode.Nodes, item.getItemList(SortTypeEnum.CLICK));
                            }
                            break;
                        }
                    }
                    if (!isRemoveMove)
                    {   // 新規!!
                        TreeNode newNode = createNode(item);
                        nodes.Insert(count, newNode);
                        if (item.ChildItemList.Count > 0)
                        {
                            updateTreeView(newNode.Nodes, item.getItemList(SortTypeEnum.CLICK));
                        }
                    }
                }
            }
            partsTreeView.TopNode.ExpandAll();
        }
        
        private void selectItem(TreeNode node)
        {
            // A null node or no active child does nothing; otherwise the item selection is
            // changed, the owner's menus follow it and the child window is repainted.
            JaldarelForm frame = (JaldarelForm)this.Owner.ActiveMdiChild;
            if ((node == null))
            {
                return;
            }
            if (frame != null)
            {
                // The root is matched by its text; its Name is empty, so the key check below would
                // skip it as well.
                if (node.Text.Equals("[Page]"))
                {
                    frame.ItemControl.ClearSelectAll();
                }
                else if ((node.Name != null) && node.Name.Length > 0)
                {
                    /** [2013/10/02] Render開始依頼順をソートへ修正 **/
                    List<JaldarelItemBase> itemList = frame.ItemControl.getItemList(SortTypeEnum.CLICK);
                    selectItem(node.Name, itemList);
                }
                // The main window's menus follow the new selection, as after a selection on the page.
                ((MainFrame)this.Owner).changeActiveMenu(frame.ItemControl.getSelectedItemList());
                frame.Invalidate();
            }
        }

        private void selectItem(string selectItemName, List<JaldarelItemBase> itemList)
        {
            // Sets Selecting on every item at every depth, true only where Index equals the key;
            // for example, key "5" selects the item with Index 5 wherever it is nested and clears
            // all others.
            foreach (JaldarelItemBase item in itemList)
            {
                if (item.ParentFlg)
                {
                    selectItem(selectItemName, item.ChildItemList);
                }

                if (selectItemName.Equals(item.Index.ToString()))
                {
                    item.Selecting = true;
                }
                else
                {
                    item.Selecting = false;
                }
            }
        }

        #region Private Method
        /// <summary>
        /// windowName.Equals(null) is false, so the null left by Clear also forces a full rebuild.
        /// </summary>
        private bool checkAllUpdate(string windowName) {
            if (windowName.Equals(DisplayWindowName)) {
                return false; //差分更新
            }
            return true; // 全体更新
        }
        #endregion
    }
}
