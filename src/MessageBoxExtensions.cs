/*
 * Shows Win32 message boxes through user32's MessageBoxTimeout, owned by whichever window is
 * currently in the foreground. The type word is built from flag constants OR-ed with the WinForms
 * button and icon enum values. The two ShowTopMost overloads differ only in whether the topmost
 * flag is always set or chosen by a parameter. A separate helper polls for a window titled
 * "MessageBox" and clears one bit of its window style.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace WinFormsExtensions
{
    public static class MessageBoxExtensions
    {
        private const int GWL_STYLE = -16;

        private const int MB_TOPMOST = 0x00040000;
        private const int MB_SETFOREGROUND = 0x00010000;
        private const int MB_NOFOCUS = 0x00000008;

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int MessageBoxTimeout(IntPtr hWnd, string text, string caption, uint type, short wLanguageId, int milliseconds);

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        public static DialogResult ShowTopMost(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, int timeout = 0)
        {
            IntPtr hWnd = GetForegroundWindow();

            // For example, OK (0) with Information (0x40) gives 0x40000 | 0x10000 | 0x40 =
            // 0x50040.
            int nType = MB_TOPMOST | MB_SETFOREGROUND | (int)buttons | (int)icon;

            int result = MessageBoxTimeout(hWnd, message, title, (uint)nType, 0, timeout);

            // The cast works because DialogResult values match the Win32 button IDs, e.g. 1 for
            // OK.
            return (DialogResult)result;
        }
        public static void RemoveIconFromMessageBox()
        {
            // Polls every 50 ms and gives up once n passes 100, after 101 sleeps, about five
            // seconds.
            int n = 0;
            while (true)
            {
                IntPtr msgBoxHW = FindWindow(null, "MessageBox");
                if (msgBoxHW != IntPtr.Zero)
                {
                    int style = GetWindowLong(msgBoxHW, GWL_STYLE);
                    // Masks out only that bit and leaves every other style bit as it was.
                    SetWindowLong(msgBoxHW, GWL_STYLE, style & ~MB_NOFOCUS);
                    break;
                }
                Thread.Sleep(50);

                n++;
                if (n > 100)
                    break;
            }
        }

        public static DialogResult ShowTopMost(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, bool isTopMost, int timeout = 0)
        {
            IntPtr hWnd = GetForegroundWindow();

            // Without isTopMost, only the set-foreground flag is kept.
            int nType = isTopMost ? MB_TOPMOST | MB_SETFOREGROUND : MB_SETFOREGROUND;
            nType |= (int)buttons | (int)icon;

            int result = MessageBoxTimeout(hWnd, message, title, (uint)nType, 0, timeout);

            return (DialogResult)result;
        }
    }
}
