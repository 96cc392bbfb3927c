// Stand-in for the Visual C++ tool dumpbin.exe, which FindExport runs as
// "dumpbin.exe /EXPORTS /DEPENDENTS <file> /out:<out file>". It reads the real PE
// file and writes its dependencies, delay load dependencies and named exports in
// dumpbin's text layout. Nothing else of dumpbin is there.
using System;
using System.IO;
using System.Reflection.PortableExecutable;
using System.Text;

namespace Dumpbin
{
    /// <summary>
    /// Reads a PE file and writes its dependencies, delay load dependencies and named exports in
    /// dumpbin's text layout to the /out: file. Main writes the header, then WriteNames walks each
    /// import table and WriteExports the export directory, all reading by RVA through ReadInt and
    /// ReadName.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string szFile = null;
            string szOutFile = null;
            // The options come first, the file last; a path here may start with '/' too
            foreach (string szArg in args)
            {
                // Any other argument, /EXPORTS and /DEPENDENTS included, is taken as the file, the
                // last one winning; the real dumpbin reads them as options.
                if (szArg.StartsWith("/out:", StringComparison.OrdinalIgnoreCase))
                    szOutFile = szArg.Substring(5);
                else
                    szFile = szArg;
            }

            using (PEReader pe = new PEReader(File.OpenRead(szFile)))
            using (StreamWriter sw = new StreamWriter(szOutFile))
            {
                PEHeader header = pe.PEHeaders.PEHeader;
                sw.WriteLine();
                sw.WriteLine("Dump of file " + szFile);
                sw.WriteLine();
                sw.WriteLine("File Type: " + (pe.PEHeaders.IsDll ? "DLL" : "EXECUTABLE IMAGE"));
                sw.WriteLine();

                // Import descriptors are 20 bytes, the name's RVA at 12; delay load ones 32, at 4
                WriteNames(sw, pe, header.ImportTableDirectory, 20, 12, "Image has the following dependencies:");
                WriteNames(sw, pe, header.DelayImportTableDirectory, 32, 4, "Image has the following delay load dependencies:");
                if (header.ExportTableDirectory.Size > 0)
                    WriteExports(sw, pe, header.ExportTableDirectory.RelativeVirtualAddress);

                sw.WriteLine("  Summary");
            }
            return 0;
        }

        // One DLL name a row for each descriptor of an import table
        static void WriteNames(StreamWriter sw, PEReader pe, DirectoryEntry dir, int nEntrySize, int nNameOffset, string szTitle)
        {
            if (dir.Size == 0)
                return;
            sw.WriteLine("  " + szTitle);
            sw.WriteLine();
            for (int nRva = dir.RelativeVirtualAddress; ; nRva += nEntrySize)
            {
                int nNameRva = ReadInt(pe, nRva + nNameOffset);
                if (nNameRva == 0)
                    break;
                sw.WriteLine("    " + ReadName(pe, nNameRva));
            }
            sw.WriteLine();
        }

        static void WriteExports(StreamWriter sw, PEReader pe, int nDirRva)
        {
            int nBase = ReadInt(pe, nDirRva + 16);
            int nFunctions = ReadInt(pe, nDirRva + 20);
            int nNames = ReadInt(pe, nDirRva + 24);
            int nFunctionsRva = ReadInt(pe, nDirRva + 28);
            int nNamesRva = ReadInt(pe, nDirRva + 32);
            int nOrdinalsRva = ReadInt(pe, nDirRva + 36);
            int nVersion = ReadInt(pe, nDirRva + 8);

            sw.WriteLine("  Section contains the following exports for " + ReadName(pe, ReadInt(pe, nDirRva + 12)));
            sw.WriteLine();
            sw.WriteLine("    {0:X8} characteristics", ReadInt(pe, nDirRva));
            sw.WriteLine("    {0:X8} time date stamp", ReadInt(pe, nDirRva + 4));
            sw.WriteLine("    {0,8} version", (nVersion & 0xFFFF) + "." + ((nVersion >> 16) & 0xFFFF).ToString("00"));
            sw.WriteLine("    {0,8} ordinal base", nBase);
            sw.WriteLine("    {0,8} number of functions", nFunctions);
            sw.WriteLine("    {0,8} number of names", nNames);
            sw.WriteLine();
            sw.WriteLine("    ordinal hint RVA      name");
            sw.WriteLine();
            for (int nHint = 0; nHint < nNames; nHint++)
            {
                int nIndex = pe.GetSectionData(nOrdinalsRva + 2 * nHint).GetReader().ReadUInt16();
                int nFunctionRva = ReadInt(pe, nFunctionsRva + 4 * nIndex);
                sw.WriteLine("{0,11} {1,4:X} {2:X8} {3}", nBase + nIndex, nHint, nFunctionRva, ReadName(pe, ReadInt(pe, nNamesRva + 4 * nHint)));
            }
            sw.WriteLine();
        }

        static int ReadInt(PEReader pe, int nRva)
        {
            return pe.GetSectionData(nRva).GetReader().ReadInt32();
        }

        // A zero-ended ASCII name
        static string ReadName(PEReader pe, int nRva)
        {
            var reader = pe.GetSectionData(nRva).GetReader();
            StringBuilder sb = new StringBuilder();
            for (byte b = reader.ReadByte(); b != 0; b = reader.ReadByte())
                sb.Append((char)b);
            return sb.ToString();
        }
    }
}
