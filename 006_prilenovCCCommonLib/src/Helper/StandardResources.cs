/*
 * Maps each StandardStringTypes value to a resource key and returns the resource text for that key
 * with every <br> turned into a line break. GetString picks the key in one switch, passes it to
 * GetResources.Res and post-processes the result; this method keeps no cache, so each call looks
 * the text up again. Most keys follow General.<Group>.<Name>.Text, but menus, drop-down items and
 * a few buttons use other shapes. Any value without a case falls back to its own enum name as the
 * key.
 */
using System;


namespace prileno.vCCCommonLib.Helper
{
    /// <summary>
    /// gets the standard strings from the resources
    /// </summary>
    public class StandardResources : prileno.vCCAPI.Resources.IStandardStrings
    {
        /// <summary>
        /// gets the string for the passed StandardStringTypes parameter
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetString(prileno.vCCAPI.Resources.StandardStringTypes type)
        {
            // Every branch, default included, overwrites this, so the empty start value is never
            // passed to the lookup.
            string itemName = "";

            // The switch only picks the key; the lookup and <br> handling after it are the same
            // for every case.
            switch (type)
            {
                // Message box captions and texts live under General.MessageBox, with the enum name
                // minus its MessageBox prefix in the middle; e.g. MessageBoxErrorTitle becomes
                // General.MessageBox.Error.Title.
                case vCCAPI.Resources.StandardStringTypes.MessageBoxErrorTitle :
                    {
                        itemName = "General.MessageBox.Error.Title";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.MessageBoxWarningTitle :
                    {
                        itemName = "General.MessageBox.Warning.Title";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.MessageBoxInformationTitle:
                    {
                        itemName = "General.MessageBox.Information.Title";
                        break;
                    }
                // Unlike the three titles above, these two keys end in .Text rather than .Title.
                case vCCAPI.Resources.StandardStringTypes.MessageBoxDataChangedText:
                    {
                        itemName = "General.MessageBox.DataChanged.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.MessageBoxServerNotAvailableText:
                    {
                        itemName = "General.MessageBox.ServerNotAvailable.Text";
                        break;
                    }
                // Button captions follow General.Button.<Name>.Text, where Name is the enum value
                // without its Button prefix, e.g. ButtonOK gives General.Button.OK.Text.
                case vCCAPI.Resources.StandardStringTypes.ButtonOK:
                    {
                        itemName = "General.Button.OK.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonAssign:
                    {
                        itemName = "General.Button.Assign.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonCancel:
                    {
                        itemName = "General.Button.Cancel.Text";
                        break;
                    }
                // Yes and No have their own keys beside OK and Cancel, so each caption can be
                // translated separately.
                case vCCAPI.Resources.StandardStringTypes.ButtonYes:
                    {
                        itemName = "General.Button.Yes.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonNo:
                    {
                        itemName = "General.Button.No.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonClose:
                    {
                        itemName = "General.Button.Close.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonNext:
                    {
                        itemName = "General.Button.Next.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonFinish:
                    {
                        itemName = "General.Button.Finish.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonBack:
                    {
                        itemName = "General.Button.Back.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonAdd:
                    {
                        itemName = "General.Button.Add.Text";
                        break;
                    }
                // The WithDots variant has its own key, so the dotted Add caption can differ from
                // the plain one.
                case vCCAPI.Resources.StandardStringTypes.ButtonAddWithDots:
                    {
                        itemName = "General.Button.AddWithDots.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonRemove:
                    {
                        itemName = "General.Button.Remove.Text";
                        break;
                    }
                // Rename departs from the button pattern: it reads a General.Menu key with no
                // .Text suffix instead of a General.Button entry.
                case vCCAPI.Resources.StandardStringTypes.ButtonRename:
                {
                    itemName = "General.Menu.Rename";
                    break;
                }
                case vCCAPI.Resources.StandardStringTypes.ButtonSelectAll:
                    {
                        itemName = "General.Button.SelectAll.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonSelectNone:
                    {
                        itemName = "General.Button.SelectNone.Text";
                        break;
                    }
                // Refresh, Start, Restart, Stop, Continue and Pause each get a separate key, all
                // in the General.Button pattern.
                case vCCAPI.Resources.StandardStringTypes.ButtonRefresh:
                    {
                        itemName = "General.Button.Refresh.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonStart:
                    {
                        itemName = "General.Button.Start.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonRestart:
                    {
                        itemName = "General.Button.Restart.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonStop:
                    {
                        itemName = "General.Button.Stop.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonContinue:
                    {
                        itemName = "General.Button.Continue.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonPause:
                    {
                        itemName = "General.Button.Pause.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonEdit:
                    {
                        itemName = "General.Button.Edit.Text";
                        break;
                    }
                // Like Add, Edit has a separate dotted key.
                case vCCAPI.Resources.StandardStringTypes.ButtonEditWithDots:
                    {
                        itemName = "General.Button.EditWithDots.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonActivate:
                    {
                        itemName = "General.Button.Activate.Text";
                        break;
                    }
                // The key spells Deactivate with a lower-case a, not the DeActivate spelling of
                // the enum name.
                case vCCAPI.Resources.StandardStringTypes.ButtonDeActivate:
                    {
                        itemName = "General.Button.Deactivate.Text";
                        break;
                    }
                // BrowseWithDots maps to the plain Browse key, so unlike Add and Edit there is no
                // separate dotted text here.
                case vCCAPI.Resources.StandardStringTypes.ButtonBrowseWithDots:
                    {
                        itemName = "General.Button.Browse.Text";
                        break;
                    }
                // SetPassword2 and SetPassword below have separate keys, so the two captions can
                // be worded differently.
                case vCCAPI.Resources.StandardStringTypes.ButtonSetPassword2:
                    {
                        itemName = "General.Button.SetPassword2.Text";
                        break;
                    }
                // ExpertMode takes its text from a toolbar tooltip key instead of a General.Button
                // entry.
                case vCCAPI.Resources.StandardStringTypes.ButtonExpertMode:
                    {
                        itemName = "Toolbar.ExpertMode.ToolTipText";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonInstall:
                    {
                        itemName = "General.Button.Install.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonSetPassword:
                    {
                        itemName = "General.Button.SetPassword.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonSelectUser:
                {
                    itemName = "General.Button.SelectUser.Text";
                    break;
                }
                // The Print and Export buttons use General.Button keys, while PrintWithOutShortcut
                // and ExportWithOutShortcut below use Menu NoDialog keys, so button and menu
                // wording are separate.
                case vCCAPI.Resources.StandardStringTypes.ButtonPrint:
                    {
                        itemName = "General.Button.Print.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonExport:
                    {
                        itemName = "General.Button.Export.Text";
                        break;
                    }
                // Group box captions follow General.GroupBox.<Name>.Text.
                case vCCAPI.Resources.StandardStringTypes.GroupBoxLoginCredentials:
                    {
                        itemName = "General.GroupBox.LoginCredentials.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.GroupBoxAvailableServer:
                    {
                        itemName = "General.GroupBox.AvailableServer.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.GroupBoxAdministration:
                    {
                        itemName = "General.GroupBox.Administration.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.GroupBoxSettings:
                    {
                        itemName = "General.GroupBox.Settings.Text";
                        break;
                    }
                // Grid column headings follow General.FlexGrid.<Name>.Text.
                case vCCAPI.Resources.StandardStringTypes.FlexGridParameterName:
                    {
                        itemName = "General.FlexGrid.ParameterName.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.FlexGridParameterValue:
                    {
                        itemName = "General.FlexGrid.ParameterValue.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.FlexGridServerName:
                    {
                        itemName = "General.FlexGrid.ServerName.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.FlexGridUserName:
                    {
                        itemName = "General.FlexGrid.UserName.Text";
                        break;
                    }
                // The password column heading is separate from the SetPassword button keys above.
                case vCCAPI.Resources.StandardStringTypes.FlexGridPassword:
                    {
                        itemName = "General.FlexGrid.Password.Text";
                        break;
                    }
                // Tooltips follow General.Tooltip.<Name>.Text and are distinct from the button
                // keys, so Add as a tooltip and Add as a button can read differently.
                case vCCAPI.Resources.StandardStringTypes.TooltipAdd:
                    {
                        itemName = "General.Tooltip.Add.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.TooltipRemove:
                    {
                        itemName = "General.Tooltip.Remove.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.TooltipMoveUp:
                    {
                        itemName = "General.Tooltip.MoveUp.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.TooltipMoveDown:
                    {
                        itemName = "General.Tooltip.MoveDown.Text";
                        break;
                    }
                // Copy, Cut and Paste have tooltip cases only; no button case in this switch maps
                // to them.
                case vCCAPI.Resources.StandardStringTypes.TooltipCopy:
                    {
                        itemName = "General.Tooltip.Copy.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.TooltipCut:
                    {
                        itemName = "General.Tooltip.Cut.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.TooltipPaste:
                    {
                        itemName = "General.Tooltip.Paste.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.TooltipSave:
                    {
                        itemName = "General.Tooltip.Save.Text";
                        break;
                    }
                // Drop-down entries use the DDLB short form and end in .Item instead of .Text;
                // e.g. DropDownListAssignNoObject gives General.DDLB.AssignNoObject.Item.
                case vCCAPI.Resources.StandardStringTypes.DropDownListNoObjectAssigned:
                    {
                        itemName = "General.DDLB.NoObjectAssigned.Item";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.DropDownListAssignNoObject:
                    {
                        itemName = "General.DDLB.AssignNoObject.Item";
                        break;
                    }
                // The numbered 2 variants have their own keys, allowing a second wording for the
                // same kind of entry.
                case vCCAPI.Resources.StandardStringTypes.DropDownListNoObjectAssigned2:
                    {
                        itemName = "General.DDLB.NoObjectAssigned2.Item";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.DropDownListAssignNoObject2:
                    {
                        itemName = "General.DDLB.AssignNoObject2.Item";
                        break;
                    }

                // Site entries follow the same DDLB pattern as the object entries above.
                case vCCAPI.Resources.StandardStringTypes.DropDownListNoSiteAssigned:
                    {
                        itemName = "General.DDLB.NoSiteAssigned.Item";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.DropDownListAssignNoSite:
                    {
                        itemName = "General.DDLB.AssignNoSite.Item";
                        break;
                    }

                // Menu entries drop the General prefix and follow Menu.<Name>.Text.
                case vCCAPI.Resources.StandardStringTypes.MenuFile:
                {
                    itemName = "Menu.File.Text";
                    break;
                }
                // MenuClose reads a Menu key, distinct from the General.Button key used for
                // ButtonClose.
                case vCCAPI.Resources.StandardStringTypes.MenuClose:
                    {
                        itemName = "Menu.Close.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.MenuNew:
                    {
                        itemName = "Menu.New.Text";
                        break;
                    }
                // MenuEdit and ButtonEdit sit in the separate Menu and General.Button families.
                case vCCAPI.Resources.StandardStringTypes.MenuEdit:
                    {
                        itemName = "Menu.Edit.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.MenuDelete:
                    {
                        itemName = "Menu.Delete.Text";
                        break;
                    }
                // The three WithOutShortcut values map to NoDialog menu keys, not to names built
                // from the enum value.
                case vCCAPI.Resources.StandardStringTypes.ExportWithOutShortcut:
                    {
                        itemName = "Menu.ExportNoDialog.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ImportWithOutShortcut:
                    {
                        itemName = "Menu.ImportNoDialog.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.PrintWithOutShortcut:
                    {
                        itemName = "Menu.PrintNoDialog.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.MenuView:
                    {
                        itemName = "Menu.View.Text";
                        break;
                    }
                // MenuExpertMode has its own Menu key, separate from the toolbar key used for
                // ButtonExpertMode above.
                case vCCAPI.Resources.StandardStringTypes.MenuExpertMode:
                    {
                        itemName = "Menu.ExpertMode.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.MenuObject:
                    {
                        itemName = "Menu.Object.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.MenuHelp:
                    {
                        itemName = "Menu.Help.Text";
                        break;
                    }
                // MenuHelpHelp and MenuHelp read distinct keys, so the two entries can carry
                // different text.
                case vCCAPI.Resources.StandardStringTypes.MenuHelpHelp:
                    {
                        itemName = "Menu.HelpHelp.Text";
                        break;
                    }
                // Filter and Find below point at log-dialog keys rather than at the general Menu
                // and General.Button patterns.
                case vCCAPI.Resources.StandardStringTypes.MenuFilter:
                    {
                        itemName = "Menu.Log.Filter.Text";
                        break;
                    }
                case vCCAPI.Resources.StandardStringTypes.ButtonFind:
                    {
                        itemName = "Button.LogDialog.Find.Text";
                        break;
                    }
                // Save is the last mapped value; anything not listed falls to default.
                case vCCAPI.Resources.StandardStringTypes.MenuSave:
                    {
                        itemName = "Menu.Save.Text";
                        break;
                    }
                // The enum name itself becomes the key, e.g. a value named Foo is looked up as
                // "Foo".
                default :
                    {
                        itemName = (type).ToString();
                        break;
                    }
            }
            // Every <br> in the looked-up text becomes Environment.NewLine, e.g. "Line one<br>Line
            // two" becomes two lines separated by CRLF on Windows; other markup is left as it is.
            return prileno.vCCCommonLib.Configuration.GetResources.Res(itemName).Replace("<br>",Environment.NewLine);
        }
    }
}
