/*
 * Lists the functions exported by DLL files, and the build each file appears to target, by running
 * dumpbin on each file and parsing its text output. A folder pick, a multi-file pick or a drop
 * fills m_files and starts WorkerThread1. Its DoWork only posts each path back, and
 * WorkerThread_ProgressChange does the real work on the UI thread: copy the DLL into the
 * per-process temp folder, run dumpbin, wait, rewrite the output with CleanUpDumpbinFile, then
 * parse it with EnumDumpBinFile into listView1 rows. CleanUpDumpbinFile must run before parsing,
 * because EnumSection only understands the bracketed markers and the build entry it writes.
 * Dependencies go into htDllDepend for the double-click dialog, and the remaining handlers search,
 * copy or save rows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace FindExport
{
    public partial class Form1 : Form
    {
        #region PrivateMembers

        /// <summary>
        /// Dumpbin header texts. Every match below uses Contains, so a line only has to include one
        /// of them, not equal it.
        /// </summary>
        private const string DUMP_DEPENDENCY_SECTION = "Image has the following dependencies";
        private const string DUMP_DELAYLOAD_SECTION = "Image has the following delay load dependencies";
        private const string DUMP_EXPORT_SECTION = "Section contains the following exports for";
        private const string FILE_BROWSER_FILTER = "Images (*.dll)|*.dll|All files (*.*)|*.*";
        private const string USER_CANCEL_MSG = "Operation has been Canceled";
        private const string FOLDER_SEARCH_BTN_LIB = "Search in Folder ...";
        private const string FILE_SEARCH_BTN_LIB = "Search in File ...";
        private const string DUMP_RVA_SECTION = "ordinal hint RVA";
        /// <summary>
        /// Markers written into the cleaned dump in place of dumpbin's headers. EnumSection looks
        /// for them, and any line starting with '[' ends the section it is reading.
        /// </summary>
        private const string DEPENDENCY_SECTION = "[Dependency]";
        private const string EXPORT_SECTION = "[Export Table]";
        private const string DUMP_FILE_TAG = "Dump of file";
        private const string DUMP_TYPE_TAG = "File Type";
        private const string DUMP_SUMMARY_TAG = "Summary";

        /// <summary>
        /// Runtime DLL names whose presence after the dependency header sets the Build column. They
        /// are lowercase because CleanUpDumpbinFile lowercases each line before comparing.
        /// </summary>
        private const string DOTNET_FRAMEWORK_FILE = "mscoree.dll";
        private const string MFC_DBG_FILE1 = "mfc42d.dll";
        private const string MFC_DBG_FILE2 = "mfc71d.dll";
        private const string MFC_DBG_FILE3 = "mfc80ud.dll";
        private const string MFC_REL_FILE1 = "mfc42.dll";
        private const string MFC_REL_FILE2 = "mfc71.dll";
        private const string MFC_REL_FILE3 = "mfc80u.dll";
        private const string WIN32_DBG_FILE1 = "msvcrtd.dll";
        private const string WIN32_DBG_FILE2 = "msvcr71d.dll";
        private const string WIN32_DBG_FILE3 = "msvcr80d.dll";
        private const string WIN32_REL_FILE1 = "msvcrt.dll";
        private const string WIN32_REL_FILE2 = "msvcr71.dll";
        private const string WIN32_REL_FILE3 = "msvcr80.dll";

        /// <summary>
        /// Labels shown in the Build column. DEFAULT_BUILD and DOTNET are the other values
        /// m_szBuild can take.
        /// </summary>
        private const string MFC_DBG_BUILD = "MFC-DEBUG";
        private const string MFC_REL_BUILD = "MFC-RELEASE";
        private const string WIN32_DBG_BUILD = "WIN32-DEBUG";
        private const string WIN32_REL_BUILD = "WIN32-RELEASE";

        /// <summary>
        /// Started by bare name, so dumpbin.exe has to be found through the normal executable
        /// search path.
        /// </summary>
        private const string DUMPBIN_FILE = "dumpbin.exe";
        private const string FILE_BROWSER_TITLE = "Module Browser";

        private const string DOTNET = "DOT NET";
        private const string NOENTRY = "No entry";
        /// <summary>
        /// Name of the scratch file that CleanUpDumpbinFile writes next to the dump before swapping
        /// it in.
        /// </summary>
        private const string INFILE = "In.txt";
        private const string BUILD_SECTION = "[BUILD]";
        /// <summary>
        /// Separator between columns in copied and saved lines, e.g.
        /// Foo=====&gt;&gt;libs\a.dll=====&gt;&gt;WIN32-RELEASE.
        /// </summary>
        private const string LOG_TAG = "=====>>";

        private const string NULL_STRING = "";
        private const string DEFAULT_BUILD = "WIN32";

        /// <summary>
        /// Background color of the last row found by the Enter search. SetDefaultListItemBkColor
        /// paints every row with it to undo highlights.
        /// </summary>
        Color m_cDefaultBkColor; 
        /// <summary>
        /// Maps each source DLL path to its '+'-joined dependency names. The Clear button does not
        /// empty it, so entries from earlier searches remain, and rescanning a path overwrites its
        /// entry.
        /// </summary>
        Hashtable htDllDepend = new Hashtable();
        string szTempFolder;
        /// <summary>
        /// File names inside szTempFolder. OnLoad joins them into m_szTempDllPath and
        /// m_szTempOutPath, which are reused for every scanned file.
        /// </summary>
        string szTempDll = "Temp000.dll";
        string szTempOutFile = "Out.txt";
        string m_szTempOutPath = NULL_STRING;
        string m_szTempDllPath = NULL_STRING;
        string m_szToolTipLabel = "Exported by : ";
        /// <summary>
        /// Holds the build of the file being processed. CleanUpDumpbinFile sets it and EnumSection
        /// reads it back from the [BUILD] section. Each file starts from DEFAULT_BUILD.
        /// </summary>
        string m_szBuild = DEFAULT_BUILD;
        /// <summary>
        /// Last dumpbin process started by Run_Dumpbin. WorkerThread_ProgressChange waits on it
        /// before reading the output.
        /// </summary>
        Process pDumpbin;
        /// <summary>
        /// Paths to scan, set by SelectFolder, SelectFiles or OnDragDrop just before the worker
        /// starts. DoWork walks through it.
        /// </summary>
        string[] m_files;
        /// <summary>
        /// Index where the next Enter search in comboBox1 starts. A value of 0 means a new pass
        /// from the top.
        /// </summary>
        int  m_nItemSearchIndex = 0;
        /// <summary>
        /// Collects dependency names during the [Dependency] pass of EnumSection before they are
        /// stored in htDllDepend.
        /// </summary>
        string m_szDependents = NULL_STRING;
        #endregion

        public Form1()
        {
            InitializeComponent();

            // Retrieve & generate tempory folder + files
            string szSystemFolder = Environment.SystemDirectory;
            // The temp folder sits at the root of the system drive. It is named after the process
            // name and id, e.g. "C:\FindExport1234\", so two running instances don't share temp
            // files.
            // Mono gives an empty system folder: the separator added makes its root "/".
            string szSystemRootFolder = Path.GetPathRoot(szSystemFolder + Path.DirectorySeparatorChar); // driver name

            // Both parts of the folder name come from the running process. The trailing backslash
            // lets OnLoad append file names directly.
            Process CurProc = Process.GetCurrentProcess();
            string szName = CurProc.ProcessName;
            string szID = CurProc.Id.ToString();
            string szPath = szName + szID + "\\";
            szTempFolder = szSystemRootFolder + szPath;
        }

        // enum functions from dumpbin ghenerated dump file
        private void EnumSection(string a_szSection, string a_szOutPathFile, string szSourceDllFilePath, string szFilter) 
        {
            // Reads the cleaned dump once per call and handles only the section named by
            // a_szSection. After a line containing that marker, it takes each following line until
            // an empty line, the end of file or a line starting with '['. Export lines become
            // rows, dependency lines are collected, and the build marker copies one line into
            // m_szBuild. Any exception shows its message and ends the pass, and rows already added
            // stay.
            try
            {
                using (StreamReader sr = new StreamReader(a_szOutPathFile))
                {
                    string szLine; // current line in parsed file
                    bool bDataSet = false; // true when dll exported function is to be retrieved
                    // Reset on every pass, so only the dependency pass has filled it when it is
                    // stored into htDllDepend.
                    m_szDependents = NULL_STRING; // allcopy.dll -> comctrl32.dll + user32.dll + msvcp60.dll + KERNEL32.dll +

                    while ((szLine = sr.ReadLine()) != null)
                    {
                        // The outer loop keeps reading after a section ends, so a second
                        // occurrence of the marker would be parsed again.
                        if(szLine.Contains(a_szSection)) // two sections to be parsed [Export Table] and [Dependency]
                        {
                            while(true)
                            {
                                szLine = sr.ReadLine();
                                // Null is tested before indexing, so reaching the end of file ends
                                // the section without an exception.
                                if(szLine == NULL_STRING || szLine == null || szLine[0]== '[' ) // if new section ([XX], EOF) then allready dumped => stop enum this section
                                    break;   

                                // Worked offset for the name cut below: if the first space is at
                                // index 1, the name is taken from index 16 to the end. A line with
                                // no space gives IndexOf -1 and starts at index 14. A line too
                                // short for the offset makes Substring throw, and the catch ends
                                // this pass.
                                if(a_szSection == EXPORT_SECTION)
                                {
                                    // After the ordinal come the hint (5 characters with its
                                    // space), the RVA (9) and one space. What remains is the
                                    // function name.
                                    szLine = szLine.Substring(szLine.IndexOf(' ') + 15); // eliminate the address part = only keep the function
                                        
                                    // Perform filtering if required
                                    bDataSet = false;
                                    // The filter is a case-insensitive substring test, so "proc"
                                    // keeps GetProcAddress, and an empty filter keeps every
                                    // export. The filter is comboBox1.Text as read when this file
                                    // was processed.
                                    if (szFilter.Length > 0)
                                    {
                                        string szUpperFilter = szFilter.ToUpper(); 
                                        string szUpperLine =   szLine .ToUpper();

                                        bDataSet = szUpperLine.Contains(szUpperFilter); 
                                    }
                                    else
                                        bDataSet = true;

                                    if(bDataSet)
                                        AddToList(szLine, szSourceDllFilePath, m_szBuild);
                                }

                                if(a_szSection == DEPENDENCY_SECTION)
                                {
                                    // DOT NET Exported a fucntion index id (ex .W12 s Id = 12) = in dependeny file
                                    if(m_szBuild == DOTNET )
                                    {
                                        // For a DOT NET build one "No entry" row is added per
                                        // dependency line, so a module listing only mscoree.dll
                                        // gets one such row.
                                        AddToList(NOENTRY, szSourceDllFilePath, m_szBuild);
                                    }
                                    
                                    m_szDependents += szLine + '+'; // ex : allcopy.dll -> comctrl32.dll + user32.dll + msvcp60.dll + KERNEL32.dll +
                                }
                                
                                // Only one line is read here: the build value that
                                // CleanUpDumpbinFile wrote after the marker.
                                if(a_szSection == BUILD_SECTION)
                                {
                                    m_szBuild = szLine;
                                    break;
                                }
                            }
                        }
                    }
                    // Stored after the whole file is read, even when no dependency marker was
                    // found. In that case the path maps to the value m_szDependents was reset to.
                    if(a_szSection == DEPENDENCY_SECTION)
                        htDllDepend[szSourceDllFilePath] = m_szDependents;
                    
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // Eliminate useless intro data of dumpbin generated file
        private void CleanUpDumpbinFile(string szOutPathFile)
        {
            // Rewrites the raw dumpbin output so EnumSection can parse it. Headers become
            // bracketed markers, lines are trimmed, file and type lines are dropped, and reading
            // stops at the Summary line. The result goes to In.txt in the same folder and then
            // replaces the original. Along the way it guesses m_szBuild from the runtime DLLs
            // named after the dependency header and appends it as a [BUILD] section.
            string szTempFileName = Path.GetDirectoryName(szOutPathFile) + "\\" + INFILE; // temporary name for file in

            bool bIncludeLine = true; // if line to determine if the passed line is to be included or not (lines that are out of interest)
            bool bHasDependecy=false;
            bool bHasBuildMFCSet=false;
            bool bHasBuildWIN32Set=false;
            // Reset for each file, so a build detected for the previous DLL does not carry over.
            m_szBuild = DEFAULT_BUILD;

            try
            {
                using (StreamWriter sw = new StreamWriter(szTempFileName))
                {
                    using (StreamReader sr = new StreamReader(szOutPathFile))
                    {
                        string szLine; // current line read
                        string szTempLine;

                        while ((szLine = sr.ReadLine()) != null) // line by line
                        {
                            // The export section's intro lines, up to the column header, are dropped
                            if(szLine.Contains(DUMP_EXPORT_SECTION))
                                bIncludeLine = false;
                            // The column header line ends the dropped intro and is itself replaced
                            // by the export marker, so export rows follow the marker directly.
                            if(szLine.Contains(DUMP_RVA_SECTION))
                            {
                                szLine = EXPORT_SECTION;
                                bIncludeLine = true;
                            }

                            // The flag set here starts build detection. bIncludeLine is still true
                            // at this point, so the dependency names after this header are
                            // written.
                            if(szLine.Contains(DUMP_DEPENDENCY_SECTION))
                            {
                                szLine = DEPENDENCY_SECTION;
                                bHasDependecy = true;
                            }

                            // Only the delay-load header line is dropped, so the delay-load
                            // names join the dependency list.
                            if(szLine.Contains(DUMP_DELAYLOAD_SECTION))
                                continue;


                            // Blank lines are dropped here. A whitespace-only line passes this
                            // test and is written empty after Trim, and EnumSection stops a
                            // section at such a line.
                            if (szLine != NULL_STRING && !szLine.Contains(DUMP_FILE_TAG) && !szLine.Contains(DUMP_TYPE_TAG)) // lines of interest
                            {
                                // The Summary block ends the useful output, so reading stops there
                                // and the build entry is written next.
                                if(szLine.Trim() == DUMP_SUMMARY_TAG)
                                    break;

                                if (bIncludeLine)
                                {
                                    szLine = szLine.Trim(); // Remove beginning space chars
                                    sw.WriteLine(szLine); // Write to temp file 

                                    // Look for build details (it's not reliable if specific section exist)
                                    if(bHasDependecy && !bHasBuildMFCSet)
                                    {
                                        // MFC set 
                                        // Dependency names can appear in any case, so they are
                                        // lowercased before comparing.
                                        szTempLine = szLine.ToLower();
                                        // Detection runs on every written line once the dependency
                                        // header has passed, including later export lines. An MFC
                                        // match is final, because bHasBuildMFCSet then skips this
                                        // whole block, and a WIN32 debug match blocks later WIN32
                                        // matches. Example: dependencies msvcrt.dll then mfc42.dll
                                        // end as MFC-RELEASE.
                                        if(szTempLine.Contains(MFC_DBG_FILE1)||szTempLine.Contains(MFC_DBG_FILE2)||szTempLine.Contains(MFC_DBG_FILE3))
                                        {
                                            m_szBuild = MFC_DBG_BUILD;
                                            bHasBuildMFCSet = true;
                                        }
                                        else if(szTempLine.Contains(MFC_REL_FILE1)||szTempLine.Contains(MFC_REL_FILE2)||szTempLine.Contains(MFC_REL_FILE3))
                                        {
                                            m_szBuild = MFC_REL_BUILD;
                                            bHasBuildMFCSet = true;
                                        } 
                                        else if((szTempLine.Contains(WIN32_DBG_FILE1)||szTempLine.Contains(WIN32_DBG_FILE2)||szTempLine.Contains(WIN32_DBG_FILE3))&& !bHasBuildWIN32Set)
                                        {
                                            m_szBuild = WIN32_DBG_BUILD;
                                            bHasBuildWIN32Set = true;
                                        }
                                        else if((szTempLine.Contains(WIN32_REL_FILE1)||szTempLine.Contains(WIN32_REL_FILE2)||szTempLine.Contains(WIN32_REL_FILE3))&& !bHasBuildWIN32Set)
                                        {
                                            // This branch sets no flag, so a later msvcrtd.dll
                                            // line can still change the build to WIN32-DEBUG.
                                            m_szBuild = WIN32_REL_BUILD;
                                        }
                                        else if(szTempLine.Contains(DOTNET_FRAMEWORK_FILE))
                                        {
                                            // DOT NET can still be replaced by a later WIN32 line.
                                            // While it stands, EnumSection adds "No entry" rows
                                            // for it.
                                            m_szBuild = DOTNET;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Write build entry
                    sw.WriteLine(BUILD_SECTION);
                    // Always written, even when nothing matched. In that case it is
                    // DEFAULT_BUILD.
                    sw.WriteLine(m_szBuild);
                }                    
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // The swap runs even after a caught exception. The raw output is deleted and In.txt is
            // moved into its place, so EnumDumpBinFile reads the cleaned version under the
            // original name.
            File.Delete(szOutPathFile);
            File.Move(szTempFileName, szOutPathFile); 
        }

        private void EnumDumpBinFile(string szOutPathFile, string szSourceDllFilePath, string szFilter)
        {
            // Three passes over the same cleaned file. The build pass goes first so m_szBuild
            // holds the file's build before the dependency pass checks it for DOT NET and before
            // export rows take it for the Build column.
            EnumSection(BUILD_SECTION, szOutPathFile, szSourceDllFilePath, szFilter);
            EnumSection(DEPENDENCY_SECTION, szOutPathFile, szSourceDllFilePath, szFilter);
            EnumSection(EXPORT_SECTION, szOutPathFile, szSourceDllFilePath, szFilter);
        }

        // Dump bin execution
        // dumpbin /EXPORTS /DEPENDENTS "dump.dll" /out:"out.txt"
        private void Run_Dumpbin(string szDllPath, string szOutFilePath)
        {
            // Paths are quoted so that spaces survive. /out sends dumpbin's report to the output
            // file instead of the console.
            string szTemp = string.Format("/EXPORTS /DEPENDENTS \"{0}\" /out:\"{1}\"", szDllPath, szOutFilePath);
            ProcessStartInfo startInfo = new ProcessStartInfo(DUMPBIN_FILE);
            startInfo.Arguments = szTemp;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // Returns right after starting. The caller must wait on pDumpbin before reading the
            // output file.
            pDumpbin = Process.Start(startInfo); // run 
        }

        // Show Dependency
        private void ShowDependency(string szFileName)
        {
            // The dialog gets the whole dependency table plus the selected path as both its file
            // name and current module, and it runs modally.
            DependencyFrm frmDepend = new DependencyFrm();

            frmDepend.m_szFileName = szFileName;
            frmDepend.m_szCurrentModule = szFileName;
            frmDepend.FillList(htDllDepend);
            frmDepend.ShowDialog();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (radioBtn1.Checked)
                SelectFolder();
            else if (radioBtn2.Checked)
                SelectFiles();
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void IncrementProg()
        {
            // The bar is not tied to the file count. With Step 20 and the default Maximum of 100
            // it fills after five files and is reset to 0, so it cycles while work continues.
            progressBar1.PerformStep();
            if (progressBar1.Value == progressBar1.Maximum)
                progressBar1.Value = 0;
        }

        private void onComboPressKey(object sender, KeyPressEventArgs e)
        {
            // Enter steps through rows whose function text begins with comboBox1's text, ignoring
            // case, starting at m_nItemSearchIndex. Example with rows GetA, Foo, GetB and the text
            // "Get": the first Enter highlights row 0 and sets the index to 1. The next highlights
            // row 2 and sets 3. The third wraps to 0, clears the highlights and finds row 0 again.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                if (m_nItemSearchIndex >= listView1.Items.Count)
                    m_nItemSearchIndex = 0;

                if(m_nItemSearchIndex == 0)
                    SetDefaultListItemBkColor();

                ListViewItem ListViewitem = listView1.FindItemWithText(comboBox1.Text, false, m_nItemSearchIndex);

                if (ListViewitem == null)
                {
                    // When there is no further match the index is reset, so the following Enter
                    // starts over from the top.
                    m_nItemSearchIndex = 0;
                    return;
                }

                m_nItemSearchIndex = ListViewitem.Index + 1;

                ListViewitem.EnsureVisible();
                ListViewitem.Focused = true;
                ListViewitem.Selected = true;
                // The row's color is saved before painting it, so SetDefaultListItemBkColor can
                // restore it on the next pass.
                m_cDefaultBkColor        = ListViewitem.BackColor;
                ListViewitem.BackColor   = Color.Beige; 
            }
        }
        #region ButtonFunction
        private void SelectFolder()
        {
            DialogResult result = folderBD.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Only .dll files directly in the chosen folder are scanned. Subfolders are not
                // searched.
                m_files = Directory.GetFiles(folderBD.SelectedPath, "*.dll");
                // Rows from previous searches are cleared. A drop does not do this, so dropped
                // files are appended.
                listView1.Items.Clear();
                WorkerThread1.RunWorkerAsync();
                progressBar1.Visible = true;

                // Pumping messages here lets the worker's progress and completion callbacks run on
                // the UI thread. This method returns only after the whole scan has finished.
                while (WorkerThread1.IsBusy)
                    Application.DoEvents();
            }
        }

        private void SelectFiles()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Every picked file is scanned, whatever its extension, since the dialog also
                // offers All files.
                m_files = openFileDialog1.FileNames;
                listView1.Items.Clear();
                WorkerThread1.RunWorkerAsync();
                progressBar1.Visible = true;

                while (WorkerThread1.IsBusy)
                    Application.DoEvents();
            }
        }
        #endregion

        private void CleanUp()
        {
            // Runs after the form has closed. It empties and disposes the list, then removes the
            // temp folder and anything left in it.
            listView1.Clear();
            listView1.Dispose();
            DeleteTempFolder();
        }

        private void DeleteTempFolder()
        {
            try
            {
                if (Directory.Exists(szTempFolder))
                {
                    // The delete is recursive, so leftover Temp000.dll or Out.txt files go with
                    // the folder. A failure only shows a message.
                    Directory.Delete(szTempFolder, true);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            finally
            {
            }
        }

        private void CreateNewTempFolder()
        {
            try
            {
                // A folder with the same name left behind earlier is wiped first, so no leftover
                // temp DLL is there to make File.Copy throw on the first scan.
                if (Directory.Exists(szTempFolder))
                {
                    Directory.Delete(szTempFolder, true);
                }
                Directory.CreateDirectory(szTempFolder);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            finally
            {
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The temp paths are built here and reused for every file. szTempFolder already ends
            // with a backslash.
            m_szTempOutPath = szTempFolder + szTempOutFile;
            m_szTempDllPath = szTempFolder + szTempDll;

            // Save temp files into temp folder
            CreateNewTempFolder();

            // The designer's dialog is replaced by a new instance set up for picking several DLLs,
            // with the Module Browser title.
            openFileDialog1 = new OpenFileDialog();
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Filter = FILE_BROWSER_FILTER;
            openFileDialog1.Multiselect = true;
            openFileDialog1.Title = FILE_BROWSER_TITLE;
        }

        private void OnRadioChanged(object sender, EventArgs e)
        {
            // Only radioBtn1 is wired to this handler. That is enough, because its state changes
            // whenever the choice moves between the two buttons.
            if (radioBtn1.Checked)
                btnSearch.Text = FOLDER_SEARCH_BTN_LIB;
            else if (radioBtn2.Checked)
                btnSearch.Text = FILE_SEARCH_BTN_LIB;
        }


        private void WorkerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // No dumpbin work happens on the background thread. Each path is only passed through
            // ReportProgress, and WorkerThread_ProgressChange handles it on the UI thread. The
            // percentage is always 0, and IncrementProg drives the bar instead.
            foreach (string szFile in m_files)
            {
                WorkerThread1.ReportProgress(0, szFile);
            }
            WorkerThread1.CancelAsync();
        }

        private void WorkerThread_ProgressChange(object sender, ProgressChangedEventArgs e)
        {
            // Each call handles one posted path from start to end: copy, run dumpbin and wait,
            // clean the output, parse it, then delete both temp files.
            IncrementProg();

            string szSourceDllFilePath = e.UserState.ToString();
            label_FileName.Text = Path.GetFileName(szSourceDllFilePath);
            Cursor = Cursors.WaitCursor;
            // Update repaints at once, so the file name and the wait cursor show while the UI
            // thread is busy with this file.
            Update();

            // File.Copy without overwrite throws if the temp DLL still exists. The deletes at the
            // end of this handler must therefore succeed before the next file.
            File.Copy(szSourceDllFilePath, m_szTempDllPath); // copy source dll to tempory folder 
            
            Run_Dumpbin(m_szTempDllPath, m_szTempOutPath); // run dumpbin
            // Blocks the UI thread until dumpbin exits. The output file is read only after that.
            pDumpbin.WaitForExit();

            CleanUpDumpbinFile(m_szTempOutPath);

            // Rows are tagged with the original source path, not the temp copy, so the Path column
            // and the htDllDepend keys match.
            EnumDumpBinFile(m_szTempOutPath, szSourceDllFilePath, comboBox1.Text);

            try
            {
                    File.Delete(m_szTempDllPath);
                    File.Delete(m_szTempOutPath);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            finally
            {
            }

            // This is the total row count, so rows kept from before a drop are included.
            labCount.Text = listView1.Items.Count.ToString();
        }

        private void WorkerThread_Finished(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only the success branch hides the bar, clears the file label and restores the
            // cursor. After an error they stay as the last progress call left them.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                MessageBox.Show(USER_CANCEL_MSG);
            }
            else
            {
                label_FileName.Text = NULL_STRING;
                progressBar1.Visible = false;
                Cursor = Cursors.Default;
            }
        }

        private void OnFrmClosed(object sender, FormClosedEventArgs e)
        {
            CleanUp();
        }

        private void OndragItem(object sender, DragEventArgs e)
        {
            // Only file drops get an effect. Anything else keeps the default None, so the drop is
            // refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                e.Effect = DragDropEffects.All;
        }

        private void OnDragLeave(object sender, EventArgs e)
        {
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            // The list is not cleared and the method does not wait, so dropped files add rows
            // after the current ones. RunWorkerAsync throws if a previous scan is still running.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            m_files = files;
            WorkerThread1.RunWorkerAsync();
            progressBar1.Visible = true;
        }

        // allow sorting on listview col header
        private void OnColumnHeadreClick(object sender, ColumnClickEventArgs e)
        {
            // Assigning a new comparer makes the list view re-sort by the clicked column index.
            // ListViewItemComparer decides the order.
            listView1.ListViewItemSorter = new ListViewItemComparer(e.Column);
        }

        // reset list
        private void btnClean_Click(object sender, EventArgs e)
        {
            // Only the rows and the count are reset. htDllDepend keeps its entries.
            listView1.Items.Clear();
            labCount.Text = listView1.Items.Count.ToString();
        }

        // No use
        private void btnRefresh_Click(object sender, EventArgs e)
        {
        }

        // Double clicking show dependencies of the selected file
        private void OnItemDoubleClick(object sender, EventArgs e)
        {
            // Column 1 holds the source path, which is the key EnumSection used for htDllDepend.
            // At least one row must be selected when this runs.
            string szFileName = listView1.SelectedItems[0].SubItems[1].Text;
            ShowDependency(szFileName);
        }

        // Right clicking 
        private void OnContextMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void OnContextMenuChanged(object sender, EventArgs e)
        {
        }

        // copy selected function(s)
        private void OnContextMenuItem1Clicked(object sender, EventArgs e)
        {
            // Selected function names are joined with line breaks, with none after the last.
            // OnLVClicked removes the context menu when nothing is selected, so this does not pass
            // an empty string to Clipboard.SetText, which rejects one.
            int nCount = listView1.SelectedItems.Count;
            string szAllLines = NULL_STRING;

            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                if (nIndex == 0)
                    szAllLines = listView1.SelectedItems[nIndex].SubItems[0].Text;
                else
                    szAllLines += System.Environment.NewLine + listView1.SelectedItems[nIndex].SubItems[0].Text;
            }

            Clipboard.SetText(szAllLines);
        }

        // copy selected file path
        private void OnContextMenuItem2Clicked(object sender, EventArgs e)
        {
            // Works like the function-name copy but uses the Path column, so a file appears once
            // for each of its selected rows.
            int nCount = listView1.SelectedItems.Count;
            string szAllLines = NULL_STRING;

            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                if (nIndex == 0)
                    szAllLines = listView1.SelectedItems[nIndex].SubItems[1].Text;
                else
                    szAllLines += System.Environment.NewLine + listView1.SelectedItems[nIndex].SubItems[1].Text;
            }

            Clipboard.SetText(szAllLines);
        }

        // copy all selected rows
        private void OnContextMenuItem3Clicked(object sender, EventArgs e)
        {
            // Each selected row becomes function, path and build joined by LOG_TAG, one row per
            // line. OnSaveListContextMenu writes the same format.
            int nCount = listView1.SelectedItems.Count;
            string szAllLines = NULL_STRING;

            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                if (nIndex == 0)
                    szAllLines = listView1.SelectedItems[nIndex].SubItems[0].Text + LOG_TAG +
                                    listView1.SelectedItems[nIndex].SubItems[1].Text + LOG_TAG +
                                    listView1.SelectedItems[nIndex].SubItems[2].Text;
                else
                    szAllLines += System.Environment.NewLine + listView1.SelectedItems[nIndex].SubItems[0].Text + LOG_TAG +
                                                               listView1.SelectedItems[nIndex].SubItems[1].Text + LOG_TAG +
                                                               listView1.SelectedItems[nIndex].SubItems[2].Text;
            }

            Clipboard.SetText(szAllLines);
        }

        private void OnLVClicked(object sender, MouseEventArgs e)
        {
            // Wired to both MouseDown and MouseClick, so the context menu is attached only while a
            // row is selected.
            if (listView1.SelectedItems.Count > 0)
                listView1.ContextMenuStrip = contextMenuStrip1;
            else
                listView1.ContextMenuStrip = null;
        }

        private void AddToList(string szItem, string szSubItem1, string szSubItem2)
        {
            // Builds a three-column row: the trimmed function name, the source path and the build.
            // The tooltip shows only the file-name part of the path.
            ListViewItem lvItem = new ListViewItem();
            lvItem.Text = szItem.Trim(); // Remove potential spaces

            ListViewItem.ListViewSubItem lvSubItem = new ListViewItem.ListViewSubItem();
            lvSubItem.Text = szSubItem1;

            ListViewItem.ListViewSubItem lvSubItemB = new ListViewItem.ListViewSubItem();

            lvItem.ToolTipText = m_szToolTipLabel + Path.GetFileName(szSubItem1);

            lvItem.SubItems.Add(lvSubItem);
            lvItem.SubItems.Add(lvSubItemB);
            // The build is set through SubItems[2] because the item's own text is SubItems[0] and
            // the path was added at index 1.
            lvItem.SubItems[2].Text = szSubItem2; // Add Build
            listView1.Items.Add(lvItem);
        }

        private void OnComboTextUpdate(object sender, EventArgs e)
        {
            // Editing the search text restarts the Enter search at the first row.
            m_nItemSearchIndex = 0;
        }

        // Reset the color of found lines
        private void SetDefaultListItemBkColor()
        {
            // Every row gets the saved color, not just the highlighted ones.
            for (int nIndex = 0; nIndex < listView1.Items.Count; nIndex++)
            {
                listView1.Items[nIndex].BackColor = m_cDefaultBkColor;
            }
        }

        // Save listview content to file
        private void OnSaveListContextMenu(object sender, EventArgs e)
        {
            // Saves every row, not only the selected ones, one per line in the LOG_TAG format. An
            // existing file at the chosen path is overwritten.
            int nCount = listView1.Items.Count;
            string szLine = NULL_STRING;
            string szFilePath;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK) // get path
            {
                szFilePath = saveFileDialog1.FileName;
            }
            else
                return;

            if (szFilePath.Length == 0)
            {
                
            }
            else
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(szFilePath)) // Save To file
                    {
                        for (int nIndex = 0; nIndex < nCount; nIndex++) // for each row
                        {
                            szLine =  listView1.Items[nIndex].Text + LOG_TAG + 
                                     listView1.Items[nIndex].SubItems[1].Text + LOG_TAG + 
                                     listView1.Items[nIndex].SubItems[2].Text;

                            sw.WriteLine(szLine);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        } // function end
    }
}
