using System;

namespace eNet
{
    public static unsafe partial class NativeMethods
    {
        /// <summary>Sends a message whose lParam is a pointer (the widget's answers to the pages).</summary>
        public static int SendMessageW(IntPtr hWnd, uint msg, uint wParam, void* lParam)
        {
            return (int)User32.SendMessageW(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
        }
    }
}
