using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace GarneNix.Tests.Forms
{
    // The main window's base: ka1.Nak over the form base ValtaRel.Mk7, made on a UI thread
    // (single-threaded apartment) as the program makes its windows.
    public class FormBaseTests
    {
        private static void OnUiThread(Action body)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception("on the UI thread", failure);
        }

        [Fact]
        public void MainWindowBase_IsMade_Shown_AndClosed()
        {
            bool shown = false, closed = false;
            OnUiThread(() =>
            {
                using (var form = new ka1.Nak(zIfU.GIf2.aIfv()))
                {
                    form.FormClosed += (s, e) => closed = true;
                    form.Shown += (s, e) =>
                    {
                        shown = form.Visible && form.IsHandleCreated;
                        form.Close();
                    };
                    Application.Run(form);
                }
            });
            Assert.True(shown);
            Assert.True(closed);
        }
    }
}
