/*
 * Lists every file and subdirectory below a start directory as documents, handing out one path at
 * a time. GetFirstDocument walks the tree afresh and resets the cursor. Until it has run,
 * GetNextDocument finds an empty list and returns null. Each path is wrapped in a
 * StructuredString, and null marks the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Lorrorel;

namespace Unarch5 
{
    //
    // Rekursive Auflistung aller Dateien + Verzeichnisse eines Dateisystem-Verzeichnisses
    //
    public class FilenameDocuments : IDocumentList 
    {
        private string m_Path;
        private int m_Idx;
        private List<string> m_Filenames=new List<string>();

        public FilenameDocuments(string path)
        {
            m_Path = path;
        }

        private List<string> ReadDirectoryRecursive(string startdir)
        {
            List<string> result = new List<string>();
            ReadDirectoryRecursive_Helper(result, startdir);

            return result;
        }

        /// <summary>
        /// Depth first: a directory's files come first, then each subdirectory followed directly by
        /// its own contents.
        /// </summary>
        private void ReadDirectoryRecursive_Helper(List<string> list, string startdir)
        {
            DirectoryInfo diBase;
            try
            {
                diBase = new DirectoryInfo(startdir);
            }
            catch (ArgumentException) { // Illegale Zeichen (z.B. [,]) in der Datei!
                return;
            }

            // If listing fails, for example on access denied, the exception is swallowed and ends
            // that loop, and the entries already added stay.
            try
            {
                foreach (FileInfo fi in diBase.GetFiles())
                {
                    list.Add(fi.FullName);
                }
            }
            catch { }                                   // Normal
            try
            {

                foreach (DirectoryInfo diDir in diBase.GetDirectories())
                {
                    list.Add(diDir.FullName);
                    ReadDirectoryRecursive_Helper(list, diDir.FullName);	// Rekursion !!!
                }
            }
            catch { }

        } // ReadDirectoryRecursive_Helper



        #region IDocumentList Members

        public Lorrorel.IDocument GetFirstDocument()
        {
            // Each call replaces the whole list, so changes on disk since the last walk are picked
            // up.
            m_Filenames =  ReadDirectoryRecursive(m_Path);
            m_Idx = 0;
            return GetNextDocument();
        }

        public Lorrorel.IDocument GetNextDocument()
        {
            if (m_Idx < m_Filenames.Count)
                return new StructuredString(m_Filenames[m_Idx++],null);
            else
                return null;
        }

        #endregion
    }
}
