/*
 * Defines two settings types: SizeComboItem, a width/height pair, and ConnectionGeneralParams, a
 * set of public fields with defaults for a connection's general settings. SizeComboItem gets value
 * equality, a matching hash, and ordering by X and then Y. It also supplies a display string and a
 * factory for thirteen preset sizes. ConnectionGeneralParams offers a shallow clone and an
 * equality check that uses reflection to compare every public field of two instances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using prileno.jalraLiaCommonLib.Params;
using C1.Win.C1FlexGrid;


namespace prileno.jalraLiaCommonLib.Params
{
    public class SizeComboItem : IComparable
    {
        #region private variables
        /// <summary>
        /// Width and height values; the parameterless constructor leaves both at 0, so such an item
        /// displays as "0 x 0" and not "Custom".
        /// </summary>
        private int m_resX;
        private int m_resY;
        #endregion

        #region constructor
        public SizeComboItem()
        {

        }

        public SizeComboItem(int resX, int resY)
        {
            m_resX = resX;
            m_resY = resY;
        }
        #endregion

        #region public methods
        public int ResX
        {
            get
            {
                return m_resX;
            }
            set
            {
                m_resX = value;
            }
        }

        public int ResY
        {
            get
            {
                return m_resY;
            }
            set
            {
                m_resY = value;
            }
        }

        public string DisplayText
        {
            get
            {
                // Only the exact pair -1, -1 is treated as custom; a single -1 such as (-1, 768)
                // still renders as "-1 x 768".
                if (m_resX == -1 && m_resY == -1)
                {
                    return "Custom";
                }
                // For example, (1024, 768) yields "1024 x 768".
                return m_resX.ToString() + " x " + m_resY.ToString();
            }
        }

        /// <summary>
        /// Builds a fresh list on every call, so callers may add to or reorder it without affecting
        /// later calls. The entries are already in the ascending order that CompareTo defines.
        /// </summary>
        public static List<SizeComboItem> DefaultSizes()
        {

            return new List<SizeComboItem>
                                                 {
                                                     new SizeComboItem(640, 480),
                                                     new SizeComboItem(800, 600),
                                                    new SizeComboItem(1024, 768),
                                                    new SizeComboItem(1152, 864),
                                                    new SizeComboItem(1280, 800),
                                                    new SizeComboItem(1280, 1024),
                                                    new SizeComboItem(1400, 1050),
                                                    new SizeComboItem(1440, 900),
                                                    new SizeComboItem(1600, 1200),
                                                    new SizeComboItem(1680, 1050),
                                                    new SizeComboItem(1920, 1200),
                                                    new SizeComboItem(2048, 1536),
                                                    new SizeComboItem(2560, 1600),
                                                };
        }
        #endregion
        #region Overrides
        public override bool Equals(object obj)
        {
            // IsInstanceOfType returns false for null and true for derived types, so a null
            // argument compares unequal.
            if (!(typeof(SizeComboItem).IsInstanceOfType(obj)))
            {
                return false;
            }
            else
            {
                return m_resX == ((SizeComboItem)obj).ResX && m_resY == ((SizeComboItem)obj).ResY;
            }
        }

        public override int GetHashCode()
        {

            // unchecked lets the multiply wrap instead of throwing in a checked build. For
            // example, (1024, 768) gives 406528 ^ 768 = 407296. Items that Equals treats as the
            // same have the same two fields, so they get the same hash.
            return unchecked((m_resX * 397) ^ m_resY);
        }

        public int CompareTo(object obj)
        {
            SizeComboItem item = obj as SizeComboItem;
            // Height is consulted only when widths tie, so (1280, 800) sorts before (1280, 1024),
            // and both sort after (1152, 864).
            if (this.ResX != item.ResX)
                return this.ResX.CompareTo(item.ResX);
            else
                if (this.ResY != item.ResY)
                    return this.ResY.CompareTo(item.ResY);
                else
                    return 0;

        }
        #endregion


    }
}

namespace prileno.jalraLiaCommonLib.Params
{
    /// <summary>
    /// Common connection parameters
    /// </summary>
    public class ConnectionGeneralParams
        : ICloneable
    {

        #region Public Fields
        public int PreExtAppId;

        public int PostExtAppId;
        /// <summary>
        /// the connection name
        /// </summary>
        public string ConnectionName = jalraLiaCommonLib.Properties.Resources.ConnectionParams_NewConnection_Text;
        /// <summary>
        /// private connection, not stored
        /// </summary>
        public bool Private;

        /// <summary>
        /// Server name
        /// </summary>
        public string ServerName = "";

        /// <summary>
        /// the mac address of connection
        /// </summary>
        public string MACAddress = "";

        /// <summary>
        /// the url for mgmt board
        /// </summary>
        public string MgmtBoardUrl = "";

        /// <summary>
        /// Connection description
        /// </summary>
        public string Description = "";

        /// <summary>
        /// The field has the same name as its type, so the full namespace path is needed to refer
        /// to the type's TabView member and not to this field.
        /// </summary>
        public ConnectionPlace ConnectionPlace = prileno.jalraLiaCommonLib.Params.ConnectionPlace.TabView;

        /// <summary>
        /// Monitor to used (-1 default)
        /// </summary>
        public int Monitor = -1;

        /// <summary>
        /// Use the screen size 
        /// </summary>
        public bool AutoSize = true;

        /// <summary>
        /// The resolution for width
        /// </summary>
        public int ResolutionX = 1024;

        /// <summary>
        /// The resolution for height
        /// </summary>
        public int ResolutionY = 768;



        /// <summary>
        /// Outer tab color
        /// </summary>
        public string TabColor = string.Empty;

        public string InheritedTabColor = string.Empty;

        /// <summary>
        /// Tab Color Style
        /// </summary>
        public TabColorStyle TabColorStyle;

        /// <summary>
        /// Default connection protocol for new connection
        /// </summary>
        public ConnectionProtocol DefaultProtocol;

        public string IconId = string.Empty;

        #endregion

        #region Public Methods


        /// <summary>
        /// Clone
        /// </summary>
        public object Clone()
        {
            // Copies every field value into a new instance; any reference-typed field ends up
            // shared with the original.
            return MemberwiseClone();
        }
        public override bool Equals(object obj)
        {
            // The is test also returns false for null.
            if (!(obj is ConnectionGeneralParams))
            {
                return false;
            }
            else
                foreach (System.Reflection.FieldInfo fi in typeof(ConnectionGeneralParams).GetFields())
                {
                    if (!fi.GetValue(this).Equals(fi.GetValue(obj)))
                        return false;
                }
            return true;

        }

        public override int GetHashCode()
        {

            return base.GetHashCode();
        }
        #endregion
    }
}
