/*
 * Lets the user export either every record in DocList or only those whose Mark is set, as an HTML
 * page or as plain text, into a file picked in a save dialog. The caller must set Query and
 * DocList before the form is shown: Load reads DocList to label and preselect the scope buttons,
 * and Shown copies Query into the shared HtmlOptions. The export button dispatches to ExportUnarch
 * or ExportHTML by the chosen format. Both build the whole output in a StringBuilder, write it
 * with Configuration.encoding, and report write errors in a message box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Lorrorel;

namespace Unarch5
{
    public partial class FormExport : Form
    {
        /// <summary>
        /// One options object shared by SetHtmlOptions, the options dialog and ExportHTML, so
        /// values set in any of them reach the HTML header.
        /// </summary>
        private HtmlOptions m_OptionsForHtml = new HtmlOptions();

        public FormExport()
        {
            InitializeComponent();
        }

        #region Attributes
        /// <summary>
        /// Copied into title, meta description, keywords and headline by SetHtmlOptions; a null
        /// value makes EncodeForHtml throw for whichever of these is still enabled during HTML
        /// export.
        /// </summary>
        public string Query;        
        /// <summary>
        /// Must be non-null before Load runs; every item's Object is cast to LineRecord during
        /// either export.
        /// </summary>
        public ValuedDocList DocList;
        #endregion

        #region Methods

        /// <summary>
        /// Enables every header part, fills four text fields from Query and two with fixed values,
        /// overwriting whatever the options held before.
        /// </summary>
        private void SetHtmlOptions()
        {
            m_OptionsForHtml.UseTitle = true;
            m_OptionsForHtml.UseMetaDescription = true;
            m_OptionsForHtml.UseMetaKeywords = true;
            m_OptionsForHtml.UseMetaLanguage = true;
            m_OptionsForHtml.UseMetaRobots = true;
            m_OptionsForHtml.UseHeadline = true;

            m_OptionsForHtml.Title = Query;
            m_OptionsForHtml.MetaDescription = Query;
            m_OptionsForHtml.MetaKeywords = Query;
            m_OptionsForHtml.MetaLanguage = "de,en";
            m_OptionsForHtml.MetaRobots = "index,follow";
            m_OptionsForHtml.Headline = Query;
        }

        /// <summary>
        /// Walks the whole list once; e.g. five documents with two of them marked return 2.
        /// </summary>
        private int GetCountOfMarkedRecords()
        {
            int count = 0;
            for (int i = 0; i < DocList.Count; i++)
            {
                ValuedDocument valdoc = DocList[i];
                if (valdoc.Mark) count++;
            }

            return count;
        }

        #endregion
        #region EventHandlers

        /// <summary>
        /// Preselects the marked scope only when at least one record is marked. With ten records
        /// and none marked, "Aktuelle Auswahl (10)" is checked.
        /// </summary>
        private void FormExport_Load(object sender, EventArgs e)
        {
            int cntAll = DocList.Count;
            int cntMarked = GetCountOfMarkedRecords();

            rbAktuell.Text = "Aktuelle Auswahl (" + cntAll.ToString() + ")";
            rbMarkiert.Text = "Markierte (" + cntMarked.ToString() + ")";

            if (cntMarked == 0) rbAktuell.Checked = true;
            else                rbMarkiert.Checked = true;
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // The two format buttons share one group box, so at most one branch runs. The form
            // closes even when the save dialog was cancelled or writing failed, since neither
            // export method reports back.
            if (rbUnarch.Checked)
            {
                ExportUnarch();
                this.Close();
            }

            if (rbHTML.Checked)
            {
                ExportHTML();
                this.Close();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Export unarch
        /// <summary>
        /// Writes each selected record's Text followed by an empty line; a cancelled dialog returns
        /// without touching any file.
        /// </summary>
        private void ExportUnarch()
        {
            string fileName;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dialog.FileName = "default.una";
                dialog.Filter = "Unarch-Dateien (*.una)|*.una|Alle Dateien (*.*)|*.*";

                // The else branch returns, so fileName is assigned on every path that reaches the
                // code below.
                if (dialog.ShowDialog(this) == DialogResult.OK) fileName = dialog.FileName;
                else return;
            }

            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < DocList.Count; i++)
            {
                ValuedDocument valdoc = DocList[i];
                LineRecord lrec = (LineRecord)valdoc.Object;

                // The cast above runs before this check, so every item, marked or not, must hold a
                // LineRecord.
                if (rbMarkiert.Checked && !valdoc.Mark) continue;

                builder.AppendLine(lrec.Text);
                builder.AppendLine();
            } 

            System.IO.FileStream fs = null;
            try
            {
                // FileMode.Create truncates an existing file or creates a new one.
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create);

                // A stream that cannot be written is closed and the method returns without any
                // message.
                if (!fs.CanWrite)
                {
                    fs.Close();
                    return;
                }

                // The full text goes out in one Write and is flushed before the writer and then
                // the stream are closed.
                System.IO.StreamWriter writer = new System.IO.StreamWriter(fs, Configuration.encoding);

                writer.Write(builder.ToString());
                writer.Flush();

                writer.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                // Any failure while opening or writing lands here, and its message is shown to the
                // user.
                if (fs != null) fs.Close();
                MessageBox.Show(this, "Die Datei konnte nicht geschrieben werden." + Environment.NewLine + ex.Message, "Export fehlgeschlagen");
            }
        }
        #endregion
        #region Export html

        /// <summary>
        /// Chooses a layout by runtime type. Notes show Tag, Monat and Jahr joined with dots, then
        /// Info inside pre and the keywords. URL records show a link, the title and the keywords.
        /// Any other LineRecord shows its Text inside pre. Date parts and the URL are inserted as
        /// they are; only text fields pass through EncodeForHtml.
        /// </summary>
        private string LineRecordToHtml(LineRecord lrec)
        {
            if (lrec is LineRecordNotiz)
            {
                LineRecordNotiz l = lrec as LineRecordNotiz;

                return "<hr>" + Environment.NewLine +
                 "<font size=\"-2\">" + l.Tag + "." + l.Monat + "." + l.Jahr + "<br><br>" + Environment.NewLine +
                 "</font><pre>" + Environment.NewLine + EncodeForHtml(l.Info) + "</pre>" + Environment.NewLine +
                 "<br><font size=\"-1\">" + EncodeForHtml(l.Stichworte) + "</font>" + Environment.NewLine;
            }
            if (lrec is LineRecordUrl)
            {
                LineRecordUrl l = lrec as LineRecordUrl;

                return "<hr>" + Environment.NewLine +
                 "<font size=\"-2\">" + l.Tag + "." + l.Monat + "." + l.Jahr + "<br><br>" + Environment.NewLine +
                 "</font>" + Environment.NewLine + 
                 "<a href=\"" + l.URL + "\" target=\"_blank\">" + l.URL + "</a><br>" + Environment.NewLine + 
                 EncodeForHtml(l.Titel) + "<br>" + Environment.NewLine +  
                 "<font size=\"-1\">" + Environment.NewLine + EncodeForHtml(l.Stichworte) + Environment.NewLine + "</font>" + Environment.NewLine ;
            }

            return "<hr>" + Environment.NewLine +
                 "<pre>" + Environment.NewLine + EncodeForHtml(lrec.Text) + Environment.NewLine + "</pre>" + Environment.NewLine;
        }
                        


        /// <summary>
        /// Builds an HTML 4.01 Transitional page. Each header line and the h1 appear only when its
        /// Use flag is set, and their values are encoded. Records are chosen and the file is
        /// written exactly as in ExportUnarch.
        /// </summary>
        private void ExportHTML()
        {
            string fileName;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dialog.FileName = "default.html";
                dialog.Filter = "HTML-Dateien (*.html)|*.html|Alle Dateien (*.*)|*.*";

                if (dialog.ShowDialog(this) == DialogResult.OK) fileName = dialog.FileName;
                else return;
            }

            StringBuilder builder = new StringBuilder();
            builder.AppendLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3.org/TR/html4/loose.dtd\">");
            builder.AppendLine("<html>");
            builder.AppendLine("<head>");
            if (m_OptionsForHtml.UseTitle)             builder.AppendLine("  <title>" + EncodeForHtml(m_OptionsForHtml.Title) + "</title>");
            if (m_OptionsForHtml.UseMetaDescription)   builder.AppendLine("  <meta name=\"description\" content=\"" + EncodeForHtml(m_OptionsForHtml.MetaDescription) + "\">");
            if (m_OptionsForHtml.UseMetaKeywords)      builder.AppendLine("  <meta name=\"keywords\" content=\"" + EncodeForHtml(m_OptionsForHtml.MetaKeywords) + "\">");
            if (m_OptionsForHtml.UseMetaLanguage)      builder.AppendLine("  <meta name=\"language\" content=\"" + EncodeForHtml(m_OptionsForHtml.MetaLanguage) + "\">");
            if (m_OptionsForHtml.UseMetaRobots)        builder.AppendLine("  <meta name=\"robots\" content=\"" + EncodeForHtml(m_OptionsForHtml.MetaRobots) + "\">");
            
            // The style block is written on every export, whatever the options say.
            builder.AppendLine("  <style type=\"text/css\"> body{ font-family: Arial} </style>");
            builder.AppendLine("</head>");
            builder.AppendLine("<body>");

            if (m_OptionsForHtml.UseHeadline)
            {
                builder.AppendLine("<h1>" + EncodeForHtml(m_OptionsForHtml.Headline) + "</h1>");
                builder.AppendLine("");
            }

            for (int i = 0; i < DocList.Count; i++)
            {
                ValuedDocument valdoc = DocList[i];
                LineRecord lrec = (LineRecord)valdoc.Object;

                // Same scope rule as the plain export: with the marked scope checked, unmarked
                // records are skipped.
                if (rbMarkiert.Checked && !valdoc.Mark) continue;

                // Each record block is followed by an empty line, matching the spacing of the
                // plain export.
                builder.AppendLine(LineRecordToHtml(lrec));
                builder.AppendLine();
            }

            builder.AppendLine("</body>");
            builder.AppendLine("</html>");

            System.IO.FileStream fs = null;
            try
            {
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create);

                if (!fs.CanWrite)
                {
                    fs.Close();
                    return;
                }

                System.IO.StreamWriter writer = new System.IO.StreamWriter(fs, Configuration.encoding);

                writer.Write(builder.ToString());
                writer.Flush();

                writer.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                // Same failure handling as the plain export: the stream is closed if it was
                // opened, and the message is shown.
                if (fs != null) fs.Close();
                MessageBox.Show(this, "Die Datei konnte nicht geschrieben werden." + Environment.NewLine + ex.Message, "Export fehlgeschlagen");
            }
        }

        /// <summary>
        /// Only '&lt;', '&gt;', '&amp;', '"' and the seven listed code points are replaced. Every
        /// other character is copied unchanged, e.g. "a&lt;b" becomes "a&amp;lt;b". A null argument
        /// throws at s.Length.
        /// </summary>
        private string EncodeForHtml(string s)
        {
            // Characters are tested one at a time in the order below, and the first match wins. A
            // surrogate pair never matches a case, so both halves are copied unchanged.
            string t = "";

            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];

                if (ch == '<') t += "&lt;"; 
                else if (ch == '&') t += "&amp;";
                else if (ch == '"') t += "&quot;";
                else if (ch == '>') t += "&gt;";
                else if (ch == (char)228) t += "&auml;";
                else if (ch == (char)246) t += "&ouml;";
                else if (ch == (char)252) t += "&uuml;";
                else if (ch == (char)196) t += "&Auml;";
                else if (ch == (char)214) t += "&Ouml;";
                else if (ch == (char)220) t += "&Uuml;";
                else if (ch == (char)223) t += "&szlig;";
                else                      t = t + ch;                                       
            }
            
            return t;
        }
#endregion

        /// <summary>
        /// Opens the options dialog modally on the shared object. The dialog result is ignored, so
        /// whatever state the object holds afterwards is what ExportHTML uses.
        /// </summary>
        private void buttonHtmlOptions_Click(object sender, EventArgs e)
        {
            using (FormHtmlOptions form = new FormHtmlOptions(m_OptionsForHtml))
            {
                DialogResult result = form.ShowDialog();
            }
        }

        /// <summary>
        /// Both CheckedChanged handlers fire when the format changes. Each acts only when its own
        /// button becomes checked, so the options button is enabled exactly while HTML is selected.
        /// </summary>
        private void rbHTML_CheckedChanged(object sender, EventArgs e)
        {
            if (rbHTML.Checked) buttonHtmlOptions.Enabled = true;
        }

        private void rbUnarch_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUnarch.Checked) buttonHtmlOptions.Enabled = false;
        }

        /// <summary>
        /// Query is a field set after construction, so the options are filled here, after Load. The
        /// options button can only be clicked after this point, so the dialog always sees the
        /// filled values.
        /// </summary>
        private void FormExport_Shown(object sender, EventArgs e)
        {
            SetHtmlOptions();
        }
    }
}
