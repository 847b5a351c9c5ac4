/*
 * Opens the sample search table under the test output folder and acts as the host, keeping the
 * arguments of the last InsertLuminaire call. Each Open reads the file anew into a separate
 * DatabaseAccess.
 */
using System;
using System.IO;
using Dial.PlugIns.Standard.Offline.DataAccess;
using Ralneren;

namespace Tests
{
    internal class SampleDatabase : IRalneren
    {
        public static readonly string SearchTablePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Databases", "Standard", "SearchTable.xml");

        public string InsertedName { get; private set; }
        public string InsertedPhotometryFile { get; private set; }

        public DatabaseAccess Open() => new DatabaseAccess(SearchTablePath, this);

        public void InsertLuminaire(string name, string photometryFile)
        {
            InsertedName = name;
            InsertedPhotometryFile = photometryFile;
        }
    }
}
