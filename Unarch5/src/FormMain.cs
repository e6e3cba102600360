/*
 * The main window keeps the opened records and the latest search results. Opening a file lists
 * each record's first line and drops old results. A search builds an evaluator from the query
 * symbols and the search settings, lets SearchManager fill a fresh result list, then relists the
 * rows with their scores. The result list is then read three ways: checking a row marks its entry,
 * the score bar reads its values in order, and the export dialog receives it. Settings come from
 * the Configuration singleton at load and after Optionen, and are saved on closing.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Lorrorel;

namespace Unarch5
{
    /// <summary>
    /// Main window: opens a .una file, searches its records associatively and starts the other
    /// screens.
    /// </summary>
    public partial class FormMain : Form, IFileHistoryReceiver, IDistributionProvider, ISearchProgressReceiver
    {
        /// <summary>
        /// Created in Load rather than the constructor, so ApplySettings and AddFileToHistory rely
        /// on Load having run.
        /// </summary>
        private FileHistory m_FileHistory;
        private DistributionBar m_DistributionBar;
        /// <summary>
        /// Null until a file is opened; the search does nothing while it is null.
        /// </summary>
        private LineRecordList m_Records;
        /// <summary>
        /// Null after a file is opened and before the first search, so row checks and score values
        /// are ignored until results exist.
        /// </summary>
        private ValuedDocList m_DocList;
        /// <summary>
        /// Read cursor for the score values, reset by GetFirstDistributionValue.
        /// </summary>
        private int m_DistributionIndex;

        public FormMain()
        {
            InitializeComponent();
            m_DistributionBar = new DistributionBar(this, panelDistribution);
        }

        /// <summary>
        /// Loads the network from the active association files and applies the history length and
        /// entries and the score bar, at the start and after Optionen.
        /// </summary>
        private void ApplySettings()
        {
            Configuration config = Configuration.GetInstance();
            GlobalClusterManager gcm = GlobalClusterManager.GetInstance();
            gcm.SemanticNetwork = new AssociationFiles(config.ActiveClusterFiles, Configuration.encoding, null).Get();
            gcm.Loaded = true;
            // Unknown words in the query are marked again against the newly loaded network.
            textBoxQuery.MarkAllUnknownWords();

            m_FileHistory.MaxCount = config.MaxFileHistory;
            m_FileHistory.Add(config.FileHistorySettings.History);
            panelDistribution.Visible = config.DisplayDistribution;
        }

        /// <summary>
        /// Reads a .una file and lists all its records; the previous results are dropped.
        /// </summary>
        public void OpenFile(string filename)
        {
            m_Records = new LineRecordList(filename);
            // Dropping the old results keeps checks and the score bar from indexing results of a
            // previous file; export stays off until the next search.
            m_DocList = null;
            menuItemExport.Enabled = false;
            checkedListBoxResults.Items.Clear();
            foreach (LineRecord record in m_Records.Items)
                checkedListBoxResults.Items.Add(FirstLine(record));
            panelDistribution.Invalidate();
            AddFileToHistory(filename);

            // With this setting on, the opened file also feeds the network, and the query's
            // unknown words are marked afresh.
            if (Configuration.GetInstance().FormSearchAssociativeSettings.FileYieldsAssociations)
            {
                GlobalClusterManager.GetInstance().SemanticNetwork.LoadFromFile(filename);
                textBoxQuery.MarkAllUnknownWords();
            }
        }

        /// <summary>
        /// Only the text up to the first line break is shown; for example, "A\r\nB" gives "A".
        /// </summary>
        private static string FirstLine(LineRecord record)
        {
            return new StringReader(record.Text).ReadLine();
        }

        #region IFileHistoryReceiver Members

        public void AddFileToHistory(string filename)
        {
            m_FileHistory.Add(filename);
        }

        #endregion

        #region IDistributionProvider Members

        /// <summary>
        /// With three results this yields their values in list order, then -1.
        /// </summary>
        public double GetFirstDistributionValue()
        {
            m_DistributionIndex = 0;
            return GetNextDistributionValue();
        }

        /// <summary>
        /// The results' values in list order, then -1.
        /// </summary>
        public double GetNextDistributionValue()
        {
            // The index advances only when a value is returned, so calls past the end keep
            // returning -1.
            if (m_DocList != null && m_DistributionIndex < m_DocList.Count)
                return m_DocList[m_DistributionIndex++].Value;
            return -1;
        }

        #endregion

        #region ISearchProgressReceiver Members

        /// <summary>
        /// Progress reports are accepted and ignored; the search shows no progress.
        /// </summary>
        public void SetCountOfDocuments(int count)
        {
        }

        public void SetIndexOfDocument(int idx)
        {
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// FileHistory must exist before ApplySettings, which sets its maximum count and entries.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            Configuration config = Configuration.GetInstance();
            this.Location = config.FormMainSettings.Location;
            this.Size = config.FormMainSettings.Size;

            m_FileHistory = new FileHistory(menuItemDatei, separatorHistoryStart, separatorHistoryEnd, menuItemHistory_Click);
            ApplySettings();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Configuration config = Configuration.GetInstance();
            config.FormMainSettings.Location = this.Location;
            config.FormMainSettings.Size = this.Size;
            config.FileHistorySettings.History = m_FileHistory.ToStringList();
            // Only IOException is caught; the message is shown and closing still proceeds.
            try
            {
                config.Save();
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show(this, "Die Einstellungen konnten nicht gespeichert werden." + Environment.NewLine + ex.Message, "Einstellungen nicht gespeichert");
            }
        }

        private void menuItemOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Unarch-Dateien (*.una)|*.una|Alle Dateien (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenFile(dialog.FileName);
            }
        }

        private void menuItemHistory_Click(object sender, EventArgs e)
        {
            // Each history entry carries its path in Tag.
            OpenFile((string)((ToolStripItem)sender).Tag);
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            if (m_Records == null)
                return;

            FormSearchAssociativeSettingsClass s = Configuration.GetInstance().FormSearchAssociativeSettings;
            SemanticNetwork network = GlobalClusterManager.GetInstance().SemanticNetwork;
            // The evaluation method is kept in the settings as a number and cast to the enum here.
            IDocumentEvaluator evaluator = network.NewDocumentEvaluator(StringUtils.GetQuerySymbols(textBoxQuery.Text), s.MaxDepth, s.MaxSym, (EvaluationMethod)s.EvaluationMethod, s.FullTextSearch);
            // A fresh list per search, so marks from an earlier search are gone.
            m_DocList = new ValuedDocList();
            new SearchManager(this, m_Records, m_DocList, evaluator, network).Run();

            checkedListBoxResults.Items.Clear();
            for (int i = 0; i < m_DocList.Count; i++)
            {
                ValuedDocument valdoc = m_DocList[i];
                // The score is formatted with two decimals in the current culture; for example,
                // 0.5 gives "0.50" or "0,50", followed by three spaces and the record's first
                // line.
                checkedListBoxResults.Items.Add(valdoc.Value.ToString("F2") + "   " + FirstLine((LineRecord)valdoc.Object));
            }
            menuItemExport.Enabled = true;
            panelDistribution.Invalidate();
        }

        /// <summary>
        /// Checking a result marks its ValuedDocument, which FormExport's "Markierte" reads.
        /// </summary>
        private void checkedListBoxResults_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, hence e.NewValue; row index equals result
            // index because rows were added in list order.
            if (m_DocList != null)
                m_DocList[e.Index].Mark = (e.NewValue == CheckState.Checked);
        }

        private void panelDistribution_Paint(object sender, PaintEventArgs e)
        {
            m_DistributionBar.Paint(e);
        }

        /// <summary>
        /// The three Extras windows open modeless with Show and run beside the main window.
        /// </summary>
        private void menuItemGraph_Click(object sender, EventArgs e)
        {
            new FormGraph().Show();
        }

        private void menuItemSymbolBits_Click(object sender, EventArgs e)
        {
            new FormSymbolBits().Show();
        }

        private void menuItemOptimize_Click(object sender, EventArgs e)
        {
            new FormOptimizeAssociationFile().Show();
        }

        /// <summary>
        /// The file history goes to the options first, so that its list editor edits the current
        /// list; afterwards the network, the history and the score bar follow the new settings.
        /// </summary>
        private void menuItemOptions_Click(object sender, EventArgs e)
        {
            Configuration config = Configuration.GetInstance();
            config.FileHistorySettings.History = m_FileHistory.ToStringList();
            using (FormOptionen form = new FormOptionen())
            {
                form.ShowDialog(this);
            }
            // Runs whatever the dialog returned, since its result is not checked.
            ApplySettings();
        }

        private void menuItemExport_Click(object sender, EventArgs e)
        {
            using (FormExport form = new FormExport())
            {
                form.Query = textBoxQuery.Text;
                // The same list object is passed, so marks set by checking rows reach the export;
                // the menu item is enabled only after a search has filled it.
                form.DocList = m_DocList;
                form.ShowDialog(this);
            }
        }

        #endregion
    }
}
