/*
 * Implements an engine-hosted Outlook module through IModuleAPI. YSStartup keeps the engine
 * reference and saves the add-in id to per-user settings. YSExplorerOpen then seeds default folder
 * settings from the default Contacts folder when none are stored. YSShutdown calls cleanup on a
 * MAPI utilities COM object, logs a stop message and drops the engine. The remaining event hooks
 * return 0 without acting, and failures in startup, shutdown and seeding are caught and shown in a
 * message box instead of reaching the host.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Office.Interop.Outlook;
using ElnetoShared;
using HookLibrary;
using ElnetoInterfaceEngine;
using ElnetoInterfaceEngine.EventSelectors;

namespace ContactsSortOrder
{
  /// <summary>
  /// Registers the class for COM under this ProgID, so a host can create it by name.
  /// </summary>
  [ProgId("CContactsSortOrder_NET.CContactsSortOrder")]
  public class CContactsSortOrder : IModuleAPI
  {

    /// <summary>
    /// Exposed as the module Key in string form ("40") and saved under the AddInId setting at
    /// startup.
    /// </summary>
    const int m_addInId = 40;
    /// <summary>
    /// Settings section for every GetSetting and SaveSetting call here; it is also returned as
    /// RegistryName and used as the log section.
    /// </summary>
    const string m_section = "ContactsSortOrder";
    const string m_friendlyName = "Contacts Sort Order";
    /// <summary>
    /// Set by YSStartup and cleared by YSShutdown. EnsureDefaultSettings and WriteToLog dereference
    /// it, so startup must run first.
    /// </summary>
    private IEngineAPI m_engine;

    public CContactsSortOrder()
      : base()
    {
    }

    private void Class_Terminate()
    {
      m_engine = null;
    }

    string IModuleAPI.Key
    {
        get{ return Conversions.ToString(m_addInId);}
    }

    string IModuleAPI.RegistryName
    {
      get { return m_section; }
    }

    string IModuleAPI.FriendlyName
    {
      get{ return m_friendlyName;}
    }

    string IModuleAPI.User
    {
      get { return CYSUtil.YSUtil_GetUserNameFromVolumeLicenses(); }
    }
    string IModuleAPI.Version
    {
      get { return ContactsSortOrder.My.MyProject.Application.Info.Version.ToString(); }
    }
    int IModuleAPI.YSStartup(ref object Engine)
    {
    int YSStartup = 0;
    try
    {

      // Only the first engine is kept, so a repeated startup with a different object leaves
      // m_engine unchanged.
      if (m_engine == null)
        m_engine = (IEngineAPI)Engine;

      // Interaction.SaveSetting writes to the current user's VB and VBA program settings under the
      // app title and this section.
      Interaction.SaveSetting(CYSUtil.YSUtil_GetAppTitle(), m_section, "AddInId", Conversions.ToString(m_addInId));

      return YSStartup;
    }catch(System.Exception exc)
    {
        // SetProjectError loads exc into the VB Err object so that Err().Description yields its
        // message; both are cleared after the box is shown.
        ProjectData.SetProjectError(exc);
        string msg = "Error occurred.  Reason: " +  Information.Err().Description;
        MsgBoxResult buttons = (MsgBoxResult)MsgBoxStyle.OkOnly;
        string source = "ContactsSortOrder.Startup";
        CYSUtil.YSUtil_MsgBox(ref msg, ref buttons, ref source);
        Information.Err().Clear();
        ProjectData.ClearProjectError();
    }
      return YSStartup;
    }

    int IModuleAPI.YSShutdown()
    {
    int YSShutdown = 0;
    try
    {
      //Cleanup
      Redemption.MAPIUtils mapi;
      // Late-bound COM creation by ProgID. If it fails, the catch below runs, and the log entry
      // and engine release are skipped.
      mapi = (Redemption.MAPIUtils)Interaction.CreateObject("SSOutlook.SSMAPIUtils");
      mapi.Cleanup();
      mapi = null;

      var myLog = new CLog();
      string section = m_section;
      string functionName = "Shutdown";
      string message = "ContactsSortOrder is stopping";
      bool isDebug = false;
      // SaveMessage takes every argument by ref, which is why each value is first put in a local.
      myLog.SaveMessage(ref section, ref functionName, ref message, ref isDebug);
      myLog = null;
      m_engine = null;

    }catch(System.Exception exc)
    {
        ProjectData.SetProjectError(exc);
        string msg = "Error ocurred during shutdown.  Reason: " +  Information.Err().Description;
        MsgBoxResult buttons = (MsgBoxResult)MsgBoxStyle.OkOnly;
        string source = "ContactsSortOrder.YSShutdown";
        CYSUtil.YSUtil_MsgBox(ref msg, ref buttons, ref source);
        ProjectData.ClearProjectError();
    }
      return YSShutdown;
    }
    ///<summary>Ensures that the default settings are intialized</summary>
    private void EnsureDefaultSettings()
    {
        int line = 0;
        try
        {
        line = 4;
        int numFolders = Conversions.ToInteger(Interaction.GetSetting(CYSUtil.YSUtil_GetAppTitle(), m_section, "FolderCount", Conversions.ToString(-1)));

        // Seeds only when no folder list exists, so this runs on every explorer open but writes
        // once and never overwrites a stored list.
        if (numFolders == -1)
        {
            line = 6;
            Microsoft.Office.Interop.Outlook.Application outlook = m_engine.olApp;
            var nameSpace = outlook.GetNamespace("MAPI");
            line = 8;
            MAPIFolder folder = nameSpace.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
            line = 10;
            string folderName = folder.Name;
            line = 12;
            string entryId = folder.EntryID;
            line = 14;
            string storeId = folder.StoreID;
            line = 16;
            // Folder keys are numbered from 1, so the seeded list is FolderCount 1 with
            // FolderName1, FolderEntryId1 and FolderStoreId1.
            Interaction.SaveSetting(CYSUtil.YSUtil_GetAppTitle(), m_section, "FolderCount", Conversions.ToString(1));
            Interaction.SaveSetting(CYSUtil.YSUtil_GetAppTitle(), m_section, "FolderName1", folderName);
            Interaction.SaveSetting(CYSUtil.YSUtil_GetAppTitle(), m_section, "FolderEntryId1", entryId);
            Interaction.SaveSetting(CYSUtil.YSUtil_GetAppTitle(), m_section, "FolderStoreId1", storeId);
            folder = null;
            nameSpace = null;
            outlook = null;
        }
    } catch (System.Exception exc) {
        ProjectData.SetProjectError(exc);
        string msg = "Error occurred at line " + Conversions.ToString(line) + ".  Reason:" +  Information.Err().Description;
        MsgBoxResult buttons = (MsgBoxResult)MsgBoxStyle.OkOnly;
        string source = "ContactsSortOrder.EnsureDefaultSettings";
        CYSUtil.YSUtil_MsgBox(ref msg, ref buttons, ref source);
        Information.Err().Clear();
        ProjectData.ClearProjectError();
      }

    }
    string IModuleAPI.YSSendMessage(ref string theMessage)
    {
      // Ignores theMessage and always answers "noerror".
      return "noerror";
    }

    int IModuleAPI.YSExplorerOpen(Microsoft.Office.Interop.Outlook.Explorer explorer)
    {
    int YSExplorerOpen =  0;

    // Folder defaults are seeded here, when an explorer opens, using the Outlook application taken
    // from the engine.
    EnsureDefaultSettings();

    return YSExplorerOpen;
    }

    int IModuleAPI.YSExplorerClose(Microsoft.Office.Interop.Outlook.Explorer explorer)
    {
    int YSExplorerClose =  0;
    return YSExplorerClose;
    }

    int IModuleAPI.YSExplorerActivate(Microsoft.Office.Interop.Outlook.Explorer explorer)
    {
    int YSExplorerActivate =  0;
    return YSExplorerActivate;
    }

    int IModuleAPI.YSExplorerDeactivate(Microsoft.Office.Interop.Outlook.Explorer explorer)
    {
    int YSExplorerDeactivate =  0;
    return YSExplorerDeactivate;
    }
    private int YSInspectorDeactivate(Inspector inspector)
    {
    int YSInspectorDeactivate = 0;
    return YSInspectorDeactivate;
    }

    int IModuleAPI.YSInspectorOpen(Inspector inspector)
    {
    int YSInspectorOpen =  0;
    return YSInspectorOpen;
    }

    int IModuleAPI.YSInspectorClose(Inspector inspector)
    {
    int YSInspectorClose =  0;
    return YSInspectorClose;
    }

    int IModuleAPI.YSInspectorActivate(Inspector inspector)
    {
    int YSInspectorActivate =  0;
    return YSInspectorActivate;
    }

    int IModuleAPI.YSInspectorDeactivate(Inspector inspector)
    {
    int YSInspectorDeactivate =  0;
    return YSInspectorDeactivate;
    }

    int IModuleAPI.YSButtonAction(ref int buttonId, ref bool CancelDefault)
    {
    int YSButtonAction =  0;

    return YSButtonAction;
    }

    int IModuleAPI.YSMenuAction(ref int menuId, ref bool CancelDefault)
    {
    int YSMenuAction =  0;

    return YSMenuAction;
    }

    int IModuleAPI.YSHotkeyAction(ref KeyStroke theHotkey)
    {
    int YSHotkeyAction =  0;

    return YSHotkeyAction;
    }

    int IModuleAPI.YSItemEvent(ref EventSelectorType EventSelector, ref object item, ref bool Cancel, ref string folderEntryId, ref string folderStoreId)
    {
    int YSItemEvent  =  0;

    return YSItemEvent;
    }
    private void WriteToLog(ref string functionName, ref string msg)
    {
        // The engine takes the sender by ref, so this is copied into an object local first.
        object sender = this;
        m_engine.WriteToLog(ref sender, ref functionName, ref msg);
    }
  }
}
