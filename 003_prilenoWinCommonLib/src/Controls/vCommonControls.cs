/*
 * Windows Forms helpers: selecting a combo box entry by a value stored in its items, a list item
 * that sorts by its display text, and static event handlers that select a text box's contents or
 * filter keystrokes for IP addresses, MAC addresses and host names. The combo helpers walk the
 * box's Items, cast each one to the expected item type, and select the first match; when nothing
 * matches, the current selection stays as it is. The key handlers decide one keystroke at a time
 * through e.Handled, where true throws the character away. They look only at the current text and
 * the key, not at the caret position, and any exception inside them is caught and ignored.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace prileno.WinCommonLib.Controls
{
    public class CHelpTools
    {
        /// <summary>
        /// The VB comparison with TextCompare false is binary and case-sensitive, and it treats a
        /// null StringValue as equal to an empty strValue. Every item must be a CListItem, or the
        /// foreach cast throws InvalidCastException.
        /// </summary>
        public static void Combobox_Set(ref ComboBox cboToSet, string strValue)
        {
            foreach (CListItem item in cboToSet.Items)
            {
                if (Operators.CompareString(item.StringValue, strValue, false) == 0)
                {
                    cboToSet.SelectedIndex = cboToSet.Items.IndexOf(item);
                    return;
                }
            }
        }

        /// <summary>
        /// Items built with the string constructor keep Value 0, so an intValue of 0 matches the
        /// first of them.
        /// </summary>
        public static void Combobox_Set(ref ComboBox cboToSet, int intValue)
        {
            foreach (CListItem item in cboToSet.Items)
            {
                if (item.Value == intValue)
                {
                    cboToSet.SelectedIndex = cboToSet.Items.IndexOf(item);
                    return;
                }
            }
        }

        /// <summary>
        /// Same lookup for boxes filled with ListOfValues items, matched on Id.
        /// </summary>
        public static void ComboboxLoV_Set(ref ComboBox cboToSet, int intValue)
        {
            foreach (CommonLib.Helper.ListOfValues item in cboToSet.Items)
            {
                if (item.Id == intValue)
                {
                    cboToSet.SelectedIndex = cboToSet.Items.IndexOf(item);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// List entry with a display text plus either an int or a string value; the constructor used
    /// decides which one is set.
    /// </summary>
    public class CListItem : IComparable
    {
        private string m_strText;
        private string m_strValue;
        private int m_intValue;

        public string Text
        {
            get { return m_strText; }
            set { m_strText = value; }
        }

        public int Value
        {
            get { return m_intValue; }
            set { m_intValue = value; }
        }

        public string StringValue
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }

        public CListItem(string strText, int intValue)
        {
            m_intValue = 0;
            Text = strText;
            Value = intValue;
        }

        /// <summary>
        /// Value stays 0 here, just as StringValue stays null in the int constructor.
        /// </summary>
        public CListItem(string strText, string strValue)
        {
            m_intValue = 0;
            Text = strText;
            StringValue = strValue;
        }

        /// <summary>
        /// Orders by Text ignoring case, so sorting a list of items puts "alpha" before "Beta". A
        /// null or foreign object throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is CListItem)
            {
                CListItem other = (CListItem)obj;
                return string.Compare(m_strText, other.m_strText, true);
            }
            throw new System.ArgumentException("object is not a CListItem");
        }
    }

    public class CWinHandlers
    {
        public CWinHandlers()
        {

        }

        // Allgemein bei Focus eines Textfelds
        public static void TextboxSelect(System.Object sender, System.EventArgs e)
        {
            // The cast throws if this handler is attached to a control that is not a TextBox.
            var txtBox = (TextBox)sender;
            txtBox.SelectAll();
        }

        // IP-Adresse
        public static void IPAddressTextbox_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsControl(e.KeyChar) && ((TextBox)sender).TextLength >= 15)
                {
                    e.Handled = true;
                }
                else
                {
                    if (char.IsDigit(e.KeyChar) | char.IsControl(e.KeyChar))
                    {
                        e.Handled = false;
                    }
                    else if (Conversions.ToString(e.KeyChar) == ".")
                    {
                        e.Handled = ((TextBox)sender).Text.Split(new char[] { e.KeyChar }).Length > 3;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception exc)
            {

            }
        }

        // MAC-Adresse
        public static void MacAddressTextbox_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                TextBox txtBox = (TextBox)sender;

                // 17 is six hex pairs plus five separators. When text is selected, the key may
                // replace it, so the limit is skipped.
                if (!char.IsControl(e.KeyChar) && txtBox.SelectionLength == 0 && txtBox.TextLength >= 17)
                {
                    e.Handled = true;
                }
                else
                {
                    if (char.IsDigit(e.KeyChar) | char.IsControl(e.KeyChar))
                    {
                        e.Handled = false;

                    }
                    else if (char.IsLetter(e.KeyChar))
                    {
                        // Only the hex letters A to F pass, in either case.
                        switch (char.ToUpper(e.KeyChar).ToString())
                        {
                            case "A":
                            case "B":
                            case "C":
                            case "D":
                            case "E":
                            case "F":
                                {
                                    e.Handled = false;
                                    break;
                                }

                            default:
                                {
                                    e.Handled = true;
                                    break;
                                }
                        }

                    }
                    else if (Conversions.ToString(e.KeyChar) == "-")
                    {
                        // Separators cannot be mixed: a dash is refused once the text holds a
                        // colon, and the colon branch below does the reverse.
                        if (txtBox.Text.IndexOf(":") >= 0)
                        {
                            e.Handled = true;

                        }
                        else
                        {
                            // "00-11-22-33-44" splits into 5 parts, so a fifth dash is allowed;
                            // after five dashes the split gives 6 and the key is rejected.
                            e.Handled = txtBox.Text.Split(new char[] { e.KeyChar }).Length > 5;

                        }

                    }
                    else if (Conversions.ToString(e.KeyChar) == ":")
                    {
                        if (txtBox.Text.IndexOf("-") >= 0)
                        {
                            e.Handled = true;

                        }
                        else
                        {
                            e.Handled = txtBox.Text.Split(new char[] { e.KeyChar }).Length > 5;

                        }

                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception exc)
            {

            }
        }

        // FQDN
        public static void FQDNTextbox_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Keys are upper-cased before this lookup, so lowercase letters and ä, ö, ü pass too.
            string Exceptions = "ABCDEFGHIJKLMNOPQRSTUVWXYZÄÜÖ._-0123456789";

            try
            {
                // Steuerzeichen immer zulassen
                if (char.IsControl(e.KeyChar))
                {
                    e.Handled = false;
                }
                else
                {
                    // Allowed characters are left untouched and keep the default Handled value of
                    // false.
                    if (Exceptions.IndexOf(char.ToUpper(e.KeyChar)) < 0)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception exc)
            {
            }
        }
    }
}
