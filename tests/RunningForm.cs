/*
 * Runs each MainForm under test on one shared background STA thread that takes queued actions in
 * turn, and lets tests reach the form from their own thread. The constructor queues an action that
 * builds the form and blocks in Application.Run until the window shows. Do and WaitFor marshal
 * work onto the form with Invoke. Close ends Application.Run so the thread can take the next
 * queued form, which means a form must be closed before the next RunningForm can show its window.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// どのテストも exe の横の同じ .ini と .html を使うので、順に走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CM3D2ろだ一括検索.Tests
{
    /// <summary>
    /// Program.Main と同じく、MainForm を専用のスレッドで Application.Run する。
    /// Mono の WindowsFormsSynchronizationContext は最初の UI スレッドへ送るので、どのウィンドウも同じ一本のスレッドで順に開く。
    /// </summary>
    sealed class RunningForm
    {
        public static readonly string IniPath = Path.ChangeExtension(typeof(MainForm).Assembly.Location, ".ini");
        public static readonly string HtmlPath = Path.ChangeExtension(typeof(MainForm).Assembly.Location, ".html");

        private static readonly BlockingCollection<Action> ui_queue = new BlockingCollection<Action>();

        private readonly MainForm form;
        private readonly ManualResetEventSlim closed = new ManualResetEventSlim();

        static RunningForm()
        {
            var ui_thread = new Thread(() =>
            {
                // GetConsumingEnumerable blocks while the queue is empty, and each action runs to
                // completion, including its Application.Run, before the next is taken.
                foreach (Action run in ui_queue.GetConsumingEnumerable()) run();
            });
            // Background, so the thread waiting on an empty queue does not keep the test process
            // alive.
            ui_thread.IsBackground = true;
            ui_thread.SetApartmentState(ApartmentState.STA);
            ui_thread.Start();
        }

        // 表示された時点の状態 (Mono は最大化を WindowState に返さないため、ini から読んだ値はここで見る)
        public FormWindowState StartState { get; private set; }
        public Rectangle StartBounds { get; private set; }

        public RunningForm()
        {
            var shown = new ManualResetEventSlim();
            MainForm created = null;
            Exception failure = null;
            ui_queue.Add(() =>
            {
                try
                {
                    created = new MainForm();
                    created.Shown += (sender, e) =>
                    {
                        // These are set here on the UI thread, and the test thread reads them only
                        // after shown.Wait returns.
                        StartState = created.WindowState;
                        StartBounds = created.Bounds;
                        shown.Set();
                    };
                    Application.Run(created);
                }
                catch (Exception e)
                {
                    // Setting shown here too lets the waiting constructor return at once and
                    // report the exception through Assert.Null instead of timing out.
                    failure = e;
                    shown.Set();
                }
                // This is reached once Application.Run returns or the form fails to build, and
                // Close waits on it.
                closed.Set();
            });
            Assert.True(shown.Wait(TimeSpan.FromSeconds(30)), "the window did not open");
            Assert.Null(failure);
            form = created;
        }

        public T Do<T>(Func<MainForm, T> action)
        {
            // Invoke returns object, so the result is cast back to T.
            return (T)form.Invoke(new Func<T>(() => action(form)));
        }

        public void Do(Action<MainForm> action)
        {
            Do(main_form => { action(main_form); return 0; });
        }

        /// <summary>
        /// ウィンドウマネージャーやアップローダーの応答を待つ。
        /// </summary>
        public bool WaitFor(Func<MainForm, bool> condition)
        {
            var stop_watch = System.Diagnostics.Stopwatch.StartNew();
            while (!Do(condition))
            {
                // Polls every 100 ms and gives up after 60 seconds.
                if (stop_watch.Elapsed > TimeSpan.FromSeconds(60)) return false;
                Thread.Sleep(100);
            }
            return true;
        }

        public static T Find<T>(MainForm main_form, string name) where T : Control
        {
            // Searches child controls recursively, and a name that matches nothing throws from the
            // [0] index.
            return (T)main_form.Controls.Find(name, true)[0];
        }

        public string StatusText
        {
            get { return Do(main_form => Find<StatusStrip>(main_form, "statusStripMain").Items["toolStripStatusLabelMain"].Text); }
        }

        public void Close()
        {
            Do(main_form => main_form.Close());
            Assert.True(closed.Wait(TimeSpan.FromSeconds(30)), "the window did not close");
        }
    }
}
