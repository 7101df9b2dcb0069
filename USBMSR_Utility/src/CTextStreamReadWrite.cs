using System;
using System.IO;

namespace CMSRLib
{
    /// <summary>
    /// Reads and writes one text file as a whole.
    /// </summary>
    class CTextStreamReadWrite
    {
        private string m_sPath;

        public CTextStreamReadWrite(string sPath)
        {
            m_sPath = sPath;
        }

        public string Read()
        {
            return File.ReadAllText(m_sPath);
        }

        /// <summary>
        /// Replaces the whole file with sText, creating it when it is not there.
        /// </summary>
        public void Write(string sText)
        {
            File.WriteAllText(m_sPath, sText);
        }

        public static string CombineDirAndFile(string sDir, string sFile)
        {
            return Path.Combine(sDir, sFile);
        }

        public static bool IsFileExist(string sPath)
        {
            return File.Exists(sPath);
        }
    }
}
