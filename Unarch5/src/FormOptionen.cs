/*
 * Options dialog that copies settings from the object Configuration.GetInstance returns into its
 * controls when the form loads, and copies them back when OK is pressed. The Load handler runs
 * LoadSettings first and then unchecks list entries whose file is missing. buttonOK_Click calls
 * StoreSettings before closing, while Cancel closes without it. The cluster file list keeps each
 * name once regardless of letter case, because AddToClusterFilesList checks
 * FindFilenameInCheckedListBox before adding. The three Editieren buttons skip this flow and write
 * their edited lists to the configuration at once.
 */
#region Using directives

using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Unarch5
{
	/// <summary>
	/// Dialog for user settings
	/// </summary>
	public class FormOptionen : System.Windows.Forms.Form 
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageHistory;
		private System.Windows.Forms.TabPage tabPageCluster;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.NumericUpDown numericUpDownFileHistory;
		private System.Windows.Forms.NumericUpDown numericUpDownQueryHistory;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Items are full file paths stored as strings. StoreSettings and
		/// FindFilenameInCheckedListBox cast every item to string, so only strings may be added.
		/// </summary>
		private System.Windows.Forms.CheckedListBox checkedListBoxClusterFiles;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.TabPage tabPageDiverses;
		private System.Windows.Forms.CheckBox checkBoxClassicalMenu;
		private System.Windows.Forms.CheckBox checkBoxLastRecord;
		private System.Windows.Forms.CheckBox checkBoxAskBeforeDelete;
		private System.Windows.Forms.GroupBox groupBoxBrowser;
		private System.Windows.Forms.Button buttonBrowseForBrowser;
		private System.Windows.Forms.TextBox textBoxBrowser;
		/// <summary>
		/// Its state decides whether textBoxBrowser and buttonBrowseForBrowser are enabled. See
		/// cbUseSpecialBrowser_CheckedChanged.
		/// </summary>
		private System.Windows.Forms.CheckBox cbUseSpecialBrowser;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBoxDisplayDistribution;
		private System.Windows.Forms.NumericUpDown numericUpDownDirectoryHistory;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonEditQueryHistory;
		private System.Windows.Forms.Button buttonEditDirectoryHistory;
		private System.Windows.Forms.Button buttonEditFileHistory;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public FormOptionen()
		{
			// Only builds the controls and wires the handlers. Settings are read later in
			// FormOptionen_Load, so until the form loads the list still shows the designer's
			// placeholder items.
			InitializeComponent();
		}

		/// <summary>
		/// Load settings
		/// </summary>
		private void LoadSettings()
		{
			// Reads and writes the object GetInstance returns directly. Whatever StoreSettings
			// assigns goes straight into that object.
			Configuration config = Configuration.GetInstance();
			this.Location = config.FormOptionenSettings.Location;
			this.Size     = config.FormOptionenSettings.Size;

			// The NumericUpDown controls keep their default range of 0 to 100. A stored value
			// outside it makes the assignment throw ArgumentOutOfRangeException.
			numericUpDownFileHistory.Value      = config.MaxFileHistory;
			numericUpDownQueryHistory.Value     = config.MaxQueryHistory;
			numericUpDownDirectoryHistory.Value = config.MaxDirectoryHistory;

			// Removes the designer's placeholder items before the stored names are added.
			checkedListBoxClusterFiles.Items.Clear();

			// add all known cluster files
			List<string> knownClusterFiles = config.KnownClusterFiles;
			// Each known name goes through AddToClusterFilesList, so a name repeated in the known
			// list in any letter case appears once. Every added item starts checked.
			for( int i=0; i<knownClusterFiles.Count; i++ )
			{
				AddToClusterFilesList( knownClusterFiles[i] );
			}

			// Known files are added checked; only the active ones stay checked.
			for( int i=0; i<checkedListBoxClusterFiles.Items.Count; i++ )
				checkedListBoxClusterFiles.SetItemCheckState( i, CheckState.Unchecked );

			// check all active cluster files...
			List<string> activeClusterFiles = config.ActiveClusterFiles;
			// Example: known is [a.una, b.una] and active is [b.una]. After the unchecking loop
			// and this loop, a.una is unchecked and b.una is checked. An active name that is not
			// in the known list is not added.
			for( int i=0; i<activeClusterFiles.Count; i++ )
			{
				// IndexOf compares exactly, unlike FindFilenameInCheckedListBox, so an active name
				// that differs from the known one only in letter case is skipped and stays
				// unchecked.
				int index = checkedListBoxClusterFiles.Items.IndexOf( activeClusterFiles[i] );
				// if this item has not yet been added to the list
				if( index < 0 )
					continue;
				checkedListBoxClusterFiles.SetItemCheckState(index, CheckState.Checked );
			}

			// add cluster.txt and cluster_public.txt to the list of cluster files, and check them...
			AddToClusterFilesList( Path.GetDirectoryName( Application.ExecutablePath ) + @"\database\cluster.txt" );
			// Both default files are added on every load, so they reappear after being removed. A
			// name already listed in any letter case keeps its current check state.
			AddToClusterFilesList( Path.GetDirectoryName( Application.ExecutablePath ) + @"\database\cluster_public.txt" );

			checkBoxAskBeforeDelete.Checked      = config.AskBeforeDelete;
			checkBoxDisplayDistribution.Checked  = config.DisplayDistribution;
			checkBoxLastRecord.Checked           = config.GotoLastRecord;
			checkBoxClassicalMenu.Checked        = config.ClassicalDatabaseView;

			// Setting Checked raises CheckedChanged only when the value changes, so the handler is
			// also called directly below to bring the enabled state in line.
			cbUseSpecialBrowser.Checked          = config.UseSpecialBrowser;
			textBoxBrowser.Text                  = config.HttpBrowserExe;

			// enable or disable special browser test fields
			cbUseSpecialBrowser_CheckedChanged( null, null );
		}

		/// <summary>
		/// Store settings
		/// </summary>
		private void StoreSettings()
		{
			Configuration config = Configuration.GetInstance();
			
			config.FormOptionenSettings.Location = this.Location;
			config.FormOptionenSettings.Size     = this.Size;

			// Value is a decimal and a plain cast would truncate. Math.Round rounds half to even,
			// e.g. 6.5 gives 6 and 7.5 gives 8.
			config.MaxFileHistory      = (int) Math.Round( numericUpDownFileHistory.Value );
			config.MaxQueryHistory     = (int) Math.Round( numericUpDownQueryHistory.Value );
			config.MaxDirectoryHistory = (int) Math.Round( numericUpDownDirectoryHistory.Value );

			// store all entries; the checked ones also go to ActiveClusterFiles
			config.ActiveClusterFiles.Clear();
			config.KnownClusterFiles.Clear();
			// Both lists are rebuilt in display order, so the known list keeps the order shown.
			// GetItemChecked is also true for indeterminate items.
			for( int i=0; i<checkedListBoxClusterFiles.Items.Count; i++ )
			{
				// Example: rows [a checked, b unchecked, c checked] give Known [a, b, c] and
				// Active [a, c].
				string filename = (string) checkedListBoxClusterFiles.Items[i];
				config.KnownClusterFiles.Add( filename );
				if( checkedListBoxClusterFiles.GetItemChecked(i) )
					config.ActiveClusterFiles.Add( filename );
			}

			config.AskBeforeDelete      = checkBoxAskBeforeDelete.Checked;
			config.DisplayDistribution  = checkBoxDisplayDistribution.Checked;
			config.GotoLastRecord       = checkBoxLastRecord.Checked;
			config.ClassicalDatabaseView= checkBoxClassicalMenu.Checked;

			// The path is stored even when the special browser is unchecked and the text box is
			// disabled. It therefore survives turning the option off and on again.
			config.UseSpecialBrowser    = cbUseSpecialBrowser.Checked;
			config.HttpBrowserExe       = textBoxBrowser.Text;
		}

		/// <summary>
		/// Cancel
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without StoreSettings, so changes on the pages are dropped. Edits made
			// through the Editieren buttons were already written to the configuration and stay.
			this.Close();
		}

		/// <summary>
		/// OK
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// StoreSettings runs before Close, so every value is read from the controls while the
			// form is still open.
			StoreSettings();
			this.Close();
		}

		/// <summary>
		/// Check, whether filename is inside list of filenames
		/// </summary>
		private int FindFilenameInCheckedListBox( string filename )
		{
			// Compares without regard to letter case by upper-casing both sides. A null filename
			// throws here.
			filename = filename.ToUpper();
			// Returns the index of the first match, or -1. Example: with "C:\A.una" at index 0, a
			// search for "c:\a.una" returns 0. An empty list gives -1 at once.
			for( int i=0; i<checkedListBoxClusterFiles.Items.Count; i++ )
				if( ((string)checkedListBoxClusterFiles.Items[i]).ToUpper() == filename )
					return i;
			return -1;
		}

		/// <summary>
		/// Add a new filename to cluster list
		/// A newly added item is checked
		/// </summary>
		private void AddToClusterFilesList( string filename )
		{
			// A new name is added only when no listed name matches it in any letter case. With an
			// empty list the lookup gives -1, and the name becomes the first item, checked.
			int index = this.FindFilenameInCheckedListBox( filename );
			if( index < 0 )
			{
				checkedListBoxClusterFiles.Items.Add( filename );
				// Looks the position up again instead of assuming the new item sits at the end of
				// the list.
				index = this.FindFilenameInCheckedListBox( filename );
				checkedListBoxClusterFiles.SetItemCheckState(index, CheckState.Checked );
			}
		}

		/// <summary>
		/// Files that do not exist, are not checked
		/// </summary>
		private void SetCheckedStateForExistingFiles()
		{
			// check all known cluster files whether they exist
			for( int i=0; i<checkedListBoxClusterFiles.Items.Count; i++ )
			{
				// File.Exists is false for paths that are missing or cannot be checked. Such
				// entries are only unchecked and stay in the list, so after OK they remain known
				// but inactive. This method never checks an entry.
				string filename = (string) checkedListBoxClusterFiles.Items[i];
				// reset state if file does not exist
				if( !File.Exists( filename ) )
					checkedListBoxClusterFiles.SetItemCheckState( i, CheckState.Unchecked );
			}
		}

		/// <summary>
		/// Remove from list
		/// </summary>
		private void RemoveFromClusterFilesList()
		{
			// The selected row is removed whatever its check state. The change exists only in the
			// control until OK stores it.
			int index = checkedListBoxClusterFiles.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected, so the click then does nothing.
			if( index >= 0 )
				checkedListBoxClusterFiles.Items.RemoveAt( index );
		}

		/// <summary>
		/// Add a cluster file
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Starts as null so that the finally block can tell whether the dialog was ever
			// created.
			OpenFileDialog dlg = null;

			try 
			{
				dlg = new OpenFileDialog();
				dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				dlg.Filter = "Unarch-Dateien (*.una)|*.una|Alle Dateien (*.*)|*.*";
				// If the user cancels, nothing is added. Choosing a file that is already listed,
				// in any letter case, leaves the list unchanged.
				if( dlg.ShowDialog(this) == DialogResult.OK )
				{
					AddToClusterFilesList( dlg.FileName );
				}
			}
			finally
			{
				// The dialog is disposed even if ShowDialog throws.
				if( dlg != null )
					dlg.Dispose();
				dlg = null;
			}
		}

		/// <summary>
		/// Remove a cluster file
		/// </summary>
		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			RemoveFromClusterFilesList();
		}

		/// <summary>
		/// Form is loaded; read in settings
		/// </summary>
		private void FormOptionen_Load(object sender, System.EventArgs e)
		{
			LoadSettings();
			// Runs after LoadSettings, so a missing file ends up unchecked even if it was active
			// or was just added as a default.
			SetCheckedStateForExistingFiles();
		}

		/// <summary>
		/// browse for a browser
		/// </summary>
		private void buttonBrowseForBrowser_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			dlg.Filter = "Ausführbare Dateien (*.exe)|*.exe|Alle Dateien (*.*)|*.*";
			if( dlg.ShowDialog(this) == DialogResult.OK )
			{
				// Only fills the text box. The path reaches the configuration when OK runs
				// StoreSettings.
				textBoxBrowser.Text = dlg.FileName;
			}
			dlg.Dispose();
		}

		/// <summary>
		/// enable or disable special browser settings
		/// </summary>
		private void cbUseSpecialBrowser_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the checkbox state is read, so the direct call with null arguments works.
			if( cbUseSpecialBrowser.Checked )
			{
				// The designer creates both controls disabled, and this handler is the only code
				// here that enables them.
				this.textBoxBrowser.Enabled = true;
				this.buttonBrowseForBrowser.Enabled = true;
			}
			else
			{
				this.textBoxBrowser.Enabled = false;
				this.buttonBrowseForBrowser.Enabled = false;
			}
		}

		/// <summary>
		/// Edit the file history
		/// </summary>
		private void buttonEditFileHistory_Click(object sender, System.EventArgs e)
		{
			Configuration config = Configuration.GetInstance();
			// FormEditStringList gets the current list through Input and hands back the edited
			// list through Output. It is shown modally without passing this form as owner.
			FormEditStringList editfiles = new FormEditStringList();
			editfiles.Input = config.FileHistorySettings.History;
			// The ShowDialog result is not checked, so Output is written back however the dialog
			// was closed. The change applies at once, not on OK.
			editfiles.ShowDialog();
			config.FileHistorySettings.History = editfiles.Output;
			editfiles.Dispose();
		}

		/// <summary>
		/// Edit the directory history
		/// </summary>
		private void buttonEditDirectoryHistory_Click(object sender, System.EventArgs e)
		{
			Configuration config = Configuration.GetInstance();
			FormEditStringList editfiles = new FormEditStringList();
			// Same pattern as the file history, applied to the Directories list. The change takes
			// effect immediately.
			editfiles.Input = config.Directories;
			editfiles.ShowDialog();
			config.Directories = editfiles.Output;
			editfiles.Dispose();
		}

		/// <summary>
		/// Edit the query history
		/// </summary>
		private void buttonEditQueryHistory_Click(object sender, System.EventArgs e)
		{
			Configuration config = Configuration.GetInstance();
			FormEditStringList editfiles = new FormEditStringList();
			// Same pattern again, for the query History list.
			editfiles.Input = config.History;
			editfiles.ShowDialog();
			config.History = editfiles.Output;
			editfiles.Dispose();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only when disposing is true, that is, on an explicit Dispose
			// call. base.Dispose runs in both cases.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageCluster = new System.Windows.Forms.TabPage();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.checkedListBoxClusterFiles = new System.Windows.Forms.CheckedListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tabPageHistory = new System.Windows.Forms.TabPage();
			this.numericUpDownQueryHistory = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownFileHistory = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageDiverses = new System.Windows.Forms.TabPage();
			this.checkBoxDisplayDistribution = new System.Windows.Forms.CheckBox();
			this.groupBoxBrowser = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonBrowseForBrowser = new System.Windows.Forms.Button();
			this.textBoxBrowser = new System.Windows.Forms.TextBox();
			this.cbUseSpecialBrowser = new System.Windows.Forms.CheckBox();
			this.checkBoxAskBeforeDelete = new System.Windows.Forms.CheckBox();
			this.checkBoxClassicalMenu = new System.Windows.Forms.CheckBox();
			this.checkBoxLastRecord = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.numericUpDownDirectoryHistory = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonEditFileHistory = new System.Windows.Forms.Button();
			this.buttonEditDirectoryHistory = new System.Windows.Forms.Button();
			this.buttonEditQueryHistory = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.tabPageCluster.SuspendLayout();
			this.tabPageHistory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownQueryHistory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFileHistory)).BeginInit();
			this.tabPageDiverses.SuspendLayout();
			this.groupBoxBrowser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDirectoryHistory)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.tabPageCluster);
			this.tabControl.Controls.Add(this.tabPageHistory);
			this.tabControl.Controls.Add(this.tabPageDiverses);
			this.tabControl.Location = new System.Drawing.Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(611, 451);
			this.tabControl.TabIndex = 0;
			// 
			// tabPageCluster
			// 
			this.tabPageCluster.Controls.Add(this.buttonRemove);
			this.tabPageCluster.Controls.Add(this.buttonAdd);
			this.tabPageCluster.Controls.Add(this.checkedListBoxClusterFiles);
			this.tabPageCluster.Controls.Add(this.label3);
			this.tabPageCluster.Location = new System.Drawing.Point(4, 22);
			this.tabPageCluster.Name = "tabPageCluster";
			this.tabPageCluster.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCluster.Size = new System.Drawing.Size(603, 425);
			this.tabPageCluster.TabIndex = 1;
			this.tabPageCluster.Text = "Assoziationen";
			this.tabPageCluster.UseVisualStyleBackColor = true;
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(489, 48);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(75, 23);
			this.buttonRemove.TabIndex = 1;
			this.buttonRemove.Text = "&Entfernen";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(396, 48);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(75, 23);
			this.buttonAdd.TabIndex = 0;
			this.buttonAdd.Text = "&Hinzufügen";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// checkedListBoxClusterFiles
			// 
			this.checkedListBoxClusterFiles.CheckOnClick = true;
			this.checkedListBoxClusterFiles.FormattingEnabled = true;
			this.checkedListBoxClusterFiles.Items.AddRange(new object[] {
            "Eins",
            "Zwei",
            "Drei"});
			this.checkedListBoxClusterFiles.Location = new System.Drawing.Point(23, 77);
			this.checkedListBoxClusterFiles.Name = "checkedListBoxClusterFiles";
			this.checkedListBoxClusterFiles.Size = new System.Drawing.Size(559, 304);
			this.checkedListBoxClusterFiles.TabIndex = 2;
			this.checkedListBoxClusterFiles.ThreeDCheckBoxes = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(179, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Dateien, die Assoziationen enthalten";
			// 
			// tabPageHistory
			// 
			this.tabPageHistory.Controls.Add(this.buttonEditQueryHistory);
			this.tabPageHistory.Controls.Add(this.buttonEditDirectoryHistory);
			this.tabPageHistory.Controls.Add(this.buttonEditFileHistory);
			this.tabPageHistory.Controls.Add(this.numericUpDownDirectoryHistory);
			this.tabPageHistory.Controls.Add(this.label5);
			this.tabPageHistory.Controls.Add(this.numericUpDownQueryHistory);
			this.tabPageHistory.Controls.Add(this.label2);
			this.tabPageHistory.Controls.Add(this.numericUpDownFileHistory);
			this.tabPageHistory.Controls.Add(this.label1);
			this.tabPageHistory.Location = new System.Drawing.Point(4, 22);
			this.tabPageHistory.Name = "tabPageHistory";
			this.tabPageHistory.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageHistory.Size = new System.Drawing.Size(603, 425);
			this.tabPageHistory.TabIndex = 0;
			this.tabPageHistory.Text = "History";
			this.tabPageHistory.UseVisualStyleBackColor = true;
			// 
			// numericUpDownQueryHistory
			// 
			this.numericUpDownQueryHistory.Location = new System.Drawing.Point(23, 185);
			this.numericUpDownQueryHistory.Name = "numericUpDownQueryHistory";
			this.numericUpDownQueryHistory.Size = new System.Drawing.Size(58, 20);
			this.numericUpDownQueryHistory.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(20, 169);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(203, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Anzahl der Einträge in der Abfrage-History";
			// 
			// numericUpDownFileHistory
			// 
			this.numericUpDownFileHistory.Location = new System.Drawing.Point(23, 51);
			this.numericUpDownFileHistory.Name = "numericUpDownFileHistory";
			this.numericUpDownFileHistory.Size = new System.Drawing.Size(58, 20);
			this.numericUpDownFileHistory.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(186, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Anzahl der Namen in der Datei-History";
			// 
			// tabPageDiverses
			// 
			this.tabPageDiverses.Controls.Add(this.checkBoxDisplayDistribution);
			this.tabPageDiverses.Controls.Add(this.groupBoxBrowser);
			this.tabPageDiverses.Controls.Add(this.checkBoxAskBeforeDelete);
			this.tabPageDiverses.Controls.Add(this.checkBoxClassicalMenu);
			this.tabPageDiverses.Controls.Add(this.checkBoxLastRecord);
			this.tabPageDiverses.Location = new System.Drawing.Point(4, 22);
			this.tabPageDiverses.Name = "tabPageDiverses";
			this.tabPageDiverses.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDiverses.Size = new System.Drawing.Size(603, 425);
			this.tabPageDiverses.TabIndex = 2;
			this.tabPageDiverses.Text = "Diverses";
			this.tabPageDiverses.UseVisualStyleBackColor = true;
			// 
			// checkBoxDisplayDistribution
			// 
			this.checkBoxDisplayDistribution.AutoSize = true;
			this.checkBoxDisplayDistribution.Location = new System.Drawing.Point(20, 183);
			this.checkBoxDisplayDistribution.Name = "checkBoxDisplayDistribution";
			this.checkBoxDisplayDistribution.Size = new System.Drawing.Size(174, 17);
			this.checkBoxDisplayDistribution.TabIndex = 4;
			this.checkBoxDisplayDistribution.Text = "Bewertungsverteilung anzeigen";
			this.checkBoxDisplayDistribution.UseVisualStyleBackColor = true;
			// 
			// groupBoxBrowser
			// 
			this.groupBoxBrowser.Controls.Add(this.label4);
			this.groupBoxBrowser.Controls.Add(this.buttonBrowseForBrowser);
			this.groupBoxBrowser.Controls.Add(this.textBoxBrowser);
			this.groupBoxBrowser.Controls.Add(this.cbUseSpecialBrowser);
			this.groupBoxBrowser.Location = new System.Drawing.Point(17, 243);
			this.groupBoxBrowser.Name = "groupBoxBrowser";
			this.groupBoxBrowser.Size = new System.Drawing.Size(568, 160);
			this.groupBoxBrowser.TabIndex = 3;
			this.groupBoxBrowser.TabStop = false;
			this.groupBoxBrowser.Text = "Browser";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(20, 95);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Pfad zur Exe";
			// 
			// buttonBrowseForBrowser
			// 
			this.buttonBrowseForBrowser.Enabled = false;
			this.buttonBrowseForBrowser.Location = new System.Drawing.Point(489, 109);
			this.buttonBrowseForBrowser.Name = "buttonBrowseForBrowser";
			this.buttonBrowseForBrowser.Size = new System.Drawing.Size(34, 23);
			this.buttonBrowseForBrowser.TabIndex = 2;
			this.buttonBrowseForBrowser.Text = "...";
			this.buttonBrowseForBrowser.UseVisualStyleBackColor = true;
			this.buttonBrowseForBrowser.Click += new System.EventHandler(this.buttonBrowseForBrowser_Click);
			// 
			// textBoxBrowser
			// 
			this.textBoxBrowser.Enabled = false;
			this.textBoxBrowser.Location = new System.Drawing.Point(23, 111);
			this.textBoxBrowser.Name = "textBoxBrowser";
			this.textBoxBrowser.Size = new System.Drawing.Size(460, 20);
			this.textBoxBrowser.TabIndex = 1;
			// 
			// cbUseSpecialBrowser
			// 
			this.cbUseSpecialBrowser.AutoSize = true;
			this.cbUseSpecialBrowser.Location = new System.Drawing.Point(23, 55);
			this.cbUseSpecialBrowser.Name = "cbUseSpecialBrowser";
			this.cbUseSpecialBrowser.Size = new System.Drawing.Size(332, 17);
			this.cbUseSpecialBrowser.TabIndex = 0;
			this.cbUseSpecialBrowser.Text = "Besonderen Browser für URLs verwenden, die mit http: beginnen";
			this.cbUseSpecialBrowser.UseVisualStyleBackColor = true;
			this.cbUseSpecialBrowser.CheckedChanged += new System.EventHandler(this.cbUseSpecialBrowser_CheckedChanged);
			// 
			// checkBoxAskBeforeDelete
			// 
			this.checkBoxAskBeforeDelete.AutoSize = true;
			this.checkBoxAskBeforeDelete.Location = new System.Drawing.Point(20, 39);
			this.checkBoxAskBeforeDelete.Name = "checkBoxAskBeforeDelete";
			this.checkBoxAskBeforeDelete.Size = new System.Drawing.Size(226, 17);
			this.checkBoxAskBeforeDelete.TabIndex = 0;
			this.checkBoxAskBeforeDelete.Text = "Vor dem Löschen von Datensätzen fragen";
			this.checkBoxAskBeforeDelete.UseVisualStyleBackColor = true;
			// 
			// checkBoxClassicalMenu
			// 
			this.checkBoxClassicalMenu.AutoSize = true;
			this.checkBoxClassicalMenu.Location = new System.Drawing.Point(20, 135);
			this.checkBoxClassicalMenu.Name = "checkBoxClassicalMenu";
			this.checkBoxClassicalMenu.Size = new System.Drawing.Size(167, 17);
			this.checkBoxClassicalMenu.TabIndex = 2;
			this.checkBoxClassicalMenu.Text = "Klassisches Datenbank-Menü";
			this.checkBoxClassicalMenu.UseVisualStyleBackColor = true;
			// 
			// checkBoxLastRecord
			// 
			this.checkBoxLastRecord.AutoSize = true;
			this.checkBoxLastRecord.Location = new System.Drawing.Point(20, 87);
			this.checkBoxLastRecord.Name = "checkBoxLastRecord";
			this.checkBoxLastRecord.Size = new System.Drawing.Size(267, 17);
			this.checkBoxLastRecord.TabIndex = 1;
			this.checkBoxLastRecord.Text = "Nach dem Öffnen auf den letzten Datensatz gehen";
			this.checkBoxLastRecord.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(454, 479);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(544, 479);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Ab&brechen";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// numericUpDownDirectoryHistory
			// 
			this.numericUpDownDirectoryHistory.Location = new System.Drawing.Point(23, 118);
			this.numericUpDownDirectoryHistory.Name = "numericUpDownDirectoryHistory";
			this.numericUpDownDirectoryHistory.Size = new System.Drawing.Size(58, 20);
			this.numericUpDownDirectoryHistory.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(20, 102);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(220, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "Anzahl der Einträge in der Verzeichnis-History";
			// 
			// buttonEditFileHistory
			// 
			this.buttonEditFileHistory.Location = new System.Drawing.Point(296, 49);
			this.buttonEditFileHistory.Name = "buttonEditFileHistory";
			this.buttonEditFileHistory.Size = new System.Drawing.Size(75, 20);
			this.buttonEditFileHistory.TabIndex = 6;
			this.buttonEditFileHistory.Text = "Editieren";
			this.buttonEditFileHistory.UseVisualStyleBackColor = true;
			this.buttonEditFileHistory.Click += new System.EventHandler(this.buttonEditFileHistory_Click);
			// 
			// buttonEditDirectoryHistory
			// 
			this.buttonEditDirectoryHistory.Location = new System.Drawing.Point(296, 116);
			this.buttonEditDirectoryHistory.Name = "buttonEditDirectoryHistory";
			this.buttonEditDirectoryHistory.Size = new System.Drawing.Size(75, 20);
			this.buttonEditDirectoryHistory.TabIndex = 7;
			this.buttonEditDirectoryHistory.Text = "Editieren";
			this.buttonEditDirectoryHistory.UseVisualStyleBackColor = true;
			this.buttonEditDirectoryHistory.Click += new System.EventHandler(this.buttonEditDirectoryHistory_Click);
			// 
			// buttonEditQueryHistory
			// 
			this.buttonEditQueryHistory.Location = new System.Drawing.Point(296, 183);
			this.buttonEditQueryHistory.Name = "buttonEditQueryHistory";
			this.buttonEditQueryHistory.Size = new System.Drawing.Size(75, 20);
			this.buttonEditQueryHistory.TabIndex = 8;
			this.buttonEditQueryHistory.Text = "Editieren";
			this.buttonEditQueryHistory.UseVisualStyleBackColor = true;
			this.buttonEditQueryHistory.Click += new System.EventHandler(this.buttonEditQueryHistory_Click);
			// 
			// FormOptionen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(635, 523);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptionen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Optionen";
			this.Load += new System.EventHandler(this.FormOptionen_Load);
			this.tabControl.ResumeLayout(false);
			this.tabPageCluster.ResumeLayout(false);
			this.tabPageCluster.PerformLayout();
			this.tabPageHistory.ResumeLayout(false);
			this.tabPageHistory.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownQueryHistory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFileHistory)).EndInit();
			this.tabPageDiverses.ResumeLayout(false);
			this.tabPageDiverses.PerformLayout();
			this.groupBoxBrowser.ResumeLayout(false);
			this.groupBoxBrowser.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDirectoryHistory)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
