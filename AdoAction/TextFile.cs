/*
 * Reads a text file whole or line by line, applies up to nine literal find-and-replace pairs,
 * writes text back to the same file, and counts word frequencies. FileName, the full-text buffer
 * and the shared reader are instance state that the methods pass between them: FileName must be
 * set before any file call, and OpenShared must come before ReadNextLine and CloseFile. Failures
 * come back as negative return codes rather than exceptions, mostly after logging through
 * ErrorTrapping.LogError, and 0 means success.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Diagnostics;

namespace AdoAction
{
	public class TextFile
	{
		/// <summary>
		/// Reader shared by OpenShared, ReadNextLine and CloseFile; the whole-file read methods
		/// reuse it and leave it null when they succeed, so a line-by-line read must be reopened
		/// with OpenShared after any of them.
		/// </summary>
		private StreamReader sr;
		/// <summary>
		/// Rebuilt on every GetWordsFreqsFromFile call as one table with a word column and a count
		/// column.
		/// </summary>
		private DataSet mds;
		/// <summary>
		/// Buffer filled by the whole-file reads or the FullText setter and used by ReplaceFullText
		/// and WriteFullText, which both return -1 while it is empty.
		/// </summary>
		private string mstrFullText = "";
		/// <summary>
		/// Set by ReadNextLine when the reader runs out and cleared again only by OpenShared or the
		/// IsEndOfFile setter.
		/// </summary>
		private bool mblnIsEndOfFile = false;
		/// <summary>
		/// Last line read, without its line break; it is "" both for a blank line and after end of
		/// file, so callers tell them apart by ReadNextLine's return code.
		/// </summary>
		private string mstrLineText = "";
		private string mstrFileName = "";
		/// <summary>
		/// Nine search/replacement pairs: the field ending in 1 is the text to find and the one
		/// ending in 2 its replacement. Pairs run in order 1 to 9 on the output of the previous
		/// ones, so with 11="a", 12="b", 21="b", 22="c" an "a" ends up as "c".
		/// </summary>
		private string mstrString11 = "";
		private string mstrString12 = "";
		private string mstrString21 = "";
		private string mstrString22 = "";
		private string mstrString31 = "";
		private string mstrString32 = "";
		private string mstrString41 = "";
		private string mstrString42 = "";
		private string mstrString51 = "";
		private string mstrString52 = "";
		private string mstrString61 = "";
		private string mstrString62 = "";
		private string mstrString71 = "";
		private string mstrString72 = "";
		private string mstrString81 = "";
		private string mstrString82 = "";
		private string mstrString91 = "";
		private string mstrString92 = "";


		public TextFile()
		{

		}

		/// <summary>
		/// Empties all nine pairs, after which every replace method leaves the text unchanged; it
		/// always returns 0.
		/// </summary>
		public int ClearReplaceStrings()
		{
			mstrString11 = "";
			mstrString12 = "";
			mstrString21 = "";
			mstrString22 = "";
			mstrString31 = "";
			mstrString32 = "";
			mstrString41 = "";
			mstrString42 = "";
			mstrString51 = "";
			mstrString52 = "";
			mstrString61 = "";
			mstrString62 = "";
			mstrString71 = "";
			mstrString72 = "";
			mstrString81 = "";
			mstrString82 = "";
			mstrString91 = "";
			mstrString92 = "";
			return 0;
		}

		/// <summary>
		/// Loads the whole file into FullText with no replacements; FileShare.ReadWrite lets other
		/// handles keep the file open for writing meanwhile. Returns 0, or -1 after logging, with
		/// FullText left "" because it is cleared first.
		/// </summary>
		public int GetFullText()
		{
			mstrFullText = "";
			try
			{
				FileStream fs = new FileStream(mstrFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
				sr = null;
				sr = new StreamReader(fs);
				mstrFullText = sr.ReadToEnd();
				sr.Close();
				sr = null;
				return 0;
			}
			catch (Exception ex)
			{
				ErrorTrapping clsET = new ErrorTrapping();
				int r = clsET.LogError(ex, true);
				clsET = null;
				return -1;
			}
		}

		/// <summary>
		/// Same read as GetFullText, but the text passes through the replacement pairs before it is
		/// stored in FullText.
		/// </summary>
		public int ReadReplaceFullText()
		{
			mstrFullText = "";
			try
			{
				FileStream fs = new FileStream(mstrFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
				sr = null;
				sr = new StreamReader(fs);
				StringBuilder sb = new StringBuilder(sr.ReadToEnd());
				// StringBuilder.Replace throws on an empty search string, so unused pairs are
				// skipped; a null search string is not skipped and ends in the catch block.
				if (mstrString11 != "") sb.Replace(mstrString11, mstrString12);
				if (mstrString21 != "") sb.Replace(mstrString21, mstrString22);
				if (mstrString31 != "") sb.Replace(mstrString31, mstrString32);
				if (mstrString41 != "") sb.Replace(mstrString41, mstrString42);
				if (mstrString51 != "") sb.Replace(mstrString51, mstrString52);
				if (mstrString61 != "") sb.Replace(mstrString61, mstrString62);
				if (mstrString71 != "") sb.Replace(mstrString71, mstrString72);
				if (mstrString81 != "") sb.Replace(mstrString81, mstrString82);
				if (mstrString91 != "") sb.Replace(mstrString91, mstrString92);
				mstrFullText = sb.ToString();
				sb = null;
				sr.Close();
				sr = null;
				return 0;
			}
			catch (Exception ex)
			{
				ErrorTrapping clsET = new ErrorTrapping();
				int r = clsET.LogError(ex, true);
				clsET = null;
				return -1;
			}
		}

		/// <summary>
		/// Applies the pairs to the buffer in memory without touching the file. Returns -1 for an
		/// empty buffer and -2 after logging a failure; the buffer is assigned only after every
		/// pair has run, so a failure leaves it as it was.
		/// </summary>
		public int ReplaceFullText()
		{
			if (mstrFullText == "") return -1;
			try
			{
				System.Text.StringBuilder sb = new StringBuilder(mstrFullText);
				if (mstrString11 != "") sb.Replace(mstrString11, mstrString12);
				if (mstrString21 != "") sb.Replace(mstrString21, mstrString22);
				if (mstrString31 != "") sb.Replace(mstrString31, mstrString32);
				if (mstrString41 != "") sb.Replace(mstrString41, mstrString42);
				if (mstrString51 != "") sb.Replace(mstrString51, mstrString52);
				if (mstrString61 != "") sb.Replace(mstrString61, mstrString62);
				if (mstrString71 != "") sb.Replace(mstrString71, mstrString72);
				if (mstrString81 != "") sb.Replace(mstrString81, mstrString82);
				if (mstrString91 != "") sb.Replace(mstrString91, mstrString92);
				mstrFullText = sb.ToString();
				sb = null;
				return 0;
			}
			catch (Exception ex)
			{
				ErrorTrapping clsET = new ErrorTrapping();
				int r = clsET.LogError(ex, true);
				clsET = null;
				return -2;
			}
		}

		/// <summary>
		/// Rewrites the file in place with the pairs applied, leaving FullText untouched. Returns
		/// 0, or -1 after logging.
		/// </summary>
		public int ReplaceWriteFullText()
		{
			try
			{
				FileStream fsIn = new FileStream(mstrFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
				sr = null;
				sr = new StreamReader(fsIn);
				StringBuilder sb = new StringBuilder(sr.ReadToEnd());
				if (mstrString11 != "") sb.Replace(mstrString11, mstrString12);
				if (mstrString21 != "") sb.Replace(mstrString21, mstrString22);
				if (mstrString31 != "") sb.Replace(mstrString31, mstrString32);
				if (mstrString41 != "") sb.Replace(mstrString41, mstrString42);
				if (mstrString51 != "") sb.Replace(mstrString51, mstrString52);
				if (mstrString61 != "") sb.Replace(mstrString61, mstrString62);
				if (mstrString71 != "") sb.Replace(mstrString71, mstrString72);
				if (mstrString81 != "") sb.Replace(mstrString81, mstrString82);
				if (mstrString91 != "") sb.Replace(mstrString91, mstrString92);
				// The whole text is already in the builder, so the read handles are closed before
				// the same file is reopened for writing.
				sr.Close();
				sr = null;
				fsIn.Close();
				fsIn = null;

				// FileMode.Truncate empties the existing file first, so it holds exactly the new
				// text; a missing file is an error.
				FileStream fs = new FileStream(mstrFileName, System.IO.FileMode.Truncate, System.IO.FileAccess.Write, System.IO.FileShare.Write);
				StreamWriter w = new StreamWriter(fs);
				w.Write(sb.ToString());
				w.Close();
				w = null;
				fs.Close();
				fs = null;
				return 0;
			}
			catch (Exception ex)
			{
				ErrorTrapping clsET = new ErrorTrapping();
				int r = clsET.LogError(ex, true);
				clsET = null;
				return -1;
			}
		}

		/// <summary>
		/// Writes the buffer to the file with the pairs applied, but the buffer itself keeps the
		/// unreplaced text: with FullText "x=1" and pair 1 set to "1" and "2", the file gets "x=2"
		/// while FullText stays "x=1". Returns -1 for an empty buffer, -2 for no file name, and -3
		/// after logging a failure.
		/// </summary>
		public int WriteFullText()
		{
			if (mstrFullText == "") return -1;
			if (mstrFileName == "") return -2;
			try
			{
				System.Text.StringBuilder sb = new StringBuilder(mstrFullText);
				if (mstrString11 != "") sb.Replace(mstrString11, mstrString12);
				if (mstrString21 != "") sb.Replace(mstrString21, mstrString22);
				if (mstrString31 != "") sb.Replace(mstrString31, mstrString32);
				if (mstrString41 != "") sb.Replace(mstrString41, mstrString42);
				if (mstrString51 != "") sb.Replace(mstrString51, mstrString52);
				if (mstrString61 != "") sb.Replace(mstrString61, mstrString62);
				if (mstrString71 != "") sb.Replace(mstrString71, mstrString72);
				if (mstrString81 != "") sb.Replace(mstrString81, mstrString82);
				if (mstrString91 != "") sb.Replace(mstrString91, mstrString92);
				// As in ReplaceWriteFullText, the file must already exist and is truncated first.
				FileStream fs = new FileStream(mstrFileName, System.IO.FileMode.Truncate, System.IO.FileAccess.Write, System.IO.FileShare.Write);
				StreamWriter w = new StreamWriter(fs);
				w.Write(sb.ToString());
				w.Close();
				w = null;
				fs.Close();
				fs = null;
				return 0;
			}
			catch (Exception ex)
			{
				ErrorTrapping clsET = new ErrorTrapping();
				int r = clsET.LogError(ex, true);
				clsET = null;
				return -3;
			}
		}

		/// <summary>
		/// Reads one line from the reader opened by OpenShared into LineText. Returns 0 for a line,
		/// -1 at end of file and -2 if the read fails, including when no reader is open. Once the
		/// end is reached, later calls return -1 without touching the reader.
		/// </summary>
		public int ReadNextLine()
		{
			if (mblnIsEndOfFile)
			{
				mstrLineText = "";
				return -1;
			}
			try
			{
				mstrLineText = sr.ReadLine();
			}
			catch (Exception ex)
			{
				ErrorTrapping clsET = new ErrorTrapping();
				int r = clsET.LogError(ex, true);
				clsET = null;
				return -2;
			}
			// ReadLine gives null at end of stream; it is turned into "" and the flag is set.
			if (mstrLineText == null)
			{
				mstrLineText = "";
				mblnIsEndOfFile = true;
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Opens the reader used by ReadNextLine and resets the end-of-file flag so a file can be
		/// read again from the start. A reader still open from before is closed first.
		/// </summary>
		public int OpenShared()
		{
			try
			{
				if (sr != null) sr.Close();
				FileStream fs = new FileStream(mstrFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
				sr = new StreamReader(fs);
				mblnIsEndOfFile = false;
				return 0;
			}
			catch (Exception ex)
			{
				ErrorTrapping clsET = new ErrorTrapping();
				int r = clsET.LogError(ex, true);
				clsET = null;
				return -1;
			}
		}

		/// <summary>
		/// Closes the line reader and returns 0. It returns -1 without logging when no reader is
		/// open or the close fails, and it leaves IsEndOfFile as it was.
		/// </summary>
		public int CloseFile()
		{
			try
			{
				sr.Close();
				sr = null;
				return 0;

			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Setting this is how text reaches ReplaceFullText or WriteFullText without reading a
		/// file.
		/// </summary>
		public string FullText
		{
			get
			{
				return mstrFullText;
			}
			set
			{
				mstrFullText = value;
			}
		}

		/// <summary>
		/// Setting false lets ReadNextLine try the reader again, and setting true makes it return
		/// -1 at once.
		/// </summary>
		public bool IsEndOfFile
		{
			get
			{
				return mblnIsEndOfFile;
			}
			set
			{
				mblnIsEndOfFile = value;
			}
		}

		public string LineText
		{
			get
			{
				return mstrLineText;
			}
			set
			{
				mstrLineText = value;
			}
		}

		public string FileName
		{
			get
			{
				return mstrFileName;
			}
			set
			{
				mstrFileName = value;
			}
		}

		/// <summary>
		/// Search text of pair 1; String12 is its replacement, and the later pairs follow the same
		/// pattern.
		/// </summary>
		public string String11
		{
			get
			{
				return mstrString11;
			}
			set
			{
				mstrString11 = value;
			}
		}

		public string String12
		{
			get
			{
				return mstrString12;
			}
			set
			{
				mstrString12 = value;
			}
		}

		public string String21
		{
			get
			{
				return mstrString21;
			}
			set
			{
				mstrString21 = value;
			}
		}

		public string String22
		{
			get
			{
				return mstrString22;
			}
			set
			{
				mstrString22 = value;
			}
		}

		public string String31
		{
			get
			{
				return mstrString31;
			}
			set
			{
				mstrString31 = value;
			}
		}

		public string String32
		{
			get
			{
				return mstrString32;
			}
			set
			{
				mstrString32 = value;
			}
		}

		public string String41
		{
			get
			{
				return mstrString41;
			}
			set
			{
				mstrString41 = value;
			}
		}

		public string String42
		{
			get
			{
				return mstrString42;
			}
			set
			{
				mstrString42 = value;
			}
		}

		public string String51
		{
			get
			{
				return mstrString51;
			}
			set
			{
				mstrString51 = value;
			}
		}

		public string String52
		{
			get
			{
				return mstrString52;
			}
			set
			{
				mstrString52 = value;
			}
		}

		public string String61
		{
			get
			{
				return mstrString61;
			}
			set
			{
				mstrString61 = value;
			}
		}

		public string String62
		{
			get
			{
				return mstrString62;
			}
			set
			{
				mstrString62 = value;
			}
		}

		public string String71
		{
			get
			{
				return mstrString71;
			}
			set
			{
				mstrString71 = value;
			}
		}

		public string String72
		{
			get
			{
				return mstrString72;
			}
			set
			{
				mstrString72 = value;
			}
		}

		public string String81
		{
			get
			{
				return mstrString81;
			}
			set
			{
				mstrString81 = value;
			}
		}

		public string String82
		{
			get
			{
				return mstrString82;
			}
			set
			{
				mstrString82 = value;
			}
		}

		public string String91
		{
			get
			{
				return mstrString91;
			}
			set
			{
				mstrString91 = value;
			}
		}

		public string String92
		{
			get
			{
				return mstrString92;
			}
			set
			{
				mstrString92 = value;
			}
		}

		/// <summary>
		/// Reads the file, turns line breaks, tabs and the listed punctuation into spaces, then
		/// repeatedly takes the first remaining word, counts its whole-word copies, removes them,
		/// and adds a (word, count) row to a fresh table. Rows follow first appearance, matching is
		/// case-sensitive, so "The" and "the" get separate rows, and FullText ends up holding only
		/// the leftover spaces. Returns 0, or -1 after logging.
		/// </summary>
		public int GetWordsFreqsFromFile()
		{
			mstrFullText = "";
			try
			{
				FileStream fs = new FileStream(mstrFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
				sr = null;
				sr = new StreamReader(fs);
				StringBuilder sb = new StringBuilder(sr.ReadToEnd());
				sb.Replace("\r\n", " ");
				sb.Replace("\r", " ");
				sb.Replace("\n", " ");
				sb.Replace(".", " ");
				sb.Replace(",", " ");
				sb.Replace(":", " ");
				sb.Replace(";", " ");
				// Hyphens become spaces too, so "well-known" counts as "well" and "known".
				sb.Replace("-", " ");
				sb.Replace("(", " ");
				sb.Replace(")", " ");
				sb.Replace("!", " ");
				sb.Replace("?", " ");
				sb.Replace("<", " ");
				sb.Replace(">", " ");
				sb.Replace("=", " ");
				sb.Replace("\t", " ");
				// One pass halves runs of spaces, so four spaces become two rather than one;
				// leftover runs do no harm, because matching needs only one space on each side of
				// a word.
				sb.Replace("  ", " ");
				// Padding both ends lets the first and last word match the " word " pattern as
				// well.
				sb.Insert(0, " ");
				sb.Append(" ");

				mds = null;
				mds = new DataSet();
				mds.Tables.Add();
				mds.Tables[0].Columns.Add();
				mds.Tables[0].Columns.Add();

				mstrFullText = sb.ToString();
				int count = 0;
				string strWord = "";
				int ptr = 0;
				while (true)
				{
					// The first word of what remains, without its padding: only spaces are trimmed,
					// so the word is exactly what lies between spaces, as it is counted and removed.
					strWord = mstrFullText.Trim(' ');
					ptr = strWord.IndexOf(" ");
					if (ptr > 0) strWord = strWord.Substring(0, ptr);
					// Only spaces remain once every word has been removed, which ends the scan.
					if (strWord.Trim() == "") break;
					count = 0;
					ptr = -1;
					// Each search starts one character past the last hit, so copies that share a
					// space are all counted: in " a b a " the pattern " a " is found at 0 and 4,
					// giving 2.
					while (true)
					{
						ptr++;
						ptr = mstrFullText.IndexOf(" " + strWord + " ", ptr);
						if (ptr < 0) break;
						count++;
					}
					// Only whole-word copies are removed. Each leaves two spaces, so a copy next to
					// it keeps its own, and the replace repeats until none is left.
					while (mstrFullText.IndexOf(" " + strWord + " ") >= 0)
					{
						// The builder is edited and copied back each pass, so the loop condition
						// sees the latest text.
						sb.Replace(" " + strWord + " ", "  ");
						mstrFullText = sb.ToString();
					}
					DataRow dr = mds.Tables[0].NewRow();
					dr[0] = strWord;
					dr[1] = count;
					mds.Tables[0].Rows.Add(dr);
					dr = mds.Tables[0].NewRow();
				}
				// Rows are only written to debug output here.
				foreach(DataRow dr1 in mds.Tables[0].Rows)
				{
					System.Diagnostics.Debug.WriteLine(dr1[0].ToString() + " " + dr1[1].ToString());
				}
				sb = null;
				sr.Close();
				sr = null;
				return 0;
			}
			catch (Exception ex)
			{
				ErrorTrapping clsET = new ErrorTrapping();
				int r = clsET.LogError(ex, true);
				clsET = null;
				return -1;
			}
		}
	}
}
