/*
 * Exercises Form1 through reflection on its private fields and event handlers. xUnit builds a
 * fresh, shown form for each test and closes it in Dispose. Modal dialogs are answered by a
 * Windows Forms timer that is armed before the call that opens them. Some tests run real files: a
 * sample native DLL and the managed test host executable. Others write dumpbin-style output by
 * hand and hand it straight to the form's parsing steps, so build detection, filtering and
 * dependency strings are checked without running dumpbin. Assertions read the list back as
 * "name|file|build" strings.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FindExport.Tests
{
    // Drives Form1 as Program starts it; dialogs are answered as a user would
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Test data sits in a Data subfolder next to the test binaries. The assertions expect
        /// small.dll to export SmallOne and SmallTwo and to import KERNEL32.dll.
        /// </summary>
        static readonly string m_szDataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        static readonly string m_szSmallDll = Path.Combine(m_szDataFolder, "small.dll");
        /// <summary>
        /// This managed executable serves wherever a .NET image is needed, and it is expected to
        /// list as "No entry" with build "DOT NET".
        /// </summary>
        static readonly string m_szManagedExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FindExport.exe");
        Form1 m_form;

        public Form1Tests()
        {
            // dumpbin.exe is started from the current folder, as from the README's start command
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // BackgroundWorker posts its completion through the current synchronization context.
            // Installing the WinForms one sends that completion back to this thread, where Drop
            // pumps it with DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            m_form = new Form1();
            m_form.Show();
        }

        public void Dispose()
        {
            // The IsDisposed check keeps Close from running on a form that was already disposed
            // during the test.
            if (!m_form.IsDisposed)
                m_form.Close();
        }

        /// <summary>
        /// Reads a private instance field of Form1 by name. If the name is misspelt, GetField
        /// returns null and the call throws NullReferenceException.
        /// </summary>
        T Get<T>(string szName)
        {
            return (T)typeof(Form1).GetField(szName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
        }

        object Call(string szName, params object[] args)
        {
            // DeclaredOnly keeps the lookup to Form1's own members. Without it, a name like
            // OnDragDrop would also match Control's protected OnDragDrop, and GetMethod would
            // throw AmbiguousMatchException. Arguments must match the handler's parameters,
            // usually (sender, args).
            return typeof(Form1).GetMethod(szName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Invoke(m_form, args);
        }

        // The next dialog shown gets szFileName in its file name box (if any), then its accept button
        static void AnswerDialog(string szFileName, Action<Form> check = null)
        {
            // A Windows Forms timer ticks through the UI thread's message loop, and a modal dialog
            // keeps that loop running. So the tick fires while the dialog opened by the next call
            // is showing.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                // Stopping on the first tick means each AnswerDialog call answers one dialog only.
                timer.Stop();
                // The last entry in OpenForms is taken to be the dialog just opened.
                Form dialog = Application.OpenForms.Cast<Form>().Last();
                foreach (Control control in dialog.Controls)
                {
                    // The exact type check skips ComboBox subclasses, and only the editable
                    // DropDown style gets the text. A null szFileName is fine when the dialog has
                    // no such box.
                    if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                        control.Text = szFileName;
                }
                if (check != null)
                    check(dialog);
                ((Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
        }

        string[] Rows()
        {
            // Column 1 is cut to its file name so rows do not depend on where the tests run, e.g.
            // "SmallOne|small.dll|WIN32".
            return Get<ListView>("listView1").Items.Cast<ListViewItem>()
                .Select(item => item.Text + "|" + Path.GetFileName(item.SubItems[1].Text) + "|" + item.SubItems[2].Text).ToArray();
        }

        // "In Files", then the file dialog answered with szFile
        void SearchFile(string szFile)
        {
            // The radio button must be checked before the click; the SearchInFiles test then
            // expects the button to read "Search in File ...".
            Get<RadioButton>("radioBtn2").Checked = true;
            // The timer is armed first because btnSearch_Click does not return while its dialog is
            // open.
            AnswerDialog(szFile);
            Call("btnSearch_Click", null, EventArgs.Empty);
        }

        void Drop(string szFile)
        {
            // FileDrop data is a string array of paths, here holding one file.
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { szFile });
            Call("OnDragDrop", null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            // The dropped file is handled by WorkerThread1, so messages are pumped until it is
            // idle and its rows exist before they are read.
            while (Get<System.ComponentModel.BackgroundWorker>("WorkerThread1").IsBusy)
                Application.DoEvents();
        }

        // Feeds an out file in dumpbin's layout to the parsing, as after a dumpbin run on szSource
        void EnumDump(string szSource, string[] asDependencies, string[] asDelayLoad, string[] asExports, int nOrdinalBase, string szFilter)
        {
            // The file is written at the form's own out path, and that same path is passed to both
            // parsing steps.
            string szOutPath = Get<string>("m_szTempOutPath");
            using (StreamWriter sw = new StreamWriter(szOutPath))
            {
                // The "\n" inside each WriteLine adds blank lines, so the sections are spaced as
                // in a dumpbin listing.
                sw.WriteLine("Dump of file " + szSource + "\n\nFile Type: DLL\n");
                sw.WriteLine("  Image has the following dependencies:\n");
                foreach (string szDll in asDependencies)
                    sw.WriteLine("    " + szDll);
                sw.WriteLine("\n  Image has the following delay load dependencies:\n");
                foreach (string szDll in asDelayLoad)
                    sw.WriteLine("    " + szDll);
                sw.WriteLine("\n  Section contains the following exports for x.dll\n");
                // {0,12} right-aligns the ordinal base in 12 characters, e.g. 99 becomes ten
                // spaces then "99".
                sw.WriteLine("    00000000 characteristics\n        0.00 version\n{0,12} ordinal base\n", nOrdinalBase);
                sw.WriteLine("    ordinal hint RVA      name\n");
                for (int nIndex = 0; nIndex < asExports.Length; nIndex++)
                    sw.WriteLine("{0,11} {1,4:X} {2:X8} {3}", nOrdinalBase + nIndex, nIndex, 0x1000 + nIndex, asExports[nIndex]);
                sw.WriteLine("\n  Summary\n\n        1000 .text");
            }
            // The out file is already closed by the using block; both steps then run on it in this
            // order.
            Call("CleanUpDumpbinFile", szOutPath);
            Call("EnumDumpBinFile", szOutPath, szSource, szFilter);
        }

        [Fact]
        public void Start_MakesTempFolder_QuitRemovesIt()
        {
            // The temp folder must exist right after construction and be gone once the quit
            // handler has run.
            string szTempFolder = Get<string>("szTempFolder");
            Assert.True(Directory.Exists(szTempFolder));

            Call("btnQuit_Click", null, EventArgs.Empty);
            Assert.False(Directory.Exists(szTempFolder));
        }

        [Fact]
        public void SearchInFolder_ListsExportsOfEveryDll()
        {
            // A unique folder name keeps repeated or parallel runs from colliding.
            string szFolder = Path.Combine(Path.GetTempPath(), "FindExportTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(szFolder);
            File.Copy(m_szManagedExe, Path.Combine(szFolder, "Managed.dll"));
            File.Copy(m_szSmallDll, Path.Combine(szFolder, "small.dll"));
            // small.txt has DLL content under another extension, and the expected rows show it is
            // not listed.
            File.Copy(m_szSmallDll, Path.Combine(szFolder, "small.txt"));
            Get<FolderBrowserDialog>("folderBD").SelectedPath = szFolder;
            AnswerDialog(null);
            Call("btnSearch_Click", null, EventArgs.Empty);
            // The folder can go before the assertions because the rows already hold their text,
            // and OrderBy is used because row order is not fixed.
            Directory.Delete(szFolder, true);

            // The managed executable, copied as Managed.dll, is still expected as "No entry" with
            // build "DOT NET".
            Assert.Equal(new[] { "No entry|Managed.dll|DOT NET", "SmallOne|small.dll|WIN32", "SmallTwo|small.dll|WIN32" }, Rows().OrderBy(s => s));
            Assert.Equal("3", Get<Label>("labCount").Text);
        }

        [Fact]
        public void SearchInFiles_ListsExportsOfTheChosenFile()
        {
            SearchFile(m_szSmallDll);

            Assert.Equal("Search in File ...", Get<Button>("btnSearch").Text);
            Assert.Equal(new[] { "SmallOne|small.dll|WIN32", "SmallTwo|small.dll|WIN32" }, Rows());
            // Column 1 holds the full path, while Rows keeps only its file name.
            Assert.Equal(m_szSmallDll, Get<ListView>("listView1").Items[0].SubItems[1].Text);
        }

        [Fact]
        public void DroppedFile_RowsAreAppended()
        {
            SearchFile(m_szSmallDll);
            // The dropped file's row must follow the earlier ones rather than replace them, and
            // the count label must cover both files.
            Drop(m_szManagedExe);

            Assert.Equal(new[] { "SmallOne|small.dll|WIN32", "SmallTwo|small.dll|WIN32", "No entry|FindExport.exe|DOT NET" }, Rows());
            Assert.Equal("3", Get<Label>("labCount").Text);
        }

        [Theory]
        [InlineData("KERNEL32.dll", "WIN32")]
        [InlineData("mfc42d.dll", "MFC-DEBUG")]
        [InlineData("MFC80U.DLL", "MFC-RELEASE")]
        [InlineData("msvcr71d.dll", "WIN32-DEBUG")]
        [InlineData("msvcrt.dll", "WIN32-RELEASE")]
        public void Build_ComesFromTheImportedDll_NotFromTheFileBefore(string szDependency, string szBuild)
        {
            // A managed module is parsed first, so native.dll's build must come from its own
            // second import, e.g. msvcrt.dll gives WIN32-RELEASE, and not carry over as DOT NET.
            EnumDump("managed.dll", new[] { "mscoree.dll" }, new string[0], new string[0], 1, "");
            EnumDump("native.dll", new[] { "KERNEL32.dll", szDependency }, new string[0], new[] { "Func" }, 1, "");

            Assert.Equal(new[] { "No entry|managed.dll|DOT NET", "Func|native.dll|" + szBuild }, Rows());
        }

        [Fact]
        public void Filter_KeepsExportsContainingIt_AnyCase_WithExactNamesPastOrdinal99()
        {
            string[] asExports = { "RegOpenKeyExW", "Func100", "CloseReg" };
            // Base 99 gives ordinals 99, 100 and 101, so later rows have three-digit ordinals.
            // "rEG" must match RegOpenKeyExW and CloseReg in any case and leave out Func100.
            EnumDump("a.dll", new[] { "KERNEL32.dll" }, new string[0], asExports, 99, "rEG");
            Assert.Equal(new[] { "RegOpenKeyExW", "CloseReg" }, Rows().Select(s => s.Split('|')[0]));

            // Clearing first keeps the second assertion to this run's rows; with an empty filter
            // every export is kept and its name is unchanged.
            Call("btnClean_Click", null, EventArgs.Empty);
            EnumDump("a.dll", new[] { "KERNEL32.dll" }, new string[0], asExports, 99, "");
            Assert.Equal(asExports, Rows().Select(s => s.Split('|')[0]));
        }

        [Fact]
        public void DependencyString_JoinsDependenciesAndDelayLoadNames()
        {
            EnumDump("a.dll", new[] { "KERNEL32.dll", "msvcrt.dll" }, new[] { "USER32.dll" }, new[] { "Func" }, 1, "");

            // Import names, then delay-load names, each followed by '+', are stored under the
            // source file name. DependencyFrm.FillList splits this same string.
            Assert.Equal("KERNEL32.dll+msvcrt.dll+USER32.dll+", Get<System.Collections.Hashtable>("htDllDepend")["a.dll"]);
        }

        [Fact]
        public void ReturnInFilter_SelectsNextMatchingRow_WrapsAndRestartsOnEdit()
        {
            SearchFile(m_szSmallDll);
            ListView list = Get<ListView>("listView1");
            // Return in the filter box moves to the next row containing the text and colours it
            // Beige. PressReturn reports every Beige row.
            Get<ComboBox>("comboBox1").Text = "Small";
            Func<string> PressReturn = () =>
            {
                Call("onComboPressKey", null, new KeyPressEventArgs('\r'));
                return string.Join(",", list.Items.Cast<ListViewItem>().Where(item => item.BackColor == System.Drawing.Color.Beige).Select(item => item.Text));
            };

            // The first Return marks SmallOne and the second adds SmallTwo. The third wraps past
            // the end, leaving only SmallOne marked.
            Assert.Equal("SmallOne", PressReturn());
            Assert.Equal("SmallOne,SmallTwo", PressReturn());
            Assert.Equal("SmallOne", PressReturn());

            Get<ComboBox>("comboBox1").Text = "SmallT";
            // After the text-update handler, the search starts over, so the first match for
            // "SmallT" is SmallTwo.
            Call("OnComboTextUpdate", null, EventArgs.Empty);
            Assert.Equal("SmallTwo", PressReturn());
        }

        [Fact]
        public void ColumnHeaderClick_SortsByThatColumn()
        {
            SearchFile(m_szSmallDll);
            Drop(m_szManagedExe);

            // Sorting by column 0 uses the export name, and "No entry" comes before "SmallOne".
            Call("OnColumnHeadreClick", null, new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "No entry", "SmallOne", "SmallTwo" }, Rows().Select(s => s.Split('|')[0]));
            // The expected order follows the full paths in column 1. small.dll's path through the
            // Data subfolder sorts before the exe's path in the base folder, because 'D' comes
            // before 'F'.
            Call("OnColumnHeadreClick", null, new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "small.dll", "small.dll", "FindExport.exe" }, Rows().Select(s => s.Split('|')[1]));
        }

        [Fact]
        public void DoubleClick_ShowsTheRowsDependencies()
        {
            SearchFile(m_szSmallDll);
            // Row 1 is SmallTwo, and its module's dependency string holds only KERNEL32.dll.
            Get<ListView>("listView1").Items[1].Selected = true;
            string[] asShown = null;
            string szFileShown = null;
            // The check runs in the timer tick while DependencyFrm is open, reading its only
            // ListBox and Label before OK closes it.
            AnswerDialog(null, dialog =>
            {
                asShown = dialog.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToArray();
                szFileShown = dialog.Controls.OfType<Label>().Single().Text;
            });

            Call("OnItemDoubleClick", null, EventArgs.Empty);
            Assert.Equal(new[] { "KERNEL32.dll" }, asShown);
            Assert.Equal(m_szSmallDll, szFileShown);
        }

        [Fact]
        public void CopyMenu_CopiesNamesPathsOrLinesOfSelectedRows()
        {
            SearchFile(m_szSmallDll);
            ListView list = Get<ListView>("listView1");
            // A right click with no rows selected must leave no context menu; once rows are
            // selected the menu is attached.
            Call("OnLVClicked", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.Null(list.ContextMenuStrip);

            list.Items[0].Selected = true;
            list.Items[1].Selected = true;
            Call("OnLVClicked", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.NotNull(list.ContextMenuStrip);

            string nl = Environment.NewLine;
            // The three items copy names, paths, or whole lines joined by "=====>>", one selected
            // row per line.
            Call("OnContextMenuItem1Clicked", null, EventArgs.Empty);
            Assert.Equal("SmallOne" + nl + "SmallTwo", Clipboard.GetText());
            Call("OnContextMenuItem2Clicked", null, EventArgs.Empty);
            Assert.Equal(m_szSmallDll + nl + m_szSmallDll, Clipboard.GetText());
            Call("OnContextMenuItem3Clicked", null, EventArgs.Empty);
            Assert.Equal("SmallOne=====>>" + m_szSmallDll + "=====>>WIN32" + nl + "SmallTwo=====>>" + m_szSmallDll + "=====>>WIN32", Clipboard.GetText());
        }

        [Fact]
        public void SaveToFile_WritesEveryRow()
        {
            SearchFile(m_szSmallDll);
            string szSaved = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            // The save dialog is answered with this unique path, which the test reads back and
            // deletes.
            AnswerDialog(szSaved);

            Call("OnSaveListContextMenu", null, EventArgs.Empty);
            Assert.Equal(new[] { "SmallOne=====>>" + m_szSmallDll + "=====>>WIN32", "SmallTwo=====>>" + m_szSmallDll + "=====>>WIN32" }, File.ReadAllLines(szSaved));
            File.Delete(szSaved);
        }

        [Fact]
        public void Clear_EmptiesTheList()
        {
            SearchFile(m_szSmallDll);

            // Clearing must empty the list and reset the count label to "0".
            Call("btnClean_Click", null, EventArgs.Empty);
            Assert.Empty(Rows());
            Assert.Equal("0", Get<Label>("labCount").Text);
        }
    }
}
