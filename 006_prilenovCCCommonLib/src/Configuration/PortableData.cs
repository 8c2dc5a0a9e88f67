using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using prileno.CommonLib.Helper;

namespace prileno.vCCCommonLib.Configuration
{
	/// <summary>
	/// Klasse zur Erfassung der portableData
	/// </summary>
	public class PortableData
	{
		private Hashtable m_Data;


		public string DefaultPortableFileName = "portable.xml";

		/// <summary>
		/// Wenn kein Wert gesetzt ist, liegt die XML in der gleichen Verzeichnis wie das Programm
		/// </summary>
		public string PortableFileDestinationPath = string.Empty;

		/// <summary>
		/// With no destination path set the file lives in Application.StartupPath; either way the
		/// file name is always DefaultPortableFileName.
		/// </summary>
		public string PortableFileName
		{
			get
			{
				if (String.IsNullOrEmpty(PortableFileDestinationPath))
					return Path.Combine(Application.StartupPath, DefaultPortableFileName);
				else
					return Path.Combine(PortableFileDestinationPath, DefaultPortableFileName);
			}
		}

		private XmlDocument PortableXmlData;

		/// <summary>
		/// HashTable zur Speicherung der persönlichen PortableData
		/// </summary>
		public Hashtable UserPortableData
		{
			get
			{
				// Loads lazily on first access, so the file is only read when a value is first
				// needed; a constructor flag of false yields an empty table and never touches the
				// file.
				if (m_Data == null)
				{
					if (m_LoadData)
						m_Data = LoadData();
					else
						m_Data = new Hashtable();
				}

				return m_Data;
			}
			set
			{
				m_Data = value;
			}
		}

		private bool m_LoadData;


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="loadData">true, wenn die Werte aus der Datei geladen werden sollen</param>
		public PortableData(bool loadData)
		{
			m_LoadData = loadData;
		}

		/// <summary>
		/// Gibt einen Wert aus der HashTable als String zurück. Ist der Wert nicht vorhanden wird ein Leerstring bzw. der defaultValue zurückgegeben
		/// </summary>
		/// <param name="key"></param>
		/// <param name="defaultValue">default Wert wenn er nicht vorhanden</param>
		/// <returns></returns>
		public string GetValueAsString(string key, string defaultValue)
		{
			// Any failure, including a null key, falls back to defaultValue instead of throwing.
			try
			{
				if (UserPortableData.ContainsKey(key.ToString()))
					return Convert.ToString(UserPortableData[key.ToString()]);
				else
					return defaultValue;
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Gibt einen Wert aus der HashTable als String zurück. Ist der Wert nicht vorhanden wird ein Leerstring zurückgegeben
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public string GetValueAsString(string key)
		{
			return GetValueAsString(key, string.Empty);
		}

		/// <summary>
		/// Läd PortableData
		/// </summary>
		/// <returns></returns>
		public Hashtable LoadData()
		{
			try
			{
				// The document is loaded once and cached; later calls reuse it even if the file
				// changed on disk. A missing file leaves an empty document, which yields an empty
				// table.
				if (PortableXmlData == null)
				{
					PortableXmlData = new XmlDocument();
					FileInfo fInfo = new FileInfo(PortableFileName);

					if (fInfo.Exists)
						PortableXmlData.Load(PortableFileName);
				}
			}
			catch (Exception ex)
			{
				prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Error, ex, ExceptionHandler.vCCExceptionSource.vCC, "Error reading portable configuration data", true);
				// Exit only asks the message loop to stop, so execution continues to the return
				// below with whatever document exists.
				Application.Exit();
			}

			return LoadValuesFromXml(PortableXmlData);
		}

		/// <summary>
		/// läd die Values aus einem vorhandenen XmlDocument in die HashTable
		/// </summary>
		private Hashtable LoadValuesFromXml(XmlDocument xmlDoc)
		{
			Hashtable hash = new Hashtable();

			// An empty or unparsable document gives an empty table, not null.
			if (xmlDoc == null || xmlDoc.DocumentElement == null)
				return hash;

			// Values are stored as attributes of a PortableVersion child of the root element; each
			// attribute name is a key.
			XmlNode master = xmlDoc.DocumentElement["PortableVersion"];

			if (master == null)
				master = xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("PortableVersion"));

			foreach (XmlAttribute attr in master.Attributes)
			{
				// XML forbids duplicate attribute names, so this guard only protects against an
				// unexpected duplicate.
				if (!hash.Contains(attr.Name))
					hash.Add(attr.Name, attr.Value);
			}

			return hash;
		}

		/// <summary>
		/// Erstellt ein neuen Knoten in der PortableXml und setzt die entsprechenden Werte.
		/// </summary>
		/// <param name="key">Value des Knoten</param>
		public bool SetValue(string key, string val)
		{
			return SetValue(UserPortableData, key, val);
		}

		/// <summary>
		/// Erstellt ein neuen Knoten in der PortableXml und setzt die entsprechenden Werte.
		/// </summary>
		/// <param name="key">Value des Knoten</param>
		/// <param name="hash">Hashtable, in dem sind Schlüssel gesetzt werden sollen</param>
		public bool SetValue(Hashtable hash, string key, string val)
		{
			try
			{
				#region SetValue in PortableData durch XmlDocument
				// Builds a fresh document when none was loaded or it had no root. The new root is
				// itself named PortableVersion, so the child lookup below misses and a nested
				// PortableVersion child is added, giving the same layout the loader reads.
				if (PortableXmlData == null || PortableXmlData.DocumentElement == null)
				{
					PortableXmlData = new XmlDocument();
					PortableXmlData.AppendChild(PortableXmlData.CreateXmlDeclaration("1.0", "utf-16", null));
					PortableXmlData.AppendChild(PortableXmlData.CreateElement("PortableVersion"));
				}

				XmlNode master = PortableXmlData.DocumentElement["PortableVersion"];

				if (master == null)
					master = PortableXmlData.DocumentElement.AppendChild(PortableXmlData.CreateElement("PortableVersion"));

				if (master.Attributes[key] == null)
				{
					XmlAttribute attr = PortableXmlData.CreateAttribute(key);
					attr.Value = val;
					master.Attributes.Append(attr);
				}
				else
				{
					master.Attributes[key.ToString()].Value = val;
				}

				#endregion

				// The table is updated only after the XML change succeeded, so a bad attribute
				// name leaves the table unchanged.
				if (hash.ContainsKey(key))
					hash[key] = val;
				else
					hash.Add(key, val);

				Files.GetDirectoryFromPath(PortableFileName);
				FileInfo fi = new FileInfo(PortableFileName);
				DirectoryInfo di = fi.Directory;
				// Creates a missing target directory so Save does not fail for a custom
				// PortableFileDestinationPath.
				if(!di.Exists)
					di.Create();
				
				// Every SetValue rewrites the whole file; returns false and logs if anything
				// fails.
				PortableXmlData.Save(PortableFileName);
			}
			catch (Exception ex)
			{
				prileno.vCCCommonLib.ExceptionHandler.vCCException.LogError(prileno.vCCCommonLib.ExceptionHandler.vCCExceptionType.Error, ex, prileno.vCCCommonLib.ExceptionHandler.vCCExceptionSource.vCC, GetResources.ResError("PortableData.ErrorSetValue.Text"), true);
				return false;
			}
			return true;
		}
	}
}
