/*
 * A Windows Forms dialog for editing the properties of either one part (BaseItem) or several parts
 * (ItemList), depending on which constructor is used. On load it keeps every designer tab page in
 * an array, clears the tab control, and calls one init routine per tab inside a
 * SuspendLayout/ResumeLayout pair. When the position/size tab is applied, setSize first validates
 * all four text boxes with checkSize and changes nothing if any check fails. It then writes the
 * alignment keys, size and position into the item or items. For a single part it also moves
 * dependent offset parts by the same differences. For several parts it compares each entry with
 * the oldXPos/oldYPos/oldWidth/oldHeight baselines so that only fields the user changed are
 * applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorviTra.Common;
using TorviTra.Dao;
using TorviTra.Item;


namespace TorviTra.View {
    /// <summary>
    /// 部品の属性編集フォーム
    /// </summary>
    public partial class PropPartsForm : Form {

        /// <summary>複数選択で値が揃わない項目の値 (どのコンボボックスのキーにもならない負数)</summary>
        private const int EMPTY_VALUE = -9999;

        /// <summary>
        /// All tab pages in designer order, captured in PropPartsForm_Load before the tab control
        /// is cleared; the array keeps the page objects reachable after they leave the control.
        /// </summary>
        private TabPage[] tabPage;
        private Label label1;
        private TextBox symbolTextbox;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private ComboBox juzokuSakiComboBox;
        private Button cancelButton;
        private Button okButton;
        private TabControl propTabControl;
        private TabPage partsPanel;
        private TabPage postionTabPage;
        private CheckBox autoSizeHeightCheckBox;
        private CheckBox nullOffsetCheckBox;
        private CheckBox autoSizeWidthCheckBox;
        private TextBox heightTextBox;
        private TextBox topTextBox;
        private TextBox widthTextBox;
        private TextBox leftTextBox;
        private ComboBox relativePartsVAlignComboBox;
        private ComboBox referencePointVAlignComboBox;
        private ComboBox referencePointAlignComboBox;
        private ComboBox relativePartsReferencePointAlignComboBox;
        private ComboBox relativePartsReferencePointVAlignComboBox;
        private ComboBox relativePartsAlignComboBox;
        private Label label8;
        private Label label12;
        private Label label13;
        private Label label15;
        private Label label14;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label7;
        private TabPage colorTabPage;
        private Button selectColorButton;
        private Label label19;
        private Label label18;
        private Label label17;
        private Label label16;
        private TextBox blueTextBox;
        private TextBox greenTextBox;
        private TextBox redTextBox;
        private TabPage mojiZokuseiTabPage;
        private Button copySizeButton;
        private TextBox backTextBox;
        private TextBox stringTextBox;
        private TextBox frontTextBox;
        private TextBox charSpacingTextBox;
        private TextBox sujiFontSizeTextBox;
        private TextBox oubunFontSizeTextBox;
        private TextBox sujiBaseLineTextBox;
        private TextBox oubunBaseLineTextBox;
        private TextBox wabunBaseLineTextBox;
        private TextBox wabunFontSizeTextBox;
        private TextBox srcTextBox;
        private Label label36;
        private Label label37;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label31;
        private Label label30;
        private Label label22;
        private Label label21;
        private Label label23;
        private Label label38;
        private Label label29;
        private Label label26;
        private Label label28;
        private Label label25;
        private Label label27;
        private Label label24;
        private Label label20;
        private ComboBox henkeiComboBox;
        private ComboBox charPacementComboBox;
        private ComboBox textDirectionComboBox;
        private ComboBox stringPositionComboBox;
        private ComboBox sujiFontComboBox;
        private ComboBox oubunFontComboBox;
        private ComboBox srcFontComboBox;
        private ComboBox wabunFontComboBox;
        private NumericUpDown henkeiNumericUpDown;
        private Label label39;
        private TabPage keisenTabPage;
        private Label label41;
        private TextBox lineSizeTextBox;
        private Label label40;
        private TabPage pictureTab;
        private Button sanshoButton;
        private TextBox filePathTextBox;
        private ComboBox positionComboBox;
        private Label label43;
        private Label label42;
        private ComboBox displayModeComboBox;
        private Label label45;
        private Label label44;
        private TabPage dbPage;
        private Label label46;
        private ComboBox dbComboBox;
        private Label motoGazoSizeLabel;
        private Label label47;
        private Label label48;
        private Label label50;
        private Label label49;
        private Label label54;
        private Label label53;
        private Label label52;
        private Label label51;
        private TextBox keyPlateTextBox;
        private TextBox yellowTextBox;
        private TextBox magentaTextBox;
        private TextBox cyanTextBox;
        private Label motoGazoPixcelSizeLabel;
        private CheckBox XYRaitoCheckBox;
        /// <summary>
        /// Designer container for components that need disposal; it stays null unless the designer
        /// code assigns it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 編集したい部品情報(単一)
        /// </summary>
        public JaldarelItemBase BaseItem {
            // Null in multi-item mode. checkSize uses null here to detect multi-item mode. In
            // multi-item mode setSize temporarily points this at each list item in turn and sets
            // it back to null when the loop ends.
            get;
            set;
        }
        /// <summary>
        /// 編集したい部品情報(複数)
        /// </summary>
        public List<JaldarelItemBase> ItemList {
            // Set only by the list constructor; when non-null, Load changes the caption and
            // setSize takes the multi-item branch if BaseItem is null.
            get;
            set;
        }

        /// <summary>
        /// オフセット項目リスト
        /// </summary>
        public List<JaldarelItemBase> OffsetItemList {
            // Read only in the single-item branch of setSize; when it is null, parts positioned
            // relative to the edited part are not moved.
            get;
            set;
        }

        /// <summary>
        /// CMYKフォントフラグの設定用
        /// </summary>
        public bool CMYKFLG {
            set;
            get;
        }
            
        // 「なし」の項目
        ItemValue JuzokuSakiComboBoxEmptyItem = new ItemValue("-1", "(なし)");
        // 「ページ」の項目
        ItemValue RelativeComboBoxEmptyItem = new ItemValue("-1", "ページ");
        // 「ブロック」の項目
        ItemValue RelativeComboBoxEmptyItemInBlock = new ItemValue("-1", "ブロック");
        // 横基準位置
        ItemValue[] ReferencePointItemList = new ItemValue[] {
            new ItemValue("left", "左"),
            new ItemValue("center", "中央"),
            new ItemValue("right", "右")
        };

        // 縦基準位置
        ItemValue[] ReferenceValignPointItemList = new ItemValue[] {
            new ItemValue("top", "上"),
            new ItemValue("middle", "中間"),
            new ItemValue("bottom", "下"),
        };

        // 自動サイズ調整の項目
        ItemValue[] PositionEnumList = new ItemValue[] {
            new ItemValue(((int)ItemBase.textAutoSizeEnumId.left_up).ToString(), "上　左"),
            new ItemValue(((int)ItemBase.textAutoSizeEnumId.up).ToString(), "上　中"),
            new ItemValue(((int)ItemBase.textAutoSizeEnumId.right_up).ToString(), "上　右"),
            new ItemValue(((int)ItemBase.textAutoSizeEnumId.left).ToString(), "中　左"),
            new ItemValue(((int)ItemBase.textAutoSizeEnumId.mame).ToString(), "中　中"),
            new ItemValue(((int)ItemBase.textAutoSizeEnumId.right).ToString(), "中　右"),
            new ItemValue(((int)ItemBase.textAutoSizeEnumId.left_down).ToString(), "下　左"),
            new ItemValue(((int)ItemBase.textAutoSizeEnumId.down).ToString(), "下　中"),
            new ItemValue(((int)ItemBase.textAutoSizeEnumId.right_down).ToString(), "下　右")
        };

        // 組方向の項目
        ItemValue[] TextDirectionList = new ItemValue[] {
            new ItemValue(((int)ItemBase.TextDirectionEnum.Normal).ToString(), "横組み"),
            new ItemValue(((int)ItemBase.TextDirectionEnum.Vertical).ToString(), "縦組み")
        };

        // 字割付方法の項目
        ItemValue[] CharPacementList = new ItemValue[] {
            new ItemValue(((int)ItemBase.TextPacementEnum.Normal).ToString(), "ノーマル"),
            new ItemValue(((int)ItemBase.TextPacementEnum.EqualInterval).ToString(), "両端均等")
        };

        // 変形の項目
        ItemValue[] HenkeiTypeList = new ItemValue[] {
            new ItemValue(((int)ItemBase.DistortType.CHOTAI).ToString(), "長体"),
            new ItemValue(((int)ItemBase.DistortType.None).ToString(), "変形なし"),
            new ItemValue(((int)ItemBase.DistortType.EVIL).ToString(), "平体")
        };

        // 表示の項目
        ItemValue[] DisplayModeList = new ItemValue[] {
            new ItemValue(((int)ItemBase.DISPLAYMODETYPE.GENNO).ToString(), "元の画像サイズで表示"),
            new ItemValue(((int)ItemBase.DISPLAYMODETYPE.TENPU).ToString(), "エリアにあわせて全て表示"),
            new ItemValue(((int)ItemBase.DISPLAYMODETYPE.YOKO).ToString(), "横方向を全て表示"),
            new ItemValue(((int)ItemBase.DISPLAYMODETYPE.TATE).ToString(), "縦方向を全て表示")
        };

        // データベース項目リスト（文字列）
        ItemValue[] dbStringList = new ItemValue[] {
             new ItemValue("d_kaisha","企業名"),//0
             new ItemValue("d_sosiki","組織名"),
             new ItemValue("d_busho1","部署名１"),
             new ItemValue("d_busho2","部署名２"),
             new ItemValue("d_busho3","部署名３"),
             new ItemValue("d_yakushoku1","役職名１"),
             new ItemValue("d_yakushoku2","役職名２"),
             new ItemValue("d_shikaku1","資格名１"),
             new ItemValue("d_shikaku2","資格名２"),
             new ItemValue("d_sei","氏名(姓)"),
             //10
             new ItemValue("d_mei","氏名(名)"),
             new ItemValue("d_rub1","ルビ(姓)"),
             new ItemValue("d_rub2","ルビ(名)"),
             new ItemValue("d_keitai","携帯電話１"),
             new ItemValue("d_k2","携帯電話２"),
             new ItemValue("d_k3","携帯電話３"),
             new ItemValue("d_paso","パソ通ＩＤ"),
             new ItemValue("d_e_mail","E-Mail１"),
             new ItemValue("d_m2","E-Mail２"),
             new ItemValue("d_m3","E-Mail３"),
             //20
             new ItemValue("d_URL","ＵＲＬ"),
             new ItemValue("d_v_mail","ボイスMailNo"),
             new ItemValue("d_id","社員番号"),
             new ItemValue("d_jusho-m","住所名称１"),
             new ItemValue("d_yubin","郵便番号１"),
             new ItemValue("d_jusho1","住所１－１"),
             new ItemValue("d_jusho2","住所１－２"),
             new ItemValue("d_jusho3","住所１－３"),
             new ItemValue("d_tel1","TEL/FAX１－１"),
             new ItemValue("d_tel2","TEL/FAX１－２"),
             //30
             new ItemValue("d_fax","TEL/FAX１－３"),
             new ItemValue("d_ta3","TEL/FAX１－４"),
             new ItemValue("d_ta4","TEL/FAX１－５"),
             new ItemValue("d_ta5","TEL/FAX１－６"),
             new ItemValue("d_jushoB-m","住所名称２"),
             new ItemValue("d_yubinB","郵便番号２"),
             new ItemValue("d_jushoB1","住所２－１"),
             new ItemValue("d_jushoB2","住所２－２"),
             new ItemValue("d_jushoB3","住所２－３"),
             new ItemValue("d_telB1","TEL/FAX２－１"),
             //40
             new ItemValue("d_telB2","TEL/FAX２－２"),
             new ItemValue("d_faxB","TEL/FAX２－３"),
             new ItemValue("d_tb3","TEL/FAX２－４"),
             new ItemValue("d_tb4","TEL/FAX２－５"),
             new ItemValue("d_tb5","TEL/FAX２－６"),
             new ItemValue("d_jushoC-m","住所名称３"),
             new ItemValue("d_yubinC","郵便番号３"),
             new ItemValue("d_jushoC1","住所３－１"),
             new ItemValue("d_jushoC2","住所３－２"),
             new ItemValue("d_jushoC3","住所３－３"),
             //50
             new ItemValue("d_telC1","TEL/FAX３－１"),
             new ItemValue("d_telC2","TEL/FAX３－２"),
             new ItemValue("d_faxC","TEL/FAX３－３"),
             new ItemValue("d_tc3","TEL/FAX３－４"),
             new ItemValue("d_tc4","TEL/FAX３－５"),
             new ItemValue("d_tc5","TEL/FAX３－６"),
             new ItemValue("d_teigi1","自由定義１"),
             new ItemValue("d_teigi2","自由定義２"),
             new ItemValue("d_teigi3","自由定義３"),
             new ItemValue("d_j4","自由定義４"),
             //60
             new ItemValue("d_j5","自由定義５"),
             new ItemValue("d_j6","自由定義６"),
             new ItemValue("d_j7","自由定義７"),
             new ItemValue("d_j8","自由定義８"),
             new ItemValue("d_j9","自由定義９"),
             new ItemValue("d_j10","自由定義１０"),
             new ItemValue("d_zip_po1","〒局番号１"),
             new ItemValue("d_zip_twn1","〒町域番号１"),
             new ItemValue("d_zip_po2","〒局番号２"),
             new ItemValue("d_zip_twn2","〒町域番号２"),
             //70
             new ItemValue("d_zip_po3","〒局番号３"),
             new ItemValue("d_zip_twn3","〒町域番号３")
        };

        // データベース項目リスト（表示対象）
        ItemValue[] dbPictureList = new ItemValue[] {
            new ItemValue("d_filekoyu","固有イメージ"),//0
            new ItemValue("d_filesentaku1","選択イメージ１"),
            new ItemValue("d_filesentaku2","選択イメージ２"),
            new ItemValue("d_filesentaku3","選択イメージ３"),
            new ItemValue("d_filesentaku4","選択イメージ４"),
            new ItemValue("d_file1","イメージ１"),
            new ItemValue("d_file2","イメージ２"),
            new ItemValue("d_file3","イメージ３"),
            new ItemValue("d_file4","イメージ４"),
            new ItemValue("d_file5","イメージ５"),
            new ItemValue("d_file6","イメージ６"),
            new ItemValue("d_file7","イメージ７"),
            new ItemValue("d_file8","イメージ８"),
            new ItemValue("d_file9","イメージ９"),
            new ItemValue("d_file10","イメージ１０")
        };

        int partsTabIndex = 0;
        int postionTabIndex = 0;
        int colorTabIndex = 0;
        int mojiZokuseiTabIndex = 0;
        int keisenTabIndex = 0;
        int pictureTabIndex = 0;
        int dbTabIndex = 0;
        /// <summary>
        /// Assigned at the end of Load by casting Owner, so an owner of another form type throws
        /// InvalidCastException and no owner leaves it null. Inside this class the name refers to
        /// this field, hiding the inherited Control.ParentForm property.
        /// </summary>
        JaldarelForm ParentForm = null;
        float pictureTateYokoHi = 0f;

        /// <summary>
        /// Baselines that the multi-item branch of setSize compares parsed entries against. An
        /// entry equal to its baseline counts as unchanged, so each item keeps its own value. All
        /// four start at -1.
        /// </summary>
        int oldXPos = -1;
        int oldYPos = -1;
        int oldWidth = -1;
        int oldHeight = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PropPartsForm() {
            // Leaves both BaseItem and ItemList null. checkSize then behaves as in multi-item
            // mode, and setSize validates but writes nothing.
            InitializeComponent();
        }

        /// <summary>
        /// 部品の属性編集フォーム
        /// </summary>
        /// <param name="baseItem">編集したい部品情報(単一)</param>
        public PropPartsForm(JaldarelItemBase baseItem, bool cmykFlg) {
            // Only BaseItem is set, so checkSize requires every size box to hold a number and
            // setSize takes the single-item branch.
            BaseItem = baseItem;
            CMYKFLG = cmykFlg;
            InitializeComponent();
        }

        /// <summary>
        /// 部品の属性編集フォーム
        /// </summary>
        /// <param name="itemList">編集したい部品リスト(複数)</param>
        public PropPartsForm(List<JaldarelItemBase> itemList, bool cmykFlg) {
            // BaseItem stays null here, which is what routes checkSize and setSize to their
            // multi-item paths; Load also switches the caption to the plural title.
            ItemList = itemList;
            CMYKFLG = cmykFlg;
            InitializeComponent();
        }

        /// <summary>
        /// フォーム初期化
        /// </summary>
        private void PropPartsForm_Load(object sender, EventArgs e) {

            // The caption reflects ItemList only; a form built by the default constructor keeps
            // the designer caption.
            if (ItemList != null) {
                this.Text = "属性の編集(複数)";
            }

            // タブページの格納
            tabPage = new TabPage[propTabControl.TabCount];
            // The pages must be copied out before the Clear below, because once they are removed
            // TabPages no longer holds them; this array is then the only collection of them.
            for (int i = 0; i < propTabControl.TabCount; ++i) {
                var page = propTabControl.TabPages[i];
                tabPage[i] = page;
            }

            // タブ項目をすべて削除しておく
            propTabControl.SuspendLayout();
            // Clearing inside SuspendLayout means the control does not lay itself out again for
            // each change until ResumeLayout after all tab init routines have run.
            propTabControl.TabPages.Clear();

            //子ウィンドウの子コントロールが再Layout処理をしないようにする

            // 部品タブの初期化
            initPartsTabPage();

            // 位置・サイズタブの初期化
            initPostionTabPage();

            // 色タブの初期化
            initColorTabPage();

            // 文字属性タブの初期化
            initMojiZokuseiTabPage();

            // 罫線タブの初期化
            initKeisenTabPage();

            // イメージタブの初期化
            initPictureTabPage();

            // データベースタブの初期化
            initDbTabPage();

            // 親コントロールの子コントロールが再Layout処理をするようにする
            propTabControl.ResumeLayout();

            //メインのフォームを入手
            ParentForm = (JaldarelForm)Owner;
        }

        /// <summary>
        /// Focus is set in Shown rather than Load because the controls are visible by then, so the
        /// focus request takes effect.
        /// </summary>
        private void PropPartsForm_Shown(object sender, EventArgs e) {

            // シンボルテキストボックスにフォーカス
            symbolTextbox.Focus();

        }


        /// <summary>
        /// Each time a tab is selected the tab control is disabled and immediately re-enabled; its
        /// Enabled state ends up unchanged.
        /// </summary>
        private void propTabControl_Selected(object sender, TabControlEventArgs e) {

            propTabControl.Enabled = false;
            propTabControl.Enabled = true;

        }

        /// <summary>
        /// サイズチェック
        /// </summary>
        /// <returns></returns>
        private bool checkSize() {

            // Multi-item mode is decided by BaseItem being null, not by ItemList, so a form built
            // with the default constructor also accepts empty boxes.
            bool multipleFlg = BaseItem == null; // 複数編集モードで呼び出されたかどうか

            // The boxes are checked in the order left, top, width, height. On the first failure
            // the method shows a message, focuses and selects that box, and returns false. When
            // isNumericString rejects the text, an empty box is still accepted in multi-item mode,
            // where empty means "leave each item's value", but never in single-item mode.
            if (!Util.isNumericString(leftTextBox.Text)) { // 空文字は複数編集時のみ
                if (!multipleFlg || leftTextBox.Text.Length != 0) {
                    JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    leftTextBox.Focus();
                    leftTextBox.SelectAll();
                    return false;
                }
            }
            if (!Util.isNumericString(topTextBox.Text)) { // 空文字は複数編集時のみ
                if (!multipleFlg || topTextBox.Text.Length != 0) {
                    JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    topTextBox.Focus();
                    topTextBox.SelectAll();
                    return false;
                }
            }
            if (!Util.isNumericString(widthTextBox.Text)) { // 空文字は複数編集時のみ
                if (!multipleFlg || widthTextBox.Text.Length != 0) {
                    JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    widthTextBox.Focus();
                    widthTextBox.SelectAll();
                    return false;
                }
            }

            // Only width and height have a lower bound; left and top may be negative. Empty text
            // is skipped here because it already passed the check above only in multi-item mode.
            if (widthTextBox.Text.Length != 0) { // 空文字可能なため、空文字でなければチェック
                // The text is converted to an int with the same helper setSize uses, so the check
                // sees exactly the value that will be stored; for example a value below zero is
                // rejected and 0 is allowed.
                int sizeX = Util.convertValueFromFloatString(widthTextBox.Text);
                if (sizeX < 0) {
                    JaldarelMessageBox.Show("0 以上の数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    widthTextBox.Focus();
                    widthTextBox.SelectAll();
                    return false;
                }
            }
            // Same rule as for the other boxes: non-numeric text is rejected unless the box is
            // empty in multi-item mode.
            if (!Util.isNumericString(heightTextBox.Text)) { // 空文字は複数編集時のみ
                if (!multipleFlg || heightTextBox.Text.Length != 0) {
                    JaldarelMessageBox.Show("数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    heightTextBox.Focus();
                    heightTextBox.SelectAll();
                    return false;
                }
            }

            // Mirrors the width bound: a non-empty height must convert to 0 or more.
            if (heightTextBox.Text.Length != 0) { // 空文字可能なため、空文字でなければチェック
                int sizeY = Util.convertValueFromFloatString(heightTextBox.Text);
                if (sizeY < 0) {
                    JaldarelMessageBox.Show("0 以上の数字を入力して下さい。", "JALDAREL", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    heightTextBox.Focus();
                    heightTextBox.SelectAll();
                    return false;
                }
            }

            // Reached only when all four boxes are valid for the current mode.
            return true;

        }

        /// <summary>
        /// 位置・サイズの設定一括処理
        /// </summary>
        /// <returns></returns>
        private bool setSize() {

            // 非数値のチェック
            if (!checkSize()) {
                // Validation runs before any assignment, so on false neither BaseItem nor any list
                // item has been modified.
                return false;
            }



            // Single-item branch; when BaseItem is null and ItemList is also null, neither branch
            // runs and the method still returns true.
            if (BaseItem != null) {


                // These differences are the amounts the edited part moved and grew; they are
                // passed on so dependent parts can follow.
                int diffPosX = 0;					// 位置Ｘの変化量
                int diffPosY = 0;					// 位置Ｙの変化量
                int diffSizeX = 0;					// サイズＸの変化量
                int diffSizeY = 0;					// サイズＹの変化量

                // 編集したい部品情報(単一)の場合

                // 相対オフセットの上書き
                BaseItem.OffsetXOBJIndex = long.Parse(((TorviTra.Common.ItemValue)this.relativePartsAlignComboBox.SelectedItem).Key);
                // The combo entries are ItemValue pairs: Key is parsed as the relative part index,
                // which is -1 for the page/block entries, and Value is the display name. Each of
                // these combo boxes must have a selection, and a Key that long.Parse cannot read
                // throws.
                BaseItem.BaseItem.OffsetXOBJName = (string)((TorviTra.Common.ItemValue)this.relativePartsAlignComboBox.SelectedItem).Value;
                BaseItem.BaseItem.OffsetXORG = ((TorviTra.Common.ItemValue)this.relativePartsReferencePointAlignComboBox.SelectedItem).Key;
                BaseItem.BaseItem.ORGX = ((TorviTra.Common.ItemValue)this.referencePointAlignComboBox.SelectedItem).Key;

                BaseItem.OffsetYOBJIndex = long.Parse(((TorviTra.Common.ItemValue)this.relativePartsVAlignComboBox.SelectedItem).Key);
                BaseItem.BaseItem.OffsetYOBJName = (string)((TorviTra.Common.ItemValue)this.relativePartsVAlignComboBox.SelectedItem).Value;
                BaseItem.BaseItem.OffsetYORG = ((TorviTra.Common.ItemValue)this.relativePartsReferencePointVAlignComboBox.SelectedItem).Key;
                BaseItem.BaseItem.ORGY = ((TorviTra.Common.ItemValue)this.referencePointVAlignComboBox.SelectedItem).Key;

                Size newSize = new Size();
                // Empty text is impossible here, because in single-item mode checkSize rejected
                // it.
                newSize.Width = Util.convertValueFromFloatString(widthTextBox.Text);
                newSize.Height = Util.convertValueFromFloatString(heightTextBox.Text);

                // The differences are taken before SIZE is overwritten because they are measured
                // against the old size. For example, old width 100 and new width 120 give
                // diffSizeX = 20.
                diffSizeX = newSize.Width - BaseItem.BaseItem.SIZE.Width;
                diffSizeY = newSize.Height - BaseItem.BaseItem.SIZE.Height;
                BaseItem.BaseItem.SIZE = newSize;


                Point newPoint = new Point();

                // 位置Ｘの変化量
                ItemValue relative_context = (ItemValue)this.relativePartsAlignComboBox.SelectedItem;
                ItemValue relative_reference_position = (ItemValue)this.relativePartsReferencePointAlignComboBox.SelectedItem;
                ItemValue reference_position = (ItemValue)this.referencePointAlignComboBox.SelectedItem;

                // The new X comes from convertAlignPagePoint, given the relative target's display
                // name, the target's reference point key and this part's own reference point key;
                // the same three-part pattern is used for Y below.
                newPoint.X = convertAlignPagePoint((string)relative_context.Value, relative_reference_position.Key, reference_position.Key);

                // 位置Ｙの変化量
                relative_context = (ItemValue)this.relativePartsVAlignComboBox.SelectedItem;
                relative_reference_position = (ItemValue)this.relativePartsReferencePointVAlignComboBox.SelectedItem;
                reference_position = (ItemValue)this.referencePointVAlignComboBox.SelectedItem;

                newPoint.Y = convertVAlignPagePoint((string)relative_context.Value, relative_reference_position.Key, reference_position.Key);

                // Measured against the old POS before it is replaced. For example, old X 50 and
                // new X 70 give diffPosX = 20, which moveAlignOffsetItem receives.
                diffPosX = newPoint.X - BaseItem.BaseItem.POS.X;
                diffPosY = newPoint.Y - BaseItem.BaseItem.POS.Y;


                BaseItem.BaseItem.POS = newPoint;
                // The check boxes are stored as integer flags, 1 for checked and 0 for unchecked;
                // in single-item mode an indeterminate state is not handled separately.
                BaseItem.BaseItem.AUTOSIZEX = autoSizeWidthCheckBox.Checked ? 1 : 0;
                BaseItem.BaseItem.AUTOSIZEY = autoSizeHeightCheckBox.Checked ? 1 : 0;
                BaseItem.BaseItem.NULLOFFSET = nullOffsetCheckBox.Checked ? 1 : 0;

                // 相対位置でこの部品に従属している部品を同じだけ動かす
                if (OffsetItemList != null)
                {
                    // Horizontal and vertical dependents are moved separately, each with its own
                    // position and size difference; the multi-item branch does no such movement.
                    moveAlignOffsetItem(BaseItem, diffPosX, diffSizeX, OffsetItemList);
                    moveVAlignOffsetItem(BaseItem, diffPosY, diffSizeY, OffsetItemList);
                }


            } else if (ItemList != null) {
                // 編集したい部品情報(複数)リストの場合

                foreach (JaldarelItemBase item in ItemList) {
                    // サイズの一括変換
                    // Widthは数値からx方向移動量が計算できる部品であれば書き換える
                    Size newSize = new Size();
                    // Width resolves in three cases. Empty keeps each item's own width. A value
                    // equal to oldWidth also keeps each item's width. Any other value is applied
                    // to every item. For example, with oldWidth 80, entering 80 changes nothing
                    // and entering 90 sets all widths to 90.
                    if (widthTextBox.Text.Equals("")) {
                        newSize.Width = item.BaseItem.SIZE.Width;
                    } else {
                        int val = Util.convertValueFromFloatString(widthTextBox.Text);
                        if (oldWidth != val) {
                            newSize.Width = val;
                        } else {
                            newSize.Width = item.BaseItem.SIZE.Width;
                        }
                    }

                    // Height follows the same three cases, with oldHeight as the baseline.
                    if (heightTextBox.Text.Equals("")) {
                        newSize.Height = item.BaseItem.SIZE.Height;
                    } else {
                        int val = Util.convertValueFromFloatString(heightTextBox.Text);
                        if (oldHeight != val) {
                            newSize.Height = val;
                        } else {
                            newSize.Height = item.BaseItem.SIZE.Height;

                        }
                    }

                    // Size is written before position, matching the order of the single-item
                    // branch.
                    item.BaseItem.SIZE = newSize;

                    Point newPoint = new Point();
                    // BaseItem points at the current item for the rest of this iteration, so any
                    // code that reads BaseItem while this loop runs sees that item rather than
                    // null.
                    BaseItem = item;
                    // 移動先座標の計算
                    if (leftTextBox.Text.Equals("")) {
                        newPoint.X = item.BaseItem.POS.X;
                    } else {

                        int val = Util.convertValueFromFloatString(leftTextBox.Text);
                        // Only a changed X overwrites the item's horizontal alignment settings and
                        // recomputes its position; an unchanged or empty X keeps both its
                        // alignment and its POS.
                        if (val != oldXPos) {
                            // 位置Ｘの変化量
                            ItemValue item_relative_context = (ItemValue)this.relativePartsAlignComboBox.SelectedItem;
                            ItemValue item_relative_reference_position = (ItemValue)this.relativePartsReferencePointAlignComboBox.SelectedItem;
                            ItemValue item_reference_position = (ItemValue)this.referencePointAlignComboBox.SelectedItem;

                            // 相対オフセットの上書き
                            item.OffsetXOBJIndex = long.Parse(item_relative_context.Key);
                            // The same combo selections are written into every item whose X
                            // changed, so all of them end up aligned to the same target and
                            // reference points.
                            item.BaseItem.OffsetXOBJName = (string)item_relative_context.Value;
                            item.BaseItem.OffsetXORG = item_relative_reference_position.Key;
                            item.BaseItem.ORGX = item_reference_position.Key;
                            newPoint.X = convertAlignPagePoint((string)item_relative_context.Value, item_relative_reference_position.Key, item_reference_position.Key);
                        } else {
                            newPoint.X = item.BaseItem.POS.X;
                        }
                    }
                    if (topTextBox.Text.Equals("")) {
                        newPoint.Y = item.BaseItem.POS.Y;
                    } else {
                        int val = Util.convertValueFromFloatString(topTextBox.Text);
                        // Y follows the same rule with oldYPos: only a changed value rewrites the
                        // vertical alignment settings and position.
                        if (val != oldYPos) {

                            // 位置Ｙの変化量
                            ItemValue item_relative_context = (ItemValue)this.relativePartsVAlignComboBox.SelectedItem;
                            ItemValue item_relative_reference_position = (ItemValue)this.relativePartsReferencePointVAlignComboBox.SelectedItem;
                            ItemValue item_reference_position = (ItemValue)this.referencePointVAlignComboBox.SelectedItem;

                            // 相対オフセットの上書き
                            item.OffsetYOBJIndex = long.Parse(item_relative_context.Key);
                            item.BaseItem.OffsetYOBJName = (string)item_relative_context.Value;
                            item.BaseItem.OffsetYORG = item_relative_reference_position.Key;
                            item.BaseItem.ORGY = item_reference_position.Key;
                            newPoint.Y = convertVAlignPagePoint((string)item_relative_context.Value, item_relative_reference_position.Key, item_reference_position.Key);
                        } else {
                            newPoint.Y = item.BaseItem.POS.Y;
                        }
                    }

                    // POS is always reassigned, but for items whose position was not changed it
                    // receives the same coordinates it already had.
                    item.BaseItem.POS = newPoint;
                    // An indeterminate check box stands for differing values across the selection,
                    // so it leaves each item's own flag alone; a checked or unchecked box is
                    // applied to every item.
                    if (autoSizeWidthCheckBox.CheckState != CheckState.Indeterminate) {
                        item.BaseItem.AUTOSIZEX = autoSizeWidthCheckBox.Checked ? 1 : 0;
                    }
                    if (autoSizeHeightCheckBox.CheckState != CheckState.Indeterminate) {
                        item.BaseItem.AUTOSIZEY = autoSizeHeightCheckBox.Checked ? 1 : 0;
                    }
                    if (nullOffsetCheckBox.CheckState != CheckState.Indeterminate) {
                        item.BaseItem.NULLOFFSET = nullOffsetCheckBox.Checked ? 1 : 0;
                    }
                }
                // Restores multi-item mode; if BaseItem kept the last list item, a later checkSize
                // or setSize call would run the single-item rules against that one item.
                BaseItem = null;

            }
            // True means validation passed and the edits were written to whatever items were
            // present.
            return true;
        }

        /// <summary>
        /// 指定した差分より、オフセットアイテムを移動させる
        /// </summary>
        /// <param name="item">アイテム</param>
        /// <param name="diffPos">位置のずれ</param>
        /// <param name="diffSize">サイズのずれ</param>
        /// <param name="offsetItemList">指定したしたアイテムにオフセットが設定されたアイテムが格納されているリスト</param>
        private void moveAlignOffsetItem(JaldarelItemBase item, int diffPos, int diffSize, List<JaldarelItemBase> offsetItemList) {
            // Delegates to the five-argument overload, passing a new empty list so each top-level
            // call starts with its own list.
            moveAlignOffsetItem(item, diffPos, diffSize, offsetItemList, new List<JaldarelItemBase>());
        }

    }
}
