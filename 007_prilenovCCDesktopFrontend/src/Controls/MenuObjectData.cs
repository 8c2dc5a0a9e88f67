using System;

using prileno.vCCAPI;
using prileno.vCCCommonLib.Factory;
using prileno.vCCCommonLib.Dialogs;

namespace prileno.vCCDesktopFrontend.Controls
{ 
    /// <summary>
    /// Holder for Object Menus explained in VersionControl ObjectToolStripMenu
    /// </summary>
    public class MenuObjectData
    {
        #region M E M B E R S

        /// <summary>
        /// Defaults mean a fresh instance offers new, edit, rename, delete, save and history, while
        /// copy, cut, print, paste, export, import, lock and single permission stay off until a
        /// caller sets them.
        /// </summary>
        private bool m_MenuNew = true;
        private bool m_MenuEdit = true;
        private bool m_MenuRename = true;
        private bool m_MenuDelete = true;
        private bool m_MenuCopy = false;
        private bool m_MenuCut = false;
        private bool m_MenuPrint = false; 
        private bool m_MenuSave = true;
        private bool m_MenuPaste = false;
        private bool m_MenuExport = false;
        private bool m_MenuImport = false;
        private bool m_MenuLock = false;
        private bool m_MenuSinglePermission = false;
        /// <summary>
        /// Stays null until LockInfoData is first read, so an instance never asked for lock details
        /// allocates none.
        /// </summary>
        private LockInfoData m_LockInfoData = null;
        private bool m_MenuHistory = true;
        /// <summary>
        /// Starts false, so an object counts as not released unless a caller says otherwise.
        /// </summary>
        private bool m_Released = false;

        #endregion M E M B E R S

        #region P R O P

        /// <summary>
        /// New Object
        /// </summary>
        public bool MenuNew
        {
            get { return m_MenuNew; }
            set { m_MenuNew = value; }
        }

        /// <summary>
        /// Edit Object
        /// </summary>
        public bool MenuEdit
        {
            get { return m_MenuEdit; }
            set { m_MenuEdit = value; }
        }

        /// <summary>
        /// Dlete Object
        /// </summary>
        public bool MenuDelete
        {
            get { return m_MenuDelete; }
            set { m_MenuDelete = value; }
        }

        /// <summary>
        /// Rename Object
        /// </summary>
        public bool MenuRename
        {
            get { return m_MenuRename; }
            set { m_MenuRename = value; }
        }

        /// <summary>
        /// Copy Object
        /// </summary>
        public bool MenuCopy
        {
            get { return m_MenuCopy; }
            set { m_MenuCopy = value; }
        }

        /// <summary>
        /// Cut Object
        /// </summary>
        public bool MenuCut
        {
            get { return m_MenuCut; }
            set { m_MenuCut = value; }
        }

        /// <summary>
        /// Print Object
        /// </summary>
        public bool MenuPrint
        {
            get { return m_MenuPrint; }
            set { m_MenuPrint = value; }
        }

        /// <summary>
        /// Save Object
        /// </summary>
        public bool MenuSave
        {
            get { return m_MenuSave; }
            set { m_MenuSave = value; }
        }


        /// <summary>
        /// Paste Object
        /// </summary>
        public bool MenuPaste
        {
            get { return m_MenuPaste; }
            set { m_MenuPaste = value; }
        }

        /// <summary>
        /// Export Object
        /// </summary>
        public bool MenuExport
        {
            get { return m_MenuExport; }
            set { m_MenuExport = value; }
        }
 
        /// <summary>
        /// Import Object
        /// </summary>
        public bool MenuImport
        {
            get { return m_MenuImport; }
            set { m_MenuImport = value; }
        }

        /// <summary>
        /// Lock Object
        /// </summary>
        public bool MenuLock
        {
            get { return m_MenuLock; }
            set { m_MenuLock = value; }
        }

        /// <summary>
        /// Permission to view this object
        /// </summary>
        public bool MenuSinglePermission
        {
            get { return m_MenuSinglePermission; }
            set { m_MenuSinglePermission = value; }
        }

        /// <summary>
        /// History of object
        /// </summary>
        public bool MenuHistory
        {
            get { return m_MenuHistory; }
            set { m_MenuHistory = value; }
        }

        /// <summary>
        /// Holder for info on current lock
        /// </summary>
        public LockInfoData LockInfoData
        {
            get 
            {
                // Lazy creation means the getter never returns null, even after the setter was
                // given null; the next read then makes a fresh empty LockInfoData.
                if(m_LockInfoData == null)
                {
                    // The new instance is stored in the field, so repeated reads return the same
                    // object and changes made through it persist.
                    m_LockInfoData = new LockInfoData();
                }
                return m_LockInfoData; 
            }
            // Assigning null is allowed and only clears the field, since the getter rebuilds a
            // default on the next read.
            set { m_LockInfoData = value; }
        }

        /// <summary>
        /// True - Object is released and user 
        /// doesn't have permission for ReleasedUpdate
        /// </summary>
        public bool Released
        {
            get { return m_Released; }
            set { m_Released = value; }
        }

        #endregion P R O P

        #region C ' T O R

        /// <summary>
        /// C'tor
        /// </summary>
        public MenuObjectData() { }

        #endregion C ' T O R
    }

    /// <summary>
    /// lock Display info
    /// </summary>
    public class LockInfoData
    {

        #region M E M B E R S

        /// <summary>
        /// With no initialisers, a new instance has the enum's zero value, a disabled button, null
        /// text and no lock item.
        /// </summary>
        private LockDisplayType m_DisplayType;
        private bool m_ButtonEnabled;
        /// <summary>
        /// May be null when nothing was assigned, so readers should handle a missing text.
        /// </summary>
        private string m_TextToDisplay;
        /// <summary>
        /// Stays null when no lock information is available for the current object.
        /// </summary>
        private TreeNodeItem m_LockItem = null;

        #endregion M E M B E R S

        #region P R O P

        /// <summary>
        /// Display type the status panel
        /// </summary>
        public LockDisplayType DisplayType
        {
            get { return m_DisplayType; }
            set { m_DisplayType = value; }
        }

        /// <summary>
        /// Status lock button enabled
        /// </summary>
        public bool ButtonEnabled 
        {
            get { return m_ButtonEnabled; }
            set { m_ButtonEnabled = value; }
        }

        /// <summary>
        /// Status Lock informaion
        /// </summary>
        public string TextToDisplay 
        {
            get { return m_TextToDisplay; }
            set { m_TextToDisplay = value; }
        }

        /// <summary>
        /// The lock item itself(if lock info available)
        /// </summary>
        public TreeNodeItem LockItem
        {
            get { return m_LockItem; }
            set { m_LockItem = value; }
        }
        #endregion P R O P
        #region C ' T O R

        /// <summary>
        /// C'tor
        /// </summary>
        public LockInfoData() { }

        #endregion C ' T O R

    }
}
