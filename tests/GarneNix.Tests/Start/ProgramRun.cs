using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GarneNix.Tests.Start
{
    /// <summary>
    /// Runs the program's own Main (GarneNix.Program, internal) on a thread of its own and gives the
    /// main window once it is shown; Close ends Main the way closing the window does.
    /// </summary>
    public sealed class ProgramRun : IDisposable
    {
        static readonly Type ProgramType = typeof(nu.KW).Assembly.GetType("GarneNix.Program", true);
        public readonly Task Main;
        public nu.KW Window { get; private set; }

        public ProgramRun()
        {
            // Each run stands for a process of its own: the startup object of a run that has
            // ended is let go, as the end of its process would (the program makes one per process).
            typeof(zIfU.BFData).GetField("SIKx", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Main = (Task)ProgramType.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            DateTime end = DateTime.UtcNow.AddSeconds(60);
            while (DateTime.UtcNow < end && !Main.IsCompleted)
            {
                var form = (nu.KW)ProgramType.GetProperty("FormMain", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                if (form != null && form.IsHandleCreated && (bool)form.Invoke(new Func<bool>(() => form.Visible)))
                {
                    Window = form;
                    return;
                }
                Main.Wait(50);
            }
            if (Main.IsFaulted) throw Main.Exception;
            throw new TimeoutException("The main window was not shown.");
        }

        /// <summary>Runs f on the window's thread.</summary>
        public T OnWindow<T>(Func<T> f) => (T)Window.Invoke(f);
        public void OnWindow(Action a) => Window.Invoke(a);

        public void Close()
        {
            if (Window != null && !Main.IsCompleted)
            {
                Window.BeginInvoke(new Action(() => Window.Close()));
                if (!Main.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException("Main did not end after the window closed.");
            }
        }

        public void Dispose() => Close();
    }
}
