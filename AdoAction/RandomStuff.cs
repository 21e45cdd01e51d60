/*
 * Draws random integers and doubles within limits held on the instance, and uses them for a random
 * pause and for picking an unused numbered file or directory name under a base directory.
 * GetNextRandomInteger is the core, and RandomSleep, GetNewRandomFileName, GetNewRandomDirectory
 * and GetNextRandomIntegerString all call it. The integer limits are shared instance fields that
 * RandomSleep and GetNewRandomDirectory overwrite, so the range a later call uses depends on which
 * method ran before. Methods return 0 on success or a negative code, and leave their results in
 * fields read through properties.
 */
namespace AdoAction
{
  using System;

  /// <summary>
  /// Summary description for RandomStuff
  /// </summary>
  //******************************************************************************
  public class RandomStuff
  {
    //********************************************************************
    private int mintStringLength = 3;
    /// <summary>
    /// Last padded string made by GetNextRandomIntegerString.
    /// </summary>
    private string mstrRandomIntegerString = "";
    /// <summary>
    /// The default seed comes from the system clock's tick count, so instances made at other
    /// moments draw other sequences.
    /// </summary>
    private Random mr = new Random();
    /// <summary>
    /// Bounds for RandomSleep in milliseconds; with these defaults a pause lasts 10 to 999 ms,
    /// because the upper bound is exclusive.
    /// </summary>
    private int mintMaxSleepMilliSecs = 1000;
    private int mintMinSleepMilliSecs = 10;
    /// <summary>
    /// Name parts placed around the random number in GetNewRandomFileName.
    /// </summary>
    private string mstrFilePrefix = "";
    private string mstrFileSuffix = "";

    /// <summary>
    /// Must be set before GetNewRandomDirectory, which returns -5 while it is empty; the chosen
    /// path lands in mstrRandomDirectory.
    /// </summary>
    private string mstrRandomDirectoryBase = "";
    private string mstrRandomDirectory = "";

    /// <summary>
    /// Chosen full file path, and the directory GetNewRandomFileName searches; an empty base
    /// directory makes that method return -5.
    /// </summary>
    private string mstrRandomFileName = "";
    private string mstrRandomFileNameBaseDir = "";

    public RandomStuff()
    {
    }


    public int StringLength
    {
      get { return mintStringLength; }
      // Zero here makes GetNextRandomIntegerString use the digit count of the upper integer limit.
      set { mintStringLength = value; }
    }

    //********************************************************************

    //********************************************************************
    public string RandomIntegerString
    {
      get { return mstrRandomIntegerString; }
      set { mstrRandomIntegerString = value; }
    }
    //********************************************************************

    //********************************************************************
    public int MaxSleepMilliSecs
    {
      get { return mintMaxSleepMilliSecs; }
      set { mintMaxSleepMilliSecs = value; }
    }
    //********************************************************************

    //********************************************************************
    public int MinSleepMilliSecs
    {
      get { return mintMinSleepMilliSecs; }
      set { mintMinSleepMilliSecs = value; }
    }
    //********************************************************************

    //********************************************************************
    public string FilePrefix
    {
      get { return mstrFilePrefix; }
      set { mstrFilePrefix = value; }
    }
    //********************************************************************

    //********************************************************************
    public string FileSuffix
    {
      get { return mstrFileSuffix; }
      set { mstrFileSuffix = value; }
    }
    //********************************************************************

    //********************************************************************
    public int RandomSleep()
    {

      // Copies the sleep bounds into the shared integer limits, which stay set after the call and
      // shape later draws.
      mintUpperLimitInteger = mintMaxSleepMilliSecs;
      mintLowerLimitInteger = mintMinSleepMilliSecs;

      GetNextRandomInteger();

      try
      {
        // A pick that Sleep rejects, such as a negative value other than -1, returns -1.
        System.Threading.Thread.Sleep(mintRandomInteger);
        return 0;
      }
      catch
      {
        return -1;
      }

    } // end of function RandomSleep
      //********************************************************************


