/*
 * Sends a custom window message through the Win32 FindWindow and SendMessage calls.
 * SendMsgToMainForm finds the window titled "Info" and passes MSG as wParam and Handle as lParam.
 * RetSendMsgToMainForm sends MSG to an already known window handle with a zero lParam.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using NorraTia.Entity;

namespace NorraTia.Services
{
    class GetInformations
    {
        #region define interface function
        /// <summary>
        /// 1024 is WM_USER, so this is WM_USER + 2, a number reserved for private window messages.
        /// </summary>
        public const int CUSTOM_MESSAGE = 1024 + 2;


        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(int hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(String lpClassName, String lpWindowName);

        public void SendMsgToMainForm(int MSG, IntPtr Handle)
        {
            // The lookup goes by window title only, with a null class. SendMessage then blocks
            // until the target window has handled the message.
            int WINDOW_HANDLER = FindWindow(null, "Info");

            if (WINDOW_HANDLER == 0)
            {
                throw new Exception("Could not find Main window!");
            }

            SendMessage(WINDOW_HANDLER, CUSTOM_MESSAGE, new IntPtr(MSG), Handle);
        }

        public void RetSendMsgToMainForm(int WINDOW_HANDLER, int MSG)
        {
            SendMessage(WINDOW_HANDLER, CUSTOM_MESSAGE, new IntPtr(MSG), new IntPtr(0));
        }
        #endregion
    }
}
