/*
 * Tests Unarch5 records and dialogs. LineRecordList splits a file into records at blank lines, a
 * run of blank lines counting as one break, and picks the record type from the content. Text
 * without a leading date gives a plain LineRecord. A date gives a LineRecordNotiz, or a
 * LineRecordUrl when an http address follows it. The dialog tests use Dialogs.Click to set
 * controls and press a button, then check that results change only on OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorrorel;
using Unarch5;
using Xunit;

namespace Proofs.Tests
{
    public class LineRecordTests
    {
        /// <summary>
        /// The enumeration ends on an empty string, so this loop collects symbols up to that point.
        /// </summary>
        static List<string> Symbols(IDocument doc)
        {
            List<string> list = new List<string>();
            for (string s = doc.GetFirstSymbol(); s != ""; s = doc.GetNextSymbol())
                list.Add(s);
            return list;
        }

        [Fact]
        public void UnaFileGivesPlainNoteAndUrlRecords()
        {
            string nl = Environment.NewLine;
            // The three newlines after Milch still give just one record break, as the count of
            // four shows.
            string file = Dialogs.TempFile(
                "Einkauf Brot\nMilch\n\n\n" +
                "14.12.2026\nErste Zeile\nZweite Zeile\nhaus garten\n\n" +
                "1.2.2025\nhttp://example.org/a\nEin Titel\nlink url\n\n" +
                "3.4.2024\nNur Info\n");
            LineRecordList list = new LineRecordList(file);

            Assert.Equal(4, list.Items.Count);
            LineRecord plain = list.Items[0];
            Assert.IsType<LineRecord>(plain);
            // Lines inside a record are joined again with Environment.NewLine.
            Assert.Equal("Einkauf Brot" + nl + "Milch", plain.Text);
            // Symbols come out in upper case, one per word, across all lines of the record.
            Assert.Equal(new[] { "EINKAUF", "BROT", "MILCH" }, Symbols(plain));

            LineRecordNotiz notiz = Assert.IsType<LineRecordNotiz>(list.Items[1]);
            Assert.Equal(new[] { 14, 12, 2026 }, new[] { notiz.Tag, notiz.Monat, notiz.Jahr });
            Assert.Equal("Erste Zeile" + nl + "Zweite Zeile", notiz.Info);
            // In a note, the lines between the date and the last line form Info, and the last line
            // holds Stichworte.
            Assert.Equal("haus garten", notiz.Stichworte);

            // An http line right after the date makes a URL record, with the title and keywords on
            // the lines after it.
            LineRecordUrl url = Assert.IsType<LineRecordUrl>(list.Items[2]);
            Assert.Equal(new[] { 1, 2, 2025 }, new[] { url.Tag, url.Monat, url.Jahr });
            Assert.Equal("http://example.org/a", url.URL);
            Assert.Equal("Ein Titel", url.Titel);
            Assert.Equal("link url", url.Stichworte);

            LineRecordNotiz shortNote = Assert.IsType<LineRecordNotiz>(list.Items[3]);
            // With only one line after the date, that line becomes Info and Stichworte is empty.
            Assert.Equal("Nur Info", shortNote.Info);
            Assert.Equal("", shortNote.Stichworte);

            // Walking the documents returns the same objects that Items holds, in the same order.
            Assert.Same(plain, list.GetFirstDocument());
            Assert.Same(notiz, list.GetNextDocument());
        }
    }

    public class DialogTests
    {
        [Fact]
        public void EditStringListGivesEditedListOnOkOnly()
        {
            List<string> input = new List<string> { "a", "b" };
            FormEditStringList ok = new FormEditStringList();
            ok.Input = input;
            // Blank lines and lines holding only spaces are dropped from Output.
            Dialogs.Click(ok, "buttonOK", () => Dialogs.Find<TextBox>(ok, "textBoxList").Text = "x\n\n  \ny");
            Assert.Equal(new[] { "x", "y" }, ok.Output);

            FormEditStringList cancel = new FormEditStringList();
            cancel.Input = input;
            Dialogs.Click(cancel, "buttonCancel", () => Dialogs.Find<TextBox>(cancel, "textBoxList").Text = "z");
            // Cancel hands back the original list object without any edits.
            Assert.Same(input, cancel.Output);
            Assert.Equal(new[] { "a", "b" }, input);
        }

        [Fact]
        public void HtmlOptionsAreWrittenBackOnOkOnly()
        {
            HtmlOptions options = new HtmlOptions();
            options.Title = "alt";
            options.UseTitle = true;

            FormHtmlOptions cancel = new FormHtmlOptions(options);
            // The controls are changed before Cancel, so the unchanged options show that nothing
            // is written back.
            Dialogs.Click(cancel, "buttonCancel", () =>
            {
                Dialogs.Find<TextBox>(cancel, "textBoxTitle").Text = "neu";
                Dialogs.Find<CheckBox>(cancel, "checkBoxTitle").Checked = false;
            });
            Assert.Equal("alt", options.Title);
            Assert.True(options.UseTitle);

            FormHtmlOptions ok = new FormHtmlOptions(options);
            // On OK, every edited control is copied into the same options object that was passed
            // in.
            Dialogs.Click(ok, "buttonOK", () =>
            {
                Dialogs.Find<TextBox>(ok, "textBoxTitle").Text = "neu";
                Dialogs.Find<CheckBox>(ok, "checkBoxTitle").Checked = false;
                Dialogs.Find<CheckBox>(ok, "checkBoxHeadline").Checked = true;
                Dialogs.Find<TextBox>(ok, "textBoxMetaRobots").Text = "noindex";
            });
            Assert.Equal("neu", options.Title);
            Assert.False(options.UseTitle);
            Assert.True(options.UseHeadline);
            Assert.Equal("noindex", options.MetaRobots);
        }
    }
}
