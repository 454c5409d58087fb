/*
 * Routes the application's message boxes through static Show overloads.
 */
using System.Windows.Forms;

namespace TorviTra.View
{
    /// <summary>
    /// アプリケーション共通のメッセージボックス
    /// </summary>
    public static class JaldarelMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Returns the button the user pressed, for example DialogResult.Yes with YesNo
            // buttons.
            return MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// 表示位置つき (メッセージボックスは常に画面中央に出る)
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, FormStartPosition position)
        {
            // The position argument is not passed on, so this overload shows the same box as the
            // four-argument one.
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
