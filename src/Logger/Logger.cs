/*
 * Keeps one static StreamWriter to a log file under the user's application data folder, shared by
 * every caller. Initialize opens it, WriteLine adds a line and Close releases it. WriteLine does
 * nothing before Initialize, after Close, or when Initialize failed, because any exception there
 * is swallowed and the writer stays null.
 */
using System.IO;
using System;


namespace DTDashboard
{
    /// <summary>
    /// C#のデバッグ・トレース・ログ出力
    /// </summary>
    static class Logger
    {
        /// <summary>
        /// 共通のファイルのため、staticにしている
        /// </summary>
        private static StreamWriter _writer;


        /// <summary>
        /// ログファイルを初期化する
        /// </summary>
        public static void Initialize()
        {
            try
            {
                string relativePath = Path.Combine("obrovik", "DT-Dashboard");
                string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), relativePath);
                string filePath = Path.Combine(folderPath, "DT-Dashboard.log");

                // ファイル名はどこにいても包括的に読めるように、汎用的な名前で固定する

                // ディレクトリがなければ、作る
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                // StreamWriter opened by path overwrites an existing file, so each Initialize
                // starts the log empty.
                _writer = new StreamWriter(filePath);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// ロガーファイルを閉じる
        /// </summary>
        public static void Close()
        {
            if (_writer != null)
            {
                _writer.Close();
                // Clearing the field makes a second Close harmless and stops later WriteLine
                // calls.
                _writer = null;
            }
        }


        /// <summary>
        /// ログファイルに書きこむ
        /// </summary>
        /// <param name="text">書き込む文字列（改行なしで渡した場合は自動で改行追加される）</param>
        public static void WriteLine(string text)
        {
            if (_writer != null)
            {
                _writer.WriteLine(text);
            }
        }
    }
}
