// Stands in for the interface engine: its module contract, its engine API and the parameter types
// they name. The engine runs inside Outlook and is not on this machine.
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualBasic;
using ElnetoShared;
using HookLibrary;
using ElnetoInterfaceEngine.EventSelectors;

namespace ElnetoInterfaceEngine
{
  public interface IModuleAPI
  {
    string Key { get; }
    string RegistryName { get; }
    string FriendlyName { get; }
    string User { get; }
    string Version { get; }
    int YSStartup(ref object Engine);
    int YSShutdown();
    string YSSendMessage(ref string theMessage);
    int YSExplorerOpen(Explorer explorer);
    int YSExplorerClose(Explorer explorer);
    int YSExplorerActivate(Explorer explorer);
    int YSExplorerDeactivate(Explorer explorer);
    int YSInspectorOpen(Inspector inspector);
    int YSInspectorClose(Inspector inspector);
    int YSInspectorActivate(Inspector inspector);
    int YSInspectorDeactivate(Inspector inspector);
    int YSButtonAction(ref int buttonId, ref bool CancelDefault);
    int YSMenuAction(ref int menuId, ref bool CancelDefault);
    int YSHotkeyAction(ref KeyStroke theHotkey);
    int YSItemEvent(ref EventSelectorType EventSelector, ref object item, ref bool Cancel, ref string folderEntryId, ref string folderStoreId);
  }

  public interface IEngineAPI
  {
    Application olApp { get; }
    void WriteToLog(ref object sender, ref string functionName, ref string msg);
  }

  /// <summary>
  /// The engine over one Outlook application; what a module logs through it goes to CLog under
  /// the module's type name.
  /// </summary>
  public class CInterfaceEngine : IEngineAPI
  {
    private readonly Application m_olApp;

    public CInterfaceEngine(Application olApp)
    {
      m_olApp = olApp;
    }

    public Application olApp
    {
      get { return m_olApp; }
    }

    public void WriteToLog(ref object sender, ref string functionName, ref string msg)
    {
      string section = Information.TypeName(sender);
      bool isDebug = false;
      new CLog().SaveMessage(ref section, ref functionName, ref msg, ref isDebug);
    }
  }
}

namespace ElnetoInterfaceEngine.EventSelectors
{
  public enum EventSelectorType
  {
  }
}

namespace HookLibrary
{
  public class KeyStroke
  {
  }
}
