using System;
using System.Collections.Generic;
using System.Text;

namespace Lorrorel
{
	public class AssociationFiles
	{
		SemanticNetwork m_SemanticNetwork;
		Encoding m_Encoding;
		List<string> m_Filenames;
		List<DateTime> m_Dates;
		int m_Count;
		ILoadingProgressReceiver m_Receiver;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="filenames"></param>
		public AssociationFiles(IList<string> filenames, Encoding encoding, ILoadingProgressReceiver receiver)
		{
			m_Encoding = encoding;
			m_Receiver = receiver;
			m_Filenames = new List<string>(filenames);
			m_Dates = new List<DateTime>();

			foreach (string filename in m_Filenames)
				m_Dates.Add(DateTime.MinValue); // initial date is "ancient"

			m_Count = m_Filenames.Count;
		}

		/// <summary>
		/// Returns a common SemanticNetwork derived from all specified files.
		/// </summary>
		/// <returns></returns>
		public SemanticNetwork Get()
		{
			// Rebuilds when any file's write time differs from the recorded one; the first call
			// always rebuilds because every recorded date starts at DateTime.MinValue.
			if (!UpdateFileDates() && m_SemanticNetwork != null)
				return m_SemanticNetwork;

			m_SemanticNetwork = new SemanticNetwork(m_Encoding);

			for (int i = 0; i < m_Count; i++)
			{
				string filename = m_Filenames[i];

				// A file that cannot be read or parsed is skipped silently, so the network can
				// lack some files' terms without any error.
				try { m_SemanticNetwork.LoadFromFile(filename); }
				catch { }

				if (m_Receiver != null)
				{
					// Percent is taken before the file counts as done: with 4 files it reports 0,
					// 25, 50, 75, never 100.
					int percent = (int)Math.Round(100d * i / m_Count);
					m_Receiver.Progress(filename, percent);
				}
			}

			// A final report with an empty name and 0 percent marks the end of loading.
			if (m_Receiver != null)
				m_Receiver.Progress("", 0);

			return m_SemanticNetwork;
		}

		/// <summary>
		/// Compare current date of files with previously recorded dates. Update the dates if necessary.
		/// </summary>
		/// <returns></returns>
		private bool UpdateFileDates()
		{
			bool changed = false; // signal whether files are changed

			for (int i = 0; i < m_Count; i++)
			{
				string filename = m_Filenames[i];

				// FileInfo of a missing file gives a fixed placeholder write time, so a file that
				// vanishes or reappears also counts as a change.
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(filename);
				DateTime previousDate = m_Dates[i];
				DateTime newDate = fileInfo.LastWriteTime;

				if (newDate != previousDate)
				{
					m_Dates[i] = newDate;

					changed = true; // set signal flag
				}
			}

			return changed;
		}
	}
}
