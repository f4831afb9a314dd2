/*
 * Gives all tests one shared UI thread. Run queues each test body onto that thread and blocks
 * until it ends, and Until pumps messages while polling a condition. Open builds a window on a
 * fresh session over a page written by Page. Get, Call and Await reach private fields, methods and
 * tasks by reflection.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>Runs a test on a thread of its own with a WinForms message loop, and reaches the windows' own members.</summary>
    internal static class Ui
    {
        /// <summary>
        /// The single UI thread takes bodies from this queue in order, so tests run one after
        /// another.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        /// <summary>Runs the body on the one UI thread that all tests share, since Mono's windows keep to the thread that made the first.</summary>
        public static void Run(Action body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                done.Set();
            });
            done.Wait();
            // Rethrows on the caller's thread with the original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        static Ui()
        {
            var thread = new Thread(() =>
            {
                // With this context, awaits in the window's code resume on this thread, where
                // Until's DoEvents runs them.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (var action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Until(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                // Waits at most 20 seconds, polling every 10 ms.
                if (watch.Elapsed > TimeSpan.FromSeconds(20)) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>A page written for the test, as a file URL.</summary>
        public static string Page(string name, string body)
        {
            // For example, Page("detail", ...) writes obsalin-detail.html in the temp folder and
            // returns its file URL. Using the same name again overwrites that file.
            string path = Path.Combine(Path.GetTempPath(), "obsalin-" + name + ".html");
            File.WriteAllText(path, "<html><body>" + body + "</body></html>");
            return new Uri(path).AbsoluteUri;
        }

        /// <summary>The tool window on a fresh session, shown with its browser on the page.</summary>
        public static FrmBaanKaideeCom Open(string code, string page, Action<AppSession> arrange = null)
        {
            // Removing the session file keeps an earlier run's session out of the test. A missing
            // file is no error.
            File.Delete(FrmWithCallBack.SessionFile(code));
            var session = FrmWithCallBack.LoadSession(code, code);
            arrange?.Invoke(session);
            var frm = new FrmBaanKaideeCom(session) { UrlUtama = page };
            frm.Show();
            // A page whose body has no text never ends this wait and times out.
            Until(() => Get<Control>(frm, "Browser").Controls[0].Controls[0].Text != "");
            return frm;
        }

        public static T Get<T>(object target, string name)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                // GetField misses private fields of base classes, so the loop walks up BaseType.
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(target);
            }
            throw new MissingMemberException(name);
        }

        public static object Call(object target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);

        /// <summary>
        /// A faulted task also counts as completed, so its exception is not rethrown here.
        /// </summary>
        public static void Await(object task) => Until(() => ((Task)task).IsCompleted);
    }
}
