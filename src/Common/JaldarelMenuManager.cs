/*
 * Keeps the current editing tool in one static field shared across the whole program, starting as
 * CURSOR; any code can read or change it.
 */
using TorviTra.Enums;
using System.Windows.Forms;
using TorviTra.Item;
using System.Drawing.Drawing2D;
using TorviTra.Item.Dto;

namespace TorviTra.Common
{
    class JaldarelMenuManager
    {
        static EditStatusEnum status = EditStatusEnum.CURSOR;

        public static EditStatusEnum Status
        {
            get { return JaldarelMenuManager.status; }
            set { JaldarelMenuManager.status = value; }
        }
    }
}
