/*
 * Represents one node in a tree of layout items. Each node keeps a DTO (BaseItem) whose POS and
 * SIZE are the stored values, and derives X, Y, Width and Height from them through the Util
 * conversions at the current Scale. X and Y are relative to ParentItem, so absolute positions come
 * from summing up the parent chain, and children live in a dictionary keyed by each child's Index
 * as a string. Paint draws a node clipped to its ancestors, then its children in ascending ZOrder,
 * then selection handles and the frame. Hit-testing walks children in descending ZOrder, and
 * AddItem pushes a new item down into the deepest unselected container under its position,
 * rewriting its stored POS relative to that container.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using TorviTra.Common;
using TorviTra.Item.Dto;
using TorviTra.Enums;

namespace TorviTra.Item
{
    /// <summary>
    /// DTFアイテムの基底クラス。
    /// 他のクラスは本クラスを継承して作成する。
    /// </summary>
    [Serializable]
    public class JaldarelItemBase
    {
        /// <summary>子要素の情報</summary>
        private Dictionary<string, JaldarelItemBase> childItemList;
        /// <summary>親要素</summary>
        private JaldarelItemBase parentItem;
        /// <summary>アイテムの情報</summary>
        private JaldarelItemBaseDto baseItem;
        /// <summary>スケール</summary>
        private float _scale = 1.0f;
        /// <summary>旧アイテム名（アイテム名変更時のみ使用する）</summary>
        private string oldItemName;
        /// <summary>X座標（単位：画面の解像度）</summary>
        private int x;
        /// <summary>Y座標（単位：画面の解像度）</summary>
        private int y;
        /// <summary>オブジェクトの幅</summary>
        private int width;
        /// <summary>オブジェクトの高さ</summary>
        private int height;
        /// <summary>背景色</summary>
        private Color backColor;
        /// <summary>描画の優先度</summary>
        private int zOrder;
        /// <summary>タブインデックス</summary>
        private int tabIndex;
        /// <summary>選択中か否か</summary>
        private bool selecting;
        /// <summary>選択されているか否か</summary>
        private bool selected;
        /// <summary>アイテムの状態</summary>
        private ItemPostionEnum itemStatus;
        /// <summary>子に要素があるか否か</summary>
        private bool parentFlg;
        /// <summary>要素のインデックス</summary>
        private long index;
        /// <summary>座標移動オブジェクトインデックス</summary>
        private long offsetXOBJIndex;
        /// <summary>座標移動オブジェクトインデックス</summary>
        private long offsetYOBJIndex;
        /// <summary>移動完了オブジェクトインデックス</summary>
        private long dEPENDOBJIndex;
        /// <summary>親アイテムに移動して取り消し用のフラグ</summary>
        private bool moveParentFlg;
        /// <summary>
        /// 描画時のデリゲート宣言
        /// </summary>
        public delegate void onPaint(Graphics g, bool printerFlg, Rectangle drawRect);

        /// <summary>
        /// 親アイテムを取得・設定する
        /// </summary>
        public JaldarelItemBase ParentItem
        {
            get { return this.parentItem; }
            set { this.parentItem = value; }
        }

        /// <summary>
        /// 子要素のアイテム情報をDictionary形式でaddする。
        /// </summary>
        /// <param name="itemList">子要素</param>
        public void setChildItemList(Dictionary<string, JaldarelItemBase> itemList)
        {
            // The dictionary is stored as given, not copied, so later changes by the caller show
            // up here; AddItem, DeleteItem and the other add methods use child Index values as
            // strings as its keys.
            this.childItemList = itemList;
        }

        /// <summary>
        /// 子要素のアイテム情報をDictionary形式で取得する。
        /// </summary>
        /// <returns>子要素のアイテム情報</returns>
        public Dictionary<string, JaldarelItemBase> getChildItemList()
        {
            // Returns the live dictionary, not a copy, so callers that add or remove entries
            // change this item's children directly.
            return this.childItemList;
        }

        /// <summary>
        /// 子要素のアイテム情報をList形式で取得する。
        /// </summary>
        /// <returns>子要素のアイテム情報</returns>
        public List<JaldarelItemBase> ChildItemList
        {
            get
            {
                // Builds a new list on each call, so sorting or editing it (as getItemList does)
                // never reorders or changes the stored children; before sorting, the order is
                // whatever the dictionary enumerates.
                return new List<JaldarelItemBase>(childItemList.Values);
            }
        }

        /// <summary>
        /// アイテムの共通情報を取得・設定
        /// </summary>
        public JaldarelItemBaseDto BaseItem
        {
            get { return this.baseItem; }
            set { this.baseItem = value; }
        }

        /// <summary>
        /// 拡大率を取得・設定する
        /// </summary>
        public float Scale
        {
            get
            {
                return this._scale;
            }
            set
            {
                this._scale = value;
                // Setting Scale immediately recomputes X, Y, Width and Height from BaseItem.POS
                // and SIZE, replacing any values set directly; BaseItem must already be assigned,
                // and children are not rescaled.
                this.changeScale(this._scale);
            }
        }

        /// <summary>
        /// 旧アイテム名を取得・設定する
        /// </summary>
        public string OldItemName
        {
            get { return this.oldItemName; }
            set { this.oldItemName = value; }
        }

        /// <summary>
        /// X座標を取得・設定する
        /// </summary>
        public int X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        /// <summary>
        /// Y座標を取得・設定する
        /// </summary>
        public int Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        /// <summary>
        /// 実X座標を取得
        /// </summary>
        public int AbsoluteX
        {
            get
            {
                // Recurses up through every ancestor, adding each one's relative X; a child at X
                // 10 inside a parent at X 20 whose own parent sits at X 5 gives 35.
                return this.X + (this.ParentItem != null ? this.ParentItem.AbsoluteX : 0);
            }
        }

        /// <summary>
        /// 実Y座標を取得
        /// </summary>
        public int AbsoluteY
        {
            get
            {
                // Same recursion as AbsoluteX for the vertical axis; for a root item the absolute
                // Y equals Y.
                return this.Y + (this.ParentItem != null ? this.ParentItem.AbsoluteY : 0);
            }
        }

        /// <summary>
        /// オブジェクトの幅を取得・設定する
        /// </summary>
        public virtual int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        /// <summary>
        /// オブジェクトの高さを取得・設定する
        /// </summary>
        public virtual int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }
        
        /// <summary>
        /// 背景色を取得・設定する
        /// </summary>
        public Color BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; }
        }

        /// <summary>
        /// 描画の優先度を取得・設定する
        /// </summary>
        public int ZOrder
        {
            get { return this.zOrder; }
            set { this.zOrder = value; }
        }

        /// <summary>
        /// タブインデックスを取得・設定する
        /// </summary>
        public int TabIndex
        {
            get { return this.tabIndex; }
            set { this.tabIndex = value; }
        }

        /// <summary>
        /// 選択中か否かを取得・設定する
        /// </summary>
        public bool Selecting
        {
            get { return this.selecting; }
            set { this.selecting = value; }
        }

        /// <summary>
        /// 選択されているか否かを取得・設定する
        /// </summary>
        public bool Selected
        {
            get { return this.selected; }
            set { this.selected = value; }
        }

        /// <summary>
        /// アイテムの状態を取得・設定する
        /// </summary>
        public ItemPostionEnum ItemStatus
        {
            get { return this.itemStatus; }
            set { this.itemStatus = value; }
        }

        /// <summary>
        /// 子要素のあるアイテムか否かを取得・設定する
        /// </summary>
        public bool ParentFlg
        {
            get { return this.parentFlg; }
            set { this.parentFlg = value; }
        }

        /// <summary>
        /// 要素のインデックスを取得・設定する
        /// </summary>
        public long Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        /// <summary>
        /// 座標移動オブジェクトインデックスを取得・設定する
        /// </summary>
        public long OffsetXOBJIndex
        {
            get { return this.offsetXOBJIndex; }
            set { this.offsetXOBJIndex = value; }
        }

        /// <summary>
        /// 座標移動オブジェクトインデックスを取得・設定する
        /// </summary>
        public long OffsetYOBJIndex
        {
            get { return this.offsetYOBJIndex; }
            set { this.offsetYOBJIndex = value; }
        }

        /// <summary>
        /// 移動完了オブジェクトインデックスを取得・設定する
        /// </summary>
        public long DEPENDOBJIndex
        {
            get { return this.dEPENDOBJIndex; }
            set { this.dEPENDOBJIndex = value; }
        }

        /// <summary>
        /// 親アイテムに移動して取り消し用のフラグを取得・設定する
        /// </summary>
        public bool MoveParentFlg
        {
            get { return this.moveParentFlg; }
            set { this.moveParentFlg = value; }
        }

        /// <summary>
        /// 描画時に呼ばれる処理（派生クラスで実装する）
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        /// <param name="printerFlg">プリントフラグ</param>
        /// <param name="drawRect">描画矩形</param>
        protected virtual void callbackPaint(Graphics g, bool printerFlg, Rectangle drawRect)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="item">読み込んだjsonの情報</param>
        /// <param name="scale">拡大率</param>
        public JaldarelItemBase(JaldarelItemBaseDto item, float scale)
        {
            // アイテムの設定情報をセット
            this.BaseItem = item;
            // 拡大率をセット
            this.Scale = scale;
            // オブジェクト背景色は白
            this.BackColor = Color.FromArgb(255, 255, 255, 255);
            // 座標をセット
            this.X = Util.ConvertMilMeterXToPixcelX(this.BaseItem.POS.X, this.Scale);
            // X above and Y, Width and Height here repeat the conversions the Scale setter has
            // just run through changeScale; the Scale assignment has to follow the BaseItem
            // assignment because that setter reads BaseItem.POS and SIZE.
            this.Y = Util.ConvertMilMeterYToPixcelY(this.BaseItem.POS.Y, this.Scale);
            this.Width = Util.ConvertMilMeterXToPixcelX(this.BaseItem.SIZE.Width, this.Scale);
            this.Height = Util.ConvertMilMeterYToPixcelY(this.BaseItem.SIZE.Height, this.Scale);

            // A new item starts with ItemStatus Non and ParentFlg false, so AddItem rejects
            // children until ParentFlg is set to true.
            this.ItemStatus = ItemPostionEnum.Non;
            this.ParentFlg = false;
            // The child dictionary is created here; Index, assigned next from Util.GetItemIndex,
            // becomes the key under which a parent stores this item.
            this.childItemList = new Dictionary<string, JaldarelItemBase>();
            // 要素のインデックスの生成
            this.Index = Util.GetItemIndex();

            // 親アイテムに移動して取り消し用のフラグを初期化
            this.MoveParentFlg = false;
        }

        /// <summary>
        /// アイテムの共通情報をセットを行う
        /// </summary>
        /// <param name="item">JaldarelSelectItem</param>
        public void setCommonInfo(JaldarelItemBase item)
        {
            // 親アイテムをセット
            this.ParentItem = item.ParentItem;
            // X座標をセット
            this.X = item.X;
            // Y座標をセット
            this.Y = item.Y;
            // 幅をセット
            this.Width = item.Width;
            // 高さをセット
            this.Height = item.Height;
            // 描画の優先度をセット
            this.ZOrder = item.ZOrder;
            // タブインデックスをセット
            this.TabIndex = item.TabIndex;
            // 選択中か否かをセット
            this.Selecting = item.Selecting;
            // アイテムの状態をセット
            this.ItemStatus = item.ItemStatus;
            // 要素のインデックスをセット
            this.Index = item.Index;
        }

        /// <summary>
        /// オブジェクトのコピーを作成する
        /// </summary>
        /// <returns>オブジェクトのコピー</returns>
        public JaldarelItemBase copy(float scale)
        {
            // Only the DTO is duplicated through its own copy method; the new item gets a fresh
            // Index from the constructor, no children, a white BackColor, and ParentFlg, Selected
            // and MoveParentFlg at their constructor values.
            JaldarelItemBaseDto dto = this.BaseItem.copy();
            // Object-initializer assignments run after the constructor, so the copied X, Y, Width
            // and Height replace the values the constructor derived at the given scale; ParentItem
            // is shared with this item, but the copy is not added to that parent's dictionary.
            return new JaldarelItemBase(dto, scale)
            {
                ParentItem = this.ParentItem,
                X = this.X,
                Y = this.Y,
                Width = this.Width,
                Height = this.Height,
                ZOrder = this.ZOrder,
                TabIndex = this.TabIndex,
                Selecting = this.Selecting,
                ItemStatus = this.ItemStatus,
                OffsetXOBJIndex = this.OffsetXOBJIndex,
                OffsetYOBJIndex = this.OffsetYOBJIndex,
                DEPENDOBJIndex = this.DEPENDOBJIndex,
            };
        }

        /// <summary>
        /// X、Y、幅、高さを更新する
        /// </summary>
        public void UpdateInfoToBaseItem()
        {
            // Data flows from BaseItem to the pixel fields: POS and SIZE are converted at the
            // current Scale, exactly as changeScale does, so edits made to BaseItem reach painting
            // and hit-testing.
            this.X = Util.ConvertMilMeterXToPixcelX(this.BaseItem.POS.X, this.Scale);
            this.Y = Util.ConvertMilMeterYToPixcelY(this.BaseItem.POS.Y, this.Scale);
            this.Width = Util.ConvertMilMeterXToPixcelX(this.BaseItem.SIZE.Width, this.Scale);
            this.Height = Util.ConvertMilMeterYToPixcelY(this.BaseItem.SIZE.Height, this.Scale);
        }

        /// <summary>
        /// X、Y、幅、高さを更新する
        /// </summary>
        public void UpdateInfoToBaseItemForPrinter()
        {
            // Same as UpdateInfoToBaseItem but passes true as the third argument of each Util
            // conversion, the same flag DrawGridLine passes as printerFlg; calling
            // UpdateInfoToBaseItem afterwards recomputes the values without that flag.
            this.X = Util.ConvertMilMeterXToPixcelX(this.BaseItem.POS.X, this.Scale, true);
            this.Y = Util.ConvertMilMeterYToPixcelY(this.BaseItem.POS.Y, this.Scale, true);
            this.Width = Util.ConvertMilMeterXToPixcelX(this.BaseItem.SIZE.Width, this.Scale, true);
            this.Height = Util.ConvertMilMeterYToPixcelY(this.BaseItem.SIZE.Height, this.Scale, true);
        }

        /// <summary>
        /// X、Y、を更新する
        /// </summary>
        public void UpdateBaseItemXYToInfo()
        {
            Point point = new Point();
            // Reverses the position conversion only: the pixel X is converted back without a scale
            // argument, then divided by Scale in decimal, and the int cast truncates toward zero.
            // With a converted value of 50 and Scale 2.0 the stored POS.X is 25; a Scale of 0
            // makes the decimal division throw DivideByZeroException. SIZE is left unchanged.
            point.X = (int)((decimal)Util.ConvertPixcelXToMilMeterX(X) / (decimal)(float)Scale);
            point.Y = (int)((decimal)Util.ConvertPixcelYToMilMeterY(Y) / (decimal)(float)Scale);
            // Point is a struct, so POS is replaced as a whole rather than edited in place.
            this.BaseItem.POS = point;
        }

        /// <summary>
        /// 対象のオブジェクトを描画する
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        /// <param name="selectFlag">選択中か否か</param>
        public virtual void Paint(Graphics g, bool selectFlag, bool printerFlg, Rectangle displayRect)
        {
            // Routes through the main overload with this item's virtual callbackPaint, so a
            // derived class overrides callbackPaint to draw its content between the background
            // fill and the children.
            this.Paint(g, selectFlag, printerFlg, callbackPaint, displayRect);
        }

        /// <summary>
        /// 対象のオブジェクトを描画する
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        /// <param name="selectFlag">選択中か否か</param>
        public virtual void Paint(Graphics g, bool selectFlag, bool printerFlg, onPaint callback, Rectangle displayRect)
        {
            // 描画する矩形を取得
            Rectangle drawRect = this.getDrawRectangleEx();
            // 描画範囲内か
            if (!printerFlg && !displayRect.IsEmpty) {
                // Skips the whole subtree when the ancestor-clipped rectangle lies fully outside
                // the visible area. The tests are strict, so edges that only touch still count as
                // visible: with displayRect (0,0,100,100) an item at X 101 is skipped while one at
                // X 100 is drawn. Printing or an empty displayRect turns the test off.
                if (displayRect.X > drawRect.X + drawRect.Width ||
                    displayRect.X + displayRect.Width < drawRect.X ||
                    displayRect.Y > drawRect.Y + drawRect.Height ||
                    displayRect.Y + displayRect.Height < drawRect.Y) {
                    return;
                }
            }

            // 描画範囲をクリッピング
            g.SetClip(drawRect);
            // The clip has already been set from the full drawRect; this then shrinks the fill
            // rectangle on any axis where the item is larger than the visible area, moving it to
            // displayRect's X or Y, while the clip still bounds everything drawn.
            if (!printerFlg && !displayRect.IsEmpty) {
                if (drawRect.Width > displayRect.Width) {
                    drawRect.X = displayRect.X;
                    drawRect.Width = displayRect.Width;
                }
                if (drawRect.Height > displayRect.Height) {
                    drawRect.Y = displayRect.Y;
                    drawRect.Height = displayRect.Height;
                }
            }

            // 背景色を塗りつぶす
            using (Brush br = new SolidBrush(this.BackColor)) {
                // The background is filled before the content callback and the children, so
                // everything after it draws on top.
                g.FillRectangle(br, drawRect);
            }

            // 引数で指定された描画処理
            callback(g, printerFlg, drawRect);

            // DRAW order is ascending ZOrder, so children with a higher ZOrder are painted later
            // and appear on top; each child repeats this whole method for its own subtree with its
            // own callbackPaint.
            List<JaldarelItemBase> list = this.getItemList(SortTypeEnum.DRAW);
            list.ForEach(l => {
                // 子要素を描画
                l.Paint(g, selectFlag, printerFlg, displayRect);
            });

            // 選択中の描画
            if (selectFlag)
            {
                // 子要素が選択中の描画
                list.ForEach(l =>
                {
                    // Handles are drawn only after every child has been painted, so no sibling
                    // covers them, and only children whose Selecting is true draw any.
                    l.PaintSelected(g);
                });
            }

            // 元に戻す
            g.ResetClip();
            // ResetClip clears clipping entirely rather than restoring a clip the caller had set,
            // so the frame is drawn unclipped at the absolute rectangle, with red sides where
            // BaseItem AUTOSIZEX or AUTOSIZEY is 0.
            this.DrawItemWaku(g);
        }
        
        /// <summary>
        /// 選択状態を描画する
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        public void PaintSelected(Graphics g)
        {
            // Only Selecting decides whether handles appear; Selected plays no part here.
            if (Selecting)
            {
                this.DrawItemSelectedBorder(g);
            }
        }

        /// <summary>
        /// 指定した座標に入っているか判定を行う
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns>オブジェクト</returns>
        public virtual JaldarelItemBase OnCursor(int x, int y)
        {
            // CLICK order is descending ZOrder, so the topmost child is tried first and the first
            // non-null result ends the search; because each child recurses the same way, the
            // deepest item under the point wins over its containers.
            List<JaldarelItemBase> list = this.getItemList(SortTypeEnum.CLICK);
            foreach (JaldarelItemBase item in list)
            {
                JaldarelItemBase retObj = item.OnCursor(x, y);
                if (retObj != null)
                {
                    return retObj;
                }
            }

            // Reached only when no child claimed the point, so a container is returned for points
            // in its own area that no child covers.
            return this.OnCursorNoCheckChildren(x, y);
        }

        /// <summary>
        /// 指定した座標に入っているかチェックを行う if 子要素もチェックした後に実行
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns></returns>
        public JaldarelItemBase OnCursorNoCheckChildren(int x, int y)
        {
            // Handle hits are checked before the body because handles sit just outside the
            // rectangle; on a hit, ItemStatus records which handle was hit.
            ItemPostionEnum posEnum = this.GetOnCursorPosition(x, y);
            if (posEnum != ItemPostionEnum.Non)
            {
                this.ItemStatus = posEnum;
                return this;
            }
            else
            {
                // The body test uses the absolute, unclipped rectangle, so a child can be hit even
                // where its parent's clip hides it. A miss leaves ItemStatus as it was and returns
                // null.
                if (this.GetDrawRectangle().Contains(x, y))
                {
                    // アイテムをノーマルの状態にセット
                    this.ItemStatus = ItemPostionEnum.Normal;
                    return this;
                }
            }
            return null;
        }

        /// <summary>
        /// 指定した座標に入っているかチェックを行う(※子アイテムが選択状態の場合は子のみチェックする)
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns>オブジェクト</returns>
        public virtual JaldarelItemBase OnCursor2(int x, int y)
        {
            List<JaldarelItemBase> list = this.getItemList(SortTypeEnum.CLICK);
            // While this item is Selecting its children are not searched at all, so a click inside
            // a selected container returns the container or its handle, even over a child.
            if (!this.Selecting)
            {
                foreach (JaldarelItemBase item in list)
                {
                    JaldarelItemBase retObj = item.OnCursor2(x, y);
                    if (retObj != null)
                    {
                        return retObj;
                    }
                }
            }

            return this.OnCursorNoCheckChildren(x, y);
        }

        /// <summary>
        /// 入力した座標がオブジェクトの範囲内かどうかをチェックを行う
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns></returns>
        public bool IsRange(int x, int y)
        {
            // Uses X and Y, which are relative to the parent, so this works as an absolute test
            // only for root items; Rectangle.Contains includes the left and top edges and excludes
            // the right and bottom ones.
            Rectangle rect = this.GetRectangle();
            return rect.Contains(new Point(x, y));
        }

        /// <summary>
        /// 入力した座標がオブジェクトの範囲内かどうかをチェックを行う
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns></returns>
        public bool IsRange2(int x, int y)
        {
            // Absolute-rectangle version of IsRange, with the same edge rule; AddItem uses it to
            // find a target container.
            return this.GetDrawRectangle().Contains(new Point(x, y));
        }

        /// <summary>
        /// 入力した範囲がオブジェクトの範囲内かどうかをチェックを行う
        /// </summary>
        /// <param name="range">範囲</param>
        /// <returns></returns>
        public bool IsRangedRectangle(Rectangle range)
        {
            // On each axis the item overlaps the range when its start or end falls inside the
            // range, edges included, or when it starts before the range and reaches at least its
            // start. For range X 0 and Width 10, an item at X 10 counts, while one at X 11 does
            // not. Relative X and Y are used.
            bool xFlg = range.X <= this.X && this.X <= (range.X + range.Width) ||
                        range.X <= (this.X + this.Width) && (this.X + this.Width) <= (range.X + range.Width) ||
                        this.X <= range.X && (this.X + this.Width) >= range.X;
            
            bool yFlg = range.Y <= this.Y && this.Y <= (range.Y + range.Height) || 
                        range.Y <= (this.Y + this.Height) && (this.Y + this.Height) <= (range.Y + range.Height) ||
                        this.Y <= range.Y && (this.Y + this.Height) >= range.Y;
            // Both axes must overlap; an overlap on one axis alone returns false.
            if (xFlg && yFlg)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 自身の子要素として要素を追加する
        /// </summary>
        /// <param name="item">追加するアイテム</param>
        /// <returns>boolean falseの場合は追加していない</returns>
        public bool AddItem(JaldarelItemBase item)
        {
            return this.AddItem(item, true);
        }

        /// <summary>
        /// 自身の子要素として要素を追加する
        /// </summary>
        /// <param name="item">追加するアイテム</param>
        /// <param name="childJudge">子アイテムのチェック</param>
        /// <returns>boolean falseの場合は追加していない</returns>
        public bool AddItem(JaldarelItemBase item, bool childJudge)
        {
            // An item cannot become its own child.
            if (this == item)
            {
                return false;
            }
            // Only items with ParentFlg set accept children; for any other item the method returns
            // false and nothing changes.
            if (this.ParentFlg)
            {
                if (childJudge)
                {
                    List<JaldarelItemBase> list = new List<JaldarelItemBase>(childItemList.Values);
                    foreach (JaldarelItemBase obj in list)
                    {
                        // Tries to push the item into a deeper container first, iterating a
                        // snapshot of the children. A child qualifies if its absolute rectangle
                        // contains the item's X and Y and it is not Selecting; the recursive call
                        // keeps childJudge true so the search continues downward, and a child that
                        // refuses lets the next one be tried.
                        if (obj.IsRange2(item.X, item.Y) && !obj.Selecting)
                        {
                            if (obj.AddItem(item))
                            {
                                return true;
                            }
                        }
                    }
                }
                // convertXY walks the item's current ParentItem chain to find its old absolute
                // position, so ParentItem may be reassigned only after this call; the new ZOrder
                // then places the item above every existing sibling.
                item = this.convertXY(item);
                item.ZOrder = this.getMaxZOder();
                // Add throws ArgumentException when a child with the same Index string already
                // exists, for example when the same item is added twice.
                childItemList.Add(item.Index.ToString(), item);
                // From here on AbsoluteX and AbsoluteY include this item, matching the relative X
                // and Y that convertXY just computed.
                item.ParentItem = this;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 自身の子要素として要素を追加する
        /// </summary>
        /// <param name="item">追加するアイテム</param>
        public void AddItemDirect(JaldarelItemBase item)
        {
            // Adds by key only: the item's ParentItem, ZOrder and coordinates are left untouched,
            // and a duplicate Index throws ArgumentException.
            this.childItemList.Add(item.Index.ToString(), item);
        }

        /// <summary>
        /// 自身の子要素として要素を追加する
        /// </summary>
        /// <param name="item">追加するアイテム</param>
        public void AddItemByLoad(JaldarelItemBase item)
        {
            // Like AddItem but with no container search, no ParentFlg check and no coordinate
            // conversion: POS is kept as already relative to this item, and the item gets the next
            // ZOrder and this item as its parent.
            item.ZOrder = this.getMaxZOder();
            childItemList.Add(item.Index.ToString(), item);
            item.ParentItem = this;            
        }

        /// <summary>
        /// 自身の子要素を削除する
        /// </summary>
        /// <param name="item">対象アイテム</param>
        public void DeleteItem(JaldarelItemBase item)
        {
            // Removes by Index key, and Dictionary.Remove ignores a missing key; the removed
            // item's ParentItem still points here until changed.
            this.childItemList.Remove(item.Index.ToString());
        }
        
        /// <summary>
        /// 子要素のアイテム一覧を取得
        /// </summary>
        /// <returns>Dictionary<string, JaldarelItemBase></returns>
        public Dictionary<string, JaldarelItemBase> getChildItemObject()
        {
            return this.childItemList;
        }

        /// <summary>
        /// 子要素のアイテム一覧を設定
        /// </summary>
        /// <param name="itemList">子要素</param>
        public void setChildItemObject(Dictionary<string, JaldarelItemBase> itemList)
        {
            // Replaces the child dictionary with the caller's instance, the same as
            // setChildItemList.
            this.childItemList = itemList;
        }

        /// <summary>
        /// アイテム数を取得
        /// </summary>
        /// <returns>int アイテム数</returns>
        public int getItemCount()
        {
            // Counts all descendants but not this item: the direct children plus, recursively, the
            // children of each child with ParentFlg set. Two children, one of them a container
            // holding three items, give 2 + 3 = 5.
            List<JaldarelItemBase> list = this.ChildItemList;
            int itemCount = list.Count;

            foreach (JaldarelItemBase item in list)
            {
                if (item.ParentFlg)
                {
                    itemCount += item.getItemCount();
                }
            }
            return itemCount;
        }

        /// <summary>
        /// 指定の座標がアイテムのどの位置に入っているかチェックを行う
        /// </summary>
        /// <param name="cursor_x">X座標</param>
        /// <param name="cursor_y">Y座標</param>
        /// <returns></returns>
        private ItemPostionEnum GetOnCursorPosition(int cursor_x, int cursor_y)
        {
            // 描画する矩形を取得
            Rectangle rectangle = this.GetDrawRectangle();

            // アイテムの四つ角
            Rectangle leftTopRect = new Rectangle(rectangle.Left - 7, rectangle.Top - 7, 7, 7);
            // Each handle is a 7 by 7 square just outside the rectangle. This geometry matches
            // DrawItemSelectedBorder, so the hit areas line up with the drawn handles.
            Rectangle rightTopRect = new Rectangle(rectangle.Right, rectangle.Top - 7, 7, 7);
            Rectangle leftBottomRect = new Rectangle(rectangle.Left - 7, rectangle.Bottom, 7, 7);
            Rectangle rightBottomRect = new Rectangle(rectangle.Right, rectangle.Bottom, 7, 7);
            Rectangle leftRect = Rectangle.Empty;
            Rectangle rightRect = Rectangle.Empty;
            Rectangle topRect = Rectangle.Empty;
            Rectangle bottomRect = Rectangle.Empty;

            // 選択中か
            if (!this.Selecting)
            {
                // An item that is not Selecting has no handles, so only its body can be hit.
                return ItemPostionEnum.Non;
            }

            // 高さ20ピクセル以上であれば左右中間点を追加する
            if (rectangle.Height > 20)
            {
                // Middle handles exist only when the side is strictly over 20 pixels. For a
                // rectangle at (100,100) sized 40 by 30, the left handle is at (93,111) and the
                // top one at (117,93); otherwise they stay Rectangle.Empty, whose Contains is
                // always false.
                leftRect = new Rectangle(rectangle.Left - 7, rectangle.Top + (rectangle.Height / 2) - 4, 7, 7);
                rightRect = new Rectangle(rectangle.Right, rectangle.Top + (rectangle.Height / 2) - 4, 7, 7);
            }

            // 幅20ピクセル以上であれば上下中間点を追加する
            if (rectangle.Width > 20)
            {
                topRect = new Rectangle(rectangle.Left + (rectangle.Width / 2) - 3, rectangle.Top - 7, 7, 7);
                bottomRect = new Rectangle(rectangle.Left + (rectangle.Width / 2) - 3, rectangle.Bottom, 7, 7);
            }

            // 左中間点に入っているか
            if (leftRect.Contains(cursor_x, cursor_y))
            {
                // Middle handles are tested before the corners, and the first match wins.
                return ItemPostionEnum.Left;
            }
            else if (rightRect.Contains(cursor_x, cursor_y))
            {
                return ItemPostionEnum.Right;
            }
            else if (topRect.Contains(cursor_x, cursor_y))
            {
                return ItemPostionEnum.Top;
            }
            else if (bottomRect.Contains(cursor_x, cursor_y))
            {
                return ItemPostionEnum.Bottom;
            }
            else if (leftTopRect.Contains(cursor_x, cursor_y))
            {
                return ItemPostionEnum.LeftTop;
            }
            else if (leftBottomRect.Contains(cursor_x, cursor_y))
            {
                return ItemPostionEnum.LeftBottom;
            }
            else if (rightTopRect.Contains(cursor_x, cursor_y))
            {
                return ItemPostionEnum.RightTop;
            }
            else if (rightBottomRect.Contains(cursor_x, cursor_y))
            {
                return ItemPostionEnum.RightBottom;
            }
            return ItemPostionEnum.Non;
        }

        /// <summary>
        /// 矩形情報（Rectangle）を取得
        /// </summary>
        /// <returns>Rectangle</returns>
        public Rectangle GetRectangle()
        {
            // Relative rectangle: X and Y are offsets inside the parent.
            Rectangle rectangle = new Rectangle(this.X, this.Y, this.Width, this.Height);
            return rectangle;
        }

        /// <summary>
        /// 描画用の矩形情報（Rectangle）を取得
        /// </summary>
        /// <returns>Rectangle</returns>
        public virtual Rectangle GetDrawRectangle()
        {
            // Absolute rectangle, not clipped by any ancestor; hit-testing and handle drawing use
            // this one.
            Rectangle rectangle = new Rectangle(this.AbsoluteX, this.AbsoluteY, this.Width, this.Height);
            return rectangle;
        }

        /// <summary>
        /// 描画用の範囲を親アイテムからクリッピングした矩形情報（Rectangle）を取得
        /// </summary>
        /// <returns>Rectangle</returns>
        public virtual Rectangle getDrawRectangleEx()
        {
            Rectangle drawRect = this.GetDrawRectangle();
            Rectangle parentRect;
            // A root item returns its rectangle unclipped; otherwise the parent's already-clipped
            // rectangle is computed recursively up to the root.
            if (this.ParentItem != null) {
                parentRect = this.ParentItem.getDrawRectangleEx();
            } else {
                return this.GetDrawRectangle();
            }
            int left = drawRect.Left;
            int top = drawRect.Top;
            int width = drawRect.Width;
            int height = drawRect.Height;
            // Each edge that lies past the parent's matching edge is pulled in, and the width or
            // height shrinks by the overhang. A parent (0,0,100,100) and a child (80,90,50,20)
            // give (80,90,20,10).
            if (drawRect.Left < parentRect.Left) {
                left = parentRect.Left;
                width -= parentRect.Left - drawRect.Left;
            }
            if (drawRect.Top < parentRect.Top)
            {
                top = parentRect.Top;
                height -= parentRect.Top - drawRect.Top;
            }
            if (drawRect.Left + drawRect.Width > parentRect.Left + parentRect.Width) {
                width -= (drawRect.Left + drawRect.Width) - (parentRect.Left + parentRect.Width);
            }
            if (drawRect.Top + drawRect.Height > parentRect.Top + parentRect.Height)
            {
                height -= (drawRect.Top + drawRect.Height) - (parentRect.Top + parentRect.Height);
            }
            // A child fully outside its parent ends with a negative size, which is clamped to
            // zero; its left or top can still lie outside the parent.
            if (width < 0) width = 0;
            if (height < 0) height = 0;
            return new Rectangle(left, top, width, height);
        }

        /// <summary>
        /// オブジェクトの枠線を描画する
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        public void DrawItemWaku(Graphics g)
        {
            // Uses the autosize-aware overload with gray and a 1-pixel pen.
            this.DrawItemWaku(g, Color.Empty, true, 1);
        }

        /// <summary>
        /// オブジェクトの枠線を描画する
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        /// <param name="defaultColor">枠線の色</param>
        public void DrawItemWaku(Graphics g, Color defaultColor, int penSize = 1)
        {
            Color col = defaultColor;
            // Color.Empty means no colour was given and becomes gray.
            if (col.IsEmpty)
            {
                col = Color.Gray;
            }
            using (Pen blackPen = new Pen(col, penSize))
            {   // 四角形描画
                // Draws the unclipped absolute rectangle in one call, with no autosize colouring.
                g.DrawRectangle(blackPen, new Rectangle(this.AbsoluteX, this.AbsoluteY, this.Width, this.Height));
            }
        }

        /// <summary>
        /// オブジェクトの枠線を描画する
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        /// <param name="defaultColor">枠線の色</param>
        /// <param name="autoDrawFlg">オートプロパティ描画</param>
        public void DrawItemWaku(Graphics g, Color defaultColor, bool autoDrawFlg, int penSize = 1)
        {
            Color col = defaultColor;
            if (col.IsEmpty)
            {
                col = Color.Gray;
            }
            // When autoDrawFlg is set and BaseItem.AUTOSIZEX is 0, the left and right sides are
            // drawn red 2 pixels wide; otherwise they use col and penSize. The sides are separate
            // lines so each pair can have its own pen.
            if (this.BaseItem.AUTOSIZEX == 0 && autoDrawFlg)
            {
                using (Pen blackPen = new Pen(Color.Red, 2))
                {   // 左右の線を描画(赤を指定)
                    g.DrawLine(blackPen, new Point(this.AbsoluteX, this.AbsoluteY), new Point(this.AbsoluteX, this.AbsoluteY + this.Height));
                    g.DrawLine(blackPen, new Point(this.AbsoluteX + this.Width, this.AbsoluteY), new Point(this.AbsoluteX + this.Width, this.AbsoluteY + this.Height));
                }
            }
            else
            {
                using (Pen blackPen = new Pen(col, penSize))
                {   // 左右の線を描画
                    g.DrawLine(blackPen, new Point(this.AbsoluteX, this.AbsoluteY), new Point(this.AbsoluteX, this.AbsoluteY + this.Height));
                    g.DrawLine(blackPen, new Point(this.AbsoluteX + this.Width, this.AbsoluteY), new Point(this.AbsoluteX + this.Width, this.AbsoluteY + this.Height));
                }
            }

            // Same choice for the top and bottom sides, driven by AUTOSIZEY; an item with both
            // values at 0 gets a fully red frame.
            if (this.BaseItem.AUTOSIZEY == 0 && autoDrawFlg)
            {
                using (Pen blackPen = new Pen(Color.Red, 2))
                {   // 上下の線を描画(赤を指定)
                    g.DrawLine(blackPen, new Point(this.AbsoluteX, this.AbsoluteY), new Point(this.AbsoluteX + this.Width, this.AbsoluteY));
                    g.DrawLine(blackPen, new Point(this.AbsoluteX, this.AbsoluteY + this.Height), new Point(this.AbsoluteX + this.Width, this.AbsoluteY + this.Height));
                }
            }
            else
            {
                using (Pen blackPen = new Pen(col, penSize))
                {   // 上下の線を描画
                    g.DrawLine(blackPen, new Point(this.AbsoluteX, this.AbsoluteY), new Point(this.AbsoluteX + this.Width, this.AbsoluteY));
                    g.DrawLine(blackPen, new Point(this.AbsoluteX, this.AbsoluteY + this.Height), new Point(this.AbsoluteX + this.Width, this.AbsoluteY + this.Height));
                }
            }
        }

        /// <summary>
        /// オブジェクトの選択中の枠線を描画する
        /// </summary>
        /// <param name="g">Graphicsオブジェクト</param>
        private void DrawItemSelectedBorder(Graphics g)
        {
            // 描画する矩形を取得
            Rectangle rectangle = this.GetDrawRectangle();

            // アイテムの四つ角
            Rectangle leftTopRect = new Rectangle(rectangle.Left - 7, rectangle.Top - 7, 7, 7);
            // Same handle geometry as GetOnCursorPosition; changing sizes or offsets here without
            // changing them there would make the drawn handles and the clickable areas disagree.
            Rectangle rightTopRect = new Rectangle(rectangle.Right, rectangle.Top - 7, 7, 7);
            Rectangle leftBottomRect = new Rectangle(rectangle.Left - 7, rectangle.Bottom, 7, 7);
            Rectangle rightBottomRect = new Rectangle(rectangle.Right, rectangle.Bottom, 7, 7);
            Rectangle leftRect = Rectangle.Empty;
            Rectangle rightRect = Rectangle.Empty;
            Rectangle topRect = Rectangle.Empty;
            Rectangle bottomRect = Rectangle.Empty;

            // 高さ20ピクセル以上であれば左右中間点を追加する
            if (rectangle.Height > 20)
            {
                leftRect = new Rectangle(rectangle.Left - 7, rectangle.Top + (rectangle.Height / 2) - 4, 7, 7);
                rightRect = new Rectangle(rectangle.Right, rectangle.Top + (rectangle.Height / 2) - 4, 7, 7);
            }

            // 幅20ピクセル以上であれば上下中間点を追加する
            if (rectangle.Width > 20)
            {
                topRect = new Rectangle(rectangle.Left + (rectangle.Width / 2) - 3, rectangle.Top - 7, 7, 7);
                bottomRect = new Rectangle(rectangle.Left + (rectangle.Width / 2) - 3, rectangle.Bottom, 7, 7);
            }

            // 白背景、黒線の四角形描画(四つ角)
            using (Pen blackPen = new Pen(Color.Black, 1))
            {   // 四角形描画(黒を指定)
                // Each handle is filled white and then outlined in black. The four corners are
                // always drawn; the middle handles are drawn only when their side exceeded 20
                // pixels and the rectangle was built.
                g.FillRectangle(Brushes.White, leftTopRect);
                g.DrawRectangle(blackPen, leftTopRect);
                g.FillRectangle(Brushes.White, rightTopRect);
                g.DrawRectangle(blackPen, rightTopRect);
                g.FillRectangle(Brushes.White, leftBottomRect);
                g.DrawRectangle(blackPen, leftBottomRect);
                g.FillRectangle(Brushes.White, rightBottomRect);
                g.DrawRectangle(blackPen, rightBottomRect);

                // 中間点を描画
                if (!topRect.IsEmpty)
                {
                    g.FillRectangle(Brushes.White, topRect);
                    g.DrawRectangle(blackPen, topRect);
                }
                if (!leftRect.IsEmpty)
                {
                    g.FillRectangle(Brushes.White, leftRect);
                    g.DrawRectangle(blackPen, leftRect);
                }
                if (!rightRect.IsEmpty)
                {
                    g.FillRectangle(Brushes.White, rightRect);
                    g.DrawRectangle(blackPen, rightRect);
                }
                if (!bottomRect.IsEmpty)
                {
                    g.FillRectangle(Brushes.White, bottomRect);
                    g.DrawRectangle(blackPen, bottomRect);
                }
            }
        }

        /// <summary>
        /// スケールを変更する
        /// </summary>
        /// <param name="scale">拡大率</param>
        private void changeScale(float scale)
        {
            // Uses the scale argument rather than the field, and the two are equal when called
            // from the Scale setter; only this item changes, and children keep their values until
            // their own Scale is set.
            this.X = Util.ConvertMilMeterXToPixcelX(this.BaseItem.POS.X, scale);
            this.Y = Util.ConvertMilMeterYToPixcelY(this.BaseItem.POS.Y, scale);
            this.Width = Util.ConvertMilMeterXToPixcelX(this.BaseItem.SIZE.Width, scale);
            this.Height = Util.ConvertMilMeterYToPixcelY(this.BaseItem.SIZE.Height, scale);
        }

        /// <summary>
        /// 子要素のXY座標を親要素からの位置に置き換える
        /// </summary>
        /// <param name="item">JaldarelItemBase</param>
        /// <returns>JaldarelItemBase</returns>
        private JaldarelItemBase convertXY(JaldarelItemBase item)
        {
            // Works in BaseItem.POS units: the item's absolute stored position, through its
            // current parent chain, minus this item's gives its position relative to this item.
            // With this item at absolute (30,40) and the item at (50,45), POS becomes (20,5).
            int x = this.getAbsolutePosX(item) - this.getAbsolutePosX();
            int y = this.getAbsolutePosY(item) - this.getAbsolutePosY();
            item.BaseItem.POS = new Point(x, y);
            // X and Y are then rebuilt from the new POS at this item's Scale; Width and Height are
            // not touched.
            item.X = Util.ConvertMilMeterXToPixcelX(item.BaseItem.POS.X, this.Scale);
            item.Y = Util.ConvertMilMeterYToPixcelY(item.BaseItem.POS.Y, this.Scale);
            return item;
        }

        /// <summary>
        /// 自分自身の絶対座標を取得する
        /// </summary>
        /// <returns>絶対座標</returns>
        private int getAbsolutePosX()
        {
            // Sums stored POS values rather than the scaled X used by AbsoluteX, so the result is
            // in BaseItem units.
            return this.BaseItem.POS.X + getAbsolutePosX(this.ParentItem);
        }

        /// <summary>
        /// 引数で渡されたオブジェクトの絶対座標を取得する
        /// </summary>
        /// <param name="item">JaldarelItemBase</param>
        /// <returns>絶対座標</returns>
        private int getAbsolutePosX(JaldarelItemBase item)
        {
            // A null item ends the recursion above the root.
            if (item == null)
            {
                return 0;
            }
            return item.BaseItem.POS.X + this.getAbsolutePosX(item.ParentItem);
        }

        /// <summary>
        /// 自分自身の絶対座標を取得する
        /// </summary>
        /// <returns>絶対座標</returns>
        private int getAbsolutePosY()
        {
            // Vertical counterpart of getAbsolutePosX, with the same recursion and null stop.
            return this.BaseItem.POS.Y + getAbsolutePosY(this.ParentItem);
        }

        /// <summary>
        /// 引数で渡されたオブジェクトの絶対座標を取得する
        /// </summary>
        /// <param name="item">JaldarelItemBase</param>
        /// <returns>絶対座標</returns>
        private int getAbsolutePosY(JaldarelItemBase item)
        {
            if (item == null)
            {
                return 0;
            }
            return item.BaseItem.POS.Y + this.getAbsolutePosY(item.ParentItem);
        }

        /// <summary>
        /// 子要素のアイテムをソートを行い、リスト形式で取得する
        /// </summary>
        /// <param name="sortType">取得形式</param>
        /// <returns>List<JaldarelItemBase></returns>
        public List<JaldarelItemBase> getItemList(SortTypeEnum sortType)
        {
            // Sorts a fresh copy, so the stored children keep their order.
            List<JaldarelItemBase> list = this.ChildItemList;

            switch (sortType)
            {
                case SortTypeEnum.CLICK:
                    // CLICK sorts by descending ZOrder for hit-testing and DRAW by ascending
                    // ZOrder for painting; List.Sort is not stable, so equal ZOrder values come
                    // out in no fixed order, and any other sortType returns the unsorted copy.
                    list.Sort((a, b) =>
                    {
                        return b.ZOrder - a.ZOrder;
                    });
                    break;
                case SortTypeEnum.DRAW:
                    list.Sort((a, b) =>
                    {
                        return a.ZOrder - b.ZOrder;
                    });
                    break;
            }

            return list;
        }

        /// <summary>
        /// 追加時にZ軸プロパティの最大値を取得して+1した値を返し、最大値に変更する
        /// </summary>
        /// <returns>Z軸プロパティの最大値を+1したint値</returns>
        public int getMaxZOder()
        {
            // Reads the top sibling's ZOrder and returns it plus one without changing anything;
            // ZOrders 1, 3 and 2 give 4, and no children give 1.
            List<JaldarelItemBase> itemList = this.getItemList(SortTypeEnum.CLICK);
            if (itemList.Count != 0)
            {
                return itemList[0].ZOrder + 1;
            }
            return 1;
        }

        /// <summary>
        /// 描画順を最背面に変更する
        /// </summary>
        /// <returns>Z軸プロパティの最小値を-1したint値</returns>
        public int getMinZOder()
        {
            // Returns the lowest ZOrder minus one, so the result can reach 0 or go negative:
            // ZOrders 1 and 3 give 0. With no children it returns 1, the same as getMaxZOder.
            List<JaldarelItemBase> itemList = this.getItemList(SortTypeEnum.DRAW);
            if (itemList.Count != 0)
            {
                return itemList[0].ZOrder - 1;
            }
            return 1;
        }

        /// <summary>
        /// 描画順を採番しなおす
        /// </summary>
        public void updateZOder()
        {
            // Renumbers the children 1 to n in their current draw order, closing gaps and removing
            // negative values: ZOrders -1, 4 and 7 become 1, 2 and 3. Tied children keep no fixed
            // relative order.
            List<JaldarelItemBase> itemList = this.getItemList(SortTypeEnum.DRAW);
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].ZOrder = i + 1;
            }
        }

        /// <summary>
        /// 子アイテムを全件消す
        /// </summary>
        public void clearChildItem()
        {
            // Empties the dictionary only; the removed children keep their ParentItem.
            this.childItemList.Clear();
        }

        /// <summary>
        /// 基準線を描画する
        /// </summary>
        /// <param name="g">Graphicsインスタンス</param>
        /// <param name="printerFlg">プリントフラグ</param>
        /// <param name="drawRect">描画矩形</param>
        public void DrawGridLine(Graphics g, bool printerFlg, Rectangle drawRect)
        {
            // Grid settings come from the shared GridManager instance.
            GridManager gridManager = GridManager.getInstance();
            int left = this.AbsoluteX;
            int top = this.AbsoluteY;
            // Width and height are recomputed from SIZE with printerFlg rather than taken from
            // Width and Height, so the grid follows the print conversion when printing.
            int width = Util.ConvertMilMeterXToPixcelX(this.BaseItem.SIZE.Width, this.Scale, printerFlg);
            int height = Util.ConvertMilMeterYToPixcelY(this.BaseItem.SIZE.Height, this.Scale, printerFlg);

            int adjustLeft = left;
            int adjustTop = top;
            int adjustRight = left + width;
            int adjustBottom = top + height;
            if (!drawRect.IsEmpty) {
                // Limits line ends to the part of the item inside drawRect: lines start at the
                // later of the two left or top edges and end at the earlier right or bottom edge,
                // where the adjusted end is the adjusted start plus drawRect's width or height.
                adjustLeft = (drawRect.X < left) ? left : drawRect.X;
                adjustTop = (drawRect.Y < top) ? top : drawRect.Y;
                adjustRight = ((adjustLeft + drawRect.Width) < (left + width)) ? (adjustLeft + drawRect.Width) : (left + width);
                adjustBottom = ((adjustTop + drawRect.Height) < (top + height)) ? (adjustTop + drawRect.Height) : (top + height);
            }

            // Nothing is drawn while the grid is switched off.
            if (gridManager.Grid) {
                int gridX = Util.ConvertMilMeterXToPixcelX(gridManager.Width, this.Scale, printerFlg);
                int gridY = Util.ConvertMilMeterYToPixcelY(gridManager.Height, this.Scale, printerFlg);

                int gridXLarge = 0;
                int gridYLarge = 0;

                int adjustWidth = gridManager.Width;
                int adjustHeight = gridManager.Height;
                // If one grid step converts to under 3 pixels, the step is multiplied by 10, then
                // 100, then 1000 until it reaches 3 pixels, and adjustWidth keeps the step in use.
                // A step that converts to 2 pixels is retried as ten steps, and if that gives 3 or
                // more the loop stops there; after the 1000 try the step stays at that value.
                for (int i = 10; i <= 1000; i *= 10) {
                    if (gridX < 3) {
                        gridX = Util.ConvertMilMeterXToPixcelX(gridManager.Width * i, this.Scale, printerFlg);
                        adjustWidth = gridManager.Width * i;
                    } else {
                        gridXLarge = Util.ConvertMilMeterXToPixcelX(gridManager.Width * i, this.Scale, printerFlg);
                        break;
                    }
                }

                // Same spacing search for the horizontal lines, with adjustHeight keeping the
                // chosen step.
                for (int i = 10; i <= 1000; i *= 10) {
                    if (gridY < 3) {
                        gridY = Util.ConvertMilMeterYToPixcelY(gridManager.Height * i, this.Scale, printerFlg);
                        adjustHeight = gridManager.Height * i;
                    } else {
                        gridYLarge = Util.ConvertMilMeterYToPixcelY(gridManager.Height * i, this.Scale, printerFlg);
                        break;
                    }
                }

                using (Pen pen = new Pen(gridManager.Color, 1))
                using (Pen penLarge = new Pen(gridManager.Color10, 1))
                {
                    // 縦線
                    for (int x = adjustWidth, col = 1; x < this.BaseItem.SIZE.Width; x += adjustWidth, col++) {
                        // Lines are placed in BaseItem units, one step past the item's start up to
                        // but not including SIZE.Width, and each is converted to pixels from the
                        // absolute left; col counts the lines so that every tenth one uses the
                        // Color10 pen.
                        int xp = left + (int)Util.ConvertMilMeterXToPixcelX(x, this.Scale, printerFlg);
                        // The check point sits at drawRect.Y, so only the x position decides;
                        // Contains excludes a line lying exactly on drawRect's right edge.
                        if (drawRect.IsEmpty || drawRect.Contains(new Point(xp, drawRect.Y))) {
                            // This first pass draws only the minor vertical lines and leaves every
                            // tenth one to the last loop.
                            if (col % 10 == 0) {
                            } else {
                                g.DrawLine(pen, xp, adjustTop, xp, adjustBottom);
                            }
                        }
                    }
                    // 横線
                    for (int y = adjustHeight, col = 1; y < this.BaseItem.SIZE.Height; y += adjustHeight, col++)
                    {
                        int yp = top + (int)Util.ConvertMilMeterYToPixcelY(y, this.Scale, printerFlg);
                        if (drawRect.IsEmpty || drawRect.Contains(new Point(drawRect.X, yp))) {
                            if (col % 10 == 0) {
                                // Horizontal lines draw both kinds in a single pass, with the
                                // major ones in penLarge.
                                g.DrawLine(penLarge, adjustLeft, yp, adjustRight, yp);
                            } else {
                                g.DrawLine(pen, adjustLeft, yp, adjustRight, yp);
                            }
                        }
                    }

                    // The second vertical pass draws only the tenth lines, after all horizontal
                    // lines, so the major vertical lines end up on top of every minor line.
                    for (int x = adjustWidth, col = 1; x < this.BaseItem.SIZE.Width; x += adjustWidth, col++) {
                        int xp = left + (int)Util.ConvertMilMeterXToPixcelX(x, this.Scale, printerFlg);
                        if (drawRect.IsEmpty || drawRect.Contains(new Point(xp, drawRect.Y))) {
                            if (col % 10 == 0) {
                                g.DrawLine(penLarge, xp, adjustTop, xp, adjustBottom);
                            } else {
                            }
                        }
                    }
                }
            }
        }
    }
}
