/*
 * Moves selected items between the program and the Windows clipboard under a custom format named
 * "List". setData keeps only the items marked Selecting and stores that list. getData reads the
 * list back, or returns an empty list when nothing in that format is present. isClipBoadData
 * reports data only when getData yields at least one item.
 */
using TorviTra.Item;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorviTra.Common
{
    class ClipBoardManager
    {
        /// <summary>
        /// クリップボードデータを設定
        /// </summary>
        /// <param name="itemList"></param>
        public static void setData(List<JaldarelItemBase> itemList)
        {
            // Only items whose Selecting flag is true are copied. With none selected, an empty
            // list is still put on the clipboard, and isClipBoadData then reports that there is no
            // data.
            List<JaldarelItemBase> srcItemList = new List<JaldarelItemBase>();
            foreach (var item in itemList)
            {
                if (item.Selecting)
                {
                    srcItemList.Add(item);
                }
            }
            // クリップボードに貼り付け可能な形式をつくる
            DataFormats.Format f = DataFormats.GetFormat("List");
            DataObject d = new DataObject(f.Name, srcItemList);
            // Passing true asks the clipboard to keep the data after this application exits.
            Clipboard.SetDataObject(d, true);
        }

        /// <summary>
        /// クリップボードデータ取得
        /// </summary>
        /// <returns></returns>
        public static List<JaldarelItemBase> getData()
        {
            // クリップボードに貼り付け可能な形式をつくる
            IDataObject d = Clipboard.GetDataObject();
            DataFormats.Format f = DataFormats.GetFormat("List");

            List<JaldarelItemBase> retList = new List<JaldarelItemBase>();

            if (d != null)
            {
                //貼り付け操作の前にデータチェック
                if (d != null && d.GetDataPresent("List"))
                {
                    //貼り付けに必要なデータ型だった
                    retList = (List<JaldarelItemBase>)d.GetData("List");

                }
            }
            return retList;
        }
        

        /// <summary>
        /// クリップボードにデータが存在するか判定
        /// </summary>
        /// <returns>
        ///  true:存在する,
        ///  false:存在しない
        ///  </returns>
        public static bool isClipBoadData()
        {
            if (getData().Count == 0)
            {
                //貼り付けに必要なデータがなかった
                return false;
            }

            //貼り付けに必要なデータだった
            return true;
        }

    }
}
