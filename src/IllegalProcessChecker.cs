using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Anti-cheat check of the running processes: when one of them is a known memory editor, speed
/// hack or game cheat tool, the game reports it and quits. GameManager runs it on every resume.
/// </summary>
public static class IllegalProcessChecker
{
    static string[] IllegalNames =
    {
        "gameguardian", "cheatengine", "gamekiller", "gamecih", "bamenshenqi", "xxassistant",
        "huluxia", "speedhack", "scanmem", "gameconqueror", "artmoney",
    };

    /// <summary>
    /// Whether a process name is one of the known tools (case and separators ignored, so
    /// "Cheat Engine" and "com.cih.gamecih2" both match).
    /// </summary>
    public static bool IsIllegal(string processName)
    {
        if (string.IsNullOrEmpty(processName))
        {
            return false;
        }
        string name = processName.ToLowerInvariant().Replace(" ", "").Replace("_", "").Replace("-", "");
        foreach (string illegal in IllegalNames)
        {
            if (name.Contains(illegal))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The first illegal name among the given ones, or null.
    /// </summary>
    public static string FindIllegal(IEnumerable<string> processNames)
    {
        foreach (string name in processNames)
        {
            if (IsIllegal(name))
            {
                return name;
            }
        }
        return null;
    }

    static IEnumerable<string> RunningProcessNames()
    {
        List<string> names = new List<string>();
        foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
        {
            try
            {
                names.Add(p.ProcessName);
            }
            catch (InvalidOperationException)
            {
                // The process ended while being listed.
            }
            finally
            {
                p.Dispose();
            }
        }
        return names;
    }

    /// <summary>
    /// Returns true when the check passed; otherwise the game is quitting.
    /// </summary>
    public static bool CheckImmediately()
    {
        string found = FindIllegal(RunningProcessNames());
        if (found == null)
        {
            return true;
        }
        Debug.LogError("illegal process running: " + found);
        Application.Quit();
        return false;
    }
}