    //********************************************************************
    public int GetNewRandomFileName()
    {
      int intReturn = 0;

      // Cleared first, so a failed call leaves RandomFileName empty.
      mstrRandomFileName = "";

      if (mstrRandomFileNameBaseDir == "")
        return -5;

      FileStuff objFileStuff = new FileStuff();

      objFileStuff.DirectoryTarget = mstrRandomFileNameBaseDir;
      // The base directory is checked or created first, and a nonzero code from that step is
      // returned as is.
      intReturn = objFileStuff.CheckCreateDirectory();
      if (intReturn != 0)
        return intReturn;

      // The default limit 1000, also left by RandomSleep with its default maximum, switches the
      // draw to 1001 to 9998 so names carry four digits; other limits are used unchanged.
      if (mintUpperLimitInteger == 1000)
      {
        mintUpperLimitInteger = 9999;
        mintLowerLimitInteger = 1001;
      }

      bool blnLoop = true;

      int intLoopCount = 0;

      while (blnLoop)
      {

        intLoopCount += 1;

        // Allows the range size plus ten draws: for 1001 to 9999 the loop returns -1 on its 9008th
        // pass. Draws can repeat, so -1 can come while some numbers are still free.
        if (intLoopCount >= ((mintUpperLimitInteger - mintLowerLimitInteger) + 10))
          return -1; // no file name available



        intReturn = GetNextRandomInteger();
        if (intReturn != 0)
          return intReturn;

        objFileStuff.DirectoryTarget = mstrRandomFileNameBaseDir;

        // With prefix "log" and suffix ".txt", the draw 4821 gives "log4821.txt"; with no suffix
        // it gives "log4821".
        if (mstrFileSuffix != "")
        {
          // Dots are stripped from the stored suffix itself, so FileSuffix reads back without them
          // after the first call.
          mstrFileSuffix = mstrFileSuffix.Replace(".", "");
          objFileStuff.ShortFileTarget = mstrFilePrefix + mintRandomInteger.ToString() + "." + mstrFileSuffix;
        }
        else
          objFileStuff.ShortFileTarget = mstrFilePrefix + mintRandomInteger.ToString();

        intReturn = objFileStuff.PathCombine();
        if (intReturn != 0)
          return intReturn;

        intReturn = objFileStuff.FileExist();
        // The loop ends on the first name that FileExists reports as absent.
        if (objFileStuff.FileExists == false)
        {
          break;
        }

      } // end of while loop

      // FileTarget holds the path PathCombine built for the last name tried.
      mstrRandomFileName = objFileStuff.FileTarget;

      return 0;


    } // end of function GetNewRandomFileName

      //********************************************************************
    public int GetNewRandomDirectory()
    {
      mstrRandomDirectory = "";

      if (mstrRandomDirectoryBase == "")
        return -5;

      FileStuff objFileStuff = new FileStuff();

      objFileStuff.DirectoryTarget = mstrRandomDirectoryBase;
      int intReturn = objFileStuff.CheckCreateDirectory();
      if (intReturn != 0)
        return intReturn;


      // Directories are drawn from 1001 to 9998, and these limits stay set for later draws on this
      // instance.
      mintUpperLimitInteger = 9999;
      mintLowerLimitInteger = 1001;

      bool blnLoop = true;

      int intLoopCount = 0;

      while (blnLoop)
      {

        intLoopCount += 1;
        if (intLoopCount >= ((mintUpperLimitInteger - mintLowerLimitInteger) + 10))
          return -1; // no directory available

        intReturn = GetNextRandomInteger();
        if (intReturn != 0)
          return intReturn;

        objFileStuff.DirectoryTarget = mstrRandomDirectoryBase;
        // Candidate names look like "RD4821" under the base directory.
        objFileStuff.ShortFileTarget = "RD" + mintRandomInteger.ToString();

        intReturn = objFileStuff.PathCombine();
        if (intReturn != 0)
          return intReturn;

        // I did not call CheckPathSeparator because I don't
        // want to append a directory separator on the end

        objFileStuff.DirectoryTarget = objFileStuff.FileTarget;
        // The combined path was made the directory target so the existence test checks it as a
        // directory.
        intReturn = objFileStuff.DirectoryExist();

        if (objFileStuff.DirectoryExists == false)
        {
          break;
        }

      } // end of while loop




      // The chosen directory is created here; a failure code is returned and RandomDirectory stays
      // empty.
      intReturn = objFileStuff.CheckCreateDirectory();
      if (intReturn != 0)
        return intReturn;

      mstrRandomDirectory = objFileStuff.DirectoryTarget;


      return 0;


    } // end of function GetNewRandomDirectory
      //********************************************************************

    //********************************************************************
    public int GetNextRandomIntegerString()
    {

      // Zero is replaced by the upper limit's digit count and stays replaced; with upper 1000 the
      // length becomes 4.
      if (mintStringLength == 0)
        mintStringLength = mintUpperLimitInteger.ToString().Length;

      int intReturn = GetNextRandomInteger();
      mstrRandomIntegerString = mintRandomInteger.ToString();

      // Shorter results are left-padded with zeros, so length 4 and draw 42 give "0042"; longer
      // ones are kept whole, so length 3 and 1234 stay "1234".
      if (mstrRandomIntegerString.Length < mintStringLength)
      {
        int intPads = mintStringLength - mstrRandomIntegerString.Length;
        for (int i = 1; i <= intPads; i++)
          mstrRandomIntegerString = "0" + mstrRandomIntegerString;
      } // if string is less than string length

      return 0;

    } // end of function GetNextRandomIntegerString
      //********************************************************************


