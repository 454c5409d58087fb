/*
 * Pairs a CommandEnum value with a JaldarelItemBaseDto as one undo or redo entry. Command starts
 * at the enum's zero value and Dto starts as null until set.
 */
using TorviTra.Enum;
using TorviTra.Item.Dto;

namespace TorviTra.Common.dto
{
    class UndoRedoDto
    {
        /// <summary>
        /// Undoのコマンド情報
        /// </summary>
        private CommandEnum command;

        /// <summary>
        /// Undoの保存情報
        /// </summary>
        private JaldarelItemBaseDto dto;

        /// <summary>
        /// Undoのコマンド情報取得、設定用
        /// </summary>
        public CommandEnum Command
        {
            get { return command; }
            set { command = value; }
        }

        /// <summary>
        /// Undoの情報取得、設定用
        /// </summary>
        public JaldarelItemBaseDto Dto
        {
            get { return dto; }
            set { dto = value; }
        }
    }
}
