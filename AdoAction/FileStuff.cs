/*
 * Provides file and directory operations driven by shared path fields, and builds word-frequency
 * tables from the files in a folder tree, which it keeps in an OLE DB database table named mwrite.
 * A caller sets either FileTarget or DirectoryTarget plus ShortFileTarget, and the Source
 * equivalents for moves and copies. It then calls an operation that returns 0 on success or a
 * negative code, and most failures are logged through FWriteLog. For word counting,
 * ListAllFilesFromFolder fills mds with paths and GetNextFileFromFolder walks them.
 * GetWordsFreqsFromFile merges each file's counts into mdswf, and WriteMdsToAccess inserts or
 * updates those rows in the database. mdswf must be created by LoadAccessToMds or
 * GetAllWordsFreqsFromFolder before any counting runs.
 */
using System;
using System.Text;
using System.Data;
using Microsoft;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
namespace AdoAction
{
	/// <summary>
	/// One instance carries every path, flag and table between calls, so a path one method resolves
	/// stays in FileTarget or FileSource for the next call on the same instance.
	/// </summary>
	public class FileStuff
	{
		/// <summary>
		/// Reader over the file being counted; GetWordsFreqsFromFile opens it and closes it at the
		/// end of a successful run.
		/// </summary>
		StreamReader sr;
		/// <summary>
		/// Scratch row for mdswf, reused by the counting and loading methods.
		/// </summary>
		DataRow r;
		/// <summary>
		/// One-column table of full file paths, filled by ListAllFilesFromFolder and read by
		/// position in GetNextFileFromFolder.
		/// </summary>
		DataSet mds;
		/// <summary>
		/// Two-column table: column 0 holds the word and column 1 its occurrence count.
		/// </summary>
		DataSet mdswf;
		/// <summary>
		/// Working copy of the normalised text while GetWordsFreqsFromFile extracts words from it.
		/// </summary>
		string mstrFullText = "";
		/// <summary>
		/// File read by GetWordsFreqsFromFile; GetAllWordsFreqsFromFolder copies each listed path
		/// here before counting it.
		/// </summary>
		string mstrFileName = "";
		/// <summary>
		/// Extension without a leading dot: ListAllFilesFromFolder writes "*." before it, so "txt"
		/// becomes "*.txt".
		/// </summary>
		string mstrFileSuffix = "";
		string mstrDirectorySource = "";
		string mstrDirectoryTarget = "";
		string mstrFileSource = "";
		string mstrShortFileSource = "";
		/// <summary>
		/// Full target path. When it is empty, most methods build it from DirectoryTarget and
		/// ShortFileTarget and store the result here, so later calls keep using it even if those
		/// two fields change, until PathCombine rebuilds it.
		/// </summary>
		string mstrFileTarget = "";
		string mstrShortFileTarget = "";
		bool mblnFileExists = false;
		bool mblnDirectoryExists = false;
		long mlngFileSize = 0;
		string mstrDriveName = "";
		/// <summary>
		/// Row index that GetNextFileFromFolder returned last; -1 means no row has been returned
		/// yet.
		/// </summary>
		int mintDataSetPointer = 0;
		/// <summary>
		/// Percentage for GetAllWordsFreqsFromFolder: a value from 1 to 99 turns on sampling, and
		/// any other value processes every listed file.
		/// </summary>
		int mintSample = 0;

		public FileStuff()
		{
		}

		public int Sample 
		{
			get {return this.mintSample;}
			set
			{
				this.mintSample = value;
			}
		}

		public System.Data.DataSet dataSet 
		{
			get {return this.mds;}
			set
			{
				this.mds = value;
			}
		}

		public string FileSuffix 
		{
			get {return this.mstrFileSuffix;}
			set
			{
				this.mstrFileSuffix = value;
			}
		}

		public string DriveName 
		{
			get {return this.mstrDriveName;}
			set
			{
				this.mstrDriveName = value;
			}
		}

		/// <summary>
		/// Filled only by GetFileSize and reset to 0 at the start of each call to it.
		/// </summary>
		public long FileSize 
		{
			get {return this.mlngFileSize;}
		}

		/// <summary>
		/// DirectoryExist overwrites this flag, so a value set through this setter only lasts until
		/// that call.
		/// </summary>
		public bool DirectoryExists 
		{
			get {return this.mblnDirectoryExists;}
			set
			{
				this.mblnDirectoryExists = value;
			}
		}

		/// <summary>
		/// FileExist and GetFileSize overwrite this flag.
		/// </summary>
		public bool FileExists 
		{
			get {return this.mblnFileExists;}
			set
			{
				this.mblnFileExists = value;
			}
		}

		public string DirectorySource 
		{
			get {return this.mstrDirectorySource;}
			set
			{
				this.mstrDirectorySource = value;
			}
		}

		public string DirectoryTarget 
		{
			get {return this.mstrDirectoryTarget;}
			set
			{
				this.mstrDirectoryTarget = value;
			}
		}

		public string FileSource 
		{
			get {return this.mstrFileSource;}
			set
			{
				this.mstrFileSource = value;
			}
		}

		public string FileTarget 
		{
			get {return this.mstrFileTarget;}
			set
			{
				this.mstrFileTarget = value;
			}
		}

		public string ShortFileTarget 
		{
			get {return this.mstrShortFileTarget;}
			set
			{
				this.mstrShortFileTarget = value;
			}
		}

		public string ShortFileSource 
		{
			get {return this.mstrShortFileSource;}
			set
			{
				this.mstrShortFileSource = value;
			}
		}

		/// <summary>
		/// Strips double quotes so a value cannot end the quoted path in a dir command early: a"b
		/// becomes ab. A null value becomes "".
		/// </summary>
		private static string CmdSafe(string strValue)
		{
			if (strValue == null)
			{
				return "";
			}
			return strValue.Replace("\"", "");
		}

		/// <summary>
		/// Doubles single quotes for use inside quoted SQL literals: it's becomes it''s. A null
		/// value becomes "".
		/// </summary>
		private static string SqlSafe(string strValue)
		{
			if (strValue == null)
			{
				return "";
			}
			return strValue.Replace("'", "''");
		}

		/// <summary>
		/// Keeps the first character of the current directory, so "D:\data" gives "D". Returns -1
		/// if Substring throws, which happens when the current directory is empty.
		/// </summary>
		public int GetDriveName()
		{
			try
			{
				this.mstrDriveName = System.Environment.CurrentDirectory.Substring(0,1);
			}
				
			catch
			{
				return -1;
			}

			return 0;
		}

