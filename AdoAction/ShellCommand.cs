namespace AdoAction
{
  using System;
  using System.Diagnostics;
  using System.Text;
  using System.Threading;
  using System.IO;

  /// <summary> ShellCommand
  /// 
  /// Execute console commands by use of this class.
  /// 
  /// It is not intended to be used for user interaction with the console - 
  /// it is just a way to have programs issue console commands and  act  on 
  /// the success or failure of the command.
  /// 
  /// A command line that does not name an existing file is written to a
  /// temporary batch file, which is then run and deleted afterwards.
  /// 
  /// If the process does not exit within the command timeout it is killed.
  /// </summary>
  public class ShellCommand
  {

    public ShellCommand()
    {
    }


    //***************************************************************************
    private string strCommandLine = "";
    //***************************************************************************

    //***************************************************************************
    private string mstrCurrentDirectoryCorrected = "";
    //***************************************************************************


    //***************************************************************************
    private string strSourceDirectory = "";
    //***************************************************************************

    //***************************************************************************
    private string strDestinationDirectory = "";
    //***************************************************************************


    //***************************************************************************
    private WindowStyleEnum wsWindowStyle = WindowStyleEnum.Hidden;
    //***************************************************************************

    //***************************************************************************
    private bool blnIsCmdExeCommand = false;
    //***************************************************************************


    //***************************************************************************
    private int intCommandTimeOut = 0;
    //***************************************************************************


    //***************************************************************************
    private int intRobocopyWaitSeconds = 0;
    //***************************************************************************

    //***************************************************************************
    private int intRobocopyRetries = 0;
    //***************************************************************************

    //***************************************************************************
    public string CommandLine
    {
      get { return strCommandLine; }
      set { strCommandLine = value; }
    }
    //***************************************************************************

    //***************************************************************************
    public string CurrentDirectoryCorrected
    {
      get { return mstrCurrentDirectoryCorrected; }
      set { mstrCurrentDirectoryCorrected = value; }
    }
    //***************************************************************************

    //***************************************************************************
    public string SourceDirectory
    {
      get { return strSourceDirectory; }
      set { strSourceDirectory = value; }
    }
    //***************************************************************************

    //***************************************************************************
    public string DestinationDirectory
    {
      get { return strDestinationDirectory; }
      set { strDestinationDirectory = value; }
    }
    //***************************************************************************

    //***************************************************************************
    public WindowStyleEnum WindowStyle
    {
      get { return wsWindowStyle; }
      set { wsWindowStyle = value; }
    }
    //***************************************************************************

    //***************************************************************************
    public bool IsCmdExeCommand
    {
      get { return blnIsCmdExeCommand; }
      set { blnIsCmdExeCommand = value; }
    }
    //***************************************************************************

    //***************************************************************************
    public int CommandTimeOut
    {
      get { return intCommandTimeOut; }
      set { intCommandTimeOut = value; }
    }
    //***************************************************************************

    //***************************************************************************
    public int RobocopyWaitSeconds
    {
      get { return intRobocopyWaitSeconds; }
      set { intRobocopyWaitSeconds = value; }
    }
    //***************************************************************************

    //***************************************************************************
    public int RobocopyRetries
    {
      get { return intRobocopyRetries; }
      set { intRobocopyRetries = value; }
    }
    //***************************************************************************

    //***************************************************************************
    public int RunRobocopy()
    {
      long lngReturn = 0;
      int intReturn = 0;

      // Returns -1 when source or destination is empty and -2 when the source folder does not
      // exist. Each case is logged, and nothing is started.
      if (strSourceDirectory == "")
      {
        FWriteLog objLog = new FWriteLog();
        lngReturn = objLog.WriteLog("Problem in ShellCommand - no Robocopy source directory was issued! - process aborted - programming error!", "");
        objLog = null;

        intReturn = -1;
        return intReturn;
      }

      DirectoryInfo di = new DirectoryInfo(strSourceDirectory);

      if (di.Exists == false)
      {
        FWriteLog objLog = new FWriteLog();
        lngReturn = objLog.WriteLog("Problem in ShellCommand - Robocopy source directory does not exist! - process aborted - programming error!", "");
        objLog = null;

        intReturn = -2;
        di = null;
        return intReturn;

      }

      di = null;

      if (strDestinationDirectory == "")
      {
        FWriteLog objLog = new FWriteLog();
        lngReturn = objLog.WriteLog("Problem in ShellCommand - no Robocopy Destination directory was issued! - process aborted - programming error!", "");
        objLog = null;

        intReturn = -1;
        return intReturn;
      }

      // Forcing the batch-file path lets the whole robocopy line with its switches run through a
      // .bat file.
      blnIsCmdExeCommand = true;

      // Each path is quoted, so a path containing a space stays one argument; a closing backslash
      // is doubled so that it does not escape the quote. /E copies subfolders including empty
      // ones, /W sets the seconds to wait between retries and /R the number of retries.
      string strSource = this.SourceDirectory.EndsWith(@"\") ? this.SourceDirectory + @"\" : this.SourceDirectory;
      string strDestination = this.DestinationDirectory.EndsWith(@"\") ? this.DestinationDirectory + @"\" : this.DestinationDirectory;
      this.strCommandLine = "robocopy.exe \"" + strSource + "\" \"" + strDestination + "\" /E /W:" + this.RobocopyWaitSeconds.ToString() + " /R:" + this.RobocopyRetries.ToString();

      // The result of the run, as RunShellCommand gives it, is the result of the copy.
      intReturn = RunShellCommand();

      return intReturn;
    } // end of function RunRoboCopy
    //***************************************************************************

    //***************************************************************************
    public int RunShellCommand()
    {
      int intReturn = 0;
      long lngReturn = 0;
      string strTempFileName = "";

      if (strCommandLine.Equals(""))
      {
        FWriteLog objLog = new FWriteLog();
        lngReturn = objLog.WriteLog("Problem in ShellCommand - no command was issued! - process aborted - programming error!", "");
        objLog = null;

        intReturn = -1;
        return intReturn;
      } // end of blank command test


      // A command line that names an existing file is started directly. Anything else, including a
      // file name with arguments, falls back to the batch-file path.
      if (blnIsCmdExeCommand == false)
      {
        bool blnFileExists = false;
        try
        {
          blnFileExists = System.IO.File.Exists(strCommandLine);
        }

        catch
        {
          FWriteLog objLog = new FWriteLog();
          lngReturn = objLog.WriteLog("Problem in ShellCommand - trying to determine if command line file exists!: " + strCommandLine, "");
          blnFileExists = false;
        }

        if (blnFileExists == false)
        {
          FWriteLog objLog = new FWriteLog();
          lngReturn = objLog.WriteLog("Problem in ShellCommand - command referred to file which does not exist! - process aborted!: " + strCommandLine, "");
          objLog = null;

          blnIsCmdExeCommand = true;
        } // end of file does not exist test

      } // did not flip the bit already


      if (blnIsCmdExeCommand == true)
      {
        // Candidate batch names run from tmp1000.bat to tmp9998.bat in the user's own temporary
        // folder, where no other user can make or change a file. Up to 100 picks are tried. A
        // name is taken only by creating its file new, in the same step that writes the command
        // line, so a file that already exists is never run.
        Random r = new Random();
        bool blnCreated = false;

        for (int intTry = 0; intTry < 100; intTry++)
        {
          int intRandom = r.Next(8999) + 1000;
          strTempFileName = Path.Combine(Path.GetTempPath(), "tmp" + intRandom.ToString() + ".bat");
          Debug.Write(strTempFileName);
          try
          {
            using (StreamWriter swBatch = new StreamWriter(new FileStream(strTempFileName, FileMode.CreateNew, FileAccess.Write)))
              swBatch.WriteLine(strCommandLine);
            blnCreated = true;
            break;
          }
          catch
          {
          }
        } // end of search loop

        // Nothing is run when no batch file of our own could be made.
        if (blnCreated == false)
        {
          FWriteLog objLog = new FWriteLog();
          lngReturn = objLog.WriteLog("Problem in ShellCommand - could not create a temporary batch file! - process aborted!: " + strCommandLine, "");
          objLog = null;

          intReturn = -4;
          return intReturn;
        } // end of write command line to command file



      }

      // Timeout precedence, in milliseconds: this instance's value, then the shared variable, then
      // the INT_SHELL_COMMAND_TIMEOUT parameter, then the constant, and finally 5000. Only
      // positive values are accepted at each step.
      if (intCommandTimeOut == 0)
      {
        int intV = Variables.ShellCommandTimeOut;
        if (intV > 0)
          intCommandTimeOut = intV;
      }


      if (intCommandTimeOut == 0)
      {
        // The INT prefix makes the key parse as Int32. A missing or bad value returns -999999,
        // which fails the > 0 test and falls through to the next source.
        int intP = ParamStatic.GetIntValueFromKey("INT_SHELL_COMMAND_TIMEOUT");
        if (intP > 0)
        {
          intCommandTimeOut = intP;
          // Storing the parameter in the shared variable lets later calls skip the parameter
          // lookup.
          Variables.ShellCommandTimeOut = intP;
        }
      }

      if (intCommandTimeOut == 0)
      {
        int intC = Constant.Constants.ShellCommandTimeOut;
        if (intC > 0)
          intCommandTimeOut = intC;
      }


      if (intCommandTimeOut == 0)
      {
        intCommandTimeOut = 5000;
        Variables.ShellCommandTimeOut = intCommandTimeOut;
      }

      Process proc = new Process();
      if (blnIsCmdExeCommand == false)
        proc.StartInfo.FileName = strCommandLine;
      else
        proc.StartInfo.FileName = strTempFileName;

      switch (wsWindowStyle)
      {
        case WindowStyleEnum.Hidden:
          proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
          break;
        case WindowStyleEnum.Maximized:
          proc.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
          break;
        case WindowStyleEnum.Minimized:
          proc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
          break;
        case WindowStyleEnum.Normal:
          proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
          break;
        default:
          proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
          break;

      }  // end of window style enum case switch


      proc.Start();

      // The process is polled every 50 ms. For example, a 5000 ms timeout gives 5000 / 50 + 1 =
      // 101 polls, up to about 5050 ms in all.
      int intSleeps = (intCommandTimeOut / 50) + 1;
      for (int intI = 0; intI < intSleeps; intI++)
      {
        proc.WaitForExit(50);
        if (proc.HasExited)
        {
          // A short pause after exit comes before ExitCode is read and the batch file is deleted.
          System.Threading.Thread.Sleep(5);
          break;
        }
      }  // end of check for has exited 50 ms loops


      // On timeout the process is killed and the result is -3. If Close fails, a second Kill is
      // attempted, and each failure is only logged.
      if (!(proc.HasExited))
      {
        FWriteLog objLog = new FWriteLog();
        lngReturn = objLog.WriteLog("Problem in ShellCommand - process exceeded command timeout-about to try to close process!: " + strCommandLine + " -timeout: " + intCommandTimeOut.ToString(), "");
        //********************
        try
        {
          proc.Kill();
        }
        catch
        {
          lngReturn = objLog.WriteLog("Problem in ShellCommand - problem Killing Process", "");
        } // end of try kill catch kill
        //********************

        //********************
        try
        {
          proc.Close();
        }
        catch
        {
          lngReturn = objLog.WriteLog("Problem in ShellCommand-problem closing Process-will now kill process", "");

          try
          {
            proc.Kill();
          }
          catch
          {
            lngReturn = objLog.WriteLog("Problem in ShellCommand-problem killing Process", "");
          } // end of try kill catch kill

        }  // end of try close catch close
        //********************
        objLog = null;

        intReturn = -3;
      }  //
      else
      {
        int intExitCode = 0;
        // Otherwise the process exit code is returned as it is. Any non-zero code is logged, so
        // tools that use non-zero codes for success are also logged.
        intExitCode = proc.ExitCode;

        if (intExitCode != 0)
        {
          FWriteLog objLog = new FWriteLog();
          lngReturn = objLog.WriteLog("Problem in ShellCommand - exit code not zero!: " + intExitCode.ToString() , "");
          objLog = null;
        } // end of success check test
        intReturn = intExitCode;
      } // end of has exited test

      // Only the temporary batch file is deleted, never a command file that was started directly.
      // A failed delete is logged and does not change the result.
      if ((blnIsCmdExeCommand == true) && (File.Exists(strTempFileName) == true))
      {
        try
        {
          File.Delete(strTempFileName);
        }
        catch
        {
          FWriteLog objLog = new FWriteLog();
          lngReturn = objLog.WriteLog("Problem in ShellCommand - could not delete temporary batch file: " + strTempFileName, "");
          objLog = null;
        } // end of delete catch
      } // end of temp file exists test + disposition arm

      try
      {
        proc.Dispose();
        proc = null;
      }
      catch
      {
        FWriteLog objLog = new FWriteLog();
        lngReturn = objLog.WriteLog("Problem in ShellCommand setting process to null", "");
        objLog = null;
      }

      return intReturn;
    } // end of function RunShellCommand
    //***************************************************************************


    //***************************************************************************
    public int GetCurrentDirectoryCorrected()
    {
      // Each path segment that contains a space is wrapped in quotes. For example, C:\Program
      // Files\App becomes C:\"Program Files"\App.
      String strCurrentDir = Environment.CurrentDirectory;
      strCurrentDir = strCurrentDir.Trim();

      StringBuilder oStringBuilder = new StringBuilder(strCurrentDir);

      int intLocation = 0;

      while (true)
      {
        strCurrentDir = oStringBuilder.ToString();
        // The search restarts after the last closing quote, so each segment is quoted once. A
        // space in the first character is not found, because only positions above 0 count.
        intLocation = strCurrentDir.IndexOf(" ", intLocation);

        if (intLocation > 0)
        {
          for (int intI2 = intLocation - 1; intI2 > 0; intI2--)
          {
            if (strCurrentDir.Substring(intI2, 1) == @"\")
            {
              oStringBuilder.Insert(intI2 + 1, @"""");
              intLocation += 1;
              strCurrentDir = oStringBuilder.ToString();
              break;
            }
          }

          // The closing quote goes before the next backslash. A last segment with no backslash
          // after it gets only the opening quote, and the search ends there.
          for (int intI2 = intLocation + 1; intI2 < strCurrentDir.Length; intI2++)
          {
            if (strCurrentDir.Substring(intI2, 1) == @"\")
            {
              oStringBuilder.Insert(intI2, @"""");
              intLocation = intI2 + 1;
              strCurrentDir = oStringBuilder.ToString();
              break;
            }
          }
          if (strCurrentDir.IndexOf(@"\", intLocation) < 0)
            break;
        }
        else
        {
          break;
        }

      } // end of while

      mstrCurrentDirectoryCorrected = strCurrentDir;

      return 0;
    }  // end of function GetCurrentDirectory
    //***************************************************************************

    //***************************************************************************
    public enum WindowStyleEnum
    {
      /// <summary>
      /// Each value maps to the ProcessWindowStyle of the same name. Any value outside these four
      /// runs hidden.
      /// </summary>
      Hidden = 0,			//****See ProcessWindowStyle enum.
      Maximized = 1,		//****Here, we create our own enum and use it internally, converting the styles appropriately.
      Minimized = 2,		//****Any other value creates a Hidden window.
      Normal = 3,
    } // end of enum for WindowStyle

  } // end of class ShellCommand
} // end of namespace AdoAction
