/*
 * Runs end-to-end searches against a local stub uploader, started as a Python process on a free
 * loopback port for each test instance. The constructor clears the ini and html files, starts the
 * stub and waits until it accepts connections, and Dispose kills it. Search fills the form, clicks
 * submit through RunningForm, waits for the status bar to read Found and pulls the result rows
 * from the written html file. FileNames then reduces those rows to their zip names.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CM3D2ろだ一括検索.Tests
{
    /// <summary>
    /// stubs/uploader.py をアップローダーとして、ボタンから検索する。
    /// </summary>
    public class SearchTests : IDisposable
    {
        private readonly Process uploader;
        private readonly string base_url;

        public SearchTests()
        {
            File.Delete(RunningForm.IniPath);
            File.Delete(RunningForm.HtmlPath);

            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(stubs, "stubs", "uploader.py"))) stubs = Path.GetDirectoryName(stubs);

            int port = FreePort();
            uploader = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(stubs, "stubs", "uploader.py") + "\" " + port) { UseShellExecute = false });
            base_url = "http://127.0.0.1:" + port + "/";

            // Retries the connection every 100 ms: attempts 0 through 101 are made, and the
            // failure of the last one, after about ten seconds, is rethrown.
            for (int i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) break;
                }
                catch (SocketException)
                {
                    if (i > 100) throw;
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            uploader.Kill();
            uploader.WaitForExit();
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick an unused port, and the listener is stopped at once so
            // the number can be handed to the stub or used as a URL.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // URL 一覧と検索ワードを入れ、並べ替えを選んで実行し、Found まで待って結果の行を返す
        private static string[] Search(RunningForm running, string urls, string search_word, bool sort_by_download)
        {
            running.Do(form =>
            {
                RunningForm.Find<TextBox>(form, "textBoxURLs").Text = urls;
                RunningForm.Find<ComboBox>(form, "comboBoxSearch").Text = search_word;
                RunningForm.Find<RadioButton>(form, sort_by_download ? "radioButtonSortDownload" : "radioButtonSortDate").Checked = true;
                RunningForm.Find<Button>(form, "buttonSubmit").PerformClick();
            });
            Assert.True(running.WaitFor(form => running.StatusText.StartsWith("Found")), "the search did not finish: " + running.StatusText);

            // Only rows containing a td cell on a single line match, since . does not cross line
            // breaks, and the rows come back in file order.
            return Regex.Matches(File.ReadAllText(RunningForm.HtmlPath), "<tr[^>]*><td>.+</tr>").Cast<Match>().Select(row => row.Value).ToArray();
        }

        private static string[] FileNames(string[] rows)
        {
            // Takes the link text ending in .zip, and a row without one yields an empty string.
            return rows.Select(row => Regex.Match(row, ">([^<]+\\.zip)</a>").Groups[1].Value).ToArray();
        }

        [Fact]
        public void SearchFindsRowsWithEveryWordAcrossUploadersAndPagesInOrder()
        {
            var running = new RunningForm();
            // The list repeats cm3d2/ and holds a blank line, yet each expected file appears only
            // once.
            string urls = base_url + "cm3d2/\r\n" + base_url + "cm3d2_b/\r\n\r\n" + base_url + "cm3d2/";

            string[] rows = Search(running, urls, "メイド 衣装", false);

            // 2015年 (2ページ目) から 2022年以降まで、新しい順
            Assert.Equal(new[] { "cm3d2_0023.zip", "cm3d2_0020.zip", "cm3d2_b_0005.zip", "cm3d2_b_0003.zip", "cm3d2_0001.zip" }, FileNames(rows));
            // The shaded bgcolor falls on every second row, starting with the second.
            Assert.Equal(new[] { false, true, false, true, false }, rows.Select(row => row.StartsWith("<tr bgcolor=#ebebeb>")));
            // アップローダーの行を書いたページは、ローカルのファイルでもインターネットゾーンで表示される
            Assert.StartsWith("<!-- saved from url=(0014)about:internet -->\r\n<html>", File.ReadAllText(RunningForm.HtmlPath));
            // The latest search word is stored first in the comma-separated RecentSearchWords
            // value.
            Assert.Equal("メイド 衣装", new IniFile().Read("Settings", "RecentSearchWords", "").Split(',')[0]);

            rows = Search(running, urls, "メイド 衣装", true);

            // The same five files come back, now in the order given by the download sort.
            Assert.Equal(new[] { "cm3d2_b_0003.zip", "cm3d2_0001.zip", "cm3d2_0020.zip", "cm3d2_b_0005.zip", "cm3d2_0023.zip" }, FileNames(rows));
            running.Close();
        }

        [Fact]
        public void SearchSkipsUrlsWithoutUploader()
        {
            var running = new RunningForm();
            // Only cm3d2_c and cm3d2_b should give rows, and the unknown path, the text that is no
            // URL and the freshly freed port between them must not stop the search.
            string urls = base_url + "cm3d2_c/\r\n" + base_url + "nosuch/\r\nnot a url\r\nhttp://127.0.0.1:" + FreePort() + "/cm3d2/\r\n" + base_url + "cm3d2_b/";

            string[] rows = Search(running, urls, "メイド", false);

            Assert.Equal(new[] { "cm3d2_c_0003.zip", "cm3d2_b_0005.zip", "cm3d2_b_0003.zip", "cm3d2_b_0002.zip" }, FileNames(rows));
            running.Close();
        }
    }
}
