using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using DTDashboard;
using Xunit;

// The tests set process-wide environment variables that DTCmd and its stand-in read
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DTDashboard.Tests
{
    /// <summary>
    /// Drives the "DT-Dashboard Setting" window as a user does, with DTCmd's stand-in and its sample data
    /// (run under Xvfb with MONO_IOMAP=all)
    /// </summary>
    public class DashboardFormTests : IDisposable
    {
        private static readonly string BinFolder = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string repoFolder;
        private readonly string projectFile;
        private readonly List<Form> forms = new List<Form>();

        public DashboardFormTests()
        {
            repoFolder = Path.Combine(Path.GetTempPath(), "dtdashboard-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(repoFolder);
            projectFile = Path.Combine(repoFolder, "Sample.dtprj");
            File.WriteAllText(projectFile, "");
            Environment.SetEnvironmentVariable("DT10_INSTALL_DIR", BinFolder);
            Environment.SetEnvironmentVariable("DTCMD_DATA", Path.Combine(BinFolder, "data"));
        }

        public void Dispose()
        {
            forms.ForEach(form => form.Dispose());
            Directory.Delete(repoFolder, true);
        }

        private DashboardForm Open(string project, string repo)
        {
            var form = new DashboardForm(new[] { Path.Combine(BinFolder, "DTDashboard.exe"), project, repo, "DT10" });
            forms.Add(form);
            form.Show();
            return form;
        }

        private static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        private object[] Column(string jsonFile, string rank, string key)
        {
            var text = File.ReadAllText(Path.Combine(repoFolder, "dashboard", jsonFile));
            var json = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(text);
            return ((object[])json[rank]).Select(record => ((Dictionary<string, object>)record)[key]).ToArray();
        }

        private DashboardForm StartServer(string port)
        {
            var form = Open(projectFile, repoFolder);
            Click(form, "CreateButton");
            Get<TextBox>(form, "PortNumber").Text = port;
            Click(form, "StartButton");
            return form;
        }

        private static string RawGet(int port, string path, bool abort = false)
        {
            using (var client = new TcpClient("localhost", port))
            {
                var request = Encoding.ASCII.GetBytes($"GET {path} HTTP/1.1\r\nHost: localhost\r\nConnection: close\r\n\r\n");
                client.GetStream().Write(request, 0, request.Length);
                if (!abort) return new StreamReader(client.GetStream()).ReadToEnd();
                Thread.Sleep(500);
                client.LingerState = new LingerOption(true, 0);
                return null;
            }
        }

        [Fact]
        public void StartShowsProjectAndRepoAndEnablesButtons()
        {
            var form = Open(projectFile, repoFolder);

            Assert.Equal("DT-Dashboard Setting", form.Text);
            Assert.Equal(projectFile, Get<TextBox>(form, "ProjectFileTextBox").Text);
            Assert.Equal(repoFolder, Get<TextBox>(form, "RepoFolderTextBox").Text);
            Assert.Equal("No Data", Get<TextBox>(form, "DataStatTextBox").Text);
            Assert.True(Get<Button>(form, "CreateButton").Enabled);
            Assert.True(Get<Button>(form, "StartButton").Enabled);
            Assert.True(Get<TextBox>(form, "PortNumber").Enabled);
            Assert.False(Get<Button>(form, "StopButton").Enabled);
        }

        [Fact]
        public void StartWithMissingProjectAndRepoSaysSoAndStaysDisabled()
        {
            var missingProject = Path.Combine(repoFolder, "Missing.dtprj");
            var missingRepo = Path.Combine(repoFolder, "missing");
            var form = Open(missingProject, missingRepo);

            var status = Get<Label>(form, "StatusLabel").Text;
            Assert.Contains($"\"{missingProject}\" does not exit", status);
            Assert.Contains($"\"{missingRepo}\" does not exit", status);
            Assert.Equal("", Get<TextBox>(form, "ProjectFileTextBox").Text);
            Assert.False(Get<Button>(form, "CreateButton").Enabled);
            Assert.False(Get<Button>(form, "StartButton").Enabled);
            Assert.False(Get<TextBox>(form, "PortNumber").Enabled);
        }

        [Fact]
        public void CreateWritesTheSixJsonFilesByTheRankingRules()
        {
            var form = Open(projectFile, repoFolder);
            Click(form, "CreateButton");

            Assert.Equal("Data Ready", Get<TextBox>(form, "DataStatTextBox").Text);
            Assert.Equal(new object[] { "Sample.dtprj" }, Column("proj.json", "Project", "Name"));
            // coverage: every row, 20 characters of a name at most, "X" and "" taken as 0
            Assert.Equal(new object[] { "main", "motor_control_updat", "uart_isr" }, Column("coverage.json", "CoverageRank", "Function"));
            Assert.Equal(new object[] { 10, 40, 0 }, Column("coverage.json", "CoverageRank", "C0Numer"));
            Assert.Equal(new object[] { 8, 16, 0 }, Column("coverage.json", "CoverageRank", "C1Denom"));
            Assert.Equal(new object[] { 6, 16, 0 }, Column("coverage.json", "CoverageRank", "C1Numer"));
            // exectime: top 10 by TotalTime, thousands separators read, zero totals left out
            Assert.Equal(new object[] { "motor_control_update", "main", "timer_isr", "can_send", "can_receive", "adc_read", "pwm_set", "crc16", "watchdog_kick", "uart_isr" },
                Column("exectime.json", "ExecTimeRank", "Function"));
            Assert.Equal(1234567, Column("exectime.json", "ExecTimeRank", "MaxTime")[1]);
            // period: by max - min, no spread left out
            Assert.Equal(new object[] { "motor_control_update", "timer_isr" }, Column("period.json", "PeriodTimeRank", "Function"));
            // 2pointtime: by TotalTime, a quoted comma kept in its field
            Assert.Equal(new object[] { "Control cycle", "Boot, to main" }, Column("2pointtime.json", "RankingData", "SectionName"));
            Assert.Equal(new object[] { 2400000, 1500 }, Column("2pointtime.json", "RankingData", "TotalTime"));
            // stepperiod: by MaxTime - MinTime, 0/0 left out
            Assert.Equal(new object[] { "motor_control_update_loop", "adc_read" }, Column("stepperiod.json", "RankingData", "FuncName"));
        }

        [Fact]
        public void CreateWithAKindMissingSaysDataError()
        {
            var data = Path.Combine(repoFolder, "data");
            Directory.CreateDirectory(data);
            foreach (var kind in new[] { "coverage", "exectime" })
            {
                File.Copy(Path.Combine(BinFolder, "data", kind + ".csv"), Path.Combine(data, kind + ".csv"));
            }
            Environment.SetEnvironmentVariable("DTCMD_DATA", data);
            var form = Open(projectFile, repoFolder);
            Click(form, "CreateButton");

            Assert.Equal("Data Error", Get<TextBox>(form, "DataStatTextBox").Text);
            Assert.Contains("Can't analyze period time...", Get<Label>(form, "StatusLabel").Text);
            Assert.False(File.Exists(Path.Combine(repoFolder, "dashboard", "period.json")));
        }

        [Fact]
        public void ServerServesTheDashboardUntilStopped()
        {
            var form = StartServer("18081");
            var client = new WebClient();

            Assert.Contains("<title>DT-Dashboard</title>", client.DownloadString("http://localhost:18081/index.html"));
            Assert.Contains("Sample.dtprj", client.DownloadString("http://localhost:18081/proj.json"));
            Assert.Contains("jQuery v3.2.1", client.DownloadString("http://localhost:18081/jquery-3.2.1.min.js"));
            Assert.Contains("Server error: /nothing.html", client.DownloadString("http://localhost:18081/nothing.html"));
            // a path out of the dashboard's folders is not served
            File.WriteAllText(Path.Combine(repoFolder, "secret.json"), "secret");
            Assert.Contains("Server error: /../secret.json", RawGet(18081, "/../secret.json"));
            // a client that leaves in the middle of a download does not stop the server
            File.WriteAllText(Path.Combine(repoFolder, "dashboard", "large.json"), new string('0', 20000000));
            RawGet(18081, "/large.json", true);
            Assert.Contains("Sample.dtprj", client.DownloadString("http://localhost:18081/proj.json"));
            Assert.False(Get<Button>(form, "CreateButton").Enabled);

            Click(form, "StopButton");

            Assert.Throws<WebException>(() => new WebClient().DownloadString("http://localhost:18081/index.html"));
            Assert.True(Get<Button>(form, "StartButton").Enabled);
            Assert.True(Get<Button>(form, "CreateButton").Enabled);
            Assert.True(Get<TextBox>(form, "PortNumber").Enabled);
            Assert.False(Get<Button>(form, "StopButton").Enabled);
            Assert.False(Get<Button>(form, "BrowerButton").Enabled);
        }

        [Fact]
        public void StartBrowserHandsTheDashboardUrlToTheBrowser()
        {
            var record = Path.Combine(repoFolder, "browser.txt");
            var browser = Path.Combine(repoFolder, "browser.sh");
            File.WriteAllText(browser, $"#!/bin/sh\necho \"$1\" > \"{record}\"\n");
            Process.Start("chmod", $"+x \"{browser}\"").WaitForExit();
            var form = StartServer("18082");
            var display = Environment.GetEnvironmentVariable("DISPLAY");
            // without a display xdg-open takes BROWSER before any desktop's default browser
            Environment.SetEnvironmentVariable("DISPLAY", null);
            Environment.SetEnvironmentVariable("BROWSER", browser);
            try
            {
                Click(form, "BrowerButton");
                for (var i = 0; i < 100 && !File.Exists(record); i++) Thread.Sleep(100);
            }
            finally
            {
                Environment.SetEnvironmentVariable("DISPLAY", display);
                Environment.SetEnvironmentVariable("BROWSER", null);
                Click(form, "StopButton");
            }

            Assert.Equal("http://localhost:18082/index.html", File.ReadAllText(record).Trim());
            Assert.False(Get<Button>(form, "BrowerButton").Enabled);
        }
    }
}
