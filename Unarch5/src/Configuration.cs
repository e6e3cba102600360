/*
 * Holds the application's saved settings and moves them to and from one BlospDatabase kept in a
 * file named unarch.cfg beside the executable. Configuration is reached through GetInstance, which
 * builds it once and loads the file. The settings classes here (two per-form ones and a
 * file-history one) implement IBlospConfigurationFileClient and copy their fields to and from
 * their own named section of the shared database, and Configuration keeps its global options in a
 * section named Global. Loading reads the file into the database first and then has each client
 * pull its values; saving has each client push its values and only then writes the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Lorrorel;
using System.Drawing;

namespace Unarch5
{
    public class FormConceptSettingsClass : IBlospConfigurationFileClient
    {
        /// <summary>
        /// The default 500x300 size and 100,100 position stay in effect when no saved values are
        /// loaded.
        /// </summary>
        private Size m_Size = new Size(500, 300);
        public Size Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        private Point m_Location = new Point(100, 100);
        public Point Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }
        /// <summary>
        /// Reads the FormConcept section; each slot call is given the field's present value as its
        /// second argument. On a fresh instance that value is the initializer.
        /// </summary>
        public void Load(BlospDatabase db)
        {
            BlospExpression expression = db.FindOrCreate("FormConcept");
            // Assigning to m_Size.Width works because m_Size is a field; the same assignment
            // through the Size property would change only a returned copy of the struct.
            m_Size.Width = expression.SlotAsInteger("Width", m_Size.Width);
            m_Size.Height = expression.SlotAsInteger("Height", m_Size.Height);
            m_Location.X = expression.SlotAsInteger("Left", m_Location.X);
            m_Location.Y = expression.SlotAsInteger("Top", m_Location.Y);
        }
        /// <summary>
        /// Writes the same four slot names that Load reads, so saved values come back on the next
        /// Load.
        /// </summary>
        public void Save(BlospDatabase db)
        {
            BlospExpression expression = db.FindOrCreate("FormConcept");
            expression.SetSlotValue("Width", m_Size.Width);
            expression.SetSlotValue("Height", m_Size.Height);
            expression.SetSlotValue("Left", m_Location.X);
            expression.SetSlotValue("Top", m_Location.Y);
        }
    }

    /// <summary>
    /// Same layout as FormConceptSettingsClass, but stored under the FormSearchFilename section so
    /// the two forms keep separate geometry.
    /// </summary>
    public class FormSearchFilenameSettingsClass : IBlospConfigurationFileClient
    {
        private Size m_Size = new Size(500, 300);
        public Size Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        private Point m_Location = new Point(100, 100);
        public Point Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }
        /// <summary>
        /// The slot names match those in FormConceptSettingsClass; only the section name keeps the
        /// two apart.
        /// </summary>
        public void Load(BlospDatabase db)
        {
            BlospExpression expression = db.FindOrCreate("FormSearchFilename");
            m_Size.Width = expression.SlotAsInteger("Width", m_Size.Width);
            m_Size.Height = expression.SlotAsInteger("Height", m_Size.Height);
            m_Location.X = expression.SlotAsInteger("Left", m_Location.X);
            m_Location.Y = expression.SlotAsInteger("Top", m_Location.Y);
        }
        public void Save(BlospDatabase db)
        {
            BlospExpression expression = db.FindOrCreate("FormSearchFilename");
            expression.SetSlotValue("Width", m_Size.Width);
            expression.SetSlotValue("Height", m_Size.Height);
            expression.SetSlotValue("Left", m_Location.X);
            expression.SetSlotValue("Top", m_Location.Y);
        }
    }

    /// <summary>
    /// Stores its list in the FileHistory section, separate from the History slot that
    /// Configuration writes in Global.
    /// </summary>
    public class FileHistoryClass : IBlospConfigurationFileClient
    {
        private List<string> m_History = new List<string>();
        public List<string> History
        {
            get { return m_History; }
            set { m_History = value; }
        }
        /// <summary>
        /// The list is cleared and refilled rather than replaced, so code already holding the
        /// History list sees the loaded entries.
        /// </summary>
        public void Load(BlospDatabase db)
        {
            BlospExpression expression = db.FindOrCreate("FileHistory");
            List<string> lis = expression.SlotAsMemo("History");
            m_History.Clear();
            m_History.AddRange(lis);
        }
        /// <summary>
        /// The whole list is written as one slot, and Load reads it back with SlotAsMemo.
        /// </summary>
        public void Save(BlospDatabase db)
        {
            BlospExpression expression = db.FindOrCreate("FileHistory");
            expression.SetSlotValue("History", m_History);
        }
    }

    /// <summary>
    /// Lazily created single object that owns the database and every settings client. It also
    /// implements the client interface itself for the Global section.
    /// </summary>
    public class Configuration : IBlospConfigurationFileClient
    {
        /// <summary>
        /// Set by GetInstance on its first call and returned unchanged afterwards.
        /// </summary>
        private static Configuration instance;
        /// <summary>
        /// The one database that every client reads from and writes to. LoadFromFile fills it, and
        /// SaveToFile writes it out after all clients have saved.
        /// </summary>
        private BlospDatabase m_DB = new BlospDatabase();
        public BlospDatabase DB
        {
            get { return m_DB; }
        }

        /// <summary>
        /// Each settings object starts with its own defaults, so it holds usable values even when
        /// no file is loaded.
        /// </summary>
        private FormOptionenSettingsClass m_FormOptionenSettings = new FormOptionenSettingsClass();
        private FormMainSettingsClass m_FormMainSettings = new FormMainSettingsClass();
        private FormGraphSettingsClass m_FormGraphSettings = new FormGraphSettingsClass();
        private FormStandardEditorSettingsClass m_FormStandardEditorSettings = new FormStandardEditorSettingsClass();
        private FormStandardSettingsClass m_FormStandardSettings = new FormStandardSettingsClass();
        private FormSearchSymbolSettingsClass m_FormSearchSymbolSettings = new FormSearchSymbolSettingsClass();
        private FormSearchAssociativeSettingsClass m_FormSearchAssociativeSettings = new FormSearchAssociativeSettingsClass();
        private FormUnknownKeywordsSettingsClass m_FormUnknownKeywordsSettings = new FormUnknownKeywordsSettingsClass();
        private FormConceptSettingsClass m_FormConceptSettings = new FormConceptSettingsClass();
        private FormSearchFilenameSettingsClass m_FormSearchFilenameSettings = new FormSearchFilenameSettingsClass();
        /// <summary>
        /// Saved under History in the Global section. This is a different list from
        /// FileHistorySettings.History.
        /// </summary>
        private List<string> m_History = new List<string>();
        private FileHistoryClass m_FileHistoryClass = new FileHistoryClass();
        private List<string> m_KnownClusterFiles = new List<string>();
        private List<string> m_ActiveClusterFiles = new List<string>();
        private List<string> m_Directories = new List<string>();

        public List<string> History
        { get { return m_History; } set { m_History = value; } }
        /// <summary>
        /// Read-only properties: callers change these lists in place, and loading refills the same
        /// list objects.
        /// </summary>
        public List<string> KnownClusterFiles { get { return m_KnownClusterFiles; } }
        public List<string> ActiveClusterFiles { get { return m_ActiveClusterFiles; } }

        public List<string> Directories
        { get { return m_Directories; } set { m_Directories = value; } }

        public FormOptionenSettingsClass FormOptionenSettings
        {
            get { return m_FormOptionenSettings; }
            set { m_FormOptionenSettings = value; }
        }
        public FormMainSettingsClass FormMainSettings
        {
            get { return m_FormMainSettings; }
            set { m_FormMainSettings = value; }
        }
        public FormGraphSettingsClass FormGraphSettings
        {
            get { return m_FormGraphSettings; }
            set { m_FormGraphSettings = value; }
        }
        public FormStandardEditorSettingsClass FormStandardEditorSettings
        {
            get { return m_FormStandardEditorSettings; }
            set { m_FormStandardEditorSettings = value; }
        }
        public FormStandardSettingsClass FormStandardSettings
        {
            get { return m_FormStandardSettings; }
            set { m_FormStandardSettings = value; }
        }
        public FormSearchSymbolSettingsClass FormSearchSymbolSettings
        {
            get { return m_FormSearchSymbolSettings; }
            set { m_FormSearchSymbolSettings = value; }
        }
        public FormSearchAssociativeSettingsClass FormSearchAssociativeSettings
        {
            get { return m_FormSearchAssociativeSettings; }
            set { m_FormSearchAssociativeSettings = value; }
        }
        public FormUnknownKeywordsSettingsClass FormUnknownKeywordsSettings
        {
            get { return m_FormUnknownKeywordsSettings; }
            set { m_FormUnknownKeywordsSettings = value; }
        }
        public FormConceptSettingsClass FormConceptSettings
        {
            get { return m_FormConceptSettings; }
            set { m_FormConceptSettings = value; }
        }
        public FormSearchFilenameSettingsClass FormSearchFilenameSettings
        {
            get { return m_FormSearchFilenameSettings; }
            set { m_FormSearchFilenameSettings = value; }
        }
        public FileHistoryClass FileHistorySettings
        {
            get { return m_FileHistoryClass; }
            set { m_FileHistoryClass = value; }
        }
        /// <summary>
        /// Without initializers these limits are 0 until a Global section supplies values.
        /// </summary>
        private int m_MaxFileHistory;
        public int MaxFileHistory
        { get { return m_MaxFileHistory; } set { m_MaxFileHistory = value; } }
        private int m_MaxQueryHistory;
        public int MaxQueryHistory
        { get { return m_MaxQueryHistory; } set { m_MaxQueryHistory = value; } }
        private int m_MaxDirectoryHistory;
        public int MaxDirectoryHistory
        { get { return m_MaxDirectoryHistory; } set { m_MaxDirectoryHistory = value; } }

        /// <summary>
        /// Defaults that remain when the file is missing or the slots are absent.
        /// </summary>
        private bool m_AskBeforeDelete = true;
        private bool m_DisplayDistribution = true;
        private bool m_GotoLastRecord = true;
        private bool m_ClassicalDatabaseView = false;
        private bool m_UseSpecialBrowser = false;
        private string m_HttpBrowserExe = "";
        public bool GotoLastRecord
        { get { return m_GotoLastRecord; } set { m_GotoLastRecord = value; } }
        public bool ClassicalDatabaseView
        { get { return m_ClassicalDatabaseView; } set { m_ClassicalDatabaseView = value; } }
        public bool UseSpecialBrowser
        { get { return m_UseSpecialBrowser; } set { m_UseSpecialBrowser = value; } }
        public string HttpBrowserExe
        { get { return m_HttpBrowserExe; } set { m_HttpBrowserExe = value; } }
        public bool AskBeforeDelete
        { get { return m_AskBeforeDelete; } set { m_AskBeforeDelete = value; } }
        public bool DisplayDistribution
        { get { return m_DisplayDistribution; } set { m_DisplayDistribution = value; } }

        /// <summary>
        /// Private, so it runs only from GetInstance.
        /// </summary>
        private void Load()
        {
            string configFilename = Path.GetDirectoryName(Application.ExecutablePath);
            configFilename += "\\unarch.cfg";
            try
            {
                // Must run before the client loads, because they read from m_DB.
                m_DB.LoadFromFile(configFilename);
                LoadFromBlospDatabase(m_FormOptionenSettings);
                LoadFromBlospDatabase(m_FormMainSettings);
                LoadFromBlospDatabase(m_FormGraphSettings);
                LoadFromBlospDatabase(m_FormStandardEditorSettings);
                LoadFromBlospDatabase(m_FormStandardSettings);
                LoadFromBlospDatabase(m_FormUnknownKeywordsSettings);
                LoadFromBlospDatabase(m_FormConceptSettings);
                LoadFromBlospDatabase(m_FormSearchFilenameSettings);
                LoadFromBlospDatabase(m_FormSearchAssociativeSettings);
                LoadFromBlospDatabase(m_FormSearchSymbolSettings);
                LoadFromBlospDatabase(m_FileHistoryClass);
                // Loads Global last. It goes through the explicit interface implementation, since
                // those methods can only be called through the interface.
                LoadFromBlospDatabase(this);
            }
            catch (FileNotFoundException)
            {
                // empty
            }
        }

        /// <summary>
        /// Builds the same path as Load and pushes the clients in the same order, so a saved file
        /// loads back into the same objects.
        /// </summary>
        public void Save()
        {
            string configFilename = Path.GetDirectoryName(Application.ExecutablePath);
            configFilename += "\\unarch.cfg";

            SaveToBlospDatabase(m_FormOptionenSettings);
            SaveToBlospDatabase(m_FormMainSettings);
            SaveToBlospDatabase(m_FormGraphSettings);
            SaveToBlospDatabase(m_FormStandardEditorSettings);
            SaveToBlospDatabase(m_FormStandardSettings);
            SaveToBlospDatabase(m_FormUnknownKeywordsSettings);
            SaveToBlospDatabase(m_FormConceptSettings);
            SaveToBlospDatabase(m_FormSearchFilenameSettings);
            SaveToBlospDatabase(m_FormSearchAssociativeSettings);
            SaveToBlospDatabase(m_FormSearchSymbolSettings);
            SaveToBlospDatabase(m_FileHistoryClass);
            SaveToBlospDatabase(this);
            // Writes the file only after every client has stored its values in m_DB.
            m_DB.SaveToFile(configFilename);
        }

        private void SaveToBlospDatabase(IBlospConfigurationFileClient f)
        {
            f.Save(m_DB);
        }
        private void LoadFromBlospDatabase(IBlospConfigurationFileClient f)
        {
            f.Load(m_DB);
        }

        /// <summary>
        /// The first call creates the instance and loads the file; every later call returns that
        /// same object without reading the file again.
        /// </summary>
        public static Configuration GetInstance()
        {
            if (instance == null)
            {
                instance = new Configuration();
                instance.Load();
            }
            return instance;
        }

        /// <summary>
        /// Trims entries from the end until Count is no more than length. For example, 12 entries
        /// with length 10 removes indices 11 and then 10. A length of 0 empties the list.
        /// </summary>
        public void RestrictArrayListLength(List<string> lis, int length)
        {
            while (lis.Count > length)
                lis.RemoveAt(lis.Count - 1);
        }

        /// <summary>
        /// Explicit implementation for the Global section. Integer, bool and string slots are given
        /// the current field value as their second argument.
        /// </summary>
        void IBlospConfigurationFileClient.Load(BlospDatabase db)
        {
            List<string> lis;
            BlospExpression expression = db.FindOrCreate("Global");
            m_MaxFileHistory = expression.SlotAsInteger("MaxFileHistory", m_MaxFileHistory);
            m_MaxQueryHistory = expression.SlotAsInteger("MaxQueryHistory", m_MaxQueryHistory);
            m_MaxDirectoryHistory = expression.SlotAsInteger("MaxDirectoryHistory", m_MaxDirectoryHistory);
            m_AskBeforeDelete = expression.SlotAsBool("AskBeforeDelete", m_AskBeforeDelete);
            m_DisplayDistribution = expression.SlotAsBool("DisplayDistribution", m_DisplayDistribution);
            m_GotoLastRecord = expression.SlotAsBool("GotoLastRecord", m_GotoLastRecord);
            m_ClassicalDatabaseView = expression.SlotAsBool("ClassicalDatabaseView", m_ClassicalDatabaseView);
            m_UseSpecialBrowser = expression.SlotAsBool("UseSpecialBrowser", m_UseSpecialBrowser);
            m_HttpBrowserExe = expression.SlotAsString("HttpBrowserExe", m_HttpBrowserExe);

            // Each list is cleared and refilled in place, so references handed out by the
            // properties stay valid.
            lis = expression.SlotAsMemo("KnownClusterFiles");
            m_KnownClusterFiles.Clear();
            m_KnownClusterFiles.AddRange(lis);
            lis = expression.SlotAsMemo("ActiveClusterFiles");
            m_ActiveClusterFiles.Clear();
            m_ActiveClusterFiles.AddRange(lis);
            lis = expression.SlotAsMemo("History");
            m_History.Clear();
            m_History.AddRange(lis);
            lis = expression.SlotAsMemo("Directories");
            m_Directories.Clear();
            m_Directories.AddRange(lis);
        }

        /// <summary>
        /// Writes every slot that the Load implementation reads, under the same names, so the
        /// values come back in the next session.
        /// </summary>
        void IBlospConfigurationFileClient.Save(BlospDatabase db)
        {
            BlospExpression expression = db.FindOrCreate("Global");
            expression.SetSlotValue("MaxFileHistory", m_MaxFileHistory);
            expression.SetSlotValue("MaxQueryHistory", m_MaxQueryHistory);
            expression.SetSlotValue("MaxDirectoryHistory", m_MaxDirectoryHistory);
            expression.SetSlotValue("AskBeforeDelete", m_AskBeforeDelete);
            expression.SetSlotValue("DisplayDistribution", m_DisplayDistribution);
            expression.SetSlotValue("GotoLastRecord", m_GotoLastRecord);
            expression.SetSlotValue("ClassicalDatabaseView", m_ClassicalDatabaseView);
            expression.SetSlotValue("UseSpecialBrowser", m_UseSpecialBrowser);
            expression.SetSlotValue("HttpBrowserExe", m_HttpBrowserExe);

            expression.SetSlotValue("KnownClusterFiles", m_KnownClusterFiles);
            expression.SetSlotValue("ActiveClusterFiles", m_ActiveClusterFiles);
            expression.SetSlotValue("History", m_History);
            expression.SetSlotValue("Directories", m_Directories);
        }

        /// <summary>
        /// A shared static Encoding for code page 1252.
        /// </summary>
        public static Encoding encoding = Encoding.GetEncoding(1252);
    }
}
