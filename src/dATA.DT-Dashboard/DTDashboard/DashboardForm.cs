/*
 * A Windows Forms window that turns the results of DTCmd analyses into JSON files and serves those
 * files, plus static web contents, over a local HTTP listener. The constructor reads four
 * command-line arguments: the executable path, the project file, the repository folder and an app
 * mode. It checks them and, only when all are usable, enables the create, start and port controls.
 * The create button runs each analysis through DTCmd, exports it to CSV and rewrites it as a
 * ranked JSON file under repo\dashboard\. The start button opens the listener. Each request
 * callback re-arms the next one, and lockObj serializes those callbacks with the start and stop
 * handlers. StatusPuts keeps the last six messages visible in a label.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace DTDashboard
{
    /// <summary>
    /// DT-Dashboard setting form
    /// </summary>
    public partial class DashboardForm : Form
    {
        /// <summary>
        /// Either executable name is cut out of cmd[0] to leave its folder. For example
        /// "C:\tools\DTDashboard.exe" becomes "C:\tools\", and the constructor then appends
        /// "Contents".
        /// </summary>
        private string appName = "DTDashboard.exe";
        private string appVsName = "DTDashboard.vshost.exe";
        /// <summary>
        /// Caps every ranking written to JSON at ten entries. It also sizes the fixed top-N arrays
        /// used by the exectime and period reports.
        /// </summary>
        private const int DisplayFuncCount = 10;

        /// <summary>
        /// Held by the start and stop handlers and by every listener callback, so a request is
        /// never served while the listener is being replaced or closed.
        /// </summary>
        private readonly object lockObj = new object();
        /// <summary>
        /// Rolling buffer of the six most recent status messages, oldest first. Slots start null,
        /// and null concatenates as nothing, so early calls show fewer lines.
        /// </summary>
        private string[] statusStr = new string[6];
        /// <summary>
        /// Replaced with a new instance on each start and closed on stop. The callback reads its
        /// listener from AsyncState rather than from this field.
        /// </summary>
        private HttpListener listener;

        /// <summary>
        /// Path taken from the command line. The JSON writers use its file name and folder, and the
        /// start handler refuses to run while it is null.
        /// </summary>
        private string projectFile;
        private string repoFolder;
        private string preFixes;
        /// <summary>
        /// Repository folder plus "\dashboard\". The trailing backslash lets file names be appended
        /// directly, both when writing JSON and when serving .json requests.
        /// </summary>
        private string dataFolder;
        /// <summary>
        /// Folder named "Contents" beside the executable, with no trailing separator. Served paths
        /// add their own "\" before subfolders.
        /// </summary>
        private string contentsFolder;

        /// <summary>
        /// Constracter
        /// </summary>
        /// <param name="cmd">command parameters</param>
        public DashboardForm(string[] cmd)
        {
            // cmd is indexed up to [3], so at least four arguments are required. Enum.Parse throws
            // if cmd[3] is not a DTAppMode member name.
            InitializeComponent();
            contentsFolder = cmd[0].Replace(appVsName, "");
            contentsFolder = contentsFolder.Replace(appName, "");
            contentsFolder += @"Contents";
            projectFile = cmd[1];
            repoFolder = cmd[2];
            // Every check below runs even after an earlier one fails, so the user sees all
            // problems at once before the early return.
            var statusOk = true;
            DTCmd.Initialize((DTAppMode)Enum.Parse(typeof(DTAppMode), cmd[3]));
            if (!Directory.Exists(contentsFolder))
            {
                StatusPuts("Oops! Contents Folder does not exits or is broken...\n");
                statusOk = false;
            }
            if (!File.Exists(projectFile))
            {
                StatusPuts($"\"{projectFile}\" does not exit...\n");
                statusOk = false;
            }
            else
            {
                ProjectFileTextBox.Text = projectFile;
            }
            // When repoFolder is null, Directory.Exists below also returns false, so both messages
            // appear for a missing argument.
            if (repoFolder == null)
            {
                StatusPuts("Repo Folder is not selected...\n");
                statusOk = false;
            }
            if (!Directory.Exists(repoFolder))
            {
                StatusPuts($"\"{repoFolder}\" does not exit...\n");
                statusOk = false;
            }
            else
            {
                RepoFolderTextBox.Text = repoFolder;
            }
            // Returning here skips setting dataFolder and skips enabling the create, start and
            // port controls at the end of the constructor.
            if (!statusOk) return;
            // For example, repo folder "D:\repo" gives "D:\repo\dashboard\".
            dataFolder = repoFolder + @"\dashboard" + @"\";
            // Only the folder's existence is checked here, not whether any JSON files are inside
            // it.
            if (Directory.Exists(dataFolder))
            {
                DataFolderTextBox.Text = dataFolder;
                DataStatTextBox.Text = "Data Ready";
            }
            else
            {
                DataStatTextBox.Text = "No Data";
            }
            CreateButton.Enabled = true;
            StartButton.Enabled = true;
            PortNumber.Enabled = true;
        }

        /// <summary>
        /// Create JSON data click event
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Event parameter</param>
        private void CreateData_Click(object sender, EventArgs e)
        {
            // The data folder is created on first use. The CSV exports and JSON files are all
            // written into it.
            if (!Directory.Exists(dataFolder))
            {
                Directory.CreateDirectory(dataFolder);
                DataFolderTextBox.Text = dataFolder;
                StatusPuts("Created Dashboard Data Folder...\n");
            }
            // The label reads "Data Ready" while the reports are generated and is then replaced
            // according to the result.
            DataStatTextBox.Text = "Data Ready";
            // CreateJsonFile stops at the first report that fails. Files written by earlier steps,
            // or left from earlier runs, stay in the folder.
            if (CreateJsonFile(dataFolder))
            {
                DataStatTextBox.Text = "Data Ready";
                StatusPuts("Contents Data has been created...\n");
            }
            else
            {
                DataStatTextBox.Text = "Data Error";
                StatusPuts("Contents Data has not been created...\n");
            }
        }

        /// <summary>
        /// Start server button click event
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Event parameter</param>
        private void ServerStart_Click(object sender, EventArgs e)
        {
            lock (lockObj)
            {
                if (projectFile == null)
                {
                    StatusPuts("Project File is not selected...\n");
                    return;
                }
                if (PortNumber.Text.Length == 0)
                {
                    StatusPuts("Port No. is not specified...\n");
                    return;
                }
                preFixes = @"http://localhost:" + PortNumber.Text + @"/";
                listener = new HttpListener();
                listener.Prefixes.Add(preFixes);
                listener.Start();
                // Only one asynchronous accept is started here. ListnerCallback starts the next
                // one after each request, which keeps the chain running until Stop.
                listener.BeginGetContext(ListnerCallback, listener);
                // Create is disabled while serving, so the JSON files are not rewritten under the
                // server, and Start cannot open a second listener.
                CreateButton.Enabled = false;
                StartButton.Enabled = false;
                StopButton.Enabled = true;
                BrowerButton.Enabled = true;
                PortNumber.Enabled = false;
                StatusPuts("Server Started...\n");
                StatusPuts($"HTTP port has been set to {PortNumber.Text}\n");
                StatusPuts($"You can access {preFixes}\n");
            }
        }

        /// <summary>
        /// Stop server button click event
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Event parameter</param>
        private void ServerStop_Click(object sender, EventArgs e)
        {
            lock (lockObj)
            {
                // After Close, the pending accept still completes into ListnerCallback. The
                // callback then sees IsListening false and ends the chain without re-arming.
                listener.Close();
                StartButton.Enabled = true;
                StopButton.Enabled = false;
                BrowerButton.Enabled = false;
                CreateButton.Enabled = true;
                PortNumber.Enabled = true;
                StatusPuts("Server Stopped...\n");
            }
        }

        /// <summary>
        /// Start browser button click event
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Event parameter</param>
        private void StartBrowser_Click(object sender, EventArgs e)
        {
            // On Unix the URL is handed to xdg-open. Elsewhere Process.Start opens the URL through
            // the shell's default handler.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", preFixes + @"index.html");
            else
                System.Diagnostics.Process.Start(preFixes + @"index.html");
            StatusPuts("Server Started...\n");
            StatusPuts($"HTTP port has been set to {PortNumber.Text}\n");
            StatusPuts($"You can access {preFixes}\n");
            // The button allows one launch per server start; the start handler enables it again.
            BrowerButton.Enabled = false;
        }

        /// <summary>
        /// Callback function for http listener
        /// </summary>
        /// <param name="result">Async Result</param>
        private void ListnerCallback(IAsyncResult result)
        {
            lock (lockObj)
            {
                // The local variable shadows the field, so a callback that belongs to a closed
                // listener never touches the newer one.
                HttpListener listener = (HttpListener)result.AsyncState;
                // Returning before re-arming is how the callback chain stops once the listener has
                // been closed.
                if (!listener.IsListening) return;
                try
                {
                    HttpListenerContext context = listener.EndGetContext(result);
                    HttpListenerRequest request = context.Request;
                    HttpListenerResponse response = context.Response;
                    // RawUrl "/proj.json" becomes "\proj.json", then "proj.json", and the .json
                    // branch maps it to dataFolder + "proj.json". RawUrl keeps any query string,
                    // so "/index.html?x=1" matches none of the branches below.
                    var filePath = request.RawUrl.Replace("/", @"\");
                    if (filePath.StartsWith(@"\"))
                    {
                        filePath = filePath.Remove(0, 1);
                    }
                    // JSON files come from the data folder and images from Contents\image. A fixed
                    // set of scripts and styles comes from Contents\vendor or Contents\design, and
                    // index.html comes from the Contents root. Any other request keeps its
                    // relative path.
                    if (Path.GetExtension(filePath) == ".json")
                    {
                        filePath = dataFolder + filePath;
                    }
                    else if ((Path.GetExtension(filePath) == ".gif") || (Path.GetExtension(filePath) == ".png"))
                    {
                        filePath = contentsFolder + @"\image\" + filePath;
                    }
                    else if (filePath == "jquery-3.2.1.min.js")
                    {
                        filePath = contentsFolder + @"\vendor\" + filePath;
                    }
                    else if ((filePath == "design.js") || (filePath == "table.js") || (filePath == "design.css"))
                    {
                        filePath = contentsFolder + @"\design\" + filePath;
                    }
                    else if (filePath == "index.html")
                    {
                        filePath = contentsFolder + @"\" + filePath;
                    }
                    var separator = Path.DirectorySeparatorChar;
                    // GetFullPath resolves ".." segments, and relative paths resolve against the
                    // current directory, so the check below compares real locations.
                    var fullPath = Path.GetFullPath(filePath.Replace('\\', separator));
                    // The resolved path must start with the data folder or with the Contents
                    // folder plus a separator. A request that climbs out of both, such as
                    // "/../x.json", fails this check and gets the error page.
                    var inFolder = new[] { dataFolder, contentsFolder + @"\" }.Any(folder => fullPath.StartsWith(Path.GetFullPath(folder.Replace('\\', separator)), StringComparison.OrdinalIgnoreCase));
                    // Only the length and the raw bytes are set on the response. The status code
                    // stays at the listener's default.
                    if (inFolder && File.Exists(filePath))
                    {
                        var contents = File.ReadAllBytes(filePath);
                        response.ContentLength64 = contents.Length;
                        response.OutputStream.Write(contents, 0, contents.Length);
                        response.OutputStream.Close();
                    }
                    else
                    {
                        // The error body repeats the requested URL inside a small HTML page.
                        var pageNotFoundMessage = "Server error: " + request.RawUrl;
                        string responseString = "<html><head><title>ERROR</title></head><body>" + pageNotFoundMessage + "</body></html>";
                        byte[] buffer = System.Text.Encoding.UTF8.GetBytes(responseString);
                        response.OutputStream.Write(buffer, 0, buffer.Length);
                        response.OutputStream.Close();
                    }
                }
                catch (Exception e)
                {
                    // Any failure while serving one request is only logged. The code then goes on
                    // to re-arm below, so a single bad request does not stop the server.
                    Logger.WriteLine(e.ToString());
                }
                // Re-arming happens after every request, served or failed, and while the lock is
                // still held.
                listener.BeginGetContext(ListnerCallback, listener);
            }
        }

        /// <summary>
        /// Display status of command and other things
        /// </summary>
        /// <param name="str">Status string</param>
        private void StatusPuts(string str)
        {
            // Each call shifts the messages up one slot and drops the oldest, so the seventh
            // message pushes out the first. Messages carry their own "\n", so the label shows one
            // message per line.
            statusStr[0] = statusStr[1];
            statusStr[1] = statusStr[2];
            statusStr[2] = statusStr[3];
            statusStr[3] = statusStr[4];
            statusStr[4] = statusStr[5];
            statusStr[5] = str;
            StatusLabel.Text = statusStr[0];
            StatusLabel.Text += statusStr[1];
            StatusLabel.Text += statusStr[2];
            StatusLabel.Text += statusStr[3];
            StatusLabel.Text += statusStr[4];
            StatusLabel.Text += statusStr[5];
        }

        /// <summary>
        /// The reports run in a fixed order, and a false result ends the sequence. Each step runs
        /// its own DTCmd analysis and export before writing its JSON.
        /// </summary>
        private bool CreateJsonFile(string folder)
        {
            if (!CreateJsonFile_Project(folder)) return false;
            if (!CreateJsonFile_Coverage(folder)) return false;
            if (!CreateJsonFile_ExecTime(folder)) return false;
            if (!CreateJsonFile_Period(folder)) return false;
            if (!CreateJsonFile_2PointTimeReport(folder)) return false;
            if (!CreateJsonFile_StepPeriodTimeReport(folder)) return false;
            return true;
        }

        /// <summary>
        /// The JSON is written by hand as text. Only backslashes in the folder values are escaped,
        /// and the file name is written unchanged.
        /// </summary>
        private bool CreateJsonFile_Project(string folder)
        {
            StreamWriter sw = null;
            StatusPuts($"Creating proj.json...\n");
            try
            {
                sw = new StreamWriter(folder + @"proj.json");
                // Generating proj.json
                sw.Write("{\n");
                sw.Write("\t\"Project\" : [\n");
                sw.Write("\t\t{\n");
                // "Name"
                sw.Write("\t\t\t\"Name\"\t\t\t: \"" + Path.GetFileName(projectFile) + "\",\n");
                // "Folder"
                var s = Path.GetDirectoryName(projectFile);
                // Backslashes are doubled to form valid JSON escapes; "C:\work" is written as
                // "C:\\work".
                s = s.Replace(@"\", @"\\");
                sw.Write("\t\t\t\"Folder\"\t\t\t: \"" + s + "\",\n");
                // "Data"
                s = repoFolder;
                s = s.Replace(@"\", @"\\");
                sw.Write("\t\t\t\"Data\"\t\t\t: \"" + s + "\",\n");
                // "Connect"
                sw.Write("\t\t\t\"Connect\"\t\t\t: \"\",\n");
                // "Event"
                sw.Write("\t\t\t\"Event\"\t\t\t: \"\"\n");
                sw.Write("\t\t}\n");
                sw.Write("\t]\n");
                sw.Write("}\n");
            }
            catch (Exception e)
            {
                StatusPuts("Can't create proj.json file...\n");
                Logger.WriteLine(e.ToString());
                return false;
            }
            finally
            {
                sw.Close();
            }

            return true;
        }

        private bool CreateJsonFile_Coverage(string folder)
        {
            StreamReader sr = null;
            StreamWriter sw = null;
            string filename = null;
            StatusPuts($"Creating coverage.json...\n");
            StatusPuts($"Analyzing Covarage Data...\n");
            // coverage.jsonファイルを生成する
            // アナライズ実施
            if (DTCmd.Execute(" -analyze coverage") == 1)
            {
                StatusPuts($"Can't analyze coverage...\n");
                return false;
            }

            // CSVファイル生成
            filename = dataFolder + @"cov.csv";
            // The path is quoted so that folders with spaces stay one argument.
            if (DTCmd.Execute($" -export coverage \"{filename}\"") == 1)
            {
                StatusPuts($"Can't create cov.csv file...\n");
                return false;
            }
            StatusPuts($"cov.csv is created...\n");

            // CSVファイルの読み込み
            List<string> csvBuf = new List<string>();
            try
            {
                sr = new StreamReader(filename);
                // Peek returns -1 at end of stream, so every line, including the first, is
                // buffered.
                while (sr.Peek() >= 0)
                {
                    csvBuf.Add(sr.ReadLine());
                }
            }
            catch (Exception e)
            {
                StatusPuts($"Can't read cov.csv file...\n");
                Logger.WriteLine(e.ToString());
                return false;
            }
            finally
            {
                sr.Close();
            }

            // CSVファイルからjsonファイル生成
            try
            {
                sw = new StreamWriter(folder + @"coverage.json");

                // Generating coverage.json
                sw.Write("{\n");
                sw.Write("\t\"CoverageRank\" : [\n");
                var count = 0;
                var max = csvBuf.Count;
                // Each CSV line becomes one JSON object. Cells are split on commas only, so quoted
                // text cells keep their quotes and are emitted directly as JSON strings.
                foreach (string s in csvBuf)
                {
                    var e = s.Split(',');
                    sw.Write("\t\t{\n");
                    // "Function"
                    if (e[0].Length > 21) e[0] = e[0].Remove(20) + "\"";
                    sw.Write("\t\t\t\"Function\"\t\t\t: " + e[0] + ",\n");
                    // "File"
                    if (e[1].Length > 21) e[1] = e[1].Remove(20) + "\"";
                    sw.Write("\t\t\t\"File\"\t\t\t: " + e[1] + ",\n");
                    // "C0Numer"
                    e[11] = e[11].Replace("\"", "");
                    if ((e[11] == "X") || (e[11] == "")) e[11] = "0";
                    sw.Write("\t\t\t\"C0Numer\"\t\t\t: " + e[11] + ",\n");
                    // "C0Denom"
                    e[10] = e[10].Replace("\"", "");
                    if ((e[10] == "X") || (e[10] == "")) e[10] = "0";
                    sw.Write("\t\t\t\"C0Denom\"\t\t\t: " + e[10] + ",\n");
                    // "C1Numer"
                    e[18] = e[18].Replace("\"", "");
                    if ((e[18] == "X") || (e[18] == "")) e[18] = "0";
                    sw.Write("\t\t\t\"C1Numer\"\t\t\t: " + e[18] + ",\n");
                    // "C1Denom"
                    e[16] = e[16].Replace("\"", "");
                    if ((e[16] == "X") || (e[16] == "")) e[16] = "0";
                    sw.Write("\t\t\t\"C1Denom\"\t\t\t: " + e[16] + "\n");
                    // The count finds the last row so its object gets no trailing comma. An empty
                    // CSV gives an empty array.
                    if (++count >= max)
                    {
                        sw.Write("\t\t}\n");
                        break;
                    }
                    else
                    {
                        sw.Write("\t\t},\n");
                    }
                }
                sw.Write("\t]\n");
                sw.Write("}\n");
            }
            catch (Exception e)
            {
                StatusPuts($"Can't create coverage.json file...\n");
                Logger.WriteLine(e.ToString());
                return false;
            }
            finally
            {
                sw.Close();
            }
            StatusPuts($"coverage.json is created...\n");

            return true;
        }

        private bool CreateJsonFile_ExecTime(string folder)
        {
            StreamReader sr = null;
            StreamWriter sw = null;
            string filename = null;
            StatusPuts($"Creating exectime.json...\n");
            StatusPuts($"Analyzing Exectime Data...\n");
            // exectime.jsonファイルを生成する
            // アナライズ実施
            if (DTCmd.Execute(" -analyze exectime") == 1)
            {
                StatusPuts($"Can't analyze exectime...\n");
                return false;
            }

            // CSVファイル生成
            filename = dataFolder + @"exec.csv";
            if (DTCmd.Execute($" -export exectime \"{filename}\"") == 1)
            {
                StatusPuts($"Can't create exectime.csv...\n");
                return false;
            }
            StatusPuts($"exectime.csv is created...\n");

            // CSVファイルの読み込み
            List<string> csvBuf = new List<string>();
            try
            {
                sr = new StreamReader(filename);
                while (sr.Peek() >= 0)
                {
                    csvBuf.Add(sr.ReadLine());
                }
            }
            catch (Exception e)
            {
                StatusPuts($"Can't read exectime.csv file...\n");
                Logger.WriteLine(e.ToString());
                return false;
            }
            finally
            {
                sr.Close();
            }

            // CSVファイルからjsonファイル生成
            try
            {
                sw = new StreamWriter(folder + @"exectime.json");

                // Generating exectime.json
                sw.Write("{\n");
                sw.Write("\t\"ExecTimeRank\" : [\n");
                // Parallel arrays hold the top ten rows by total time in descending order, with
                // the numbers in max and the matching cleaned CSV line in csvData. Empty slots
                // hold 0.
                var max = new long[DisplayFuncCount];
                var csvData = new string[DisplayFuncCount];
                foreach (string s1 in csvBuf)
                {
                    // Empty quoted fields become "-" so they survive RemoveEmptyEntries and keep
                    // later columns in place. Every comma is then removed, which also drops
                    // thousands separators. For example, "f","a.c","","1,234" becomes
                    // f""a.c""-""1234, and splitting on quotes gives f, a.c, -, 1234, so e[3] is
                    // 1234.
                    var s = s1.Replace("\"\"", "\"-\"");
                    s = s.Replace(",", "");
                    var e = s.Split(new char[] { '\"', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // The row goes into the first slot whose value is smaller than its own. Lower
                    // slots shift down one and the tenth falls off. With [50,30,0,…] and a new 40,
                    // the result is [50,40,30,…]. A row whose value ties an existing entry goes
                    // after it, and a row whose total is 0 or less never enters.
                    for (int i = 0; i < DisplayFuncCount; i++)
                    {
                        if (max[i] < long.Parse(e[3]))
                        {
                            for (int j = DisplayFuncCount - 1; j > i; j--)
                            {
                                max[j] = max[j - 1];
                                csvData[j] = csvData[j - 1];
                            }
                            max[i] = long.Parse(e[3]);
                            csvData[i] = s;
                            break;
                        }
                    }
                }

                // The first empty slot ends the output, so fewer than ten rows give a shorter
                // array.
                for (int i = 0; i < DisplayFuncCount; i++)
                {
                    if (max[i] == 0) break;
                    var e = csvData[i].Split(new char[] { '\"', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    sw.Write("\t\t{\n");
                    // Names here are unquoted after the split, so they are cut to 20 characters
                    // and the quotes are added while writing.
                    if (e[0].Length > 20) e[0] = e[0].Remove(20);
                    sw.Write("\t\t\t\"Function\"\t\t\t: \"" + e[0] + "\",\n");
                    if (e[1].Length > 20) e[1] = e[1].Remove(20);
                    sw.Write("\t\t\t\"File\"\t\t\t: \"" + e[1] + "\",\n");
                    sw.Write("\t\t\t\"TotalTime\"\t\t:" + max[i].ToString() + ",\n");
                    // The commas were already stripped, so these cells parse as plain digits.
                    sw.Write("\t\t\t\"MinTime\"\t\t:" + long.Parse(e[4], System.Globalization.NumberStyles.AllowThousands) + ",\n");
                    sw.Write("\t\t\t\"MaxTime\"\t\t:" + long.Parse(e[6], System.Globalization.NumberStyles.AllowThousands) + ",\n");
                    sw.Write("\t\t\t\"AverageTime\"\t\t:" + long.Parse(e[8], System.Globalization.NumberStyles.AllowThousands) + "\n");
                    // The i >= DisplayFuncCount - 1 test comes first, so max[i + 1] is never read
                    // past the end. It also leaves the last object without a trailing comma.
                    if ((i >= DisplayFuncCount - 1) || (max[i + 1] == 0))
                    {
                        sw.Write("\t\t}\n");
                    }
                    else
                    {
                        sw.Write("\t\t},\n");
                    }
                }
                // ExecTimeGraphs is always written as an empty array.
                sw.Write("\t],\n");
                sw.Write("\t\"ExecTimeGraphs\" : [\n");
                sw.Write("\t]\n");
                sw.Write("}\n");
            }
            catch (Exception e)
            {
                StatusPuts($"Can't create exectime.json file...\n");
                Logger.WriteLine(e.ToString());
                return false;
            }
            finally
            {
                sw.Close();
            }
            StatusPuts($"exectime.json is created...\n");

            return true;
        }

        //MaxTime-MinTime 
        //value,key = max-min,csvdata
        //10個だけ保持 
        private bool CreateJsonFile_Period(string folder)
        {
            StreamReader sr = null;
            StreamWriter sw = null;
            var filename = string.Empty;
            StatusPuts($"Creating period.json...\n");
            // period.jsonファイルを生成する
            // アナライズ実施
            if (DTCmd.Execute(" -analyze period") == 1)
            {
                StatusPuts($"Can't analyze period time...\n");
                return false;
            }

            // CSVファイル生成
            filename = dataFolder + @"peri.csv";
            if (DTCmd.Execute($" -export period \"{filename}\"") == 1)
            {
                StatusPuts($"Can't create peri.csv file...\n");
                return false;
            }
            StatusPuts($"peri.csv is created...\n");

            // CSVファイルの読み込み
            List<string> csvBuf = new List<string>();
            try
            {
                sr = new StreamReader(filename);
                while (sr.Peek() >= 0)
                {
                    csvBuf.Add(sr.ReadLine());
                }
            }
            catch (Exception e)
            {
                StatusPuts($"Can't read peri.csv file...\n");
                Logger.WriteLine(e.ToString());
                return false;
            }
            finally
            {
                sr.Close();
            }

            // CSVファイルからjsonファイル生成
            try
            {
                sw = new StreamWriter(folder + @"period.json");

                // Generating period.json
                sw.Write("{\n");
                sw.Write("\t\"PeriodTimeRank\" : [\n");

                //ソートキー設定
                var keyArry = new long[DisplayFuncCount];
                var csvData = new string[DisplayFuncCount];
                //不要な値削除
                foreach (string s1 in csvBuf)
                {
                    var s = s1.Replace("\"\"", "\"-\"");
                    s = s.Replace(",", "");
                    //csvを\"と,で分割
                    var csvstr = s.Split(new char[] { '\"', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    //ソート実行 降順でソート
                    for (int i = 0; i < DisplayFuncCount; i++)
                    {
                        // Columns 3 and 5 are the minimum and maximum after the same quote and
                        // comma cleanup used for exectime. Any row whose spread is 0 or less never
                        // enters the ranking.
                        if (keyArry[i] < (long.Parse(csvstr[5]) - long.Parse(csvstr[3])))
                        {
                            for (int j = DisplayFuncCount - 1; j > i; j--)
                            {
                                keyArry[j] = keyArry[j - 1];
                                csvData[j] = csvData[j - 1];
                            }
                            keyArry[i] = (long.Parse(csvstr[5]) - long.Parse(csvstr[3]));
                            csvData[i] = s;
                            break;
                        }
                    }
                }

                //csvの出力
                for (int i = 0; i < DisplayFuncCount; i++)
                {
                    // A zero key marks an unused slot, so output stops at the first one.
                    if (keyArry[i] == 0) break;
                    var e = csvData[i].Split(new char[] { '\"', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    sw.Write("\t\t{\n");
                    if (e[0].Length > 20) e[0] = e[0].Remove(20);
                    sw.Write("\t\t\t\"Function\"\t\t\t: \"" + e[0] + "\",\n");
                    if (e[1].Length > 20) e[1] = e[1].Remove(20);
                    sw.Write("\t\t\t\"File\"\t\t\t: \"" + e[1] + "\",\n");
                    // Min, max and average are written as the cleaned CSV text, not reparsed. The
                    // sd field is always 0.0.
                    sw.Write("\t\t\t\"min\"\t\t:" + e[3] + ",\n");
                    sw.Write("\t\t\t\"max\"\t\t:" + e[5] + ",\n");
                    sw.Write("\t\t\t\"avr\"\t\t:" + e[7] + ",\n");
                    sw.Write("\t\t\t\"sd\"\t\t: 0.0\n");
                    // The index test guards keyArry[i + 1] at the last slot and leaves the last
                    // object without a trailing comma.
                    if ((i >= DisplayFuncCount - 1) || (keyArry[i + 1] == 0))
                    {
                        sw.Write("\t\t}\n");
                    }
                    else
                    {
                        sw.Write("\t\t},\n");
                    }
                }

                sw.Write("\t],\n");
                sw.Write("\t\"PeriodTimeGraphs\" : [\n");
                sw.Write("\t]\n");
                sw.Write("}\n");
            }
            catch (Exception e)
            {
                StatusPuts($"Can't create period.json file...\n");
                Logger.WriteLine(e.ToString());
                return false;
            }
            finally
            {
                sw.Close();
                // This message sits in finally, so it is posted even when the catch above has
                // already reported a failure.
                StatusPuts($"period.json is created...\n");
            }

            return true;
        }

        /// <summary>
        /// DTCsvReportFile parses the exported CSV into cell arrays, so this report and stepperiod
        /// skip the manual quote and comma handling used by exectime and period.
        /// </summary>
        private bool CreateJsonFile_2PointTimeReport(string folder)
        {
            StreamWriter sw = null;
            string filePath = null;

            StatusPuts($"Creating 2pointtime.json...\n");

            // アナライズ実施
            if (DTCmd.Execute(" -analyze 2pointtime") == 1)
            {
                StatusPuts($"Can't analyze 2pointtime time...\n");
                return false;
            }

            // CSVファイル生成
            filePath = dataFolder + @"2pointtime.csv";
            if (DTCmd.Execute($" -export 2pointtime \"{filePath}\"") == 1)
            {
                StatusPuts($"Can't create 2pointtime.csv file...\n");
                return false;
            }
            StatusPuts($"2pointtime.csv is created...\n");

            // CSVファイルの読み込み
            var csv = new DTCsvReportFile(filePath);
            // Once the file loads, cells 0, 1, 2, 4 and 6 become the section name and the total,
            // min, max and average times. Numbers may contain thousands separators. Records are
            // sorted by total time, largest first, and a cell that does not parse throws outside
            // the try below.
            if (!csv.IsLoaded)
            {
                StatusPuts($"Can't read 2pointtime.csv file...\n");
                return false;
            }

            // ソートされた CSV ファイルからjsonファイルを作成
            var list = csv.Lines
                .Select(cells => new Point2TimeRecord
                {
                    SectionName = cells[0],
                    TotalTime = long.Parse(cells[1], NumberStyles.AllowThousands),
                    MinTime = long.Parse(cells[2], NumberStyles.AllowThousands),
                    MaxTime = long.Parse(cells[4], NumberStyles.AllowThousands),
                    AverageTime = long.Parse(cells[6], NumberStyles.AllowThousands),
                })
                .OrderByDescending(record => record.TotalTime)
                .ToList();

            try
            {
                sw = new StreamWriter(folder + @"2pointtime.json");

                // Generating 2pointtime.json
                sw.Write("{\n");
                sw.Write("\t\"RankingData\" : [\n");
                // At most ten records are written, and the first one with a total time of 0 ends
                // the list.
                for (var i = 0; i < Math.Min(list.Count, DisplayFuncCount); ++i)
                {
                    if (list[i].TotalTime == 0) break;
                    // The separator goes before every object except the first, so the array never
                    // ends with a comma, and a list with no records stays empty.
                    if (i > 0)
                    {
                        sw.Write(",\n");
                    }
                    sw.Write("\t\t{\n");
                    sw.Write("\t\t\t\"SectionName\"\t\t\t: \"" + list[i].SectionName + "\",\n");
                    sw.Write("\t\t\t\"TotalTime\"\t\t\t: " + list[i].TotalTime + ",\n");
                    sw.Write("\t\t\t\"MinTime\"\t\t\t: " + list[i].MinTime + ",\n");
                    sw.Write("\t\t\t\"MaxTime\"\t\t\t: " + list[i].MaxTime + ",\n");
                    sw.Write("\t\t\t\"AverageTime\"\t\t\t: " + list[i].AverageTime + "\n");
                    sw.Write("\t\t}");
                }
                // Ends the line after the last object, which is written without its own newline.
                sw.Write("\n");
                sw.Write("\t],\n");
                sw.Write("\t\"GraphData\" : [\n");
                sw.Write("\t]\n");
                sw.Write("}\n");
            }
            catch (Exception e)
            {
                StatusPuts($"Can't create 2pointtime.json file...\n");
                Logger.WriteLine(e.ToString());
                return false;
            }
            finally
            {
                sw.Close();
                StatusPuts($"2pointtime.json is created...\n");
            }

            return true;
        }

        private bool CreateJsonFile_StepPeriodTimeReport(string folder)
        {
            StreamWriter sw = null;
            string filePath = null;

            StatusPuts($"Creating stepperiod.json...\n");

            // アナライズ実施
            if (DTCmd.Execute(" -analyze stepperiod") == 1)
            {
                StatusPuts($"Can't analyze stepperiod time...\n");
                return false;
            }

            // CSVファイル生成
            filePath = dataFolder + @"stepperiod.csv";
            if (DTCmd.Execute($" -export stepperiod \"{filePath}\"") == 1)
            {
                StatusPuts($"Can't create stepperiod.csv file...\n");
                return false;
            }
            StatusPuts($"stepperiod.csv is created...\n");

            // CSVファイルの読み込み
            var csv = new DTCsvReportFile(filePath);
            // Once the file loads, cells 0 to 2 become the file, function and step names, and
            // cells 3, 5 and 7 the min, max and average times. Records are sorted by max minus
            // min, largest first, the same key as period.json.
            if (!csv.IsLoaded)
            {
                StatusPuts($"Can't read stepperiod.csv file...\n");
                return false;
            }

            // ソートされた CSV ファイルからjsonファイルを作成
            var list = csv.Lines
                .Select(cells => new StepTimeRecord()
                {
                    SourceFileName = cells[0],
                    FuncName = cells[1],
                    StepDisplayName = cells[2],
                    MinTime = long.Parse(cells[3], NumberStyles.AllowThousands),
                    MaxTime = long.Parse(cells[5], NumberStyles.AllowThousands),
                    AverageTime = long.Parse(cells[7], NumberStyles.AllowThousands),
                })
                .OrderByDescending(record => record.MaxTime - record.MinTime)
                .ToList();

            try
            {
                sw = new StreamWriter(folder + @"stepperiod.json");

                // Generating stepperiod.json
                sw.Write("{\n");
                sw.Write("\t\"RankingData\" : [\n");
                for (var i = 0; i < Math.Min(list.Count, DisplayFuncCount); ++i)
                {
                    // A record with both min and max equal to 0 has no measurement and ends the
                    // list. Because of the sort order, any records after it have no larger spread.
                    if (list[i].MinTime == 0 && list[i].MaxTime == 0) break;
                    if (i > 0)
                    {
                        // The comma is written before each object after the first, so the last one
                        // has none.
                        sw.Write(",\n");
                    }
                    sw.Write("\t\t{\n");
                    sw.Write("\t\t\t\"SourceFileName\"\t\t\t: \"" + list[i].SourceFileName + "\",\n");
                    sw.Write("\t\t\t\"FuncName\"\t\t\t: \"" + list[i].FuncName + "\",\n");
                    sw.Write("\t\t\t\"StepDisplayName\"\t\t\t: \"" + list[i].StepDisplayName + "\",\n");
                    sw.Write("\t\t\t\"MinTime\"\t\t\t: " + list[i].MinTime + ",\n");
                    sw.Write("\t\t\t\"MaxTime\"\t\t\t: " + list[i].MaxTime + ",\n");
                    sw.Write("\t\t\t\"AverageTime\"\t\t\t: " + list[i].AverageTime + "\n");
                    sw.Write("\t\t}");
                }
                sw.Write("\n");
                sw.Write("\t],\n");
                // GraphData is always written as an empty array.
                sw.Write("\t\"GraphData\" : [\n");
                sw.Write("\t]\n");
                sw.Write("}\n");
            }
            catch (Exception e)
            {
                StatusPuts($"Can't create stepperiod.json file...\n");
                Logger.WriteLine(e.ToString());
                return false;
            }
            finally
            {
                sw.Close();
                StatusPuts($"stepperiod.json is created...\n");
            }

            return true;
        }
    }
}
