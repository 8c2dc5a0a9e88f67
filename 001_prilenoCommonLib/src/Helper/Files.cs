/*
 * Static file-system helpers that do not depend on each other. They write bytes to disk to read a
 * version resource, walk up a path to an existing directory, and take the file name off a path.
 * They also replace invalid characters and copy a directory tree.
 */
using System;
using System.IO;

namespace prileno.CommonLib.Helper
{
	/// <summary>
	/// Description rsume de Files.
	/// </summary>
	public class Files
	{

        /// <summary>
        /// Save Bytes in a temp file, and get the version of this file
        /// Return 0.0.0.0 if file is not PE
        /// </summary>
        /// <example>
        ///  byte[] record = file.GetBuffer();
        ///  string SaveTo = "c:\\My file.ddd";
        ///  Files.SaveFileAndGetVersion(SaveTo, record);
        /// </example>
		static public string SaveFileAndGetVersion(string SaveTo, byte[] data) {
            try {
                if(File.Exists(SaveTo)) {
                    File.Delete(SaveTo);
                }
                FileStream file = new FileStream(SaveTo, FileMode.Create);
                file.Write(data, 0, data.Length);
                file.Close();
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(SaveTo);
                string Version=fvi.FileVersion;
                File.Delete(SaveTo);
                return Version;
            } catch {
                return "0.0.0.0";
            }
		}


        static public string GetDirectoryFromPath(string path) {
            if(string.IsNullOrEmpty(path)) {
                return string.Empty;
            }
            // Climbs through parent directories until one exists. A path to an existing file is
            // not a directory, so "C:\data\a.txt" yields "C:\data". If no ancestor exists, the
            // loop stops at the root and returns it.
            bool find=true;
            while(find) {
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(path);
                if(dir.Exists) {
                    return path;
                } else {
                    if(dir.Parent!=null && !string.IsNullOrEmpty(dir.Parent.FullName)) {
                        path = dir.Parent.FullName;
                    } else {
                        find = false;
                    }
                }
            }
            return path;
        }

        static public string GetFileFromPath(string filename) {
            try {
                if(string.IsNullOrEmpty(filename)) {
                    return string.Empty;
                }
                // Splits only on backslash. "C:\a\b.txt" gives "b.txt", a trailing backslash gives
                // an empty string, and a path using forward slashes comes back whole.
                if(filename.LastIndexOf('\\') > -1) {
                    return filename.Substring(filename.LastIndexOf('\\') + 1);
                } else {
                    return filename;
                }
            }catch(Exception) {
                return filename;
            }
        }



        static public string GetSafePath(string path) {
            return Files.GetSafePath(path, "-");
        }
        /// <summary>
        /// Return a string path with invalid characters replaced
        /// </summary>
        static public string GetSafePath(string path, string replaceBadCharactersWith) {
            // The invalid file-name characters include '/' (and on Windows also '\' and ':'), so
            // separators are replaced as well and the result is one name. On Windows, "a/b?.txt"
            // becomes "a-b-.txt".
            foreach(char c in System.IO.Path.GetInvalidFileNameChars()) {
                path = path.Replace(c.ToString(), replaceBadCharactersWith);
            }
            foreach(char c in System.IO.Path.GetInvalidPathChars()) {
                path = path.Replace(c.ToString(), replaceBadCharactersWith);
            }
            return path;
        }

        static public void CopyAll( DirectoryInfo source, DirectoryInfo target ) {
            if( !Directory.Exists( target.FullName ) ) {
                Directory.CreateDirectory( target.FullName );
            }
            // Copy each file into it's new directory.
            foreach( FileInfo fi in source.GetFiles() ) {
                // Overwrite is true, so files already in the target are replaced. Files that exist
                // only in the target are left alone.
                fi.CopyTo( Path.Combine(target.ToString(), fi.Name), true );
            }

            // Copy each subdirectory using recursion.
            foreach( DirectoryInfo diSourceSubDir in source.GetDirectories() ) {
                // CreateSubdirectory does not fail when the subdirectory already exists, so
                // copying into an existing tree merges with it.
                System.IO.DirectoryInfo nextTargetSubDir = target.CreateSubdirectory( diSourceSubDir.Name );
                CopyAll( diSourceSubDir, nextTargetSubDir );
            }
        }



	}
}
