/*
 * Turns StandardImageTypes values into resource names of built-in icons and pictures, then loads
 * them through ModuleAccessor from the vCC module. GetIconPathForType is the single lookup table:
 * a switch that returns one constant dotted resource name per value, or an empty string when no
 * case matches. GetStandardIcon and the four GetStandardImage methods each call it first and pass
 * the name to the matching ModuleAccessor loader. Adding or changing a mapping in the switch
 * therefore affects the icon and every image size at once.
 */
using System.Drawing;
using prileno.vCCAPI.Resources;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCAPI.Modules;

namespace prileno.vCCCommonLib.Helper
{
    public class StandardImages : IStandardImages
    {
        /// <summary>
        /// This method is pure and does no loading, so it can be used to get only the resource
        /// name, for example to compare against paths kept elsewhere.
        /// </summary>
        public string GetIconPathForType(StandardImageTypes type)
        {
            switch(type)
            {
                // The resource names do not always follow the enum names. Delete returns
                // delete2.ico, Save returns disk_blue.ico and OK returns add2.ico, so a new entry
                // has to be checked against the real resource name rather than built from the enum
                // name.
                case StandardImageTypes.Copy:
                    return "prileno.vCCResources.Icons.copy.ico";
                case StandardImageTypes.Document:
                    return "prileno.vCCResources.Icons.document.ico";
                case StandardImageTypes.Delete:
                    return "prileno.vCCResources.Icons.delete2.ico";
                case StandardImageTypes.DeleteScroll:
                    return "prileno.vCCResources.Icons.scroll_delete.ico";
                case StandardImageTypes.DeleteSelection:
                    return "prileno.vCCResources.Icons.selection_delete.ico";
                case StandardImageTypes.Save:
                    return "prileno.vCCResources.Icons.disk_blue.ico";
                // These are stacked labels: Error and Component_Error resolve to the same
                // resource, so changing this path changes both.
                case StandardImageTypes.Error:
                case StandardImageTypes.Component_Error:
                    return "prileno.vCCResources.Icons.error.ico";
                case StandardImageTypes.Find:
                    return "prileno.vCCResources.Icons.find.ico";
                case StandardImageTypes.FindAgain:
                    return "prileno.vCCResources.Icons.find_again.ico";
                // RefreshView and Refresh return different files, refresh.ico and
                // document_refresh.ico.
                case StandardImageTypes.RefreshView:
                    return "prileno.vCCResources.Icons.refresh.ico";
                case StandardImageTypes.Refresh:
                    return "prileno.vCCResources.Icons.document_refresh.ico";
                case StandardImageTypes.Help:
                    return "prileno.vCCResources.Icons.help2.ico";
                case StandardImageTypes.Document_Gear:
                    return "prileno.vCCResources.Icons.notebook_preferences.ico";
                case StandardImageTypes.Document_Small:
                    return "prileno.vCCResources.Icons.notebook.ico";
                case StandardImageTypes.Export:
                    return "prileno.vCCResources.Icons.export.ico";
                case StandardImageTypes.Export2:
                    return "prileno.vCCResources.Icons.export2.ico";
                case StandardImageTypes.Import:
                    return "prileno.vCCResources.Icons.import2.ico";
                // LinkAdd here and LinkAdd_2 further down return the same string. Editing one of
                // them without the other makes the two diverge.
                case StandardImageTypes.LinkAdd:
                    return "prileno.vCCResources.Icons.link_add.ico";
                case StandardImageTypes.LinkDelete:
                    return "prileno.vCCResources.Icons.link_delete.ico";
                case StandardImageTypes.Edit:
                    return "prileno.vCCResources.Icons.edit.ico";
                case StandardImageTypes.Edit_2:
                    return "prileno.vCCResources.Icons.document_edit.ico";
                case StandardImageTypes.Lock:
                    return "prileno.vCCResources.Icons.lock.ico";
                case StandardImageTypes.Unlock:
                    return "prileno.vCCResources.Icons.lock_open.ico";
                case StandardImageTypes.Printer:
                    return "prileno.vCCResources.Icons.printer2.ico";
                case StandardImageTypes.SetFilter:
                    return "prileno.vCCResources.Icons.funnel.ico";
                case StandardImageTypes.Scroll:
                    return "prileno.vCCResources.Icons.scroll.ico";
                case StandardImageTypes.OK:
                    return "prileno.vCCResources.Icons.add2.ico";
                case StandardImageTypes.Exit:
                    return "prileno.vCCResources.Icons.exit.ico";
                case StandardImageTypes.GearRun:
                    return "prileno.vCCResources.Icons.gear_run.ico";
                case StandardImageTypes.GearRefresh:
                    return "prileno.vCCResources.Icons.gear_refresh.ico";
                case StandardImageTypes.GearReplace:
                    return "prileno.vCCResources.Icons.gear_replace.ico";
                case StandardImageTypes.GearStop:
                    return "prileno.vCCResources.Icons.gear_stop.ico";
                case StandardImageTypes.GearAdd:
                    return "prileno.vCCResources.Icons.gear_add.ico";
                case StandardImageTypes.GearDelete:
                    return "prileno.vCCResources.Icons.gear_delete.ico";
                case StandardImageTypes.CDRun:
                    return "prileno.vCCResources.Icons.cd_run.ico";
                case StandardImageTypes.CDPause:
                    return "prileno.vCCResources.Icons.cd_pause.ico";
                case StandardImageTypes.CDStop:
                    return "prileno.vCCResources.Icons.cd_stop.ico";
                // From here through the four arrows the resources are .png, not .ico.
                // GetStandardIcon passes these names to ModuleAccessor.GetIconFromModule exactly
                // as it does the .ico names.
                case StandardImageTypes.TrafficLightGreen:
                    return "prileno.vCCResources.Icons.trafficlight_green.png";
                case StandardImageTypes.TrafficLightYellow:
                    return "prileno.vCCResources.Icons.trafficlight_yellow.png";
                case StandardImageTypes.TrafficLightRed:
                    return "prileno.vCCResources.Icons.trafficlight_red.png";
                case StandardImageTypes.TrafficLightRedYellow:
                    return "prileno.vCCResources.Icons.trafficlight_red_yellow.png";
                case StandardImageTypes.TrafficLightOff:
                    return "prileno.vCCResources.Icons.trafficlight_off.png";
                case StandardImageTypes.ArrowBlueDown:
                    return "prileno.vCCResources.Icons.arrow_down_blue.png";
                case StandardImageTypes.ArrowBlueUp:
                    return "prileno.vCCResources.Icons.arrow_up_blue.png";
                case StandardImageTypes.ArrowBlueRight:
                    return "prileno.vCCResources.Icons.arrow_right_blue.png";
                case StandardImageTypes.ArrowBlueLeft:
                    return "prileno.vCCResources.Icons.arrow_left_blue.png";
                // From AppIcon onward every name is .ico again.
                case StandardImageTypes.AppIcon:
                    return "prileno.vCCResources.Icons.app.ico";
                case StandardImageTypes.ClockRun:
                    return "prileno.vCCResources.Icons.clock_run.ico";
                case StandardImageTypes.ClockStop:
                    return "prileno.vCCResources.Icons.clock_stop.ico";
                // The numeric suffixes are crossed: ObjectTransform returns objects_transform2.ico
                // and ObjectTransform_2 returns objects_transform.ico.
                case StandardImageTypes.ObjectTransform:
                    return "prileno.vCCResources.Icons.objects_transform2.ico";
                case StandardImageTypes.ObjectTransform_2:
                    return "prileno.vCCResources.Icons.objects_transform.ico";
                case StandardImageTypes.NewCD:
                    return "prileno.vCCResources.Icons.cd_new.ico";
                case StandardImageTypes.UserViewer:
                    return "prileno.vCCResources.Icons.user1_view.ico";
                case StandardImageTypes.UserEditor:
                    return "prileno.vCCResources.Icons.user2.ico";
                case StandardImageTypes.Information:
                    return "prileno.vCCResources.Icons.information2.ico";
                case StandardImageTypes.FolderInformation:
                    return "prileno.vCCResources.Icons.folder_information.ico";
                case StandardImageTypes.Link:
                    return "prileno.vCCResources.Icons.link.ico";
                case StandardImageTypes.Cut:
                    return "prileno.vCCResources.Icons.cut.ico";
                case StandardImageTypes.Paste:
                    return "prileno.vCCResources.Icons.paste.ico";
                case StandardImageTypes.DeleteFilter:
                    return "prileno.vCCResources.Icons.funnel_delete.ico";
                case StandardImageTypes.BulletSquareBlue:
                    return "prileno.vCCResources.Icons.bullet_square_blue.ico";
                case StandardImageTypes.DataRecorder:
                    return "prileno.vCCResources.Icons.diskdrive.ico";
                case StandardImageTypes.ECUConfiguration:
                    return "prileno.vCCResources.Icons.preferences.ico";
                // This string is identical to the one for LinkAdd.
                case StandardImageTypes.LinkAdd_2:
                    return "prileno.vCCResources.Icons.link_add.ico";
                case StandardImageTypes.LinkEdit:
                    return "prileno.vCCResources.Icons.link_edit.ico";
                case StandardImageTypes.DataElementWizard:
                    return "prileno.vCCResources.Icons.documents_gear.ico";
                case StandardImageTypes.ProcessDataElementWizard:
                    return "prileno.vCCResources.Icons.documents_preferences.ico";
                case StandardImageTypes.ObjectModuleDefWizard:
                    return "prileno.vCCResources.Icons.box_software.ico";
                // These are stacked labels as well: Check and Component_Succeed share check.ico.
                case StandardImageTypes.Check:
                case StandardImageTypes.Component_Succeed:
                    return "prileno.vCCResources.Icons.check.ico";
                case StandardImageTypes.Warning:
                    return "prileno.vCCResources.Icons.sign_warning.ico";
                // Delivery returns sign_stop.ico, while Stop below returns stop.ico.
                case StandardImageTypes.Delivery:
                    return "prileno.vCCResources.Icons.sign_stop.ico";
                case StandardImageTypes.Start:
                    return "prileno.vCCResources.Icons.start.ico";
                case StandardImageTypes.Stop:
                    return "prileno.vCCResources.Icons.stop.ico";
                case StandardImageTypes.Pause:
                    return "prileno.vCCResources.Icons.pause.ico";
                case StandardImageTypes.Restart:
                    return "prileno.vCCResources.Icons.restart.ico";
                case StandardImageTypes.SignalFlagWhite:
                    return "prileno.vCCResources.Icons.signal_flag_white.ico";
                case StandardImageTypes.SignalFlagGreen:
                    return "prileno.vCCResources.Icons.signal_flag_green.ico";
                case StandardImageTypes.SignalFlagYellow:
                    return "prileno.vCCResources.Icons.signal_flag_yellow.ico";
                case StandardImageTypes.Clock:
                    return "prileno.vCCResources.Icons.clock.ico";
                case StandardImageTypes.BulletGreen:
                    return "prileno.vCCResources.Icons.bullet_ball_green.ico";
                case StandardImageTypes.BulletYellow:
                    return "prileno.vCCResources.Icons.bullet_ball_yellow.ico";
                case StandardImageTypes.BulletRed:
                    return "prileno.vCCResources.Icons.bullet_ball_red.ico";
            }
            // This is reached for any StandardImageTypes value without a case above, including
            // values added to the enum later or integers cast to it. Each getter below then passes
            // this empty string to ModuleAccessor unchanged.
            return "";
        }

        public Icon GetStandardIcon(StandardImageTypes type)
        {
            // The icon and all four image getters always name ModuleTypes.vCC as the module to
            // load from, whatever module calls them.
            return ModuleAccessor.GetIconFromModule(ModuleTypes.vCC, GetIconPathForType(type));
        }

        public Image GetStandardImage16(StandardImageTypes type)
        {
            // The same resource name serves every size. Only the ModuleAccessor method changes: 16
            // here, then 24, 32 and 48 below.
            return ModuleAccessor.GetImage16FromModule(ModuleTypes.vCC, GetIconPathForType(type));
        }

        public Image GetStandardImage24(StandardImageTypes type)
        {
            return ModuleAccessor.GetImage24FromModule(ModuleTypes.vCC, GetIconPathForType(type));
        }

        public Image GetStandardImage32(StandardImageTypes type)
        {
            return ModuleAccessor.GetImage32FromModule(ModuleTypes.vCC, GetIconPathForType(type));
        }

        public Image GetStandardImage48(StandardImageTypes type)
        {
            return ModuleAccessor.GetImage48FromModule(ModuleTypes.vCC, GetIconPathForType(type));
        }
    }
}
