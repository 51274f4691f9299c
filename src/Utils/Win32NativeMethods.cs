using System.Windows.Forms;

namespace PdfEditor.Utils
{
    /// <summary>Windows' key state calls, answered from the state WinForms keeps of the keyboard and mouse.</summary>
    public static class Win32NativeMethods
    {
        /// <summary>GetKeyState: the high bit (0x8000) is set while the key with virtual-key code vk is down.</summary>
        public static short GetKeyState(int vk)
        {
            bool down;
            switch ((Keys)vk & Keys.KeyCode)
            {
                case Keys.ShiftKey:
                case Keys.LShiftKey:
                case Keys.RShiftKey:
                    down = (Control.ModifierKeys & Keys.Shift) != 0;
                    break;
                case Keys.ControlKey:
                case Keys.LControlKey:
                case Keys.RControlKey:
                    down = (Control.ModifierKeys & Keys.Control) != 0;
                    break;
                case Keys.Menu:
                case Keys.LMenu:
                case Keys.RMenu:
                    down = (Control.ModifierKeys & Keys.Alt) != 0;
                    break;
                case Keys.LButton:
                    down = (Control.MouseButtons & MouseButtons.Left) != 0;
                    break;
                case Keys.RButton:
                    down = (Control.MouseButtons & MouseButtons.Right) != 0;
                    break;
                case Keys.MButton:
                    down = (Control.MouseButtons & MouseButtons.Middle) != 0;
                    break;
                default:
                    down = false;
                    break;
            }
            return down ? unchecked((short)0x8000) : (short)0;
        }
    }
}
