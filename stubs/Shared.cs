// Stands in for the engine's shared library: the app title, the volume licence look-up, the
// message box and the log. The engine is not on this machine.
using System;
using System.IO;
using Microsoft.VisualBasic;

namespace ElnetoShared
{
  public class CYSUtil
  {
    /// <summary>The one title under which the engine and its modules save their settings.</summary>
    public static string YSUtil_GetAppTitle()
    {
      return "ModuleHost";
    }

    /// <summary>No volume licence is found here, so the licensed user's name is always empty.</summary>
    public static string YSUtil_GetUserNameFromVolumeLicenses()
    {
      return "";
    }

    /// <summary>The engine's message box: here one line with the source and the message on the console.</summary>
    public static void YSUtil_MsgBox(ref string msg, ref MsgBoxResult buttons, ref string source)
    {
      Console.WriteLine(source + ": " + msg);
    }
  }

  public class CLog
  {
    /// <summary>Appends one line to the log file in the temp folder named after the app title.</summary>
    public void SaveMessage(ref string section, ref string functionName, ref string message, ref bool isDebug)
    {
      string path = Path.Combine(Path.GetTempPath(), CYSUtil.YSUtil_GetAppTitle() + ".log");
      File.AppendAllText(path, DateTime.Now.ToString("s") + "\t" + section + "\t" + functionName + "\t" + message + Environment.NewLine);
    }
  }
}
