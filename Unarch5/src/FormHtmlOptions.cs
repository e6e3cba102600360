/*
 * Shows six HTML export settings, each a flag paired with a text, as rows of a checkbox and a text
 * box. The Load handler copies the options into the controls, and the OK button's Click handler
 * copies them back. Nothing is written while the dialog is open, so cancelling needs no undo step.
 */
using System;
using System.Windows.Forms;

namespace Unarch5
{
    /// <summary>
    /// Edits the HTML export options of the object it is given: OK writes them back, Abbrechen
    /// leaves the object untouched.
    /// </summary>
    public partial class FormHtmlOptions : Form
    {
        /// <summary>
        /// Set once by the constructor and read by both handlers; a null here makes Load throw on
        /// its first read.
        /// </summary>
        private HtmlOptions m_Options;

        public FormHtmlOptions(HtmlOptions options)
        {
            InitializeComponent();
            m_Options = options;
        }

        /// <summary>
        /// Runs when the form is first shown, so the controls reflect the option values at that
        /// moment rather than at construction.
        /// </summary>
        private void FormHtmlOptions_Load(object sender, EventArgs e)
        {
            checkBoxTitle.Checked = m_Options.UseTitle;
            checkBoxMetaDescription.Checked = m_Options.UseMetaDescription;
            checkBoxMetaKeywords.Checked = m_Options.UseMetaKeywords;
            checkBoxMetaLanguage.Checked = m_Options.UseMetaLanguage;
            checkBoxMetaRobots.Checked = m_Options.UseMetaRobots;
            checkBoxHeadline.Checked = m_Options.UseHeadline;

            textBoxTitle.Text = m_Options.Title;
            textBoxMetaDescription.Text = m_Options.MetaDescription;
            textBoxMetaKeywords.Text = m_Options.MetaKeywords;
            textBoxMetaLanguage.Text = m_Options.MetaLanguage;
            textBoxMetaRobots.Text = m_Options.MetaRobots;
            textBoxHeadline.Text = m_Options.Headline;
        }

        /// <summary>
        /// Because the button's DialogResult is OK, the form closes after this handler returns, and
        /// Enter reaches it too as the AcceptButton. Texts are copied even for unchecked rows, so a
        /// title typed behind an unchecked box is kept for the next opening.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            m_Options.UseTitle = checkBoxTitle.Checked;
            m_Options.UseMetaDescription = checkBoxMetaDescription.Checked;
            m_Options.UseMetaKeywords = checkBoxMetaKeywords.Checked;
            m_Options.UseMetaLanguage = checkBoxMetaLanguage.Checked;
            m_Options.UseMetaRobots = checkBoxMetaRobots.Checked;
            m_Options.UseHeadline = checkBoxHeadline.Checked;

            m_Options.Title = textBoxTitle.Text;
            m_Options.MetaDescription = textBoxMetaDescription.Text;
            m_Options.MetaKeywords = textBoxMetaKeywords.Text;
            m_Options.MetaLanguage = textBoxMetaLanguage.Text;
            m_Options.MetaRobots = textBoxMetaRobots.Text;
            m_Options.Headline = textBoxHeadline.Text;
        }
    }
}