    //********************************************************************
    public int GetNextRandomInteger()
    {
      // Reset so that a failed draw leaves RandomInteger at 0.
      mintRandomInteger = 0;

      // Reversed limits are swapped in place, so the properties read back swapped.
      if (mintLowerLimitInteger > mintUpperLimitInteger)
      {
        int i2 = mintLowerLimitInteger;
        mintLowerLimitInteger = mintUpperLimitInteger;
        mintUpperLimitInteger = i2;
      }

      // Random.Next excludes its upper bound, so equal limits would only ever give the lower one;
      // the range widens to lower through lower+999, so 5 and 5 become 5 to 1004.
      if (mintLowerLimitInteger == mintUpperLimitInteger)
      {
        try
        {
          mintUpperLimitInteger = mintLowerLimitInteger + 1000;
        }
        catch
        { }
      }

      try
      {
        // Returns a value n with lower ≤ n < upper, so limits 0 and 1000 give 0 to 999.
        mintRandomInteger = mr.Next(mintLowerLimitInteger, mintUpperLimitInteger);
      }
      catch
      {
        return -1;
      }

      if (mintRandomInteger > mintUpperLimitInteger)
        mintRandomInteger = mintUpperLimitInteger;

      if (mintRandomInteger < mintLowerLimitInteger)
        mintRandomInteger = mintLowerLimitInteger;

      return 0;
    } // end of function GetNextRandomInteger
      //********************************************************************

    //********************************************************************
    public int GetNextRandomDouble()
    {
      double dblNormalizedDouble = 0;

      mdblRandomDouble = 0;
      try
      {
        dblNormalizedDouble = mr.NextDouble();
        // Scales a draw in [0, 1) onto the limits: lower 2, upper 5 and draw 0.5 give 3.5.
        mdblRandomDouble = mdblLowerLimitDouble + dblNormalizedDouble * (mdblUpperLimitDouble - mdblLowerLimitDouble);
        return 0;
      }

      catch
      {
        return -1;
      }
    } // end of function GetNextRandomDouble
      //********************************************************************


    //********************************************************************
    private double mdblUpperLimitDouble = 1.0;
    private double mdblLowerLimitDouble = 0.0;
    private double mdblRandomDouble = 0.0;
    /// <summary>
    /// The default upper 1000 is also the value GetNewRandomFileName checks to switch to its
    /// four-digit range.
    /// </summary>
    private int mintUpperLimitInteger = 1000;
    private int mintLowerLimitInteger = 0;
    private int mintRandomInteger = 0;
    //********************************************************************

    //********************************************************************
    public double RandomDouble
    {
      get { return mdblRandomDouble; }
      set { mdblRandomDouble = value; }
    }
    //********************************************************************

    //********************************************************************
    public double LowerLimitDouble
    {
      get { return mdblLowerLimitDouble; }
      set { mdblLowerLimitDouble = value; }
    }
    //********************************************************************

    //********************************************************************
    public double UpperLimitDouble
    {
      get { return mdblUpperLimitDouble; }
      set { mdblUpperLimitDouble = value; }
    }
    //********************************************************************

    //********************************************************************
    public int RandomInteger
    {
      get { return mintRandomInteger; }
      set { mintRandomInteger = value; }
    }
    //********************************************************************

    //********************************************************************
    public string RandomDirectoryBase
    {
      get { return mstrRandomDirectoryBase; }
      set { mstrRandomDirectoryBase = value; }
    }
    //********************************************************************

    //********************************************************************
    public string RandomDirectory
    {
      get { return mstrRandomDirectory; }
      set { mstrRandomDirectory = value; }
    }
    //********************************************************************

    //********************************************************************
    public string RandomFileName
    {
      get { return mstrRandomFileName; }
      set { mstrRandomFileName = value; }
    }
    //********************************************************************

    //********************************************************************
    public string RandomFileNameBaseDir
    {
      get { return mstrRandomFileNameBaseDir; }
      set { mstrRandomFileNameBaseDir = value; }
    }
    //********************************************************************
    //********************************************************************
    public int UpperLimitInteger
    {
      get { return mintUpperLimitInteger; }
      // A limit set here lasts until RandomSleep, GetNewRandomDirectory or GetNewRandomFileName
      // replaces it.
      set { mintUpperLimitInteger = value; }
    }
    //********************************************************************
    //********************************************************************
    public int LowerLimitInteger
    {
      get { return mintLowerLimitInteger; }
      set { mintLowerLimitInteger = value; }
    }
    //******************************************************************************

  } // end of class RandomStuff
} // end of namespace AdoAction
