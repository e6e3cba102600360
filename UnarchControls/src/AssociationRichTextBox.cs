/*
 * A RichTextBox that colours each word by whether the shared GlobalClusterManager's semantic
 * network has associations for it: black for known words, red for unknown ones, and blue for every
 * word while the manager is not loaded. WndProc intercepts clipboard keys and messages so that
 * paste, cut and copy move plain text only, and after every key release it recolours the word
 * around the caret. Paste and caret marking find word bounds with StartOfWord and EndOfWord, then
 * hand them to MarkRange. Colouring works by moving the selection, so callers save and restore it
 * and suspend redrawing around the work.
 */
using System;
using System.Text.RegularExpressions;

using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Lorrorel;

namespace UnarchControls
{
	/// <summary>
	/// Display text, marking all non-words red.
	/// </summary>
	public class AssociationRichTextBox : RichTextBox
	{

		/// <summary>
		/// Win32 call: passing a window handle suspends drawing of that window, and passing
		/// IntPtr.Zero resumes it, which hides the selection jumps made while colouring.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool LockWindowUpdate(IntPtr hWndLock); 

		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_CUT = 0x0300;
		private const int WM_COPY = 0x0301;
		private const int WM_PASTE = 0x0302;
		/// <summary>
		/// WM_KEYDOWN carries only one key, so Ctrl and Shift are tracked in flags to recognise
		/// chords such as Ctrl+V.
		/// </summary>
		private const int VK_SHIFT = 16;
		private const int VK_CONTROL = 17;
		/// <summary>
		/// Insert and Delete codes give the Shift+Ins paste, Shift+Del cut and Ctrl+Ins copy
		/// shortcuts.
		/// </summary>
		private const int INSERT = 45;
		private const int DELETE = 46;
		private const int C_KEY = 67;
		private const int V_KEY = 86;
		private const int X_KEY = 88;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	
		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private Regex regexpSeparator = new Regex(m_WordlistSplitRegex);
		private Lorrorel.GlobalClusterManager gcm = Lorrorel.GlobalClusterManager.GetInstance();
		/// <summary>
		/// Each flag is set on that key's WM_KEYDOWN and cleared on its WM_KEYUP.
		/// </summary>
		private bool ctrlDown = false;
		private bool shiftDown = false;

		/// <summary>
		/// In this class the casing is applied only to pasted text.
		/// </summary>
		private CharacterCasing m_CharacterCasing = CharacterCasing.Normal;

		public AssociationRichTextBox()
		{
			InitializeComponent();
		}

		[
			Browsable(true) ,
			Category("Appearance") ,
			Description("Uppercase, normal or lowercase characters")
		] 
		public CharacterCasing CharacterCasing
		{
			get
			{
				return m_CharacterCasing;
			}
			set
			{
				m_CharacterCasing = value;
			}
		}

