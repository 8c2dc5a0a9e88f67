/*
 * Maps enum types and id/text pairs into lookup structures. EnumHelper.SplitEnum builds one
 * ListOfValues per enum member, with the numeric value as Id and the member name as Text.
 * GetStringFromEnum passes that list to ListOfValues.GetStringFromArray to turn a raw value back
 * into its name. ListOfValues can also turn such lists into Hashtables or DataTables, copy them,
 * and sort by Text through IComparable.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace prileno.CommonLib.Helper
{
	/// <summary>
	/// Summary description for ListOfValues.
	/// </summary>
	public class ListOfValues : IComparable
	{
		// Identification
		private int m_Id;

		// Text
		private string m_Text;

		// for extension
		private string m_Extension = string.Empty;
		private string m_Extension2 = string.Empty;
		/// <summary>
		/// Clone copies this reference to the new item, so the original and the copy share the same
		/// object. The DataTable conversion has no column for it.
		/// </summary>
		private object m_ExtensionObject;

        /// <summary>
        /// Fields a constructor does not set keep their defaults: both extensions stay empty
        /// strings and ExtensionObject stays null.
        /// </summary>
        public ListOfValues(int id, string text) {
            m_Id = id;
            m_Text = text;
        }
        public ListOfValues(int id, string text, string extension) {
            m_Id = id;
            m_Text = text;
            m_Extension = extension;
        }
        public ListOfValues(int id, string text, string extension, string extension2) {
            m_Id = id;
            m_Text = text;
            m_Extension = extension;
            m_Extension2 = extension2;
        }

        #region static members

        /// <summary>
        /// Linear search that returns the Text of the first item whose Id matches, or an empty
        /// string if none does. If two items share an Id, only the first is ever returned.
        /// </summary>
        public static string GetStringFromArray(List<ListOfValues> arr, int iValue) {
            foreach(ListOfValues item in arr) {
                if(item.Id == iValue) {
                    return item.Text;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// This is the ArrayList form that EnumHelper uses. Each element is cast to ListOfValues as
        /// it is enumerated.
        /// </summary>
        public static string GetStringFromArray(ArrayList arr, int iValue) {
            foreach(ListOfValues item in arr) {
                if(item.Id == iValue) {
                    return item.Text;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Keys are Id and values are Text. Hashtable.Add throws ArgumentException when a second
        /// item has the same Id.
        /// </summary>
        public static Hashtable ConvertArrayListToHashtable(ArrayList arr) {
            Hashtable hSource = new Hashtable();
            foreach(ListOfValues item in arr) {
                hSource.Add(item.Id, item.Text);
            }
            return hSource;
        }
        public static Hashtable ConvertArrayListToHashtable(List<ListOfValues> arr) {
            Hashtable hSource = new Hashtable();
            foreach(ListOfValues item in arr) {
                hSource.Add(item.Id, item.Text);
            }
            return hSource;
        }
        public static DataTable ConvertArrayListToDataTable(List<ListOfValues> arr) {
            // The columns are added without a type, so they default to string and Id is stored as
            // text (3 becomes "3"). ExtensionObject is not included.
            DataTable dt = new DataTable("ListOfValues");
            dt.Columns.Add("Id");
            dt.Columns.Add("Text");
            dt.Columns.Add("Extension");
            dt.Columns.Add("Extension2");
            foreach(ListOfValues item in arr) {
                DataRow row = dt.NewRow();
                row["Id"] = item.Id;
                row["Text"] = item.Text;
                row["Extension"] = item.Extension;
                row["Extension2"] = item.Extension2;
                dt.Rows.Add(row);
            }
            return dt;
        }
        #endregion static members

        public int Id {
			get { return m_Id; }
		}
		public string Text {
			get { return m_Text; }
		}

		public string Extension {
			get { return m_Extension; }
			set { m_Extension = value; }
		}
        public string Extension2 {
			get { return m_Extension2; }
			set { m_Extension2 = value; }
		}
		public object ExtensionObject {
			get { return m_ExtensionObject; }
			set { m_ExtensionObject = value; }
		}
        public ListOfValues Clone() {
            // Id and both strings go through the four-argument constructor. ExtensionObject is
            // only assigned, so both items refer to the same object.
            ListOfValues item = new ListOfValues(this.m_Id, this.m_Text, this.m_Extension, this.m_Extension2);
            item.ExtensionObject = this.m_ExtensionObject;
            return item;
        }

        public static List<ListOfValues> Clone(List<ListOfValues> list) {
            List<ListOfValues> newList = new List<ListOfValues>();
            foreach(ListOfValues item in list) {
                newList.Add(item.Clone());
            }
            return newList;
        }

        /// <summary>
        /// Orders items by Text using culture-aware string comparison, which is what List.Sort uses
        /// for these items. obj must be a ListOfValues or the cast throws.
        /// </summary>
        public int CompareTo(object obj) {
            return this.Text.CompareTo(((ListOfValues)obj).Text);
        }

	}

	/// <summary>
	/// Description résumée de EnumHelper.
	/// </summary>
	public static class EnumHelper
	{
        static public string GetStringFromEnum(object myValue, Type enumSource) {
            // If myValue is null, DBNull, or something Convert.ToInt32 rejects, iValue stays 0.
            // The result is then the name of the member equal to 0, or empty if there is none. The
            // enum list is rebuilt on every call.
            int iValue = 0;
            if(myValue != null && myValue != DBNull.Value) {
                try {
                    iValue = System.Convert.ToInt32(myValue);
                } catch (Exception ex) {
                	TraceHelper.Write(ex);
                }
            }
            return ListOfValues.GetStringFromArray(SplitEnum(enumSource), iValue);
        }

        static public ArrayList SplitEnum(Type enumType) {
            ArrayList listSource = new ArrayList();
            if(enumType != null) {
                // Enum.GetValues and Enum.GetNames return members in the same order, so index i
                // pairs each value with its own name. Members that share a value become separate
                // items.
                Array arrValues = Enum.GetValues(enumType);
                string[] arrTexts = Enum.GetNames(enumType);
                for(int i = 0; i < arrValues.GetLength(0); i++) {
                    listSource.Add(new ListOfValues(System.Convert.ToInt32(arrValues.GetValue(i)), System.Convert.ToString(arrTexts.GetValue(i)), ""));
                }
            }
            return listSource;
        }


        static public Hashtable SplitEnumToHashtable(Type enumType) {
            Hashtable listSource = new Hashtable();
            if(enumType != null) {
                Array arrValues = Enum.GetValues(enumType);
                string[] arrTexts = Enum.GetNames(enumType);
                for(int i = 0; i < arrValues.GetLength(0); i++) {
                    // The table is keyed by numeric value, so an enum with two names for one value
                    // makes Add throw ArgumentException.
                    listSource.Add(Convert.ToInt32(arrValues.GetValue(i)), Convert.ToString(arrTexts.GetValue(i)));
                }
            }
            return listSource;
        }

    }
}
