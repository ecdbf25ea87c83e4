// Stand-in for the window-message functions of user32: a message goes straight to the WndProc of
// the control whose Handle is hWnd; a posted one goes there later, on that control's thread.
using System;
using System.Reflection;
using System.Windows.Forms;

public static class User32
{
    private static readonly MethodInfo wndProc =
        typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

    /// <summary>An unknown or null hWnd gets nothing and gives zero.</summary>
    public static IntPtr SendMessageW(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
    {
        Control target = hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
        if (target == null)
            return IntPtr.Zero;
        object[] args = { Message.Create(hWnd, (int)msg, wParam, lParam) };
        wndProc.Invoke(target, args);
        return ((Message)args[0]).Result;
    }

    public static bool PostMessageW(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
    {
        Control target = hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
        if (target == null || target.IsDisposed)
            return false;
        target.BeginInvoke(new MethodInvoker(() => SendMessageW(hWnd, msg, wParam, lParam)));
        return true;
    }
}
