using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.Office.Interop.Outlook;
using ElnetoShared;
using ElnetoInterfaceEngine;

namespace ContactsSortOrder.Example
{
  /// <summary>
  /// Does the engine's part: builds Outlook and the engine, creates the module through its ProgId
  /// and drives it through startup, explorer-open and shutdown. With the arguments name, EntryID
  /// and StoreID the profile has that default Contacts folder; without them it has none.
  /// </summary>
  public class CProgram
  {
    public static void Main(string[] args)
    {
      var defaultFolders = new Dictionary<OlDefaultFolders, MAPIFolder>();
      if (args.Length == 3)
        defaultFolders[OlDefaultFolders.olFolderContacts] = new MAPIFolder(args[0], args[1], args[2]);
      object engine = new CInterfaceEngine(new Application(defaultFolders));

      var module = (IModuleAPI)Interaction.CreateObject("CContactsSortOrder_NET.CContactsSortOrder");
      Console.WriteLine("FriendlyName: " + module.FriendlyName);
      Console.WriteLine("Key: " + module.Key);
      Console.WriteLine("Version: " + module.Version);
      Console.WriteLine("User: " + module.User);

      module.YSStartup(ref engine);
      module.YSExplorerOpen(new Explorer());
      string[,] settings = Interaction.GetAllSettings(CYSUtil.YSUtil_GetAppTitle(), module.RegistryName);
      for (int i = 0; i <= settings.GetUpperBound(0); i++)
        Console.WriteLine(settings[i, 0] + " = " + settings[i, 1]);
      module.YSShutdown();
    }
  }
}
