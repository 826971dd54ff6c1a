using System;
using System.IO;
using NorraTia.Services;

namespace NorraTia.Tests
{
    /// <summary>
    /// Points the program's SQLite setting at a new temporary file before the first use, so the
    /// schema shipped with the program is applied to it.
    /// </summary>
    static class TestDb
    {
        static TestDb()
        {
            SQLite.FileName = TempFile(".db");
        }

        public static SQLite Program
        {
            get { return SQLite.getInstance(); }
        }

        public static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "NorraTia.Tests." + Guid.NewGuid().ToString("N") + extension);
        }
    }
}
