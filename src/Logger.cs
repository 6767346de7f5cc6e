using System;
using System.IO;

/// <summary>
/// The game's log: dbg/wrn/err lines to the console and, once init asks for it, to a log file
/// beside the persistent data. It writes to the console directly and never through Debug.Log,
/// because GameManager routes every Debug.Log message back into Logger.err.
/// </summary>
public static class Logger
{
    static bool mToConsole = true;
    static StreamWriter mFile;
    static object mLock = new object();

    public static void init(bool toFile, bool toConsole)
    {
        lock (mLock)
        {
            mToConsole = toConsole;
            if (toFile && mFile == null)
            {
                try
                {
                    string path = Path.Combine(UnityEngine.Application.persistentDataPath, "game.log");
                    mFile = new StreamWriter(path, true);
                    mFile.AutoFlush = true;
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("[ERR] log file: " + e.Message);
                }
            }
        }
    }

    public static void dbg(string msg)
    {
        write("DBG", msg, false);
    }

    public static void wrn(string msg)
    {
        write("WRN", msg, false);
    }

    public static void err(string msg)
    {
        write("ERR", msg, true);
    }

    /// <summary>A config table (excel export) lacks a row or file.</summary>
    public static void ExcelErr(string msg)
    {
        write("ERR", "[Excel] " + msg, true);
    }

    /// <summary>Bugly (crash reporting) is not linked in; the report stays in the log.</summary>
    public static void errToBugly(string msg)
    {
        write("ERR", "[Bugly] " + msg, true);
    }

    static void write(string level, string msg, bool error)
    {
        string line = DateTime.Now.ToString("HH:mm:ss.fff") + " [" + level + "] " + msg;
        lock (mLock)
        {
            if (mToConsole)
            {
                if (error) Console.Error.WriteLine(line);
                else Console.WriteLine(line);
            }
            if (mFile != null) mFile.WriteLine(line);
        }
    }
}
