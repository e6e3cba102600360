/*
 * Holds HTML export settings as six on/off switches, each paired with a text value; nothing here
 * ties a switch to its text, so callers must set both.
 */
namespace Unarch5 
{
	/// <summary>
	/// This class describes the options for the export of html.
	/// </summary>
	public class HtmlOptions
	{
		/// <summary>
		/// Every switch starts false and every text field starts null, so a new instance enables no
		/// title, meta tag or headline until a caller sets one.
		/// </summary>
		private bool m_UseTitle = false;
		private bool m_UseMetaDescription = false;
		private bool m_UseMetaKeywords = false;
		private bool m_UseMetaLanguage = false;
		private bool m_UseMetaRobots = false;
		private bool m_UseHeadline = false;
		/// <summary>
		/// Text is stored exactly as given: nothing here trims, checks or rejects null or empty
		/// values, even when the matching switch is true.
		/// </summary>
		private string m_Title;
		private string m_MetaDescription;
		private string m_MetaKeywords;
		private string m_MetaLanguage;
		private string m_MetaRobots;
		private string m_Headline;

		public bool UseTitle
		{
			get { return m_UseTitle; }
			set { m_UseTitle = value; }
		}

		public bool UseMetaDescription
		{
			get { return m_UseMetaDescription; }
			set { m_UseMetaDescription = value; }
		}

		public bool UseMetaKeywords
		{
			get { return m_UseMetaKeywords; }
			set { m_UseMetaKeywords = value; }
		}

		public bool UseMetaLanguage
		{
			get { return m_UseMetaLanguage; }
			set { m_UseMetaLanguage = value; }
		}
		
		public bool UseMetaRobots
		{
			get { return m_UseMetaRobots; }
			set { m_UseMetaRobots = value; }
		}

		public bool UseHeadline
		{
			get { return m_UseHeadline; }
			set { m_UseHeadline = value; }
		}

		/// <summary>
		/// Setting Title leaves UseTitle unchanged; the same holds for each text value and its
		/// switch.
		/// </summary>
		public string Title
		{
			get { return m_Title; }
			set { m_Title = value; }
		}

		public string MetaDescription
		{
			get { return m_MetaDescription; }
			set { m_MetaDescription = value; }
		}
		
		public string MetaKeywords
		{
			get { return m_MetaKeywords; }
			set { m_MetaKeywords = value; }
		}

		public string MetaLanguage
		{
			get { return m_MetaLanguage; }
			set { m_MetaLanguage = value; }
		}
		
		public string MetaRobots
		{
			get { return m_MetaRobots; }
			set { m_MetaRobots = value; }
		}

		public string Headline
		{
			get { return m_Headline; }
			set { m_Headline = value; }
		}
	}
}
