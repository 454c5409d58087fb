using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using TorviTra.Common;
using TorviTra.Enums;
using TorviTra.Item;
using TorviTra.View;

namespace TorviTra.Tests
{
    /// <summary>
    /// The main window as the program builds it, with a new document, and the user's gestures on
    /// it: tool buttons, menu items and mouse drags through the window's own handlers.
    /// </summary>
    sealed class Ui : IDisposable
    {
        public readonly MainFrame Frame;

        public JaldarelForm Form;

        public Ui()
        {
            TestUtil.Init();
            Frame = new MainFrame();
            Frame.Show();
            Form = Frame.NewFile();
            Application.DoEvents();
        }

        /// <summary>The document's top-level items, front first.</summary>
        public List<JaldarelItemBase> Items(JaldarelForm form = null)
        {
            return (form ?? Form).ItemControl.getItemList(SortTypeEnum.CLICK);
        }

        public ToolStripItem Tool(string name)
        {
            ToolStrip toolStrip = (ToolStrip)Frame.Controls["toolStrip"];
            return toolStrip.Items[name];
        }

        public ToolStripMenuItem Menu(string name)
        {
            return Find(Frame.MainMenuStrip.Items, name);
        }

        private static ToolStripMenuItem Find(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menu = item as ToolStripMenuItem;
                if (menu == null)
                {
                    continue;
                }
                if (menu.Name == name)
                {
                    return menu;
                }
                ToolStripMenuItem found = Find(menu.DropDownItems, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public void Click(string menuName)
        {
            Menu(menuName).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Drags with the left button from (x1, y1) to (x2, y2), in panel pixels.</summary>
        public void Drag(int x1, int y1, int x2, int y2)
        {
            Form.WindowControl.OnMouseDown(x1, y1, MouseButtons.Left);
            Form.WindowControl.OnMouseMove((x1 + x2) / 2, (y1 + y2) / 2, MouseButtons.Left);
            Form.WindowControl.OnMouseMove(x2, y2, MouseButtons.Left);
            Form.WindowControl.OnMouseUp(MouseButtons.Left, x2, y2);
            Application.DoEvents();
        }

        /// <summary>
        /// Holds Ctrl or Shift for Control.ModifierKeys, in Mono's X11 keyboard state (as a key
        /// press would), until the returned object is disposed.
        /// </summary>
        public static IDisposable Hold(Keys key)
        {
            return new HeldKey(key == Keys.Control ? 0x11 : 0x10);
        }

        private sealed class HeldKey : IDisposable
        {
            private readonly byte[] keyState;
            private readonly int virtualKey;

            public HeldKey(int virtualKey)
            {
                Assembly forms = typeof(Form).Assembly;
                object keyboard = forms.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                keyState = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
                this.virtualKey = virtualKey;
                keyState[virtualKey] = 0x80;
            }

            public void Dispose()
            {
                keyState[virtualKey] = 0;
            }
        }

        /// <summary>Draws an item with the tool button of that name.</summary>
        public void Draw(string toolName, int x1, int y1, int x2, int y2)
        {
            Tool(toolName).PerformClick();
            Drag(x1, y1, x2, y2);
        }

        public void Dispose()
        {
            foreach (Form child in Frame.MdiChildren)
            {
                ((JaldarelForm)child).ItemControl.EditFlg = false;
            }
            // The parts window is owned by this frame; the next frame makes its own.
            PartsFormManager.PartsFormWindow.Close();
            Frame.Close();
            Frame.Dispose();
        }
    }
}