		/// <summary>
		/// A message counts as handled only when a perform method returns true; it then gets result
		/// 0 and skips base.WndProc. Otherwise, for example a copy with nothing selected, the
		/// default RichTextBox handling runs.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			bool handled = false;
			switch (m.Msg)
			{
				case WM_KEYDOWN:
					if ((int)m.WParam == VK_CONTROL)
					{
						ctrlDown = true;
					}
					else if ((int)m.WParam == VK_SHIFT)
					{
						shiftDown = true;
					}
					else if (ctrlDown && (int)m.WParam == V_KEY)
					{
						handled = performPaste();
					}
					else if (ctrlDown && (int)m.WParam == X_KEY)
					{
						handled = performCut();
					}
					else if (ctrlDown && (int)m.WParam == C_KEY)
					{
						handled = performCopy();
					}
					else if (shiftDown && (int)m.WParam == INSERT)
					{
						handled = performPaste();
					}
					else if (shiftDown && (int)m.WParam == DELETE)
					{
						handled = performCut();
					}
					else if (ctrlDown && (int)m.WParam == INSERT)
					{
						handled = performCopy();
					}
					break;
				case WM_KEYUP:
					// Runs on every key release before the flags are updated, so typing, deleting
					// or arrowing recolours the word touching the caret.
					MarkWordsAtCaretPosition();
					if ((int)m.WParam == VK_CONTROL)
					{
						ctrlDown = false;
					}
					else if ((int)m.WParam == VK_SHIFT)
					{
						shiftDown = false;
					}
					break;
				case WM_CUT:
					handled = performCut();
					break;
				case WM_COPY:
					handled = performCopy();
					break;
				case WM_PASTE:
					handled = performPaste();
					break;
			}
			if (handled)
			{
				m.Result = new System.IntPtr(0);
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		private bool performPaste()
		{
			bool pasted = false;
			// insert the contents of the clipboard (Ctrl+V event is
			// intercepted because RichTextBoxes seem not to be able
			// to remove the formatting of the clipboard text).
			int currentCaretPos = this.SelectionStart;
			IDataObject iData = Clipboard.GetDataObject();
			// Without text on the clipboard this returns false and the base paste runs instead.
			if (iData.GetDataPresent(DataFormats.Text))
			{
				// lock the text box, because paste may cause flicker
				LockWindowUpdate(this.Handle);
				string toPaste = iData.GetData(DataFormats.Text).ToString();
				if (m_CharacterCasing == CharacterCasing.Lower)
					toPaste = toPaste.ToLower();
				else if (m_CharacterCasing == CharacterCasing.Upper)
					toPaste = toPaste.ToUpper();
				this.SelectedText = toPaste;
				// The range starts at the separator before the original caret, or at -1 when there
				// is none, which MarkRange clamps to 0.
				MarkRange(StartOfWord(this.Text, currentCaretPos), EndOfWord(this.Text, this.SelectionStart + toPaste.Length));
				// MarkRange leaves the last coloured word selected, so the caret is moved to just
				// after the pasted text with an empty selection.
				this.SelectionStart = currentCaretPos + toPaste.Length;
				this.SelectionLength = 0;				
				LockWindowUpdate(IntPtr.Zero);
				pasted = true;
			}
			return pasted;
		}

		private bool performCut()
		{
			bool cut = false;
			// An empty selection returns false so that base handling takes over; the cut text is
			// recoloured by the next key release, not here.
			if (this.SelectedText != "")
			{
				string toCopy = this.SelectedText;
				Clipboard.SetDataObject(toCopy, true);
				this.SelectedText = "";
				cut = true;
			}
			return cut;
		}

		private bool performCopy()
		{
			bool copied = false;
			if (this.SelectedText != "")
			{
				// copy the selection without formatting
				string toCopy = this.SelectedText;
				Clipboard.SetDataObject(toCopy, true);
				copied = true;
			}
			return copied;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		private bool IsKnownWord(string s)
		{
			SemanticNetwork network = gcm.SemanticNetwork;
			return network.HasAssociations(s);
		}

		private int minI(int a, int b)
		{
			return a<b ? a : b;
		}

		private int maxI(int a, int b)
		{
			return a>b ? a : b;
		}

		/// <summary>
		/// The loaded check comes first, so the known flag is ignored until the manager is loaded.
		/// </summary>
		private Color GetColor(bool known)
		{
			if (gcm.Loaded)
				if (known) return Color.Black;
				else return Color.Red;
			else
				return Color.Blue;
		}

		private void setAllToBlack(int start, int end)
		{
			int pos = this.SelectionStart;
			try
			{
				this.Select(maxI(start, 0), minI(end+1, this.Text.Length));
				SelectionColor = Color.Black;
			}
			finally
			{
				this.SelectionStart = pos;
			}
		}

		/// <summary>
		/// Separators are semicolon, comma, several quote and apostrophe marks, parentheses,
		/// newline and whitespace.
		/// </summary>
		protected static string m_WordlistSplitRegex = @"(?:[;,´‘`'’""“”„()\n\s])";

		private bool IsSeparator(char c)
		{
			return regexpSeparator.IsMatch(c.ToString());
		}
		public void MarkAllUnknownWords()
		{
			MarkRange(0,this.Text.Length);
		}

		/// <summary>
		/// The end is inclusive: characters are scanned from max(start,0) up to min(end+1, length),
		/// and each finished word is selected and coloured. For "ab,cd" and range 0..4, "ab" is
		/// coloured at the comma (index 2), and the trailing "cd" is placed at 5-2=3. Separators
		/// keep their colour, and the selection is not restored here.
		/// </summary>
		public void MarkRange(int start, int end)
		{
			string txt = this.Text;
			string word = "";
			for (int i=maxI(start,0); i<minI(end+1, txt.Length); i++)
			{
				char c = txt[i];
				if (IsSeparator(c))
				{
					// c is a separator
					if (word.Length > 0)
					{
						// a word has just been read
						if (!IsKnownWord(word))
						{
							this.Select(i-word.Length, word.Length);
							SelectionColor = GetColor(false);
						}
						else
						{
							this.Select(i-word.Length, word.Length);
							SelectionColor = GetColor(true);
						}
						word = "";
					}
				}
				else
					word = word + c;
			}
			if (word.Length > 0)
			{
				if (!IsKnownWord(word))
				{
					this.Select(minI(end+1, txt.Length)-word.Length, word.Length);
					SelectionColor = GetColor(false);
				}				
				else
				{
					this.Select(minI(end+1, txt.Length)-word.Length, word.Length);
					SelectionColor = GetColor(true);
				}
			}
		}

		/// <summary>
		/// Returns the index of the nearest separator before pos, -1 if the scan reaches the start,
		/// or 0 for empty text. For "ab cd" and pos 5, the scan checks 4 and 3, then returns 2.
		/// </summary>
		private int StartOfWord(string text, int pos)
		{
			int i = pos-1;
			if (text.Length == 0) return 0;
			while(i >= 0 && i < text.Length)
			{
				char c = text[i];
				if (IsSeparator(c)) return i;
				else i--;
			}
			return i;
		}

		/// <summary>
		/// Returns the first separator index at or after pos, or the text length if there is none.
		/// For "ab cd" and pos 0 it returns 2.
		/// </summary>
		private int EndOfWord(string text, int pos)
		{
			int i = pos;
			while(i < text.Length)
			{
				char c = text[i];
				if (IsSeparator(c)) return i;
				else i++;
			}
			return i;
		}

		/// <summary>
		/// Both bounds land on separators or beyond the text, and MarkRange clamps them, so the
		/// whole word at the caret is recoloured. The user's selection is then restored before
		/// drawing resumes.
		/// </summary>
		public void MarkWordsAtCaretPosition()
		{
			int saveStart = this.SelectionStart;
			int saveSelection = this.SelectionLength;
			int start = StartOfWord(this.Text, this.SelectionStart);
			int end = EndOfWord(this.Text, this.SelectionStart);
			LockWindowUpdate(this.Handle);
			MarkRange(start, end);
			this.SelectionStart = saveStart;
			this.SelectionLength = saveSelection;
			LockWindowUpdate(IntPtr.Zero);
		}
	}
}
