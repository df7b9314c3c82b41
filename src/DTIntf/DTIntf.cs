/*
 * Maps a DTAppMode to the path of a command-line executable and runs it with argument strings,
 * blocking until it exits. The path lives in shared static state that each Initialize call
 * overwrites. Initialize must return true before Execute is used, since Execute starts whatever
 * _dtcmdPath holds.
 */
using System.Diagnostics;
using System.IO;
using System;


namespace DTDashboard
{
    /// <summary>
    /// 対象アプリケーションのモード
    /// </summary>
    public enum DTAppMode
    {
        DT10,
        DT10AE,
        DTWin
    }


    /// <summary>
    /// DTへのインタフェース各種
    /// </summary>
    static class DTCmd
    {
        /// <summary>
        /// DT動作パスを保持する
        /// </summary>
        private static string _dtcmdPath;


        /// <summary>
        /// 初期化する（DTIntf実行前にかならず呼ぶ）
        /// </summary>
        public static bool Initialize(DTAppMode appMode)
        {
            switch (appMode)
            {
                case DTAppMode.DT10:
                    // For DT10 and DT10AE, the executable is looked for inside the directory named
                    // by an environment variable. If the variable is unset or empty, the path
                    // stays null or empty and Initialize returns false.
                    _dtcmdPath = System.Environment.GetEnvironmentVariable("DT10_INSTALL_DIR");
                    if (!String.IsNullOrEmpty(_dtcmdPath))
                    {
                        _dtcmdPath = Path.Combine(_dtcmdPath, "DTCmd.exe");
                    }
                    break;
                case DTAppMode.DT10AE:
                    _dtcmdPath = System.Environment.GetEnvironmentVariable("DT10AE_INSTALL_DIR");
                    if (!String.IsNullOrEmpty(_dtcmdPath))
                    {
                        _dtcmdPath = Path.Combine(_dtcmdPath, "DTCmd.exe");
                    }
                    break;
                case DTAppMode.DTWin:
                    // DTWin uses a bare file name with no directory, so it is always non-empty and
                    // Initialize returns true.
                    _dtcmdPath = "DTWinCmd.exe";
                    break;
                default:
                    _dtcmdPath = null;
                    break;
            }

            if (String.IsNullOrEmpty(_dtcmdPath))
            {
                return false;
            }

            return true;
        }


        public static int Execute(string cmdArgs)
        {
            // cmdArgs is passed as one argument string, so quoting values that contain spaces is
            // left to the caller.
            using (var pr = Process.Start(_dtcmdPath, cmdArgs))
            {
                pr.WaitForExit();
                // The exit code is read after WaitForExit, when the process has ended.
                return pr.ExitCode;
            }
        }
    }
}
