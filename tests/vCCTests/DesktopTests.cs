using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using prileno.CommonLib.License;
using prileno.jalraLiaCommonLib;
using prileno.jalraLiaCommonLib.Providers;
using prileno.vCCAPI;
using prileno.vCCAPI.Common;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCDesktop;
using prileno.vCCDesktopFrontend.Controls;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Part 004 (vCCDesktop): the host as Main starts it in file mode, from behind the licence check
    /// on: the modules loaded, the main window shown and the module initialised.
    /// </summary>
    public class DesktopTests
    {
        [Fact]
        public void Desktop_ShowsTheModuleTopicItsRootFoldersAndTheMenus()
        {
            string folder = TestProgram.NewFolder();
            string settingsFile = TestProgram.WriteFileEnvironment(folder);
            try
            {
                TestProgram.StartBeforeTheLicenceCheck(folder);
                Assert.True(GetXmlConfiguration.FileMode);
                Assert.Equal(settingsFile, GetXmlConfiguration.SettingsFilePath);

                TestProgram.PassTheLicenceCheck();
                Assert.Equal(new[] { ModuleTypes.vCC, ModuleTypes.jalraLia }, ModuleAccessor.AllModules.Select(m => m.ModuleData.ModuleEnum).ToArray());

                TestProgram.RunDesktop(desktop =>
                {
                    // The jalraLia module was initialised on the settings file of the environment.
                    Assert.IsType<XMLStoreProvider>(StoreManager.StoreProvider);

                    NavigationPane navigationPane = (NavigationPane)TestProgram.Field(desktop, "navigationPane1");
                    ButtonItem topicButton = Assert.Single(navigationPane.Items.Cast<ButtonItem>());
                    Assert.Equal("Remote Desktop", topicButton.Text);
                    Assert.Equal(TopicTypes.RemoteDesktop, topicButton.Tag);
                    Assert.True(topicButton.Checked);

                    NavigationPanePanel panel = navigationPane.Controls.OfType<NavigationPanePanel>().Single();
                    TopicTreeViewControl tree = Assert.IsType<TopicTreeViewControl>(panel.Controls[0]);
                    Assert.Equal(TopicTypes.RemoteDesktop, tree.TopicType);
                    Assert.Equal(new[] { "Connections", "Credentials", "External Applications" },
                        tree.TreeViewDataItems.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                    Assert.Equal("jalraLia", GetXmlConfiguration.ApplicationName);
                    Assert.Equal("Test - jalraLia", desktop.Text);
                    ButtonItem tools = (ButtonItem)TestProgram.Field(desktop, "buttonItemTools");
                    Assert.Equal("&Tools", tools.Text);
                    Assert.Contains("&Options...", tools.SubItems.Cast<BaseItem>().Select(i => i.Text));
                    // File mode keeps no logs and no user accounts.
                    Assert.False(((ButtonItem)TestProgram.Field(desktop, "buttonItemLogs")).Visible);
                    Assert.False(((ButtonItem)TestProgram.Field(desktop, "buttonItemUserAccounts")).Visible);

                    ButtonItem view = (ButtonItem)TestProgram.Field(desktop, "buttonItemView");
                    Assert.Equal("&View", view.Text);
                    // One entry per installed language of the resources.
                    ButtonItem language = (ButtonItem)TestProgram.Field(desktop, "buttonItemLanguage");
                    Assert.Equal(GetResources.GetAllInstalledLanguages().Length, language.SubItems.Count);
                    Assert.NotEmpty(language.SubItems);

                    ButtonItem help = (ButtonItem)TestProgram.Field(desktop, "buttonItemHelp");
                    Assert.Equal("&Help", help.Text);
                    Assert.Contains("&About", help.SubItems.Cast<BaseItem>().Select(i => i.Text));
                });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
