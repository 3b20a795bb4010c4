/*
 * Checks how MainForm starts from and writes back to its ini file, covering window position, size
 * and state, the URL list and recent search words. Each test begins without an ini file, since the
 * constructor deletes it, and reads results through a shared IniFile.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CM3D2ろだ一括検索.Tests
{
    public class StartTests
    {
        private static readonly IniFile ini = new IniFile();

        public StartTests()
        {
            File.Delete(RunningForm.IniPath);
        }

        [Fact]
        public void StartTakesWindowUrlsAndRecentSearchWordsFromIni()
        {
            // URLs and RecentSearchWords are comma-separated in the ini and come back as text box
            // lines and combo box items.
            File.WriteAllText(RunningForm.IniPath,
                "[Window]\r\nX=120\r\nY=80\r\nW=640\r\nH=480\r\nState=Maximized\r\n" +
                "[Settings]\r\nURLs=http://127.0.0.1/a/,http://127.0.0.1/b/\r\nRecentSearchWords=メイド 衣装,髪型\r\n");

            var running = new RunningForm();

            Assert.Equal(FormWindowState.Maximized, running.StartState);
            Assert.Equal(new Rectangle(120, 80, 640, 480), running.StartBounds);
            Assert.Equal("http://127.0.0.1/a/\r\nhttp://127.0.0.1/b/", running.Do(form => RunningForm.Find<TextBox>(form, "textBoxURLs").Text));
            Assert.Equal(new[] { "メイド 衣装", "髪型" }, running.Do(form => RunningForm.Find<ComboBox>(form, "comboBoxSearch").Items.Cast<string>().ToArray()));
            running.Close();
        }

        [Fact]
        public void StartWithoutIniShowsDefaults()
        {
            var running = new RunningForm();

            Assert.Equal(FormWindowState.Normal, running.StartState);
            // With no ini the window opens normal at 100,100, sized 800 by 600, and the URL box
            // lists seven getuploader.com boards.
            Assert.Equal(new Rectangle(100, 100, 800, 600), running.StartBounds);
            Assert.Equal(new[] { "cm3d2", "cm3d2_b", "cm3d2_c", "cm3d2_d", "cm3d2_e", "cm3d2_f", "cm3d2_g" }.Select(name => "http://ux.getuploader.com/" + name + "/"),
                running.Do(form => RunningForm.Find<TextBox>(form, "textBoxURLs").Lines));
            running.Close();
        }

        [Fact]
        public void EditedUrlListIsKeptAsOneLineForTheNextStart()
        {
            var running = new RunningForm();
            running.Do(form => RunningForm.Find<TextBox>(form, "textBoxURLs").Text = "http://127.0.0.1/a/\r\nhttp://127.0.0.1/b/");

            // The ini is read before Close, so the edit must be written as soon as the text
            // changes, with lines joined by commas.
            Assert.Equal("http://127.0.0.1/a/,http://127.0.0.1/b/", ini.Read("Settings", "URLs", ""));
            running.Close();

            running = new RunningForm();
            Assert.Equal("http://127.0.0.1/a/\r\nhttp://127.0.0.1/b/", running.Do(form => RunningForm.Find<TextBox>(form, "textBoxURLs").Text));
            running.Close();
        }

        [Fact]
        public void ClosingWritesBoundsAndState()
        {
            var running = new RunningForm();
            running.Do(form => form.Bounds = new Rectangle(150, 160, 700, 500));
            // The window manager may apply new bounds later, so the test polls before closing.
            Assert.True(running.WaitFor(form => form.Bounds == new Rectangle(150, 160, 700, 500)));
            running.Close();

            // A normal window writes its own Bounds and the Normal state on closing.
            Assert.Equal(new Rectangle(150, 160, 700, 500), ini.ReadWindowBounds());
            Assert.Equal(FormWindowState.Normal, ini.ReadWindowState());

            // 最小化して閉じると RestoreBounds を書き、State は前のまま
            running = new RunningForm();
            running.Do(form => form.WindowState = FormWindowState.Minimized);
            // Waits for the minimize to take effect before closing, as with the bounds above.
            Assert.True(running.WaitFor(form => form.WindowState == FormWindowState.Minimized));
            running.Close();

            Assert.Equal(new Rectangle(150, 160, 700, 500), ini.ReadWindowBounds());
            Assert.Equal(FormWindowState.Normal, ini.ReadWindowState());
        }
    }
}
