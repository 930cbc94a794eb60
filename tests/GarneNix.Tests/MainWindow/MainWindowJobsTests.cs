using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GarneNix.Tests.Start;
using Xunit;

namespace GarneNix.Tests.MainWindow
{
    /// <summary>One run of the program for the whole class; each test starts from an empty list.</summary>
    public sealed class MainWindowRun : IDisposable
    {
        public readonly ProgramRun Run = new ProgramRun();
        public void Dispose() => Run.Dispose();
    }

    /// <summary>
    /// The main window's jobs, each through nu.KW as Program shows it. Message boxes are
    /// modal forms on the window thread: an action runs there by BeginInvoke, and every box that
    /// opens meanwhile is read and answered from this thread.
    /// </summary>
    public class MainWindowJobsTests : IClassFixture<MainWindowRun>, IDisposable
    {
        const BindingFlags Inst = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        readonly ProgramRun run;
        readonly nu.KW w;
        readonly string dir;

        public MainWindowJobsTests(MainWindowRun fixture)
        {
            run = fixture.Run;
            w = run.Window;
            dir = Path.Combine(Path.GetTempPath(), "kwjobs_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            run.OnWindow(() =>
            {
                Field<IList>("allItems").Clear();
                Field<ToolStripMenuItem>("mniCreateHashFiles").Checked = false;
                Field<ToolStripMenuItem>("mniOnlyViewFailedComparedHashes").Checked = false;
                Field<Control>("txtQuery").Text = "";
                typeof(nu.KW).GetField("dontAskAboutPreviousMD5Files", Inst).SetValue(w, false);
                typeof(nu.KW).GetField("dontAskAboutPreviousSFVFiles", Inst).SetValue(w, false);
                Call("RepopulateList");
            });
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        // ---- helpers ----
        T Field<T>(string name) => (T)typeof(nu.KW).GetField(name, Inst).GetValue(w);
        object Call(string name, params object[] args) => typeof(nu.KW).GetMethod(name, Inst).Invoke(w, args);
        ListView List => Field<ListView>("listFiles");
        List<ListViewItem> AllRows => run.OnWindow(() => Field<IList>("allItems").Cast<ListViewItem>().ToList());
        List<string> ShownPaths => run.OnWindow(() => List.Items.Cast<ListViewItem>().Select(i => i.Text).ToList());
        ListViewItem Row(string path) => AllRows.Single(r => r.Text == path);
        /// <summary>Column text of a row: 1 the hash, 2 the compare hash (the row's DnTB).</summary>
        static string Sub(ListViewItem row, int index)
        {
            object sub = row.GetType().GetMethod("DnTB").Invoke(row, new object[] { index });
            return (string)sub.GetType().GetProperties().First(p => p.Name == "Text").GetValue(sub);
        }
        string HashOf(string path) => run.OnWindow(() => Sub(Row(path), 1));
        string CompareOf(string path) => run.OnWindow(() => Sub(Row(path), 2));
        /// <summary>The list's batch update (listFiles.xjJ2() with its default arguments).</summary>
        IDisposable Manage()
        {
            MethodInfo m = List.GetType().GetMethod("xjJ2");
            return (IDisposable)m.Invoke(List, m.GetParameters().Select(p => p.DefaultValue).ToArray());
        }

        string MakeFile(string name, string content)
        {
            string path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>What the program's own hashing (PQ.uH.OL, internal) gives for the file, upper case as the row shows it.</summary>
        static string Expected(string path, string type)
        {
            Type uH = typeof(nu.KW).Assembly.GetType("PQ.uH", true);
            MethodInfo ol = uH.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy).Single(m => m.Name == "OL" && m.GetParameters().Length == 5);
            object[] args = { path, Enum.Parse(ol.GetParameters()[1].ParameterType, type), false, null, null };
            Assert.True((bool)ol.Invoke(null, args));
            return ((string)args[3]).ToUpperInvariant();
        }

        /// <summary>Runs a on the window thread and answers each box that opens with answer; returns the boxes' texts.</summary>
        List<string> Act(Action a, params DialogResult[] answers)
        {
            const int seconds = 60;
            var boxes = new List<string>();
            IAsyncResult done = w.BeginInvoke(a);
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done.IsCompleted)
            {
                Assert.True(DateTime.UtcNow < end, "the action did not end; boxes: " + string.Join(" | ", boxes));
                string text = run.OnWindow(() =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != w && f.Visible && f.Modal);
                    if (box == null) return null;
                    string t = Texts(box);
                    box.DialogResult = answers.Length == 0 ? DialogResult.OK : answers[Math.Min(boxes.Count, answers.Length - 1)];
                    return t;
                });
                if (text != null) boxes.Add(text);
                done.AsyncWaitHandle.WaitOne(50);
            }
            w.EndInvoke(done);
            return boxes;
        }

        static string Texts(Control c)
        {
            var sb = new StringBuilder(c.Text).Append('\n');
            foreach (Control child in c.Controls) sb.Append(Texts(child));
            return sb.ToString();
        }

        void Select(params string[] paths) => run.OnWindow(() =>
        {
            foreach (ListViewItem item in List.Items) item.Selected = paths.Contains(item.Text);
        });

        void Drop(params string[] paths) => Assert.Empty(Act(() =>
        {
            var data = new DataObject(DataFormats.FileDrop, paths);
            Call("FormMain_DragDrop", w, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }));

        void Press(string button, DialogResult answer = DialogResult.OK, bool noBox = true)
        {
            var boxes = Act(() => Field<Button>(button).PerformClick(), answer);
            if (noBox) Assert.Empty(boxes);
        }

        List<string> Menu(string item) => Act(() => Field<ToolStripItem>(item).PerformClick());

        // ---- 1. adding files ----

        [Fact]
        public void AddFiles_DroppedNamedOnTheCommandLineAndFromAFolder_BecomeRowsOnce()
        {
            string a = MakeFile("a.txt", "alpha"), b = MakeFile("b.txt", "beta");
            string sub = Path.Combine(dir, "folder");
            string c = MakeFile("folder/c.txt", "gamma"), d = MakeFile("folder/deep/d.txt", "delta");
            MakeFile("folder/list.md5", "");  // hash lists inside a folder are skipped

            // Dropped on the window (a repeat of a row is skipped).
            Drop(a, b, a);
            Assert.Equal(new[] { a, b }, ShownPaths);

            // Named on the command line of a later copy (the lone file parameter).
            string e = MakeFile("e.txt", "epsilon");
            run.OnWindow(() => Call("ProcessCommandLine", GarneNix.CommandLine.AppCommandLine.oDR(InH5.AnHh.KnQX(unchecked(-(1954357114)) ^ -1114723154 ^ BnLs.inLf.pn4Q.znWL), "GarneNix.exe " + e)));
            Assert.Contains(e, ShownPaths);

            // A folder: what btnAddFolder_Click does with the folder the dialog gives.
            Act(() =>
            {
                using (IDisposable manage = Manage())
                    Call("AddFile", manage, sub, "", false, false);
            });
            Assert.Equal(new[] { a, b, e, c, d }.OrderBy(p => p), ShownPaths.OrderBy(p => p));
            Assert.Equal(5, AllRows.Count);

            // A path that is neither file nor folder adds nothing.
            Drop(Path.Combine(dir, "missing.bin"));
            Assert.Equal(5, AllRows.Count);
        }

        // ---- 2. hash lists ----

        [Fact]
        public void Md5List_OnAnEmptyList_IsReadWithoutAsking_ItsHashesBecomeCompareHashes_AndTheRowsAreHashedAsMd5()
        {
            string good = MakeFile("good.bin", "good"), bad = MakeFile("bad.bin", "bad");
            string h1 = "0123456789abcdef0123456789abcdef", h2 = new string('0', 32);
            string list = MakeFile("files.md5", "; comment\n" + h1 + "  good.bin\n" + h2 + " bad.bin\nshort bad.bin\n");
            Drop(list);
            Assert.Equal(new[] { good, bad }, ShownPaths);
            Assert.Equal(h1.ToUpperInvariant(), CompareOf(good));
            Assert.Equal(h2, CompareOf(bad));
            Assert.Equal(Expected(good, "MD5"), HashOf(good));
            Assert.Equal(Expected(bad, "MD5"), HashOf(bad));
        }

        [Fact]
        public void SfvList_OnAnEmptyList_ReplacesTheList_WithRowsPresentUnansweredItIsAddedAsARow()
        {
            string one = MakeFile("one file.bin", "one"), two = MakeFile("two.bin", "two");
            string list = MakeFile("files.sfv", "; made by hand\none file.bin 1a2b3c4d\ntwo.bin\tFFFFFFFF\nthree.bin 123\n");
            Drop(list);
            Assert.Equal(new[] { one, two }, ShownPaths);
            Assert.Equal("1A2B3C4D", CompareOf(one));
            Assert.Equal("FFFFFFFF", CompareOf(two));
            Assert.Equal(Expected(one, "CRC32"), HashOf(one));
            Assert.Equal(Expected(two, "CRC32"), HashOf(two));

            // With rows present the Check / Skip / Don't ask question comes first; only Check
            // replaces the list, so without that answer the list is added as a row.
            Drop(list);
            Assert.Equal(new[] { one, two, list }, ShownPaths);
        }

        // ---- 3. the hash buttons ----

        [Theory]
        [InlineData("btnSHA1", "SHA1")]
        [InlineData("btnMD5", "MD5")]
        [InlineData("btnSHA256", "SHA256")]
        [InlineData("btnSHA384", "SHA384")]
        [InlineData("btnSHA512", "SHA512")]
        [InlineData("btnCRC32", "CRC32")]
        public void EachHashButton_HashesEveryRow_AsTheProgramsOwnHashGives(string button, string type)
        {
            string a = MakeFile("a.bin", "first file"), b = MakeFile("b.bin", "second file");
            Drop(a, b);
            Press(button);
            // The run gave the controls back and reset the bars (read before Expected, whose
            // hashing moves the window's bars too).
            Assert.True(run.OnWindow(() => Field<Button>(button).Enabled && !Field<Button>("btnCancel").Enabled));
            Assert.Equal(0, run.OnWindow(() => Field<ProgressBar>("progressTotal").Value));
            Assert.Equal(Expected(a, type), HashOf(a));
            Assert.Equal(Expected(b, type), HashOf(b));
            // The hex digits of the five HashAlgorithm types come from a hidden format string
            // (one "#id" per byte), so only CRC32's text shows the file's content.
            if (type == "CRC32")
                Assert.NotEqual(HashOf(a), HashOf(b));
        }

        [Fact]
        public void CompareModePrompt_AnsweredNo_KeepsCompareMode_AndStillHashesTheRows()
        {
            string a = MakeFile("a.bin", "first file");
            Drop(a);
            run.OnWindow(() => Field<ToolStripMenuItem>("mniCreateHashFiles").Checked = true);
            // The prompt offers to turn compare mode off; any answer but Yes keeps it and hashes.
            Act(() => Field<Button>("btnCRC32").PerformClick(), DialogResult.No);
            Assert.True(run.OnWindow(() => Field<ToolStripMenuItem>("mniCreateHashFiles").Checked));
            Assert.Equal(Expected(a, "CRC32"), HashOf(a));
        }

        [Fact]
        public void Cancel_DuringARun_StopsIt_AndGivesTheControlsBack()
        {
            string[] files = Enumerable.Range(1, 4).Select(i => MakeFile("k" + i + ".bin", "file " + i)).ToArray();
            Drop(files);
            // Both go to the window thread in order; the Cancel click runs inside the run's first
            // progress update (the run pumps messages between files while Cancel is enabled).
            IAsyncResult hashing = w.BeginInvoke(new Action(() => Field<Button>("btnSHA256").PerformClick()));
            IAsyncResult cancel = w.BeginInvoke(new Action(() => Field<Button>("btnCancel").PerformClick()));
            Assert.True(hashing.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)) && cancel.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)));
            Assert.All(files, f => Assert.Equal("", HashOf(f)));
            Assert.True(run.OnWindow(() => Field<Button>("btnSHA256").Enabled && !Field<Button>("btnCancel").Enabled));
            // The next run is not cancelled by the old click.
            Press("btnSHA256");
            Assert.All(files, f => Assert.Equal(Expected(f, "SHA256"), HashOf(f)));
        }

        // ---- 4. compare ----

        static Color Pass => kW4.DWL.rWs(true, false, false);
        static Color Fail => kW4.DWL.mW7(true, false, false);

        [Fact]
        public void Compare_SetByHandPassesOrFails_SurvivesARun_ClearedGoesNeutral_AndOnlyFailedAndQueryFilter()
        {
            string a = MakeFile("match.bin", "same"), b = MakeFile("mismatch.bin", "other");
            Drop(a, b);
            Press("btnCRC32");
            string hashA = Expected(a, "CRC32");

            // By hand (what the input box hands on), with spaces and lower case.
            Select(a);
            run.OnWindow(() => Call("SetCompareHash", " " + hashA.ToLowerInvariant() + " "));
            Select(b);
            run.OnWindow(() => Call("SetCompareHash", "00 11"));
            Assert.Equal(hashA, CompareOf(a));
            Assert.Equal("0011", CompareOf(b));
            Assert.Equal(Pass, run.OnWindow(() => Row(a).BackColor));
            Assert.Equal(Fail, run.OnWindow(() => Row(b).BackColor));

            // A new run keeps hand-set compare hashes and marks the rows again, with tooltips.
            Press("btnCRC32");
            Assert.Equal(hashA, CompareOf(a));
            Assert.Equal(Pass, run.OnWindow(() => Row(a).BackColor));
            Assert.Equal(Fail, run.OnWindow(() => Row(b).BackColor));
            Assert.NotEqual(run.OnWindow(() => Row(a).ToolTipText.Split('\n').Last()), run.OnWindow(() => Row(b).ToolTipText.Split('\n').Last()));

            // Only failed.
            run.OnWindow(() => Field<ToolStripMenuItem>("mniOnlyViewFailedComparedHashes").PerformClick());
            Assert.True(run.OnWindow(() => Field<ToolStripMenuItem>("mniOnlyViewFailedComparedHashes").Checked), "only-failed not checked");
            run.OnWindow(() => Call("RepopulateList"));
            Assert.Equal(new[] { b }, ShownPaths);
            run.OnWindow(() => Field<ToolStripMenuItem>("mniOnlyViewFailedComparedHashes").PerformClick());
            Assert.Equal(new[] { a, b }, ShownPaths);

            // The query box: part of a file name, or part of a hash.
            run.OnWindow(() => Field<Control>("txtQuery").Text = "mismatch");
            Assert.Equal(new[] { b }, ShownPaths);
            run.OnWindow(() => Field<Control>("txtQuery").Text = "\"/match.\"");
            Assert.Equal(new[] { a }, ShownPaths);
            run.OnWindow(() => Field<Control>("txtQuery").Text = hashA);
            Assert.Equal(new[] { a }, ShownPaths);
            run.OnWindow(() => Field<Control>("txtQuery").Text = "");
            Assert.Equal(new[] { a, b }, ShownPaths);

            // Cleared: neutral again, and the next run does not bring it back.
            Select(b);
            Menu("mniClearCompareHash");
            Assert.Equal("", CompareOf(b));
            Assert.NotEqual(Fail, run.OnWindow(() => Row(b).BackColor));
            Press("btnCRC32");
            Assert.Equal("", CompareOf(b));
            Assert.NotEqual(Fail, run.OnWindow(() => Row(b).BackColor));
        }

        [Fact]
        public void Compare_FromASidecarBesideTheFile_IsReadOnTheRun()
        {
            string a = MakeFile("side.bin", "side"), b = MakeFile("side2.bin", "side2");
            string name = InH5.AnHh.KnQX(~-830590478 ^ 412293876 ^ BnLs.inLf.pn4Q.jn4w) + "crc32";
            File.WriteAllText(a + name, Expected(a, "CRC32").ToLowerInvariant() + "\r\n");
            File.WriteAllText(b + name, "FFFFFFFF");
            Drop(a, b);
            Press("btnCRC32");
            Assert.Equal(Expected(a, "CRC32"), CompareOf(a));
            Assert.Equal("FFFFFFFF", CompareOf(b));
            Assert.Equal(Pass, run.OnWindow(() => Row(a).BackColor));
            Assert.Equal(Fail, run.OnWindow(() => Row(b).BackColor));
        }

        // ---- 7. copying ----

        [Fact]
        public void CopyHashNameAndPath_PutTheSelectedRowsOnTheClipboard_NothingSelectedCopiesNothing()
        {
            string a = MakeFile("c1.bin", "c1"), b = MakeFile("c2.bin", "c2"), c = MakeFile("c3.bin", "c3");
            Drop(a, b, c);
            Press("btnCRC32");
            run.OnWindow(() => Clipboard.SetText("before"));
            Assert.Equal("before", run.OnWindow(() => Clipboard.GetText()));
            Select();
            Menu("mniCopyHash");
            Menu("mniCopyFileName");
            Menu("mniCopyFileWithPath");
            Assert.Equal("before", run.OnWindow(() => Clipboard.GetText()));

            Select(a, c);
            Menu("mniCopyHash");
            Assert.Equal(Expected(a, "CRC32") + Environment.NewLine + Expected(c, "CRC32"), run.OnWindow(() => Clipboard.GetText()));
            Menu("mniCopyFileName");
            Assert.Equal("c1.bin" + Environment.NewLine + "c3.bin", run.OnWindow(() => Clipboard.GetText()));
            Menu("mniCopyFileWithPath");
            Assert.Equal(a + Environment.NewLine + c, run.OnWindow(() => Clipboard.GetText()));
        }

        // ---- 8. remove ----

        [Fact]
        public void Remove_TakesTheSelectedRowsOut_AlsoOfTheNextFilter()
        {
            string a = MakeFile("r1.bin", "r1"), b = MakeFile("r2.bin", "r2"), c = MakeFile("r3.bin", "r3");
            Drop(a, b, c);
            Select();
            Press("btnRemove");
            Assert.Equal(3, AllRows.Count);
            Select(a, c);
            Press("btnRemove");
            Assert.Equal(new[] { b }, ShownPaths);
            Assert.Equal(new[] { b }, AllRows.Select(r => r.Text));
            run.OnWindow(() => Field<Control>("txtQuery").Text = "r");
            Assert.Equal(new[] { b }, ShownPaths);
        }
    }
}
