/*
 * Keeps one shared PartsForm in a static property and forwards redraw and clear requests to it;
 * the property must be set before either call, as neither method checks it for null.
 */
using TorviTra.View;

namespace TorviTra.Common
{
    public class PartsFormManager
    {
        #region 変数宣言
        private static PartsForm partsFormWindow;
        /// <summary>帳票情報表示</summary>
        public static PartsForm PartsFormWindow { get => partsFormWindow; set => partsFormWindow = value; }
        #endregion 変数宣言

        #region PartsForm制御
        /// <summary>
        ///  PartsForm表示処理
        /// </summary>
        public static void UpdateWindow()
        {
            PartsFormWindow.UpdateWindow();
        }

        public static void Clear()
        {
            PartsFormWindow.Clear();
        }
        #endregion
    }
}
