/*
 * Shows a fixed dialog listing the DLLs that one module depends on. The caller sets m_szFileName
 * and m_szCurrentModule, then calls FillList. FillList looks up that module's '+'-joined name
 * string and adds each name as a row.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace FindExport
{
    public partial class DependencyFrm : Form
    {
        public string m_szFileName;
        public string m_szCurrentModule;

        public DependencyFrm()
        {
            InitializeComponent();
        }

        // List the dependencies of the current module, e.g. "KERNEL32.dll+USER32.dll+"
        public void FillList(Hashtable htDllDepend)
        {
            label_FileName.Text = m_szFileName;

            string szDependents = (string)htDllDepend[m_szCurrentModule];
            // RemoveEmptyEntries drops the empty piece after the trailing '+', so "A+B+" gives
            // exactly two rows.
            foreach (string szDll in szDependents.Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries))
            {
                listBox1.Items.Add(szDll);
            }
        }
    }
}
