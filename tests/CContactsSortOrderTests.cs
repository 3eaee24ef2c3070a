/*
 * Drives the module through the engine's module contract, with the stub engine and Outlook
 * standing in for the host, and checks what it saves to the settings store, prints to the console
 * and appends to the log. xUnit builds a new class instance for each test, so the constructor
 * clears the module's settings section before every test and each test gets a module with no
 * engine yet. Engines are built over a profile whose default Contacts folder the test supplies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.Office.Interop.Outlook;
using ElnetoShared;
using HookLibrary;
using ElnetoInterfaceEngine;
using ElnetoInterfaceEngine.EventSelectors;
using Xunit;

namespace ContactsSortOrder.Tests
{
  /// <summary>
  /// Every test here shares the settings store, the log and the console, so they sit in one class.
  /// </summary>
  public class CContactsSortOrderTests
  {
    const string m_section = "ContactsSortOrder";
    /// <summary>
    /// The field initializer runs once per test instance, so no test sees an engine that another
    /// test started.
    /// </summary>
    private readonly IModuleAPI m_module = new CContactsSortOrder();

    public CContactsSortOrderTests()
    {
      // Only a section that GetAllSettings finds is deleted, so a store with no saved keys skips
      // the delete call.
      if (Interaction.GetAllSettings(CYSUtil.YSUtil_GetAppTitle(), m_section) != null)
        Interaction.DeleteSetting(CYSUtil.YSUtil_GetAppTitle(), m_section);
    }

    private static object NewEngine(MAPIFolder contacts)
    {
      var defaultFolders = new Dictionary<OlDefaultFolders, MAPIFolder> { { OlDefaultFolders.olFolderContacts, contacts } };
      return new CInterfaceEngine(new Application(defaultFolders));
    }

    /// <summary>
    /// The "unset" default lets an assertion tell a key that was never saved from one saved with
    /// some other value.
    /// </summary>
    private static string Setting(string key)
    {
      return Interaction.GetSetting(CYSUtil.YSUtil_GetAppTitle(), m_section, key, "unset");
    }

    /// <summary>
    /// Swaps Console.Out for a StringWriter, because the stub message box writes to the console.
    /// </summary>
    private static string ConsoleOutput(Action action)
    {
      TextWriter console = Console.Out;
      var output = new StringWriter();
      Console.SetOut(output);
      try
      {
        action();
      }
      finally
      {
        // The restore sits in finally, so a throwing action still hands the real console back to
        // later tests.
        Console.SetOut(console);
      }
      return output.ToString();
    }

    [Fact]
    public void IdentityNamesTheModule()
    {
      Assert.Equal("40", m_module.Key);
      Assert.Equal("ContactsSortOrder", m_module.RegistryName);
      Assert.Equal("Contacts Sort Order", m_module.FriendlyName);
      Assert.Equal(typeof(CContactsSortOrder).Assembly.GetName().Version.ToString(), m_module.Version);
      Assert.Equal("", m_module.User);
    }

    [Fact]
    public void MessagesAndOtherEventsAnswerWithoutError()
    {
      string message = "ping";
      int id = 1;
      bool cancel = false;
      var hotkey = new KeyStroke();
      var selector = default(EventSelectorType);
      object item = null;
      string entryId = "", storeId = "";
      Assert.Equal("noerror", m_module.YSSendMessage(ref message));
      // The return codes are summed to keep one assertion per group, and the group is expected to
      // total 0.
      Assert.Equal(0, m_module.YSExplorerClose(null) + m_module.YSExplorerActivate(null) + m_module.YSExplorerDeactivate(null));
      Assert.Equal(0, m_module.YSInspectorOpen(null) + m_module.YSInspectorClose(null));
      Assert.Equal(0, m_module.YSInspectorActivate(null) + m_module.YSInspectorDeactivate(null));
      Assert.Equal(0, m_module.YSButtonAction(ref id, ref cancel) + m_module.YSMenuAction(ref id, ref cancel));
      Assert.Equal(0, m_module.YSHotkeyAction(ref hotkey));
      Assert.Equal(0, m_module.YSItemEvent(ref selector, ref item, ref cancel, ref entryId, ref storeId));
    }

    [Fact]
    public void StartupSavesTheAddInIdAndKeepsTheFirstEngine()
    {
      object first = NewEngine(new MAPIFolder("Contacts", "00000000A1B2", "00000000C3D4"));
      object second = NewEngine(new MAPIFolder("Other", "00000000E5F6", "00000000C3D4"));
      Assert.Equal(0, m_module.YSStartup(ref first));
      Assert.Equal("40", Setting("AddInId"));
      // The second engine's profile names its folder "Other", so FolderName1 staying "Contacts"
      // shows that the first engine was kept.
      m_module.YSStartup(ref second);
      m_module.YSExplorerOpen(null);
      Assert.Equal("Contacts", Setting("FolderName1"));
    }

    [Fact]
    public void StartupReportsAnEngineThatIsNoEngine()
    {
      object engine = "no engine";
      // Presetting -1 proves that the 0 checked below comes from YSStartup and not from the
      // initial value.
      int result = -1;
      string output = ConsoleOutput(() => result = m_module.YSStartup(ref engine));
      Assert.Equal(0, result);
      Assert.StartsWith("ContactsSortOrder.Startup: Error occurred.  Reason: ", output);
    }

    [Fact]
    public void ExplorerOpenSavesTheDefaultContactsFolderOnce()
    {
      var contacts = new MAPIFolder("Contacts", "00000000A1B2", "00000000C3D4");
      object engine = NewEngine(contacts);
      m_module.YSStartup(ref engine);
      Assert.Equal(0, m_module.YSExplorerOpen(null));
      // The folder is renamed after the first open, so a saved name of "Contacts" shows that the
      // second open wrote nothing.
      contacts.Name = "Renamed";
      m_module.YSExplorerOpen(null);
      Assert.Equal("1", Setting("FolderCount"));
      Assert.Equal("Contacts", Setting("FolderName1"));
      Assert.Equal("00000000A1B2", Setting("FolderEntryId1"));
      Assert.Equal("00000000C3D4", Setting("FolderStoreId1"));
    }

    [Fact]
    public void ExplorerOpenBeforeStartupReportsLineSixAndSavesNothing()
    {
      string output = ConsoleOutput(() => m_module.YSExplorerOpen(null));
      Assert.StartsWith("ContactsSortOrder.EnsureDefaultSettings: Error occurred at line 6.", output);
      // GetAllSettings returns null for a section with no keys, so this shows nothing was saved.
      Assert.Null(Interaction.GetAllSettings(CYSUtil.YSUtil_GetAppTitle(), m_section));
    }

    [Fact]
    public void ShutdownLogsThatTheModuleIsStopping()
    {
      object engine = NewEngine(new MAPIFolder("Contacts", "00000000A1B2", "00000000C3D4"));
      m_module.YSStartup(ref engine);
      string log = Path.Combine(Path.GetTempPath(), CYSUtil.YSUtil_GetAppTitle() + ".log");
      // Deleting the log first makes its last line the one that Shutdown appended.
      File.Delete(log);
      Assert.Equal(0, m_module.YSShutdown());
      // The stub log writes a timestamp, then the section, the function and the message, separated
      // by tabs.
      Assert.EndsWith("\tContactsSortOrder\tShutdown\tContactsSortOrder is stopping", File.ReadLines(log).Last());
    }
  }
}
