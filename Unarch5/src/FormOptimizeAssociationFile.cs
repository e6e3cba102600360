/*
 * Reorders and condenses a list of clusters loaded from a text file by a random local search that
 * runs on the UI thread until it is stopped. DoIt loads the file into m_Clusters and can scramble
 * it first. It then alternates OneStep1, which either empties a cluster that another one holds or
 * moves a cluster beside a closer one by minimal edit distance, and OneStep2, which merges three
 * neighbours whose node pairs already occur together. Both steps empty clusters instead of
 * removing them, so positions stay valid; every 100000 steps RemoveEmptyClusters compacts the list
 * and the read-only boxes show sums over adjacent clusters. The Start button also acts as Stop,
 * and Speichern writes the current list, even while the loop runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Lorrorel;

namespace Unarch5
{
    public partial class FormOptimizeAssociationFile : Form
    {
        private ClusterList m_Clusters;
        private SemanticNetwork m_SemanticNetwork;
        private SymbolAsBitsManager m_SymbolAsBitsManager;

        /// <summary>
        /// The fixed seed makes each new form draw the same sequence of random indices, so the same
        /// file without scrambling is processed the same way.
        /// </summary>
        Random m_Rnd = new Random(22);
        /// <summary>
        /// True while no loop runs; DoIt sets it false for a run, and a second Start click or
        /// closing the form sets it true, which ends the while loop at its next check.
        /// </summary>
        bool bEnd = true;

        public FormOptimizeAssociationFile()
        {
            InitializeComponent();

            // The network comes from the shared GlobalClusterManager instance; in this form it is
            // only handed to m_SymbolAsBitsManager, which MyCommonSymbols2 uses.
            m_SemanticNetwork = GlobalClusterManager.GetInstance().SemanticNetwork;
            m_Clusters = new ClusterList();
            m_SymbolAsBitsManager = new SymbolAsBitsManager(m_SemanticNetwork, 32);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormOptimizeAssociationFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ends a running loop in DoIt, which would otherwise go on with the closed form.
            bEnd = true;
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // A click during a run re-enters here through Application.DoEvents, and DoIt then acts
            // as Stop; a path that names no existing file does nothing.
            FileInfo fi = new FileInfo(textBoxFilename.Text);
            if (fi.Exists)
                DoIt(fi.FullName);
        }

        private void DoIt(string filename)
        {
            // Re-entered while running: only request the stop, and let the outer call restore the
            // button text when its loop ends.
            if (!bEnd)
                bEnd = true;
            else
            {
                buttonStart.Text = "&Stop";
                // Repaints the button at once, since the loop below holds the thread and only
                // DoEvents lets paint messages through.
                buttonStart.Update();
                m_Clusters.Clear();
                m_Clusters.LoadFromFile(filename);
                if (cbScramble.Checked)
                    m_Clusters.Scramble();
                int i = 0;
                bEnd = false;

                // Each pass makes one random attempt of each kind; cleanup and statistics run only
                // every 100000 passes because they walk the whole list.
                while (!bEnd)
                {
                    OneStep1();
                    OneStep2();
                    i++;
                    if (i % 100000 == 0)
                    {
                        // Compacting comes before the sums because MinimalEditDistance returns
                        // Int32.MaxValue for an empty cluster, which would overflow
                        // SumLevenshtein.
                        RemoveEmptyClusters();
                        textBoxSteps.Text = i.ToString();
                        textBoxNeighbourhood.Text = SumNeighbourValues().ToString();
                        textBoxLevenshteinDistanceSum.Text = SumLevenshtein().ToString();
                        textBoxCountOfRuns.Text = m_Clusters.CountOfRuns().ToString();
                        textBoxLongestRun.Text = m_Clusters.LongestRun().ToString();
                    }

                    // Lets clicks, closing and redraws run between steps; without it nothing could
                    // set bEnd and the loop would not end.
                    Application.DoEvents();
                }

                buttonStart.Text = "&Start";
            }
        }

        /// <summary>
        /// Copies the non-empty clusters in their old order into a new list and replaces m_Clusters
        /// with it; passing c only reserves capacity.
        /// </summary>
        private void RemoveEmptyClusters()
        {
            int i, c = m_Clusters.Items.Count;
            ClusterList cl = new ClusterList(c);

            for (i = 0; i < c; i++)
            {
                Cluster cis = m_Clusters.Items[i];
                if (cis.Items.Count > 0)
                    cl.Items.Add(cis);
            }

            m_Clusters = cl;
        }

        /// <summary>
        /// Adds CountOfCommonSymbols for each adjacent pair, so n clusters give n-1 terms; Items[0]
        /// is read first, so the list must hold at least one cluster.
        /// </summary>
        private int SumNeighbourValues()
        {
            int result = 0;
            int c = m_Clusters.Items.Count;
            Cluster cis0 = m_Clusters.Items[0];

            for (int n = 1; n < c; n++)
            {
                Cluster cisn = m_Clusters.Items[n];
                result += cisn.CountOfCommonSymbols(cis0);
                cis0 = cisn;
            }

            return result;
        }

        /// <summary>
        /// Adds the minimal edit distance of each adjacent pair, so lower means closer neighbours:
        /// distances 2, 0 and 3 between four clusters give 5. It needs at least one cluster and no
        /// empty one.
        /// </summary>
        private int SumLevenshtein()
        {
            int result = 0;
            int c = m_Clusters.Items.Count;
            Cluster cis0 = m_Clusters.Items[0];

            for (int n = 1; n < c; n++)
            {
                Cluster cisn = m_Clusters.Items[n];
                result += MinimalEditDistance(cis0, cisn);
                cis0 = cisn;
            }

            return result;
        }

        /// <summary>
        /// Picks two random positions. If Contains reports that one cluster holds the other,
        /// non-empty one, the held one is logged and emptied; otherwise the cluster after ix2 may
        /// be moved to just after ix1.
        /// </summary>
        private void OneStep1()
        {
            int sv1, sv2;
            int ix1 = m_Rnd.Next(m_Clusters.Items.Count);
            int ix2 = m_Rnd.Next(m_Clusters.Items.Count);
            Cluster cl1, cl2, cl3, cl4, cl5;

            if (ix1 == ix2) return;

            if (m_Clusters.Items[ix2].Items.Count > 0 && m_Clusters.Items[ix1].Contains(m_Clusters.Items[ix2]))
            {
                // cis2 entfernen
                textBoxActions.Text = textBoxActions.Text + "Deleted:" + Environment.NewLine + m_Clusters.Items[ix2] + Environment.NewLine;
                ScrollToEnd();
                // Emptied rather than removed, so every position keeps its meaning until
                // RemoveEmptyClusters runs.
                m_Clusters.Items[ix2].Clear();
            }
            else
                if (m_Clusters.Items[ix1].Items.Count > 0 && m_Clusters.Items[ix2].Contains(m_Clusters.Items[ix1]))
                {
                    // cis1 entfernen
                    textBoxActions.Text = textBoxActions.Text + "Deleted:" + Environment.NewLine + m_Clusters.Items[ix1] + Environment.NewLine;
                    ScrollToEnd();
                    m_Clusters.Items[ix1].Clear();
                }
                else
                {
                    // The move needs ix1+1 and ix2+2 inside the list; an attempt too close to the
                    // end is dropped.
                    if (ix1 + 1 >= m_Clusters.Items.Count)
                        return;

                    if (ix2 + 2 >= m_Clusters.Items.Count)
                        return;

                    // Teste, ob der Austausch sich lohnt
                    cl1 = m_Clusters.Items[ix1];
                    cl2 = m_Clusters.Items[ix1 + 1];

                    cl3 = m_Clusters.Items[ix2];
                    cl4 = m_Clusters.Items[ix2 + 1];
                    cl5 = m_Clusters.Items[ix2 + 2];

                    // An emptied cluster has no edit distance; it waits for the next cleanup.
                    if (cl1.Items.Count == 0 || cl2.Items.Count == 0 || cl3.Items.Count == 0 || cl4.Items.Count == 0 || cl5.Items.Count == 0)
                        return;

                    // sv1 is the cost of the current links cl1-cl2, cl3-cl4 and cl4-cl5; sv2 is
                    // the cost after cl4 moves between cl1 and cl2, giving links cl1-cl4 and
                    // cl4-cl2 and the closed gap cl3-cl5.
                    sv1 = (MinimalEditDistance(cl1, cl2) +
                            MinimalEditDistance(cl3, cl4) +
                            MinimalEditDistance(cl4, cl5));
                    sv2 = (MinimalEditDistance(cl1, cl4) +
                            MinimalEditDistance(cl4, cl2) +
                            MinimalEditDistance(cl3, cl5));


                    sv1 = -sv1; // Invertieren, damit die Werte zunehmen statt fallen
                    sv2 = -sv2;

                    if (sv2 == sv1)
                    {
                        // in 50 % der Fälle tauschen, sonst beim Minimum bleiben
                        if (m_Rnd.NextDouble() > 0.5)
                        {
                            sv2 = 0;
                            sv1 = 1;
                        }
                        else
                        {
                            sv2 = 1;
                            sv1 = 0;
                        }
                    }

                    // After negation, sv2 >= sv1 means the new cost is not higher: before 2+3+4=9
                    // and after 1+2+5=8 give -8 >= -9, so cl4 moves; ties were already turned into
                    // 0/1 or 1/0 above.
                    if (sv2 >= sv1)
                    {
                        // The change at the higher index runs first so the lower index still names
                        // the right slot: with ix1 < ix2 the removal at ix2+1 comes first,
                        // otherwise the insert at ix1+1 lies above ix2+1 and goes first.
                        if (ix1 < ix2)
                        {
                            m_Clusters.Items.RemoveAt(ix2 + 1);
                            m_Clusters.Items.Insert(ix1 + 1, cl4);
                        }
                        else
                        {
                            m_Clusters.Items.Insert(ix1 + 1, cl4);
                            m_Clusters.Items.RemoveAt(ix2 + 1);
                        }
                    }
                }
        }

        /// <summary>
        /// Scores each symbol pair across the two clusters as BitsPerSymbol minus their Distance
        /// and adds the scores, so closer pairs add more; one pair at distance 5 gives 27 if
        /// BitsPerSymbol is 32.
        /// </summary>
        private int MyCommonSymbols2(Cluster cis1, Cluster cis2)
        {
            int c1 = cis1.Count;
            int c2 = cis2.Count;
            int result = 0;

            for (int n1 = 0; n1 < c1; n1++)
            {
                string sym1 = cis1.Items[n1].ToString();
                for (int n2 = 0; n2 < c2; n2++)
                {
                    string sym2 = cis2.Items[n2].ToString();
                    // Je größer die Distanz, desto mehr muss abgezogen werden, 
                    // deswegen (Max - Distanz)
                    result += m_SymbolAsBitsManager.BitsPerSymbol - m_SymbolAsBitsManager.Distance(sym1, sym2);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the negated Levenshtein distance of each symbol pair, so the result is 0 or below
        /// and higher means closer: distances 1 and 3 give -4.
        /// </summary>
        private int MyCommonSymbols3(Cluster cis1, Cluster cis2)
        {
            int c1 = cis1.Count;
            int c2 = cis2.Count;
            int result = 0;

            for (int n1 = 0; n1 < c1; n1++)
            {
                string sym1 = cis1.Items[n1].ToString();
                for (int n2 = 0; n2 < c2; n2++)
                {
                    string sym2 = cis2.Items[n2].ToString();
                    result -= LevenshteinDistance.Compute(sym1, sym2);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the smallest Levenshtein distance between any symbol of cs1 and any symbol of
        /// cs2, compared by ToString text; if either cluster is empty the loops never run and
        /// Int32.MaxValue is returned.
        /// </summary>
        private int MinimalEditDistance(Cluster cs1, Cluster cs2)
        {
            List<Node> cis1 = cs1.Items;
            List<Node> cis2 = cs2.Items;
            int c1 = cs1.Count;
            int c2 = cs2.Count;
            int result = Int32.MaxValue;

            for (int n1 = 0; n1 < c1; n1++)
            {
                string sym1 = cis1[n1].ToString();
                for (int n2 = 0; n2 < c2; n2++)
                {
                    string sym2 = cis2[n2].ToString();
                    int ld = LevenshteinDistance.Compute(sym1, sym2);
                    if (ld < result)
                        result = ld;
                }
            }

            return result;
        }

        /// <summary>
        /// Works like MinimalEditDistance but keeps the largest distance; an empty cluster yields
        /// Int32.MinValue.
        /// </summary>
        private int MaximalEditDistance(Cluster cs1, Cluster cs2)
        {
            List<Node> cis1 = cs1.Items;
            List<Node> cis2 = cs2.Items;
            int c1 = cs1.Items.Count;
            int c2 = cs2.Items.Count;
            int result = Int32.MinValue;

            for (int n1 = 0; n1 < c1; n1++)
            {
                string sym1 = cis1[n1].ToString();
                for (int n2 = 0; n2 < c2; n2++)
                {
                    string sym2 = cis2[n2].ToString();
                    int ld = LevenshteinDistance.Compute(sym1, sym2);
                    if (ld > result)
                        result = ld;
                }
            }

            return result;
        }

        /// <summary>
        /// Fügt gleiche Objekte zu einem Cluster zusammen.
        /// </summary>
        private void OneStep2()
        {
            // Picks three adjacent clusters and merges them into the first only when every two
            // nodes of their union, in both orders and each node with itself, already share one of
            // the three clusters.
            int cnt = m_Clusters.Items.Count;

            if (cnt < 3)
                return;

            // Next(cnt - 2) yields 0 to cnt-3, so cev1+2 is a valid index.
            int cev1 = m_Rnd.Next(cnt - 2);
            int cev2 = cev1 + 1;
            int cev3 = cev1 + 2;

            if (cev3 >= m_Clusters.Items.Count)
                return;

            if (cev1 == cev2 || cev1 == cev3 || cev2 == cev3)
                return;

            // Despite its name, this list collects the union of the three clusters' nodes, each
            // added once by List.Contains.
            List<Node> intersectNodes = new List<Node>();
            // Keys are "a:::b" built from the nodes' ToString text, one per ordered pair that
            // shares a cluster; the stored value is not read.
            Dictionary<string, int> pairs = new Dictionary<string, int>();
            Cluster cis1 = m_Clusters.Items[cev1];
            Cluster cis2 = m_Clusters.Items[cev2];
            Cluster cis3 = m_Clusters.Items[cev3];

            if (cis1.Items.Count == 0 || cis2.Items.Count == 0 || cis3.Items.Count == 0)
                return;

            for (int j = 0; j < cis1.Items.Count; j++)
            {
                Node ni1j = cis1.Items[j];
                if (!intersectNodes.Contains(ni1j))
                    intersectNodes.Add(ni1j);
                for (int k = 0; k < cis1.Items.Count; k++)
                {
                    Node ik = cis1.Items[k];
                    string sjk = ni1j.ToString() + ":::" + ik.ToString();
                    if (!pairs.ContainsKey(sjk))
                        pairs.Add(sjk, 1);
                }
            }

            for (int j = 0; j < cis2.Items.Count; j++)
            {
                Node ni2j = cis2.Items[j];
                if (!intersectNodes.Contains(ni2j))
                    intersectNodes.Add(ni2j);
                for (int k = 0; k < cis2.Items.Count; k++)
                {
                    Node ik = cis2.Items[k];
                    string sjk = ni2j.ToString() + ":::" + ik.ToString();
                    if (!pairs.ContainsKey(sjk))
                        pairs.Add(sjk, 1);
                }
            }

            for (int j = 0; j < cis3.Items.Count; j++)
            {
                Node ni3j = cis3.Items[j];
                if (!intersectNodes.Contains(ni3j))
                    intersectNodes.Add(ni3j);
                for (int k = 0; k < cis3.Items.Count; k++)
                {
                    Node ik = cis3.Items[k];
                    string sjk = ni3j.ToString() + ":::" + ik.ToString();
                    if (!pairs.ContainsKey(sjk))
                        pairs.Add(sjk, 1);
                }
            }

            // Every ordered pair of the union must be a key: {A,B},{B,C},{A,C} pass and become
            // {A,B,C}, while {A,B},{B,C},{C,D} fail on A:::C and nothing changes.
            for (int j = 0; j < intersectNodes.Count; j++)
            {
                Node ij = intersectNodes[j];
                for (int k = 0; k < intersectNodes.Count; k++)
                {
                    Node ik = intersectNodes[k];
                    string sjk = ij.ToString() + ":::" + ik.ToString();
                    if (!pairs.ContainsKey(sjk))
                        return;
                }
            }

            // Appends the nodes of cis2 and cis3 that cis1 lacks, keeping cis1's order; the
            // emptied cis2 and cis3 stay as placeholders until RemoveEmptyClusters.
            for (int j = 0; j < cis2.Items.Count; j++)
                if (!cis1.Items.Contains(cis2.Items[j]))
                    cis1.Items.Add(cis2.Items[j]);

            for (int j = 0; j < cis3.Items.Count; j++)
                if (!cis1.Items.Contains(cis3.Items[j]))
                    cis1.Items.Add(cis3.Items[j]);

            cis2.Clear();
            cis3.Clear();
            textBoxActions.Text = textBoxActions.Text + "Joined:" + Environment.NewLine + cis1 + Environment.NewLine;
            ScrollToEnd(); // ##> Performance killer
        }

        /// <summary>
        /// Swaps two random clusters when the first has the smaller LD, so position cev1 ends up
        /// with the larger LD of the two; equal indices change nothing.
        /// </summary>
        private void OneStep3()
        {
            int cev1 = m_Rnd.Next(m_Clusters.Items.Count);
            int cev2 = m_Rnd.Next(m_Clusters.Items.Count);

            Cluster cis1 = m_Clusters.Items[cev1];
            Cluster cis2 = m_Clusters.Items[cev2];

            if (cis1.LD < cis2.LD)
            {
                m_Clusters.Items[cev1] = cis2;
                m_Clusters.Items[cev2] = cis1;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Starts in the user's documents folder and writes the chosen path into
            // textBoxFilename, where Start reads it.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ofd.Filter = "Textdateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";

            if (ofd.ShowDialog(this) == DialogResult.OK)
                textBoxFilename.Text = ofd.FileName;
        }

        private void buttonStore_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.OverwritePrompt = true;
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sfd.Filter = "Textdateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";

            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                // Only IOException is caught and shown; m_Clusters is written as it stands at the
                // click, which DoEvents allows during a run.
                try
                {
                    m_Clusters.SaveToFile(sfd.FileName);
                }
                catch (IOException ex)
                {
                    MessageBox.Show(this, "Die Datei konnte nicht gespeichert werden." + Environment.NewLine + ex.Message, "Speichern fehlgeschlagen");
                }
            }
        }

        /// <summary>
        /// Puts the caret after the last character of the log and scrolls to it, so the newest
        /// Deleted or Joined entry is visible.
        /// </summary>
        private void ScrollToEnd()
        {
            textBoxActions.SelectionStart = 0;
            textBoxActions.Select(textBoxActions.TextLength, 0);
            textBoxActions.ScrollToCaret();
        }

    }
}
