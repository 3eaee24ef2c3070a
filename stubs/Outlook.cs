// Stands in for Outlook's interop assembly, with only the members that the module calls. Outlook
// is a host program that is not on this machine: the profile's default folders are the ones that
// its creator gives it.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
  public enum OlDefaultFolders
  {
    olFolderContacts = 10
  }

  public class Application
  {
    private readonly NameSpace m_nameSpace;

    public Application(IDictionary<OlDefaultFolders, MAPIFolder> defaultFolders)
    {
      m_nameSpace = new NameSpace(defaultFolders);
    }

    public NameSpace GetNamespace(string type)
    {
      return m_nameSpace;
    }
  }

  public class NameSpace
  {
    private readonly IDictionary<OlDefaultFolders, MAPIFolder> m_defaultFolders;

    public NameSpace(IDictionary<OlDefaultFolders, MAPIFolder> defaultFolders)
    {
      m_defaultFolders = defaultFolders;
    }

    /// <summary>Throws, as Outlook does, when the profile has no default folder of that type.</summary>
    public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
    {
      MAPIFolder folder;
      if (!m_defaultFolders.TryGetValue(folderType, out folder))
        throw new COMException("The profile has no default folder of type " + folderType + ".");
      return folder;
    }
  }

  public class MAPIFolder
  {
    public MAPIFolder(string name, string entryId, string storeId)
    {
      Name = name;
      EntryID = entryId;
      StoreID = storeId;
    }

    public string Name { get; set; }
    public string EntryID { get; private set; }
    public string StoreID { get; private set; }
  }

  public class Explorer
  {
  }

  public class Inspector
  {
  }
}
