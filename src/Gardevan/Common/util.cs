/*
 * Static helpers for shelling out a command, opening a URL, summing file sizes under a directory
 * and turning a byte count into text with 1024-based units. The methods share no state and can be
 * called in any order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Gardevan.Common
{
    public class Util
    {
        /// <summary>
        /// Runs Cmd through "cmd.exe /C", so the shell exits once the command ends. Without
        /// UseShell, whatever it writes to standard output is echoed to the console (shell execute
        /// cannot redirect it).
        /// </summary>
        public static void RunCMD(string Cmd, bool UseShell = true)
        {
            // Disposing the Process only releases its handle; when UseShell is true the method
            // returns right after starting and does not wait for the command.
            using (Process p = new Process())
            {
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    RedirectStandardOutput = !UseShell,
                    UseShellExecute = UseShell, // 属性指示是否通过操作系统外壳程序启动进程
                    CreateNoWindow = true, // 收否创建Win窗口
                    WindowStyle = ProcessWindowStyle.Hidden, // 窗口状态
                    FileName = @"cmd.exe",
                    Verb = "runas",
                    Arguments = "/C " + Cmd //设定传入参数
                };
                p.StartInfo = startInfo;
                p.Start();
                // ReadToEnd blocks until the command closes its output, so with UseShell false the
                // call returns only after cmd.exe has finished writing.
                if (!UseShell) Console.WriteLine(p.StandardOutput.ReadToEnd());
            }
        }

        /// <summary>
        /// 使用默认浏览器打开URL
        /// </summary>
        public static void OpenWeb(string Url)
        {
            // The string is passed straight to Process.Start, so what opens depends on how the
            // system handles that string.
            Process.Start(Url);
        }

        public static long GetDirSizeBytes(string Path)
        {
            DirectoryInfo di = new DirectoryInfo(Path);
            // Only files directly in Path are counted; subdirectories are not included.
            return di.EnumerateFiles().Sum(file => file.Length);
        }


        public static long GetFolderSize(string path, string ext, bool AllDir)
        {
           var s = AllDir ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

            // ext is appended to "*", so ".log" gives "*.log" and an empty ext gives "*", counting
            // every file.
            return new DirectoryInfo(path).EnumerateFiles("*"+ext, s).Sum(file => file.Length);
        }


        public static string FormatFileSize(long bytes)
        {

            int unit = 1024;
            if (bytes < unit)
            {
                return string.Format("{0} B", bytes);
            }

            // exp is the whole number of 1024 steps in bytes; for 1536 the ratio of logs is about
            // 1.06, giving exp 1 and "1.50 KB", and for 1048576 exp is 2, giving "1.00 MB".
            int exp = (int)(Math.Log(bytes) / Math.Log(unit));
            // exp - 1 indexes "KMGTPE", so exp 1 picks K and exp 6 picks E.
            return string.Format("{0:F2} {1}B", bytes / Math.Pow(unit, exp), "KMGTPE"[exp - 1]);
        }

    }

}
