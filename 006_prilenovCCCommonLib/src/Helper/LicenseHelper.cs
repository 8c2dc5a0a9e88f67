/*
 * Imports a license, either read from a file or given as a string. It runs a fixed chain of
 * checks: subscription period, console type, signature, version, time bomb and expiry, and the
 * freeware rule. If all pass, it stores the license in the configuration database and writes a
 * change log entry. The store is the default database, or the one named by a connection string.
 * Without a connection string, expiry dates come from the default database and freeware depends on
 * FileMode; with one, dates come from that database and freeware is always refused. A failed check
 * either shows its own dialog and returns false, or throws into the single catch, which logs the
 * error and reports false.
 */
using System;
using System.Windows.Forms;
using System.IO;
using prileno.vCCAPI.Helper;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCCommonLib.Database;
using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.CommonLib.Helper;
using prileno.vCCCommonLib.ModuleAccess;
using prileno.CommonLib.License;
using prileno.vCCAPI.Resources;

namespace prileno.vCCCommonLib.Helper
{
	public class LicenseHelper
    { /// <summary>
      /// Import a new licensefile and overwrite the old one with it
      /// </summary>
      /// <param name="filename">Te file to import</param>
      /// <returns>True if restoring was ok -- otherwise false</returns>
		public static bool ImportNewLicenseFromFile(string filename, bool checkForUpdate)
		{
        // Beta builds refuse every import before the file is opened, and show no message.
        if (GetXmlConfiguration.BetaBuild)
            return false;

			// Declared outside the try so the finally block can close it.
			StreamReader file = null;
			try
			{
				// create a reader
				file = File.OpenText(filename);

				// read the licence string from the file
				string licenseString = file.ReadToEnd();

                // Messages are always shown here, and the empty connection string sends the
                // license to the default configuration database. Errors inside ImportNewLicense
                // are caught there, so the catch below mostly handles opening and reading the
                // file.
                return ImportNewLicense(licenseString, true, string.Empty, checkForUpdate);
			}
			catch(Exception err)
			{
				// logging
                vCCException.LogError(vCCExceptionType.Error, err, vCCExceptionSource.vCC, "Error import license file");

				// error message
				MessageBox.Show(GetResources.ResError("DialogInfoAbout.ImportLicenseFileError"), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				// close the reader if open
				if (file != null) file.Close();
			}
		}

        /// <summary>
        /// A license fails only when its maintenance end is earlier than this build's release date,
        /// and evaluation and freeware licenses always pass. On failure it always shows a dialog,
        /// and OK opens the order page. It returns false whether the user picks OK or Cancel.
        /// </summary>
        public static bool CheckForValidSubscription(LicenseClass lic)
        {
            // Starts true, so the maintenance check below always runs.
            bool retval = true;


            if (retval)
            {
                if (lic.MaintenanceEnd < GetXmlConfiguration.ReleaseDate)
                {
                    retval = false;
                }
            }

            // Overrides the maintenance result: evaluation and freeware licenses are accepted even
            // if maintenance has ended.
            if ((lic.EvalLicense) || (lic.ProdLicType == ProductType.Freeware))
            {
                retval = true;
            }

            if (retval == false)
            {
                if (MessageBox.Show(string.Format(GetResources.Res("ImportLicense.MaintenanceOver.Text"), GetResources.Res("ProductName")), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    CommonLib.Helper.StartProcess.StartUrlProcess(GetResources.Res("Menu.OrderLicense.jalraLia.Url"));
                }
                return false;
            }
	
            return true;
        }

		/// <summary>
		/// import a new license
		/// </summary>
		/// <param name="licenseString">licenseString</param>
		/// <param name="showMessages">show error-messages</param>
        public static bool ImportNewLicense(string licenseString, bool showMessages, string connectionString, bool checkForUpdate)
		{
			// try to translate the file string
			// licence object
			try
			{
			    // check if licence can be read without exception
                LicenseClass licence = LicenseHandler.readLicense(licenseString);
                // This check runs first, and it shows its dialog even when showMessages is false.
                if (CheckForValidSubscription(licence) == false)
                {
                    return false;
                }

                // Remote desktop consoles refuse licenses with cloud shaper or master users, and
                // other consoles refuse cloud admin users. These dialogs ignore showMessages.
                if (GetXmlConfiguration.RemoteDesktop)
                {
                    if ((licence.CloudShaperUsers > 0) || (licence.CloudMasterUsers > 0))
                    {
                        MessageBox.Show(null, string.Format(GetResources.Res("License.Error.NotValidForConsoleType"), GetXmlConfiguration.ApplicationName), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxWarningTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (licence.CloudAdminUsers > 0)
                    {
                        MessageBox.Show(null, string.Format(GetResources.Res("License.Error.NotValidForConsoleType"), GetXmlConfiguration.ApplicationName), ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxWarningTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }


                // Throws instead of returning, so the failure is logged and reported by the outer
                // catch.
                if (LicenseHandler.verifyLicense(licenseString) != true)
                {
                    throw new vCCException(CommonLib.ExceptionHandler.CustomExceptionType.CriticalError, vCCExceptionSource.vCC, "Error to verify Licensefile", "Make sure that you have not modified the original license file!");
                }

                if (ModuleAccessor.CheckLicenseVersion(licence.Version) == false)
                {
                    throw new ApplicationException(GetResources.Res("License.Error.WrongVersion"));
                }

                // Stays null when reading time bomb data fails, because the empty catch swallows
                // the error and lets the next branch decide.
                TimeBomb tb = null;

                try
                {
                    tb = LicenseHandler.GetTimeBombInfoFromLicense(licenseString);
                }
                catch (Exception)
                { 
                }


                // Existing time bomb data is written back into the string. A time-bombed license
                // without such data gets new data built from the ticks of the configuration table
                // date and the current database date.
                if (tb != null)
                {
                    licenseString = LicenseHandler.SetTimeBombInfoToLicense(licenseString, tb);
                }
                else if (licence.IsTimeBombed)
                {
                    tb = new TimeBomb(ConfigDb.GetConfigTableDate().Ticks, ConfigDb.GetCurrentDBDate().Ticks);
                    licenseString = LicenseHandler.SetTimeBombInfoToLicense(licenseString, tb);
                }

			    // Without a connection string, the expiry check reads the current date from the
			    // default database. With one, it reads both the current date and the configuration
			    // table date through that string's provider.
			    if (string.IsNullOrEmpty(connectionString))
			    {
                    if (licence.IsTimeBombed && ModuleAccessor.CheckForExpiredLicense(tb, ConfigDb.GetCurrentDBDate(), licence))
                    {
                        throw new ApplicationException(GetResources.ResError("LicenseHandler.LicenseExpired"));
                    }
			    }
			    else
			    {
                    if (licence.IsTimeBombed && ModuleAccessor.CheckForExpiredLicense(tb, ConfigDb.GetCurrentDBDate(GetDbProvider.GetProvider(connectionString)), licence, ConfigDb.GetConfigTableDate(GetDbProvider.GetProvider(connectionString))))
                    {
                        throw new ApplicationException(GetResources.ResError("LicenseHandler.LicenseExpired"));
                    }
			    }
                

				// license check - are we running in File mode and is it a freeware license
                if (string.IsNullOrEmpty(connectionString))
                {
                    // In default-database mode, freeware is refused unless FileMode is on.
                    if (((GetXmlConfiguration.FileMode == false) && (licence.ProdLicType == ProductType.Freeware)))
                    {
                        if (showMessages)
                        {
                            MessageBox.Show(GetResources.Res("DialogInfoAbout.ImportLicenseFile.NoFreewareAllowed.Text"), GetResources.Res("DialogInfoAbout.ImportLicenseFileTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        return false;
                    }
                }
                else
                {
                    if (licence.ProdLicType == ProductType.Freeware)
                    {
                        if (showMessages)
                        { 
                            MessageBox.Show(GetResources.Res("DialogInfoAbout.ImportLicenseFile.NoFreewareAllowed.Text"), GetResources.Res("DialogInfoAbout.ImportLicenseFileTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        return false;
                    }
                }

                // With a connection string, the save result is not checked and update is set to
                // true.
                bool update;


                if (string.IsNullOrEmpty(connectionString))
                {
                    update = ConfigDb.UpdateLicense(licenseString, true);
                }
                else
                {
                    ConfigDb.SaveConfigurationValue(GetDbProvider.GetProvider(connectionString), Factory.Preferences.PreferencesTypes.CoreLicense, licenseString, Factory.Preferences.PreferencesPageTypes.Global);
                    update = true;
                }



                string changeLogMessage;
                // The log text is the company name, or "Company (Comment)" when the license has a
                // comment.
                if (licence.Comment.Equals(string.Empty))
                {
                    changeLogMessage = licence.Company;
                }
                else
                {
                    changeLogMessage = licence.Company + " (" + licence.Comment + ")";
                }

				// simple actionlog
                ChangeLogAccessor.ChangeLog.InsertChangeLog(TopicTypes.None, ModuleTypes.vCC, ChangeLogActions.NewLicense, "ChangeLogActions.DialogInfoAbout.NewLicense", changeLogMessage);

				// A false update only changes which dialog appears. The method still returns true,
				// and the change log entry has already been written.
				if (showMessages == true)
				{
                    if (update)
                    {
                        MessageBox.Show(GetResources.Res("DialogInfoAbout.ImportLicenseFileOk"), GetResources.Res("DialogInfoAbout.ImportLicenseFileTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(GetResources.Res("DialogInfoAbout.ImportLicenseFileWarning"), GetResources.Res("DialogInfoAbout.ImportLicenseFileTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

				}
                return true;
			}
			catch(Exception err)
			{
				// error logging
                vCCException.LogError(vCCExceptionType.Error, err, vCCExceptionSource.vCC, "Error import license file - " + err.Message);

				// message
				if (showMessages == true)
				{
                    MessageBox.Show(GetResources.ResError("DialogInfoAbout.ImportLicenseFileError") + " " + err.Message, ResourcesAccessor.StandardStrings.GetString(StandardStringTypes.MessageBoxErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
                return false;
			}
		}
    }
}