		/// <summary>
		/// Prepares FileTarget to be written: it deletes any existing file there, or makes sure the
		/// file's directory exists. Returns -1 when no target can be named, 0 when the file was
		/// deleted or the directory exists or was created, and -2 for any other outcome.
		/// </summary>
		public int PreDelFileCreateDirectory()
		{
			if (this.mstrFileTarget == "")
			{
				if (this.mstrShortFileTarget == "" || this.mstrDirectoryTarget == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("FileExists used with no target FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileTarget == "")
			{
				try
				{
					// The combined path is stored in FileTarget, so later methods on this instance
					// reuse it.
					this.mstrFileTarget =  Path.Combine(this.mstrDirectoryTarget, this.mstrShortFileTarget);
				}
				
				catch
				{
				}
			}
			
			// Reached when Path.Combine threw and left FileTarget empty.
			if (this.mstrFileTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("PreDelFileCreateDirectory used with no target file specified!");
				XLog = null;
				return -1;
			}

			// first check the file 
			string strDir = "";

			try
			{
    			FileInfo XFileInfo = new System.IO.FileInfo(this.mstrFileTarget);
				
				// The directory is captured before the delete so the directory check below can use
				// it when no file was there.
				strDir = XFileInfo.DirectoryName;

				if(XFileInfo.Exists)
				{
					XFileInfo.Delete();
					XFileInfo.Refresh();
					// Returning here is enough, because a file that existed shows its directory
					// already exists; if the file still shows, control falls through to the
					// directory check.
					if(! XFileInfo.Exists)
					{
						return 0;
					}
				}
			}
			
			catch
			{
				// A file that could not be deleted, locked or read-only, is a failure.
				return -2;
			}

			// second check the file directory
			if (strDir != "")
			{
				try
				{
    				DirectoryInfo XDirectoryInfo = new System.IO.DirectoryInfo(strDir);
			
					if(!XDirectoryInfo.Exists)
					{
						XDirectoryInfo.Create();
						XDirectoryInfo.Refresh();
					}
					
					if(XDirectoryInfo.Exists)
					{
						return 0;
					}
				}
			
				catch
				{
				}
			}

			// Reached when the directory check threw or the directory still does not exist after
			// Create.
			return -2;
		} 
		
		/// <summary>
		/// Makes sure DirectoryTarget exists, creating it and any missing parents. Returns 0 when
		/// the directory exists or was created, -1 when no target is set, and -2 when Create throws
		/// or the directory still does not show.
		/// </summary>
		public int CheckCreateDirectory()
		{
			if (this.mstrDirectoryTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CheckCreateDirectory used with no target directory specified!");
				XLog = null;
				return -1;
			}

			try
			{
    			DirectoryInfo XDirectoryInfo = new System.IO.DirectoryInfo(this.mstrDirectoryTarget);
			
				if(!XDirectoryInfo.Exists)
				{
					XDirectoryInfo.Create();
					XDirectoryInfo.Refresh();
					if(XDirectoryInfo.Exists)
					{
						return 0;
					}
				}
				else
				{
					return 0;
				}
			}
			
			catch
			{
				return -2;
			}

			return -2;
		}

		/// <summary>
		/// Resets FileExists first, so a failed call leaves it false. Returns 0 whether or not the
		/// file exists; callers read the FileExists flag for the answer.
		/// </summary>
		public int FileExist()
		{
			this.mblnFileExists = false;
			if (this.mstrFileTarget == "")
			{
				if (this.mstrShortFileTarget == "" || this.mstrDirectoryTarget == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("FileExists used with no target FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileTarget == "")
			{
				try
				{
					this.mstrFileTarget =  Path.Combine(this.mstrDirectoryTarget, this.mstrShortFileTarget);
				}
				
				catch
				{
				}
			}
			
			try
			{
    			FileInfo XFileInfo = new System.IO.FileInfo(this.mstrFileTarget);
				
				if(XFileInfo.Exists)
				{
					this.mblnFileExists = true;
					return 0;
				}

				return 0;
			}
			
			catch
			{
			}

			// Reached when FileInfo throws, for example when FileTarget is still empty after a
			// failed combine.
			return -2;
		}
		
		/// <summary>
		/// Unlike the other methods, this one always rebuilds FileTarget from DirectoryTarget and
		/// ShortFileTarget, clearing it first so that a failure leaves it empty. Example: "D:\out"
		/// and "a.txt" give "D:\out\a.txt".
		/// </summary>
		public int PathCombine()
		{
			this.mstrFileTarget = "";

			if (this.mstrShortFileTarget == "" || this.mstrDirectoryTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("PathCombine used with either target directory or target filename unspecified!");
				XLog = null;
				return -1;
			}
	
			try
			{
				this.mstrFileTarget =  Path.Combine(this.mstrDirectoryTarget, this.mstrShortFileTarget);
				return 0;
			}
			
			catch
			{
			}

			return -2;
		}

		/// <summary>
		/// Returns 0 when the file was deleted or was never there, -1 when no target can be named,
		/// -2 when the path cannot be built or the file survives Delete, and -3 when a file call
		/// throws.
		/// </summary>
		public int CheckDeleteFile()
		{
			if (this.mstrFileTarget == "")
			{
				if (this.mstrShortFileTarget == "" || this.mstrDirectoryTarget == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("CheckDeleteFile used with no target FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileTarget == "")
			{
				try
				{
					this.mstrFileTarget =  Path.Combine(this.mstrDirectoryTarget, this.mstrShortFileTarget);
				}
				
				catch
				{
				}
			}
			
			if (this.mstrFileTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CheckDeleteFile - could not create target FileName from Path + Short FileName!");
				XLog = null;
				return -2;
			}

			try
			{
    			FileInfo XFileInfo = new System.IO.FileInfo(this.mstrFileTarget);
				
				if(XFileInfo.Exists)
				{
					XFileInfo.Delete();
					XFileInfo.Refresh();
					if(! XFileInfo.Exists)
					{
						return 0;
					}
					else
					{
						return -2;
					}
				}
				
				else
				{
					return 0;// no need to do anything
				}
			}
			
			catch
			{
				return -3;
			}
		} 
		
		/// <summary>
		/// Delete(true) removes the directory with all its contents. A missing directory returns
		/// -1, the same code as a missing name, and any exception or surviving directory returns
		/// -2.
		/// </summary>
		public int CheckDeleteDirectory()
		{
			if (this.mstrDirectoryTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CheckDeleteDirectory used with no target directory specified!");
				XLog = null;
				return -1;
			}

			try
			{
    			DirectoryInfo XDirectoryInfo = new System.IO.DirectoryInfo(this.mstrDirectoryTarget);
				
				if(! XDirectoryInfo.Exists)
				{
					return -1; // could not find target directory!
				}

				XDirectoryInfo.Delete(true);
				XDirectoryInfo.Refresh();
				if(! XDirectoryInfo.Exists)
				{
					return 0;
				}
			}
			
			catch
			{
			}

			return -2;
		}
		
		/// <summary>
		/// Moves or renames FileSource to FileTarget and refuses to overwrite. Codes: -1 means a
		/// name is missing, -2 means a path could not be built, -3 means the source is missing, -8
		/// means the target exists, -7 means the target directory could not be created, and -9
		/// means the move did not produce the target.
		/// </summary>
		public int MoveRenameFileDeleteNo()
		{
			if (this.mstrFileTarget == "")
			{
				if (this.mstrShortFileTarget == "" || this.mstrDirectoryTarget == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("MoveRenameFileDeleteNo used with no target FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileTarget == "")
			{
				try
				{
					this.mstrFileTarget =  Path.Combine(this.mstrDirectoryTarget, this.mstrShortFileTarget);
				}
				
				catch
				{
				}
			}
			
			if (this.mstrFileTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameFileDeleteNo - could not create target FileName from Path + Short FileName!");
				XLog = null;
				return -2;
			}

			if (this.mstrFileSource == "")
			{
				if (this.mstrShortFileSource == "" || this.mstrDirectorySource == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("MoveRenameFileDeleteNo used with no Source FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileSource == "")
			{
				try
				{
					this.mstrFileSource =  Path.Combine(this.mstrDirectorySource, this.mstrShortFileSource);
				}
				
				catch
				{
				}
			}
			
			if (this.mstrFileSource == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameFileDeleteNo - could not create Source FileName from Path + Short FileName!");
				XLog = null;
				return -2;
			}

    		FileInfo XFileInfoSource = new System.IO.FileInfo(this.mstrFileSource);

			if (!XFileInfoSource.Exists)
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameFileDeleteNo - Source File does not exist!");
				XLog = null;
				return -3;
			}
			
			FileInfo XFileInfo = new System.IO.FileInfo(this.mstrFileTarget);
				
    		if(XFileInfo.Exists) // Special for "No" variant - Process Aborted
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameFileDeleteNo - Target File Exists Already - Process Aborted!");
				XLog = null;
				return -8;
			}

			// Creates the target's directory first, because MoveTo fails when the destination
			// folder is missing.
			string strDir = XFileInfo.DirectoryName;

    		DirectoryInfo XDirectoryInfo = new System.IO.DirectoryInfo(strDir);
			
			if(!XDirectoryInfo.Exists)
			{
				try
				{
					XDirectoryInfo.Create();
					XDirectoryInfo.Refresh();
				}

				catch
				{
				}

				if(!XDirectoryInfo.Exists)
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("MoveRenameFileDeleteNo - Could not create Target File Directory - Process Aborted!");
					XLog = null;
					return -7;
				}
			}

			XDirectoryInfo = null;

			try
			{
				// Exceptions from MoveTo are swallowed; the result is judged only by whether the
				// target file exists afterwards.
				XFileInfoSource.MoveTo(this.mstrFileTarget);
			}
			
			catch
			{
			}

			XFileInfo.Refresh();


			if(XFileInfo.Exists)
			{
				return 0;
			}

			return -9;

		} 

		/// <summary>
		/// Same codes as MoveRenameFileDeleteNo, except that an existing target is deleted first,
		/// and -8 means that delete did not take effect.
		/// </summary>
		public int MoveRenameFileDeleteYes()
		{
			if (this.mstrFileTarget == "")
			{
				if (this.mstrShortFileTarget == "" || this.mstrDirectoryTarget == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("MoveRenameFileDeleteYes used with no target FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileTarget == "")
			{
				try
				{
					this.mstrFileTarget =  Path.Combine(this.mstrDirectoryTarget, this.mstrShortFileTarget);
				}
				
				catch
				{
				}
			}
			
			if (this.mstrFileTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameFileDeleteYes - could not create target FileName from Path + Short FileName!");
				XLog = null;
				return -2;
			}

			if (this.mstrFileSource == "")
			{
				if (this.mstrShortFileSource == "" || this.mstrDirectorySource == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("MoveRenameFileDeleteYes used with no Source FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileSource == "")
			{
				try
				{
					this.mstrFileSource =  Path.Combine(this.mstrDirectorySource, this.mstrShortFileSource);
				}
				
				catch
				{
				}
			}
			
			if (this.mstrFileSource == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameFileDeleteYes - could not create Source FileName from Path + Short FileName!");
				XLog = null;
				return -2;
			}

    		FileInfo XFileInfoSource = new System.IO.FileInfo(this.mstrFileSource);

			if (!XFileInfoSource.Exists)
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameFileDeleteYes - Source File does not exist!");
				XLog = null;
				return -3;
			}
			
			FileInfo XFileInfo = new System.IO.FileInfo(this.mstrFileTarget);
				
    		if(XFileInfo.Exists) // Special for "Yes" variant - FILE will BE DELETED
			{
				XFileInfo.Delete();
				XFileInfo.Refresh();
				if(XFileInfo.Exists)
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("MoveRenameFileDeleteYes - could not delete Target File - Process Aborted!");
					XLog = null;
					return -8;
				}
			}

			// This variant creates no target directory, so when the directory is missing MoveTo
			// throws, the exception is swallowed and the method returns -9.
			try
			{
				XFileInfoSource.MoveTo(this.mstrFileTarget);
			}
			
			catch
			{
			}

			XFileInfo.Refresh();


			if(XFileInfo.Exists)
			{
				return 0;
			}

			return -9;

		} 

		/// <summary>
		/// Copies FileSource to FileTarget and leaves the source in place. It refuses an existing
		/// target with -8 and otherwise uses the same codes as MoveRenameFileDeleteNo.
		/// </summary>
		public int CopyFileDeleteNo()
		{
			if (this.mstrFileTarget == "")
			{
				if (this.mstrShortFileTarget == "" || this.mstrDirectoryTarget == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("CopyFileDeleteNo used with no target FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileTarget == "")
			{
				try
				{
					this.mstrFileTarget =  Path.Combine(this.mstrDirectoryTarget, this.mstrShortFileTarget);
				}
				
				catch
				{
				}
			}
			
			if (this.mstrFileTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CopyFileDeleteNo - could not create target FileName from Path + Short FileName!");
				XLog = null;
				return -2;
			}

			if (this.mstrFileSource == "")
			{
				if (this.mstrShortFileSource == "" || this.mstrDirectorySource == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("CopyFileDeleteNo used with no Source FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileSource == "")
			{
				try
				{
					this.mstrFileSource =  Path.Combine(this.mstrDirectorySource, this.mstrShortFileSource);
				}
				
				catch
				{
				}
			}
			
			if (this.mstrFileSource == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CopyFileDeleteNo - could not create Source FileName from Path + Short FileName!");
				XLog = null;
				return -2;
			}

    		FileInfo XFileInfoSource = new System.IO.FileInfo(this.mstrFileSource);

			if (!XFileInfoSource.Exists)
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CopyFileDeleteNo - Source File does not exist!");
				XLog = null;
				return -3;
			}
			
			FileInfo XFileInfo = new System.IO.FileInfo(this.mstrFileTarget);
				
    		if(XFileInfo.Exists) // Special for "No" variant - Process Aborted
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CopyFileDeleteNo - Target File Exists Already - Process Aborted!");
				XLog = null;
				return -8;
			}
			
			string strDir = XFileInfo.DirectoryName;

    		DirectoryInfo XDirectoryInfo = new System.IO.DirectoryInfo(strDir);
			
			if(!XDirectoryInfo.Exists)
			{
				try
				{
					XDirectoryInfo.Create();
					XDirectoryInfo.Refresh();
				}

				catch
				{
				}

				if(!XDirectoryInfo.Exists)
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("CopyFileDeleteNo - Could not create Target File Directory - Process Aborted!");
					XLog = null;
					return -7;
				}
			}

			XDirectoryInfo = null;

			try
			{
				// Passing false makes CopyTo throw if a file appeared at the target since the
				// check above; that exception is swallowed, and the Exists test below decides the
				// result.
				XFileInfoSource.CopyTo(this.mstrFileTarget, false);
			}
			
			catch
			{
			}

			XFileInfo.Refresh();


			if(XFileInfo.Exists)
			{
				return 0;
			}

			return -9;

		} 

		/// <summary>
		/// Copies FileSource to FileTarget after deleting any existing target. An existing target
		/// that cannot be removed gives -8. Like MoveRenameFileDeleteYes, it does not create the
		/// target directory.
		/// </summary>
		public int CopyFileDeleteYes()
		{
			if (this.mstrFileTarget == "")
			{
				if (this.mstrShortFileTarget == "" || this.mstrDirectoryTarget == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("CopyFileDeleteYes used with no target FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileTarget == "")
			{
				try
				{
					this.mstrFileTarget =  Path.Combine(this.mstrDirectoryTarget, this.mstrShortFileTarget);
				}
				
				catch
				{
				}
			}
			
			if (this.mstrFileTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CopyFileDeleteYes - could not create target FileName from Path + Short FileName!");
				XLog = null;
				return -2;
			}

			if (this.mstrFileSource == "")
			{
				if (this.mstrShortFileSource == "" || this.mstrDirectorySource == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("CopyFileDeleteYes used with no Source FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileSource == "")
			{
				try
				{
					this.mstrFileSource =  Path.Combine(this.mstrDirectorySource, this.mstrShortFileSource);
				}
				
				catch
				{
				}
			}
			
			if (this.mstrFileSource == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CopyFileDeleteYes - could not create Source FileName from Path + Short FileName!");
				XLog = null;
				return -2;
			}

    		FileInfo XFileInfoSource = new System.IO.FileInfo(this.mstrFileSource);

			if (!XFileInfoSource.Exists)
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CopyFileDeleteYes - Source File does not exist!");
				XLog = null;
				return -3;
			}
			
			FileInfo XFileInfo = new System.IO.FileInfo(this.mstrFileTarget);
				
    		if(XFileInfo.Exists) // Special for "Yes" variant - FILE will BE DELETED
			{
				XFileInfo.Delete();
				XFileInfo.Refresh();
				if(XFileInfo.Exists)
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("CopyFileDeleteYes - could not delete Target File - Process Aborted!");
					XLog = null;
					return -8;
				}
			}

			try
			{
				XFileInfoSource.CopyTo(this.mstrFileTarget, true);
			}
			
			catch
			{
			}

			XFileInfo.Refresh();


			if(XFileInfo.Exists)
			{
				return 0;
			}

			return -9;

		} 

		/// <summary>
		/// Moves or renames a whole directory. Note that the directory codes differ from the file
		/// codes: -9 means the target already exists and -8 means the move failed. -1 means a name
		/// is missing and -3 means the source is missing.
		/// </summary>
		public int MoveRenameDirectoryDeleteNo()
		{
			if (this.mstrDirectoryTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameDirectoryDeleteNo used with no target DirectoryName specified!");
				XLog = null;
				return -1;
			}

			if (this.mstrDirectorySource == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameDirectoryDeleteNo used with no source DirectoryName specified!");
				XLog = null;
				return -1;
			}

    		DirectoryInfo XDirectoryInfoSource = new System.IO.DirectoryInfo(this.mstrDirectorySource);

			if(!XDirectoryInfoSource.Exists)
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameDirectoryDeleteNo - Source Directory does not exist!");
				XLog = null;
				return -3;
			}

    		DirectoryInfo XDirectoryInfoTarget = new System.IO.DirectoryInfo(this.mstrDirectoryTarget);

			if (XDirectoryInfoTarget.Exists)
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameDirectoryDeleteNo - Target Directory exists already - Process Aborted!");
				XLog = null;
				return -9;
			}

			try
			{
				XDirectoryInfoSource.MoveTo(this.mstrDirectoryTarget);
			}
			
			catch
			{
			}

			XDirectoryInfoTarget.Refresh();

			if(!XDirectoryInfoTarget.Exists)
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameDirectoryDeleteNo - Could not move/rename!");
				XLog = null;
				return -8;
			}

		return 0;
		} 

		/// <summary>
		/// Deletes an existing target directory recursively before the move. -9 here means that
		/// delete did not take effect, and -8 means the move did not produce the target.
		/// </summary>
		public int MoveRenameDirectoryDeleteYes()
		{
			if (this.mstrDirectoryTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameDirectoryDeleteYes used with no target DirectoryName specified!");
				XLog = null;
				return -1;
			}

			if (this.mstrDirectorySource == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameDirectoryDeleteYes used with no source DirectoryName specified!");
				XLog = null;
				return -1;
			}

    		DirectoryInfo XDirectoryInfoSource = new System.IO.DirectoryInfo(this.mstrDirectorySource);

			if(!XDirectoryInfoSource.Exists)
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameDirectoryDeleteYes - Source Directory does not exist!");
				XLog = null;
				return -3;
			}

    		DirectoryInfo XDirectoryInfoTarget = new System.IO.DirectoryInfo(this.mstrDirectoryTarget);

			if (XDirectoryInfoTarget.Exists)
			{
				XDirectoryInfoTarget.Delete(true);
				XDirectoryInfoTarget.Refresh();
				if(XDirectoryInfoTarget.Exists)
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("MoveRenameDirectoryDeleteYes - Could not delete Target Directory - Process Aborted!");
					XLog = null;
					return -9;
				}
			}

			try
			{
				XDirectoryInfoSource.MoveTo(this.mstrDirectoryTarget);
			}
			
			catch
			{
			}

			XDirectoryInfoTarget.Refresh();

			if(!XDirectoryInfoTarget.Exists)
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("MoveRenameDirectoryDeleteYes - Could not move/rename!");
				XLog = null;
				return -8;
			}

		return 0;
		} 

		/// <summary>
		/// Sets DirectoryExists for DirectoryTarget and returns 0 in both cases; -1 means no target
		/// is set and -2 means DirectoryInfo threw.
		/// </summary>
		public int DirectoryExist()
		{
			this.mblnDirectoryExists = false;
			if (this.mstrDirectoryTarget == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("CheckCreateDirectory used with no target directory specified!");
				XLog = null;
				return -1;
			}

			try
			{
    			DirectoryInfo XDirectoryInfo = new System.IO.DirectoryInfo(this.mstrDirectoryTarget);
			
				if(XDirectoryInfo.Exists)
				{
					this.mblnDirectoryExists = true;
					return 0;
				}
				else
				{
					this.mblnDirectoryExists = false;
					return 0;
				}
			}
			
			catch
			{
				return -2;
			}
		}

		/// <summary>
		/// Sets FileSize and FileExists for the resolved FileTarget. 0 means the file was found, -1
		/// means no name, -2 means either the path could not be built or the file is missing, and
		/// -3 means an exception.
		/// </summary>
		public int GetFileSize()
		{
            this.mlngFileSize = 0;

			if (this.mstrFileTarget == "")
			{
				if (this.mstrShortFileTarget == "" || this.mstrDirectoryTarget == "")
				{
					FWriteLog XLog = new FWriteLog();
					XLog.WriteLog("FileExists used with no target FileName specified!");
					XLog = null;
					return -1;
				}
			}

			if (this.mstrFileTarget == "")
			{
				try
				{
					this.mstrFileTarget =  Path.Combine(this.mstrDirectoryTarget, this.mstrShortFileTarget);
				}
				
				catch
				{
				}
			}

            if (this.mstrFileTarget == "")
            {
                FWriteLog XLog = new FWriteLog();
                XLog.WriteLog("PreDelFileCreateDirectory - could not combine path with short filename!");
                XLog = null;
                return -2;
            }

            // first check the file 


            try
            {
                FileInfo XFileInfo = new System.IO.FileInfo(this.mstrFileTarget);

                if (XFileInfo.Exists)
                {
                    this.mlngFileSize = XFileInfo.Length;
					this.mblnFileExists = true;
					return 0;
                }

				// A missing file also returns -2, so callers tell it apart from a bad path through
				// FileExists being false.
				this.mlngFileSize = 0;
				this.mblnFileExists = false;
				return -2;
            }

            catch
            {
				return -3;
            }
		}

		public int CompareDirectories()
		{
			return -1;
		}
        
		public int ListAllFilesFromFolder_BADVERSION()
		{
			this.mds = null;
			mds = new DataSet();
			mds.Tables.Add();
			mds.Tables[0].Columns.Add();
			this.ListFilesFromFolder(this.mstrDirectoryTarget);
			foreach (System.Data.DataRow r in mds.Tables[0].Rows)
			{
				System.Diagnostics.Debug.WriteLine(r[0].ToString());
			}
			return 0;
		}
		
		/// <summary>
		/// Lists the files under DirectoryTarget and its subfolders into mds through a shell dir
		/// command, whose bare-format output is read back line by line. The mds table is recreated
		/// on every call, so earlier listings are discarded.
		/// </summary>
		public int ListAllFilesFromFolder()
		{
			this.mds = null;
			mds = new DataSet();
			mds.Tables.Add();
			mds.Tables[0].Columns.Add();

			string strC = "";
			ShellCommand XShellCommand = new ShellCommand();
			XShellCommand.GetCurrentDirectoryCorrected();
			if (mstrFileSuffix == "")
			{
				// Example: DirectoryTarget "D:\docs" with suffix "txt" gives Dir "D:\docs\*.txt"
				// /S /B >"<folder>\temp.txt", where /B prints one full path per line.
				strC = "Dir \"" + CmdSafe(this.mstrDirectoryTarget) +  "\\*.*\" /S /B >\"" + CmdSafe(XShellCommand.CurrentDirectoryCorrected) + "\\temp.txt\"";// /s = subdirectories
				System.Diagnostics.Debug.WriteLine(strC);
			}
			else
			{
				strC = "Dir \"" + CmdSafe(this.mstrDirectoryTarget) + "\\*." + CmdSafe(mstrFileSuffix) +  "\" /S /B >\"" + CmdSafe(XShellCommand.CurrentDirectoryCorrected) + "\\temp.txt\"";// /s = subdirectories
				System.Diagnostics.Debug.WriteLine(strC);
			}

			XShellCommand.CommandLine = strC;
			XShellCommand.CommandTimeOut = 1000000;
			XShellCommand.IsCmdExeCommand = true;
			XShellCommand.RunShellCommand();
		
			TextFile XTextFile = new TextFile();				

			// The listing is read from the process's current directory, while the command wrote it
			// under CurrentDirectoryCorrected.
			XTextFile.FileName = System.Environment.CurrentDirectory + "\\temp.txt";
			
			XTextFile.OpenShared();
			
			int intReturn = 0;

            // A DataRow can be added to a table only once, so a new row is made after each add.
            DataRow rSource = mds.Tables[0].NewRow();

			while (true)
			{
                // Any nonzero return from ReadNextLine ends the listing.
                intReturn = XTextFile.ReadNextLine();
                if (intReturn != 0)
                {
                    break;
                }
                rSource[0] = XTextFile.LineText;
                mds.Tables[0].Rows.Add(rSource);
                rSource = mds.Tables[0].NewRow();
			}
			
			return 0;
		}
		
		/// <summary>
		/// Recursively adds every file under strDir to mds, handling subfolders before the folder's
		/// own files, and filters by FileSuffix when one is set.
		/// </summary>
		private int ListFilesFromFolder(string strDir)
		{
			if (strDir == "")
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("ListFilesFromFolder - No folder/directory specified!");
				XLog = null;
				return -1;
			}
			
			// DirectoryExist reads DirectoryTarget, so the field is borrowed for the check and
			// restored on both paths.
			string strDirectoryTargetSave = mstrDirectoryTarget;
			mstrDirectoryTarget = strDir;
			int intReturn = this.DirectoryExist();
			
			if (!this.mblnDirectoryExists)
			{
				FWriteLog XLog = new FWriteLog();
				XLog.WriteLog("ListFilesFromFolder - folder/directory does not exist!");
				XLog = null;
				mstrDirectoryTarget = strDirectoryTargetSave;
				return -2;
			}
			
			mstrDirectoryTarget = strDirectoryTargetSave;
			DirectoryInfo di = new DirectoryInfo(strDir);
			string strTemp;
			
			foreach (DirectoryInfo subdi in di.GetDirectories())
			{
				strTemp = subdi.FullName;
				this.ListFilesFromFolder(strTemp);
			}

			DirectoryInfo di2 = new DirectoryInfo(strDir);
			bool x;
			DataRow rSource = mds.Tables[0].NewRow();

			foreach (FileInfo subdi2 in di2.GetFiles())
			{
				x = true;
				if (this.mstrFileSuffix != "") // if we have specified a suffix then filter
				{
					// The suffix test compares the last characters without regard to case: with
					// suffix "txt", "Report.TXT" ends in "TXT", which lowers to "txt" and matches.
					if (subdi2.FullName.Substring(subdi2.FullName.Length-mstrFileSuffix.Length, mstrFileSuffix.Length).ToLower() != mstrFileSuffix.ToLower())
					{
						x = false;
					}
				}
				
				if (x)
				{
					rSource[0] = subdi2.FullName;
					mds.Tables[0].Rows.Add(rSource);
					rSource = mds.Tables[0].NewRow();
				}
				
			}
			
			System.Diagnostics.Debug.WriteLine(strDir);
			// This runs at the end of every recursive call, so the pointer ends at -1 after a full
			// listing.
			this.mintDataSetPointer = -1;
			return 0;
		}
		
		/// <summary>
		/// Moves the pointer forward one row and scans mds from the start to that position, putting
		/// the path there into FileTarget. Returns 0, or -1 with FileTarget empty once the rows run
		/// out. Each call rescans from the first row, and mds must already hold a listing.
		/// </summary>
		public int GetNextFileFromFolder()
		{
			int intD = -1;
			this.mintDataSetPointer++;
			this.mstrFileTarget = "";
			foreach (DataRow rr in mds.Tables[0].Rows)
			{
				intD++;
				if (intD == this.mintDataSetPointer)
				{
					this.mstrFileTarget = rr[0].ToString();
					return 0;
				}
			}
			this.mstrFileTarget = "";
			
			return -1;
		}
		
		/// <summary>
		/// Counts the words in the file named by mstrFileName and merges the counts into mdswf, so
		/// mdswf must exist first. Digits and the listed punctuation become spaces; any other
		/// character, such as an underscore, stays inside a word. Returns 0, or -1 after logging an
		/// exception.
		/// </summary>
		public int GetWordsFreqsFromFile()
		{
			this.mstrFullText = "";
			try
			{
				System.Diagnostics.Debug.WriteLine(this.mstrFileName);
				FileStream fs = new System.IO.FileStream(this.mstrFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
				this.sr = null;
				sr = new StreamReader(fs);
				StringBuilder sb = new StringBuilder(sr.ReadToEnd()); 
				
				// CRLF is replaced before the lone CR and LF, so a Windows line break becomes one
				// space rather than two.
				sb.Replace("\r\n", " ");
				sb.Replace("\r", " ");
				sb.Replace("\n", " ");
				sb.Replace("%", " ");
				sb.Replace("[", " ");
				sb.Replace("]", " ");
				sb.Replace("{", " ");
				sb.Replace("}", " ");
				sb.Replace("+", " ");
				sb.Replace("*", " ");
				sb.Replace("&", " ");
				sb.Replace("^", " ");
				sb.Replace("$", " ");
				sb.Replace("1", " ");
				sb.Replace("2", " ");
				sb.Replace("3", " ");
				sb.Replace("4", " ");
				sb.Replace("5", " ");
				sb.Replace("6", " ");
				sb.Replace("7", " ");
				sb.Replace("8", " ");
				sb.Replace("9", " ");
				sb.Replace("0", " ");
				sb.Replace(".", " ");
				sb.Replace(",", " ");
				sb.Replace(":", " ");
				sb.Replace(";", " ");
				sb.Replace("-", " ");
				sb.Replace("(", " ");
				sb.Replace(")", " ");
				sb.Replace("!", " ");
				sb.Replace("?", " ");
				sb.Replace("<", " ");
				sb.Replace(">", " ");
				sb.Replace("=", " ");
				sb.Replace("\\", " ");
				sb.Replace("/", " ");
				sb.Replace("#", " ");
				sb.Replace("\"", " ");
				sb.Replace("'", " ");
				sb.Replace("\t", " ");
				sb.Replace("  ", " ");
				
				// The padding gives the first and last words a space on each side, so that every
				// copy of a word can be matched as " word ".
				sb.Insert(0, " ");
				sb.Append(" ");

				this.mstrFullText = sb.ToString();
				
				this.mstrFullText = this.mstrFullText.Trim() + " ";
				
				int intc = 0;
				string strWord = "";
				int intLength = 0;
				int intIndexOf = 0;
				bool x = true;

				// Each pass takes the first word, counts its copies, removes all of them from sb,
				// and merges the result into mdswf. The loop ends once the text is empty.
				while (true)
				{
					sb.Replace("  ", " ");
					mstrFullText = sb.ToString();
					mstrFullText = mstrFullText.Trim(' ') + " ";
					mstrFullText = mstrFullText.Trim(' ') + " ";
					try
					{
						// After the trim, the text starts with a word, so the first space from
						// index 1 onward ends that word. A text of just " " yields -1, which ends
						// the loop.
						intIndexOf = mstrFullText.IndexOf(" ", 1);
					}
					
					catch
					{
						intIndexOf = -1;
					}

					if (intIndexOf < 0)
					{
						break;
					}
				
					intc = 1;
					// Example: for the text "a b a ", the first space is at 1, so strWord is " a "
					// and intc starts at 1 for the unpadded first copy. The search then starts at
					// 1 and finds " a " at 3, giving intc 2, and no match exists from 4.
					strWord = " " + mstrFullText.Substring(0,intIndexOf).Trim(' ') + " ";
					
					if (strWord.Trim()=="")
					{
						break;
					}

					// The first word's closing space opens a copy right after it, so the search
					// starts on that space.
					intIndexOf--;
					while (true)
					{
						intIndexOf++;

						intIndexOf = mstrFullText.IndexOf(strWord,intIndexOf);
						
						if (intIndexOf < 0)
						{
							break;
						}

						intc++;
					}

					// Removing every padded copy of the word guarantees the outer loop advances.
					// Neighbouring copies that share a single space survive one Replace, so it
					// repeats until none is left.
					while (sb.ToString().IndexOf(strWord) >= 0)
					{
						sb.Replace(strWord," ");
					}
					sb.Replace("  "," ");

					mstrFullText = sb.ToString();
					mstrFullText = mstrFullText.Trim(' ') + " ";
					r = mdswf.Tables[0].NewRow();
					r[0] = strWord.Trim();
					r[1] = intc;
					x = true;
					// The match ignores case, and a stored word that differs in case is lowered:
					// if "The" is stored with a count of 3 and "the" arrives with 2, the row
					// becomes "the" with a count of 5.
					foreach (DataRow rr in mdswf.Tables[0].Rows)
					{
						if (rr[0].ToString().ToLower() ==  strWord.Trim().ToLower())
						{
							if (rr[0].ToString() != strWord.Trim())
							{
								rr[0] = rr[0].ToString().ToLower();
							}
							System.Diagnostics.Debug.WriteLine(rr[0].ToString());
							x = false;
							int intRow = System.Convert.ToInt32(rr[1]);
							intRow = intRow + intc;
							rr[1] = intRow;
							System.Diagnostics.Debug.WriteLine(rr[1].ToString());
							break;
						}
					}
					if (x == true)
					{
						r = mdswf.Tables[0].NewRow();
						r[0] = strWord.Trim();
						r[1] = intc;
						mdswf.Tables[0].Rows.Add(r);
						System.Diagnostics.Debug.WriteLine(strWord + " " + intc.ToString());
						r = mdswf.Tables[0].NewRow();
					}
				}

				sb = null;

				sr.Close();
				sr = null;

				return 0;
			}
			
			catch (Exception XcpTemp)
			{
				// Counts merged into mdswf before the exception stay there.
				ErrorTrapping XErrorTrapping = new ErrorTrapping();
				int xx = XErrorTrapping.LogError(XcpTemp,true);	
				XErrorTrapping = null;
				return -1;
			}
		}
		
		/// <summary>
		/// Writes every mdswf row to the mwrite table. A word that is not yet stored is inserted,
		/// and an existing word has its nroff set to the in-memory count, replacing the stored
		/// value. Seven empty log entries go to the word log before the list.
		/// </summary>
		public int WriteMdsToAccess()
		{
			FWriteLog XLog = new FWriteLog();
XLog.WriteLog("","c:\\words.txt");
XLog.WriteLog("","c:\\words.txt");
XLog.WriteLog("","c:\\words.txt");
XLog.WriteLog("","c:\\words.txt");
XLog.WriteLog("","c:\\words.txt");
XLog.WriteLog("","c:\\words.txt");
XLog.WriteLog("","c:\\words.txt");

			AdoActions XAdo = new AdoActions();
			
			// The database file MWrite.mdb is opened from the process's current directory.
			XAdo.ConnectionString = 
				"Provider=Microsoft Jet 4.0 OLE DB Provider;" + 
				"Data Source=" + System.Environment.CurrentDirectory + "\\MWrite.mdb;" +
				"User ID=Admin;" +
				"Password=";
			XAdo.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;
			XAdo.DontCloseConnection = true; // this ensures the 1 connection that is opened above is available for use repeatedly

			foreach (DataRow rr in mdswf.Tables[0].Rows)
			{
				XLog.WriteLog(rr[0].ToString() + ".","c:\\words.txt");
				// Rows are matched on the exact sstring text, and the count is written as a bare
				// number without quotes.
				XAdo.SqlString = "select sstring from mwrite where sstring = '" + SqlSafe(rr[0].ToString()) + "'";
				
				XAdo.SelectDataView();
				if (XAdo.DataView.Count == 0)
				{
					XAdo.SqlString = "insert into mwrite (sstring,nroff) values('" + SqlSafe(rr[0].ToString()) + "'," + rr[1].ToString() + ")";
					XAdo.ExecuteNonQuery();
				}
				else
				{
					XAdo.SqlString = "update mwrite set nroff = " + rr[1].ToString() + " where sstring = '" + SqlSafe(rr[0].ToString()) + "'";
					XAdo.ExecuteNonQuery();
				}
			}

			XAdo = null;
			XLog = null;

			return 0;
		}

		/// <summary>
		/// Rebuilds mdswf from the database, ordered by IID, so that later calls to
		/// GetWordsFreqsFromFile add to the stored counts. GetAllWordsFreqsFromFolder replaces
		/// mdswf, so the loaded counts only remain when counting runs without it.
		/// </summary>
		public int LoadAccessToMds()
		{
			AdoActions XAdo = new AdoActions();
			
			mdswf = new DataSet();
			mdswf.Tables.Add();
			mdswf.Tables[0].Columns.Add();
			mdswf.Tables[0].Columns.Add();
			
			XAdo.ConnectionString = 
				"Provider=Microsoft Jet 4.0 OLE DB Provider;" + 
				"Data Source=" + System.Environment.CurrentDirectory + "\\MWrite.mdb;" +
				"User ID=Admin;" +
				"Password=";
			XAdo.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;
			XAdo.DontCloseConnection = true; // this ensures the 1 connection that is opened above is available for use repeatedly


			XAdo.SqlString = "select sstring, nroff from mwrite order by IID asc";
			
			XAdo.SelectDataView();
			DataView dv = XAdo.DataView;
			r = mdswf.Tables[0].NewRow();
			foreach (DataRowView dvr in dv)
			{
				r[0] = dvr[0];
				r[1] = dvr[1];
				mdswf.Tables[0].Rows.Add(r);
				r = mdswf.Tables[0].NewRow();
			}

			XAdo = null;

			return 0;
		}

		/// <summary>
		/// Lists the files under DirectoryTarget, counts words in each file, or in a random sample
		/// of them, into a fresh mdswf, and logs every word with its count at the end.
		/// </summary>
		public int GetAllWordsFreqsFromFolder()
		{
			FWriteLog XLog = new FWriteLog();
			XLog.WriteLog("starting....");

			mdswf = new DataSet();
			mdswf.Tables.Add();
			mdswf.Tables[0].Columns.Add();
			mdswf.Tables[0].Columns.Add();

			int intReturn = this.ListAllFilesFromFolder();

				// intReturn is reused here to count the listed paths for the log.
				intReturn = 0;

				foreach (DataRow rrr in mds.Tables[0].Rows)
				{
					intReturn++;
				}
				XLog.WriteLog(intReturn.ToString() + " files in total...");

				RandomStuff XRandomStuff = new RandomStuff();
				// With draws between 0 and 100, a file is processed when its draw is at most
				// Sample; a Sample of 30 keeps files that draw 0 to 30.
				XRandomStuff.LowerLimitInteger = 0;
				XRandomStuff.UpperLimitInteger = 100;
				int intNoOfFiles = 0;

				while (true)
				{
		
					// GetNextFileFromFolder pre-increments the pointer, so -1 starts each pass at
					// the first listed row.
					this.mintDataSetPointer = -1;
					while (true)
					{

				
						intReturn = this.GetNextFileFromFolder();
						if (intReturn != 0)
						{
							break;
						}
		

						this.mstrFileName = mstrFileTarget;
						XLog.WriteLog(this.mstrFileTarget);

						if (this.mintSample >= 1 && this.mintSample <= 99)
						{
							XRandomStuff.GetNextRandomInteger();
					
							if (XRandomStuff.RandomInteger <= this.mintSample)
							{
								intReturn = this.GetWordsFreqsFromFile();
								++intNoOfFiles;
							}
						}
						else
						{
							intReturn = this.GetWordsFreqsFromFile();
							++intNoOfFiles;
						}

						// Every 101 processed files the whole of mdswf is written. The table is
						// not cleared after a write, so each write carries the totals of all files
						// counted so far.
						if (intNoOfFiles > 100)
						{
							this.WriteMdsToAccess();
							intNoOfFiles = 0;
						}
					}

					// With sampling on or off, the loop makes exactly one pass, so no file is
					// counted twice.
					if (this.mintSample >= 1 && this.mintSample <= 99)
					{
						break;
					}
					else
					{
						break;
					}
					
				}				

			foreach (DataRow rrr in mdswf.Tables[0].Rows)
			{
				FWriteLog XLog2 = new FWriteLog();
				XLog2.WriteLog(rrr[0].ToString() + " " + rrr[1].ToString());
				XLog2 = null;
			}

			return 0;
		}
	
		/// <summary>
		/// Writes every stored word, sorted ascending and followed by a period, to the word log.
		/// </summary>
		public int LoadAccessToTextFile()
		{
			AdoActions XAdo = new AdoActions();
			XAdo.ConnectionString = 
				"Provider=Microsoft Jet 4.0 OLE DB Provider;" + 
				"Data Source=" + System.Environment.CurrentDirectory + "\\MWrite.mdb;" +
				"User ID=Admin;" +
				"Password=";
			XAdo.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;
			XAdo.DontCloseConnection = true; // this ensures the 1 connection that is opened above is available for use repeatedly

			XAdo.SqlString = "select sstring from mwrite order by sstring asc";
			
			XAdo.SelectDataView();
			DataView dv = XAdo.DataView;

			FWriteLog XLog = new FWriteLog();

			foreach (DataRowView dvr in dv)
			{
				XLog.WriteLog(dvr[0].ToString() + ".","c:\\words.txt");
			}

			XLog = null;
			XAdo = null;

			return 0;
		}

		/// <summary>
		/// Reads two word lists in step, pairing line N of the first with line N of the second. It
		/// stores the cleaned second line as sstring_ES on the mwrite row whose sstring equals the
		/// cleaned first line.
		/// </summary>
		public int UpdateAccessLangsFromTextFiles()
		{
			TextFile XTextFile1 = new TextFile();				
			XTextFile1.FileName = @"C:\samplesite\Mousewrite\WL_EN.txt";			
			XTextFile1.OpenShared();

			TextFile XTextFile2 = new TextFile();				
			XTextFile2.FileName = @"C:\samplesite\Mousewrite\WL_ES.txt";			
			XTextFile2.OpenShared();

			AdoActions XAdo = new AdoActions();
			
			XAdo.ConnectionString = 
				"Provider=Microsoft Jet 4.0 OLE DB Provider;" + 
				"Data Source=" + System.Environment.CurrentDirectory + "\\MWrite.mdb;" +
				"User ID=Admin;" +
				"Password=";
			XAdo.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;
			XAdo.DontCloseConnection = true; // this ensures the 1 connection that is opened above is available for use repeatedly
			string strOne = "";
			string strTwo = "";

			while (true)
			{
				XTextFile1.ReadNextLine();
				
				strOne = XTextFile1.LineText;

				// Stops when the first file's LineText is empty; the second file is not checked.
				if (strOne == "")
				{
					break;
				}

				XTextFile2.ReadNextLine();
				strTwo = XTextFile2.LineText;
				// These replacements strip the articles as whole words only: the leading space
				// keeps the letters inside a word. Example: "la bella casa" becomes "bella casa".
				strTwo = " " + strTwo;
				strTwo = strTwo.Replace(" el "," ");
				strTwo = strTwo.Replace(" los "," ");
				strTwo = strTwo.Replace(" las "," ");
				strTwo = strTwo.Replace(" la "," ");

				strTwo = strTwo.Replace(" El "," ");
				strTwo = strTwo.Replace(" Los "," ");
				strTwo = strTwo.Replace(" Las "," ");
				strTwo = strTwo.Replace(" La "," ");

				strTwo = strTwo.Replace(" EL "," ");
				strTwo = strTwo.Replace(" LOS "," ");
				strTwo = strTwo.Replace(" LAS "," ");
				strTwo = strTwo.Replace(" LA "," ");

				// Example: "la casa." becomes " la casa.", then " casa." after the article is
				// removed, then " casa" without the period, and finally "casa" after the trim.
				strTwo = strTwo.Replace(".","");
				strOne = strOne.Replace(".","");

				strTwo = strTwo.Trim();
				strOne = strOne.Trim();
				
				// Pairs that are identical after cleaning are skipped, leaving sstring_ES
				// unchanged.
				if (strTwo != strOne)
				{
					XAdo.SqlString = "update mwrite set sstring_ES =  '" + SqlSafe(strTwo) + "' where sstring = '" + SqlSafe(strOne) + "'";
					System.Diagnostics.Debug.WriteLine(XAdo.SqlString);
					
					XAdo.ExecuteNonQuery();
				}

				
			}

			XAdo = null;
			XAdo = null;
			return 0;
		}

	}
}
