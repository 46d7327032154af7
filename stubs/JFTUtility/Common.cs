// Stand-in for JFTUtility.Common.ShellExecute: starts the named program as the Windows call does
// and answers in its way, above 32 when the program started and 32 or below when it could not.
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace JFTUtility
{
    public class Common
    {
        public static IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd)
        {
            ProcessStartInfo info = new ProcessStartInfo(lpFile, lpParameters ?? "");
            info.UseShellExecute = false;
            info.WorkingDirectory = lpDirectory ?? "";
            try
            {
                Process.Start(info);
                return new IntPtr(42);
            }
            catch (Win32Exception ex)
            {
                return new IntPtr(Math.Min(ex.NativeErrorCode, 32));
            }
        }
    }
}
