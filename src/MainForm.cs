/*
 * Runs a keyword search over a list of uploader base URLs and shows the matching table rows as a
 * local HTML page. The search button writes the page header to a file beside the executable and
 * expands each distinct base URL into 99 numbered page URLs in url_queue. It then requests one
 * page at a time: each completion filters that page's rows by the search words into file_list and
 * calls NextDownload. NextDownload requests the next page, or calls FinishDownloads once the queue
 * is empty, which sorts the rows, closes the file and shows it. Window placement, URLs and recent
 * search words persist through IniFile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;   // WebClient
using System.Text.RegularExpressions; // Regex
using System.IO; // File
using System.Collections.Specialized;   // NameValueCollection
using System.Diagnostics;   // Process
using System.Reflection;    // Assembly

namespace CM3D2ろだ一括検索
{
    public partial class MainForm : Form
    {
        private IniFile ini;

        /// <summary>
        /// One inner list per base URL, holding its page URLs still to fetch; url_queue[0][0] is
        /// always the request in flight.
        /// </summary>
        private List<List<string>> url_queue = new List<List<string>>();
        /// <summary>
        /// Raw table-row HTML kept from every fetched page, in arrival order, until FinishDownloads
        /// sorts and writes it.
        /// </summary>
        private List<string> file_list = new List<string>();

        private string html_path;
        /// <summary>
        /// Opened by buttonSubmit_Click and held open across all the asynchronous page downloads;
        /// FinishDownloads writes the rows and closes it.
        /// </summary>
        private StreamWriter html_stream;

        private Stopwatch stop_watch = new Stopwatch();

        /// <summary>
        /// Number of distinct base URLs in the current search, used as the denominator of the
        /// progress text.
        /// </summary>
        private int url_count;

        public MainForm()
        {
            InitializeComponent();

            this.Text = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);

            // The result view stays hidden and the browser button disabled until the first search
            // has written the HTML file.
            this.buttonToBrowser.Enabled = false;
            this.webBrowserResult.Visible = false;
        }

        // Form関連の処理

        private void MainForm_Load(object sender, EventArgs e)
        {
            // ini must be assigned before textBoxURLs.Text is set below, because that assignment
            // raises TextChanged, whose handler writes through ini.
            ini = new IniFile(null);

            Bounds = ini.ReadWindowBounds(100, 100, 800, 600);
            WindowState = ini.ReadWindowState(); // Memo: アイコン化して終了すると次回起動時もアイコンのままで起動してしまう。モニター環境が変わると致命傷になる。

            // The URLs are stored comma-joined and shown one per line; textBoxURLs_TextChanged
            // performs the reverse conversion.
            textBoxURLs.Text = ini.Read("Settings", "URLs", "http://ux.getuploader.com/cm3d2/,http://ux.getuploader.com/cm3d2_b/,http://ux.getuploader.com/cm3d2_c/,http://ux.getuploader.com/cm3d2_d/,http://ux.getuploader.com/cm3d2_e/,http://ux.getuploader.com/cm3d2_f/,http://ux.getuploader.com/cm3d2_g/")
                .Replace(",", "\r\n");

            // An empty stored value splits into one empty entry, which the loop skips.
            string[] recent_search_words = ini.Read("Settings", "RecentSearchWords", "").Split(new Char[] { ',' });

            foreach (string search_word in recent_search_words) {
                if (search_word != "") comboBoxSearch.Items.Add(search_word);
            }

            html_path = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".html");
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Memo: WindowStateがMinimized、あるいはHiddenの時にほぼゴミパラメータが取得されるため、Normalウィンドウのサイズのみ取得してNormalの時にサイズを記録させます。
            if (WindowState == FormWindowState.Normal) ini.WriteWindowBounds(Bounds);
            else ini.WriteWindowBounds(RestoreBounds);

            // A minimized state is not saved, so the previously stored state is kept for the next
            // start.
            if (WindowState != FormWindowState.Minimized) ini.WriteWindowState(WindowState);
        }

        // WebClientのプロパティ編集が便利なのでHttpWebRequestを一切使用しない事にする。

        private WebClient GetNewWebClient()
        {
            WebClient web_client = new WebClient();

            // A null proxy makes the client connect directly instead of using the system proxy.
            web_client.Proxy = null;
            web_client.Headers.Add("User-Agent", "Mozilla/5.0 (Windows NT 6.3; WOW64; Trident/7.0; Touch; .NET4.0E; .NET4.0C; .NET CLR 3.5.30729; .NET CLR 2.0.50727; .NET CLR 3.0.30729; Tablet PC 2.0; rv:11.0) like Gecko");
            web_client.Encoding = UTF8Encoding.UTF8;    // SJIS未対応

            return web_client;
        }

        // 処理関連

        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            // 初期化
            this.stop_watch.Restart();
            // Results from an earlier search are cleared before the new HTML file overwrites the
            // old one.
            this.url_queue.Clear();
            this.file_list.Clear();

            // HTMLファイル生成
            this.html_stream = new StreamWriter(html_path, false, UTF8Encoding.GetEncoding("UTF-8"));

            // アップローダーの行をそのまま書き出すので、ローカルのファイルでもインターネットゾーンとして表示させる (Mark of the Web)
            this.html_stream.Write("<!-- saved from url=(0014)about:internet -->\r\n");
            this.html_stream.Write("<html>\r\n");
            this.html_stream.Write("<head>\r\n");
            this.html_stream.Write("<meta charset=\"utf-8\">\r\n");
            this.html_stream.Write("<title>CM3D2 Mod Search 「" + comboBoxSearch.Text + "」Search Results</title>\r\n");

            // デザインテンプレートを利用する
            this.html_stream.Write("<link rel=\"stylesheet\" href=\"http://maxcdn.bootstrapcdn.com/bootstrap/3.3.2/css/bootstrap.min.css\">\r\n");

            this.html_stream.Write("</head>\r\n");
            this.html_stream.Write("<body>\r\n");
            this.html_stream.Write("<table cellspacing=\"0\" class=\"table table-small-font table-hover\">\r\n");
            this.html_stream.Write("<thead>\r\n" +
                "<tr bgcolor=#ffc692>\r\n" +
                "<th><span class=\"glyphicon glyphicon-file\" aria-hidden=\"true\"></span>ファイル</th>\r\n" +
                "<th>コメント</th>\r\n" +
                "<th data-priority=\"5\">オリジナル</th>\r\n" +
                "<th data-priority=\"4\">容量</th>\r\n" +
                "<th data-priority=\"3\">日時</th>\r\n" +
                "<th><span class=\"glyphicon glyphicon-cloud-download\" aria-hidden=\"true\"></span></th>\r\n" +
                "<th> <span class=\"glyphicon glyphicon-edit\" aria-hidden=\"true\"></span></th> \r\n" +
                "</tr>\r\n" +
                "</thead>\r\n");

            // 処理を開始する前に、一度リストから除いて重複を無くす
            List<string> tmp_url_list = new List<string>();

            // Line endings are normalised, each line is trimmed, and blanks and duplicates are
            // dropped; for example "a\r\n a\r\n\r\nb" yields the two bases a and b.
            foreach (string line in textBoxURLs.Text.Replace("\r", "").Split(new Char[] { '\n' }))
            {
                string line_trim = line.Trim();

                if (!tmp_url_list.Contains(line_trim) & line_trim != "") tmp_url_list.Add(line_trim);
            }

            url_count = tmp_url_list.Count();

            // 全てのパターンにページ指定をつなげてURLを作る
            foreach (string base_url in tmp_url_list)
            {
                // List<string> を一時保存して、リストに加える

                List<string> tmp_page_list = new List<string>();

                // Each base must end in a slash: it becomes base + "index/1/date/desc" through
                // base + "index/99/date/desc".
                for (int i = 1; i <= 99; i++) { // CM3D2ろだの仕様は2015-03-23時点で1ページ最大20個なので、最低限到達仕切る1ページ100まで。
                    tmp_page_list.Add(base_url + "index/" + i.ToString() + "/date/desc");
                }

                url_queue.Add(tmp_page_list);
            }

            // splitContainerMain is the form's only direct child, so this disables every control
            // until FinishDownloads enables them again.
            foreach (Control control in this.Controls) {
                control.Enabled = false;
            }

            webBrowserResult.Visible = false;

            // Starts the sequential chain, in which each completion starts the next request. The
            // recent-words update below runs right after this first request is started, not after
            // the search ends.
            if (url_queue.Count > 0) BeginPageDownload(url_queue[0][0]);
            else FinishDownloads();

            // 現在の検索ワードをiniファイルに記録する
            List<string> recent_search_words = new List<string>(ini.Read("Settings", "RecentSearchWords", "").Split(new Char[] { ',' }));

            // Moves the current search text to the front of the stored list; empty text is not
            // inserted.
            if (recent_search_words.Contains(comboBoxSearch.Text)) recent_search_words.Remove(comboBoxSearch.Text);

            if (comboBoxSearch.Text != "") recent_search_words.Insert(0, comboBoxSearch.Text);

            ini.Write("Settings", "RecentSearchWords", String.Join(",", recent_search_words.ToArray()).Replace(",,", ""));

            recent_search_words = new List<string>(ini.Read("Settings", "RecentSearchWords", "").Split(new Char[] { ',' }));

            foreach (string search_word in recent_search_words)
            {
                if (search_word != "") comboBoxSearch.Items.Add(search_word);
            }
        }

        /// <summary>
        /// WebClient raises this event through the synchronization context captured when the
        /// request began, here the form's UI thread, so it can read controls directly.
        /// </summary>
        private void Page_UploadValuesCompleted (object sender, UploadValuesCompletedEventArgs e)
        {
            // ダウンロードの実行に失敗した場合、現在処理中のURLをリストから消して、次の処理に移りますよ。
            if (e.Cancelled || e.Error != null)
            {
                // A failed or cancelled page drops every remaining page of that base, not just
                // this one.
                NextDownload(true);
                return;
            }

            // HTMLをstring型の変数に変換する
            string html = UTF8Encoding.UTF8.GetString(e.Result);

            // 大まかにHTMLのボディを抽出する
            string table_html = Regex.Match(html, "<table cellspacing=\"0\" class=\"table table-small-font table-hover\">[^$]+?</table>").Value;

            if (table_html == null)
            {
                NextDownload(true);
                return;
            }

            // さらに、テーブルの中身も抽出する
            string table_body = Regex.Match(table_html, "<tbody>[^$]+?</tbody>").Value;

            if (table_body == null)
            {
                NextDownload(true);
                return;
            }

            // tr をタグごとに分割する
            MatchCollection tr_partials = Regex.Matches(table_body, "<tr[^>]*>.+?</tr>");

            // A page with no rows also ends its base, so fetching stops at the first empty page.
            if (tr_partials.Count == 0)
            {
                NextDownload(true);
                return;
            }

            foreach (Match partial in tr_partials)
            {
                // With no search text, every row is kept.
                if (comboBoxSearch.Text == "")
                {
                    file_list.Add(partial.Value);
                }
                else
                {
                    // 分割された文字列を、検索ワードで再び検索をかける。
                    string[] search_words = comboBoxSearch.Text.Split(new Char[] { ' ' });

                    // A row is kept only when its raw HTML contains every space-separated word;
                    // with "a b", a row containing only a breaks out at b and is skipped.
                    for (int i = 0; i < search_words.Length; i++)
                    {
                        if (!partial.Value.Contains(search_words[i]))
                        {
                            // contains が false だったらループを抜ける
                            break;
                        }
                        else
                        {
                            if (i == search_words.Length - 1) file_list.Add(partial.Value);
                        }
                    }
                }
            }

            // If the page's next link points at the URL just fetched, the rest of this base is
            // dropped; otherwise only this page is removed and the next one is fetched.
            if (html.Contains("<li class=\"next\"><a href=\"" + url_queue[0][0] + "\" title=\"次へ\">"))
            {
                NextDownload(true);
            }
            else
            {
                NextDownload();
            }
        }

        /// <summary>
        /// With true, the whole head base is removed; with false, only its first page is removed,
        /// along with the base once it is empty. Pages [p1,p2] become [p2], then [] and the base is
        /// removed.
        /// </summary>
        private void NextDownload(bool is_base_remove = false)
        {
            if (is_base_remove)
            {
                // ドメインそのものの削除
                if (url_queue.Count >= 1) url_queue.RemoveAt(0);
            }
            else
            {
                // 分割されたページ部分の削除
                if (url_queue.Count >= 1)
                {
                    // Guards against an inner list that is already empty.
                    if (1 > url_queue[0].Count) url_queue.RemoveAt(0);
                    else
                    {
                        url_queue[0].RemoveAt(0);
                        if (1 > url_queue[0].Count) url_queue.RemoveAt(0);
                    }
                }
            }

            // 次があるかどうか確認だけする
            if (1 > url_queue.Count)
            {
                FinishDownloads();
            }
            else
            {
                BeginPageDownload(url_queue[0][0]);
            }
        }

        /// <summary>
        /// URLを指定して、ダウンロードを開始するメソッド。
        /// </summary>
        /// <param name="url">ダウンロードしたいURL</param>
        private void BeginPageDownload(string url) {
            NameValueCollection nameValueCollection = new NameValueCollection();

            // Every page is requested by POST with the single form field q=age_confirmation.
            nameValueCollection.Add("q", "age_confirmation");

            WebClient web_client = GetNewWebClient();
            web_client.UploadValuesCompleted += new UploadValuesCompletedEventHandler(Page_UploadValuesCompleted);

            // Errors thrown before the request starts, such as a malformed URL from new Uri, skip
            // the whole base.
            try
            {
                // 非同期にPOSTでやる場合は UploadValuesAsync
                web_client.UploadValuesAsync(new Uri(url), nameValueCollection);
            }
            catch
            {
                NextDownload(true);
            }

            // Shows finished bases over the total: with 7 bases and 5 still queued it reads
            // "(2/7)".
            toolStripStatusLabelMain.Text = "Searching (" + (url_count - url_queue.Count).ToString() + "/" + url_count.ToString() + ") " + url;
        }

        private void FinishDownloads() {
            List<long> sort_keys = new List<long>();

            foreach (string line in file_list)
            {
                string num_base = "0";

                if (radioButtonSortDate.Checked)
                {
                    // The date cell's digits are joined into the key, so "<td>15/03/23 12:05</td>"
                    // becomes 1503231205.
                    num_base = Regex.Match(line, "<td>\\d\\d?/\\d\\d?/\\d\\d? \\d\\d?:\\d\\d?</td>").Value;
                }
                else if (radioButtonSortDownload.Checked)
                {
                    // The download count is the number in the cell just before the link cell;
                    // "<td>42</td><td><a class" gives 42.
                    num_base = Regex.Match(line, "<td>\\d+</td><td><a class").Value;
                }

                try
                {
                    // When nothing matched, the stripped text is empty, long.Parse throws, and the
                    // row gets key 0.
                    sort_keys.Add(long.Parse(Regex.Replace(num_base, "[^\\d]", "")));
                }
                catch
                {
                    sort_keys.Add(0);
                }
            }

            string[] file_array = file_list.ToArray();

            // Sorts the rows by key in ascending order, and the reverse that follows puts the
            // largest keys first.
            Array.Sort(sort_keys.ToArray(), file_array);
            Array.Reverse(file_array);

            for (int i = 0; i < file_array.Length; i++)
            {
                // Rows at odd positions get a grey background inserted into their opening tr tag.
                if (i%2 == 1)
                {
                    this.html_stream.Write(file_array[i].Replace("<tr", "<tr bgcolor=#ebebeb") + "\r\n");
                }
                else
                {
                    this.html_stream.Write(file_array[i] + "\r\n");
                }
            }

            this.html_stream.Write("</table>\r\n");
            this.html_stream.Write("</body>\r\n");
            this.html_stream.Write("</html>\r\n");
            // Closing the stream flushes the file, which must be complete before the browser
            // control loads it below.
            this.html_stream.Close();

            // 万事終わり

            foreach (Control control in this.Controls) {
                control.Enabled = true;
            }

            this.buttonToBrowser.Enabled = true;
            this.webBrowserResult.Visible = true;

            this.stop_watch.Stop();
            this.toolStripStatusLabelMain.Text = "Found！ (" + ((int)stop_watch.Elapsed.TotalSeconds).ToString() + " Seconds)";

            // Loading the local path is allowed by webBrowserResult_Navigating, which diverts only
            // http and https URLs.
            this.webBrowserResult.Navigate(html_path);
        }

        // リンクをクリックした時の処理

        private void webBrowserResult_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.ToString();

            // http:// か https:// から始まる URL でリンクをクリックされた時はシステムのブラウザで開く
            if (Regex.IsMatch(url, @"^https?://"))
            {
                // Cancelling keeps the embedded view on the results page while the shell opens the
                // link in the default browser.
                e.Cancel = true;
                Process.Start(url);
            }
        }

        // システムのブラウザで開く
        private void buttonToBrowser_Click(object sender, EventArgs e)
        {
            // Opens the saved results file with its default handler, and does nothing if no search
            // has written it yet.
            if (File.Exists(html_path)) Process.Start(html_path);
        }

        // どうしようもないので文字が入力されたら都度iniファイルに書き込む。
        private void textBoxURLs_TextChanged(object sender, EventArgs e)
        {
            // Every edit rewrites the stored list right away, with line breaks turned back into
            // commas.
            ini.Write("Settings", "URLs", textBoxURLs.Text.Replace("\r", "").Replace("\n", ","));
        }
    }
}
