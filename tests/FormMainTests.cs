/*
 * Drives the main window and its dialogs as a user would, checking the outcome in the shared
 * Configuration and in the unarch.cfg file that closing FormMain writes. Before each test the
 * constructor resets the configuration to one active cluster file, a history limit of 3 and an
 * empty file history. Dispose deletes unarch.cfg afterwards, so no settings carry over to the next
 * test. Start shows the form and pumps pending messages so that it is ready before the assertions
 * run. Export drives modal dialogs from a timer that looks at the topmost open form, because the
 * menu click does not return until those dialogs close.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorrorel;
using Unarch5;
using AssociationRichTextBox = UnarchControls.AssociationRichTextBox;
using Xunit;

namespace Proofs.Tests
{
    /// <summary>
    /// The program's jobs through its main window. unarch.cfg is written beside the running
    /// executable; each test removes it again.
    /// </summary>
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// This is the executable's folder, where FormMain writes its settings on close; it is not
        /// the test assembly's folder.
        /// </summary>
        static readonly string ConfigFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "unarch.cfg");
        /// <summary>
        /// The cluster file is taken from the test assembly's folder, unlike ConfigFile, which
        /// follows the running executable.
        /// </summary>
        static readonly string ClusterFile = Path.Combine(Path.GetDirectoryName(typeof(FormMainTests).Assembly.Location), "database", "cluster.txt");

        /// <summary>
        /// Every change made to this instance is seen by the forms the tests create.
        /// </summary>
        readonly Configuration m_Config = Configuration.GetInstance();

        public FormMainTests()
        {
            m_Config.ActiveClusterFiles.Clear();
            m_Config.ActiveClusterFiles.Add(ClusterFile);
            // With an empty history, opening one file must leave exactly one entry, as the first
            // test checks.
            m_Config.MaxFileHistory = 3;
            m_Config.FileHistorySettings.History.Clear();
        }

        public void Dispose()
        {
            File.Delete(ConfigFile);
        }

        static FormMain Start()
        {
            FormMain form = new FormMain();
            form.Show();
            // Processes pending messages so the form has finished showing before the test reads
            // it.
            Application.DoEvents();
            return form;
        }

        static CheckedListBox Results(FormMain form)
        {
            return Dialogs.Find<CheckedListBox>(form, "checkedListBoxResults");
        }

        [Fact]
        public void StartTakesPlaceAndNetworkAndCloseWritesSettings()
        {
            // The position and size set before Start are expected to be applied when the form
            // opens.
            m_Config.FormMainSettings.Location = new Point(30, 40);
            m_Config.FormMainSettings.Size = new Size(600, 400);
            FormMain form = Start();
            Assert.Equal(new Point(30, 40), form.Location);
            Assert.Equal(new Size(600, 400), form.Size);
            Assert.True(GlobalClusterManager.GetInstance().Loaded);
            Assert.True(GlobalClusterManager.GetInstance().SemanticNetwork.HasAssociations("haus"));

            // The form is moved after it opens, so a saved location of (50, 60) shows that
            // settings are taken at close and not at start.
            form.Location = new Point(50, 60);
            form.OpenFile(Dialogs.TempFile("eins\n"));
            form.Close();

            // Reads unarch.cfg back in the same Blosp format and settings class, then checks the
            // window position, one history entry and the active cluster file in the Global
            // section.
            BlospDatabase db = new BlospDatabase();
            db.LoadFromFile(ConfigFile);
            FormMainSettingsClass main = new FormMainSettingsClass();
            main.Load(db);
            Assert.Equal(new Point(50, 60), main.Location);
            Assert.Single(db.FindOrCreate("FileHistory").SlotAsMemo("History"));
            Assert.Equal(ClusterFile, db.FindOrCreate("Global").SlotAsMemo("ActiveClusterFiles")[0]);
        }

        [Fact]
        public void OpenListsRecordsAndHistoryEntryOpensAgain()
        {
            string file = Dialogs.TempFile("erster Satz\nmehr\n\nzweiter Satz\n");
            string other = Dialogs.TempFile("anderer\n");
            FormMain form = Start();
            form.OpenFile(file);
            // Two records separated by a blank line; each list item shows only the record's first
            // line, so "mehr" does not appear.
            Assert.Equal(new[] { "erster Satz", "zweiter Satz" }, Results(form).Items.Cast<string>());

            form.OpenFile(other);
            Assert.Single(Results(form).Items);
            ToolStripMenuItem datei = (ToolStripMenuItem)Dialogs.Find<MenuStrip>(form, "menuStrip").Items[0];
            // History menu items carry their file path in Tag, and clicking the entry for file
            // loads its two records again.
            datei.DropDownItems.Cast<ToolStripItem>().First(item => file.Equals(item.Tag)).PerformClick();
            Assert.Equal(2, Results(form).Items.Count);
            form.Close();
        }

        [Fact]
        public void SearchRanksRecordsAndFeedsTheBar()
        {
            // Three one-line records, of which the one holding miete is expected to rank first for
            // the query wohnung.
            string file = Dialogs.TempFile("auto verkehr\n\nhaus miete\n\nwald baum\n");
            FormMain form = Start();
            form.OpenFile(file);
            AssociationRichTextBox query = Dialogs.Find<AssociationRichTextBox>(form, "textBoxQuery");
            query.Text = "wohnung";
            Dialogs.Find<Button>(form, "buttonSearch").PerformClick();

            CheckedListBox results = Results(form);
            Assert.Equal(3, results.Items.Count);
            // Only the end is compared, so any text shown before the record does not matter.
            Assert.EndsWith("haus miete", (string)results.Items[0]);
            // The distribution getters walk the ranking one value per record, nearest first. After
            // the three values the next call returns -1, which ends the sequence.
            double first = form.GetFirstDistributionValue();
            double second = form.GetNextDistributionValue();
            form.GetNextDistributionValue();
            Assert.True(first < second);
            Assert.Equal(-1, form.GetNextDistributionValue());

            form.Close();
        }

        [Fact]
        public void QueryBoxMarksUnknownWordsRedAndAllBlueWithoutNetwork()
        {
            FormMain form = Start();
            AssociationRichTextBox query = Dialogs.Find<AssociationRichTextBox>(form, "textBoxQuery");
            // xyzzy starts at index 5 and is 5 characters long, so the caret at 10 sits at its end
            // and marking at the caret colours that word.
            query.Text = "haus xyzzy";
            query.SelectionStart = 10;
            // The caret path pauses redrawing through LockWindowUpdate, the user32 stand-in.
            query.MarkWordsAtCaretPosition();
            query.Select(5, 5);
            Assert.Equal(Color.Red.ToArgb(), query.SelectionColor.ToArgb());
            // The known word haus is left black.
            query.MarkAllUnknownWords();
            query.Select(0, 4);
            Assert.Equal(Color.Black.ToArgb(), query.SelectionColor.ToArgb());

            // With the network flagged as not loaded, every word is expected to turn blue. Loaded
            // is set back at once so that later tests still see a network.
            GlobalClusterManager.GetInstance().Loaded = false;
            query.MarkAllUnknownWords();
            GlobalClusterManager.GetInstance().Loaded = true;
            query.Select(5, 5);
            Assert.Equal(Color.Blue.ToArgb(), query.SelectionColor.ToArgb());
            form.Close();
        }

        [Fact]
        public void GraphAddsPathAndKeepsItsPlace()
        {
            // Opening and closing FormMain once loads the global network before the graph window
            // is made.
            Start().Close();
            m_Config.FormGraphSettings.Location = new Point(20, 30);
            FormGraph graph = new FormGraph();
            graph.Show();
            Assert.Equal(new Point(20, 30), graph.Location);
            Dialogs.Find<TextBox>(graph, "textBoxAdd").Text = "WOHNUNG GELD";
            Dialogs.Find<Button>(graph, "buttonAdd").PerformClick();
            // The path for WOHNUNG and GELD is expected to pass through MIETE, with one label for
            // each node.
            string[] labels = graph.Controls.OfType<Label>().Select(l => l.Text).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "GELD", "MIETE", "WOHNUNG" }, labels);

            graph.Location = new Point(70, 80);
            graph.Close();
            // Closing the graph window writes its position back into the shared configuration.
            Assert.Equal(new Point(70, 80), m_Config.FormGraphSettings.Location);
        }

        [Fact]
        public void OptionenKeepsChangesOnOkOnly()
        {
            m_Config.MaxQueryHistory = 4;
            // An empty file registered as known but not active shows whether OK keeps the known
            // list without activating its entries.
            string inactive = Dialogs.TempFile("");
            m_Config.KnownClusterFiles.Add(inactive);
            FormOptionen cancel = new FormOptionen();
            // The edit runs once the dialog is shown, and Cancel must discard the new value 9.
            Dialogs.Click(cancel, "buttonCancel", () => Dialogs.Find<NumericUpDown>(cancel, "numericUpDownQueryHistory").Value = 9);
            Assert.Equal(4, m_Config.MaxQueryHistory);

            FormOptionen ok = new FormOptionen();
            Dialogs.Click(ok, "buttonOK", () => Dialogs.Find<NumericUpDown>(ok, "numericUpDownQueryHistory").Value = 9);
            Assert.Equal(9, m_Config.MaxQueryHistory);
            // After OK the active cluster.txt also appears in the known list.
            Assert.Contains(m_Config.KnownClusterFiles, f => f.EndsWith("cluster.txt"));
            Assert.Contains(inactive, m_Config.KnownClusterFiles);
            Assert.DoesNotContain(inactive, m_Config.ActiveClusterFiles);
        }

        /// <summary>
        /// Whether the last export showed its failure message.
        /// </summary>
        static bool m_ExportFailed;

        /// <summary>
        /// Exports the results through FormMain's menu, FormExport and the save dialog.
        /// </summary>
        static string Export(FormMain form, string format, string file = null)
        {
            // Without a file argument, a fresh name in the temp folder keeps the exports from
            // clashing.
            file = file ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            m_ExportFailed = false;
            bool exportClicked = false, saved = false;
            // A Windows Forms timer ticks on the UI thread even inside the modal loops the menu
            // click starts, so it can reach each dialog as it comes up.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The last entry of OpenForms is taken to be the dialog on top.
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                if (top is FormExport && !exportClicked)
                {
                    exportClicked = true;
                    Dialogs.Find<RadioButton>(top, format).Checked = true;
                    // Posting the click lets this tick return before the export button opens its
                    // next dialog and enters that dialog's loop.
                    top.BeginInvoke((Action)Dialogs.Find<Button>(top, "buttonExport").PerformClick);
                }
                else if (exportClicked && !saved && top.AcceptButton != null)
                {
                    saved = true;
                    // The save dialog is recognised by having an AcceptButton, and the file name
                    // goes into its first combo box that is not a fixed drop-down list.
                    Dialogs.All(top).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                    top.BeginInvoke((Action)top.AcceptButton.PerformClick);
                }
                else if (top.Text == "Export fehlgeschlagen")
                {
                    // The failure message is recognised by its title and then closed, so the menu
                    // click can return.
                    m_ExportFailed = true;
                    top.Close();
                }
            };
            timer.Start();
            ToolStripMenuItem extras = (ToolStripMenuItem)Dialogs.Find<MenuStrip>(form, "menuStrip").Items[1];
            // PerformClick returns only when every dialog is closed, so the timer is stopped after
            // the export has finished or failed.
            extras.DropDownItems["menuItemExport"].PerformClick();
            timer.Stop();
            return file;
        }

        [Fact]
        public void ExportWritesMarkedRecordsAsUnarchAndHtml()
        {
            FormMain form = Start();
            // A dated note (date, Info, keyword line) followed by a plain record; only the note
            // gets checked for export.
            form.OpenFile(Dialogs.TempFile("14.12.2026\nWohnung <gross>\nwohnung\n\nauto verkehr\n"));
            Dialogs.Find<AssociationRichTextBox>(form, "textBoxQuery").Text = "wohnung";
            Dialogs.Find<Button>(form, "buttonSearch").PerformClick();
            Results(form).SetItemChecked(0, true);

            // The .una export is read back with LineRecordList, which must rebuild the note with
            // its Info unchanged.
            LineRecordList records = new LineRecordList(Export(form, "rbUnarch"));
            LineRecordNotiz notiz = Assert.IsType<LineRecordNotiz>(records.Items.Single());
            Assert.Equal("Wohnung <gross>", notiz.Info);

            string html = File.ReadAllText(Export(form, "rbHTML"), Configuration.encoding);
            Assert.Contains("<title>wohnung</title>", html);
            // The HTML export escapes angle brackets, puts the query in the title and leaves out
            // the unchecked record.
            Assert.Contains("Wohnung &lt;gross&gt;", html);
            Assert.DoesNotContain("verkehr", html);
            Assert.False(m_ExportFailed);

            // A path below an ordinary file cannot be written, so both exports must end in the
            // failure message.
            string notAFolder = Dialogs.TempFile("");
            Export(form, "rbUnarch", Path.Combine(notAFolder, "fehlt.una"));
            Assert.True(m_ExportFailed);
            Export(form, "rbHTML", Path.Combine(notAFolder, "fehlt.html"));
            Assert.True(m_ExportFailed);
            form.Close();
        }
    }
}
