/*
 * Keeps a weekly schedule as seven 24-character strings of '0' and '1', one per DayOfWeek, and
 * loads, saves and assigns it through TimeFrameDB, DataItemsDb and the change log. The constructor
 * decides whether its ID is a time frame itself (Services.None) or an object whose time frame for
 * a service type is looked up, then either loads from the database or fills every day with ones.
 * The save paths write the masks, the link between an object and a time frame, or both, and ask
 * the user through DialogTimeFrameShow when a time frame is shared by several data items. The IDs,
 * the name and _HasChanges are shared state that these paths read and update, and most of them
 * show exceptions in a message box and return a failure value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Dialogs;
using prileno.vCCCommonLib.Configuration;
using prileno.vCCAPI;
using prileno.vCCAPI.Helper;
using prileno.vCCCommonLib.Factory.Security;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.User;
using System.Threading;

namespace prileno.vCCCommonLib.Factory
{
    [Serializable]
    public class TimeFrameBitMask : IDisposable
    {
        /// <summary>
        /// _NullBitMask stands in for a loaded row whose BitMask is empty; _FullBitMask is the
        /// default for new instances and for a time frame with no stored rows.
        /// </summary>
        private string _NullBitMask = "000000000000000000000000";
        private string _FullBitMask = "111111111111111111111111";

        #region Attributes

        private bool _HasChanges;
        /// <summary>
        /// Indexed by (int)DayOfWeek, so 0 is Sunday and 6 is Saturday; an entry stays null until
        /// set, for example for a weekday missing from the loaded rows.
        /// </summary>
        private string[] m_DayBitMask;
        /// <summary>
        /// The object a time frame is assigned to; it is set by the constructor only when the
        /// service type is not None.
        /// </summary>
        private int m_ObjectDataItemID;
        /// <summary>
        /// The time frame data item whose masks are loaded and saved; it can change to a newly
        /// created copy during SaveTimeFrameAssignment.
        /// </summary>
        private int m_TimeFrameDataItemID;
        /// <summary>
        /// Set by the None constructor, its property and TakeBitMaskFrom; SaveTimeFrame(string)
        /// compares it with m_TimeFrameDataItemID to choose between saving the assignment and
        /// saving the masks.
        /// </summary>
        private int m_SaveTimeFrameDataItemID;
        private string m_TimeFrameName;
        /// <summary>
        /// Integer value of the constructor's Services argument, passed as the type key when the
        /// assignment is read.
        /// </summary>
        private int m_Type;                       //type of timeframe
        /// <summary>
        /// Written by the Active setter and while loading; the Active getter does not read it but
        /// derives its result from the masks.
        /// </summary>
        private bool _Active;
        /// <summary>
        /// Set only when loading finds no usable rows, in which case the full default masks are
        /// used.
        /// </summary>
        private bool _NoTimeFrameAvailable;
        private TimeFrameBitMask.Services _stype;

        /// <summary>
        /// When true, SaveTimeFrameAssignment treats the time frame as possibly shared and lets the
        /// user choose between overwriting it and creating a copy.
        /// </summary>
        private bool m_IsNotOriginal;

        public bool IsNotOriginal
        {
            get { return m_IsNotOriginal; }
            set { m_IsNotOriginal = value; }
        }
        
        #endregion

        #region "Public Properties"

        public int TimeFrameDataItemID
        {
            get { return m_TimeFrameDataItemID; }
            set { m_TimeFrameDataItemID = value; }
        }

        public string TimeFrameName
        {
            get { return m_TimeFrameName; }
            set { m_TimeFrameName = value; }
        }

        public int ObjectDataItemID
        {
            get { return m_ObjectDataItemID; }
            set { m_ObjectDataItemID = value; }
        }

        public int SaveTimeFrameDataItemID
        {
            get { return m_SaveTimeFrameDataItemID; }
            set { m_SaveTimeFrameDataItemID = value; }
        }

        /// <summary>
        /// True only when no day contains a '0'; a default instance with seven full masks gives
        /// true.
        /// </summary>
        public bool CompleteActive
        {
            get
            {
                for (int i = 0; i <= 6; i++)
                {
                    String BitMask = GetDayBitMask((DayOfWeek)i);
                    if (BitMask.IndexOf(Convert.ToChar("0")) >= 0)
                        return false;
                }

                return true;
            }
        }
        /// <summary>
        /// True only when no day contains a '1'.
        /// </summary>
        public bool CompleteDeactive
        {
            get
            {
                for (int i = 0; i <= 6; i++)
                {
                    String BitMask = GetDayBitMask((DayOfWeek)i);
                    if (BitMask.IndexOf(Convert.ToChar("1")) >= 0)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The getter is true as soon as any day has a '1'.
        /// </summary>
        public bool Active
        {
            get
            {
                for (int i = 0; i <= 6; i++)
                {
                    String BitMask = GetDayBitMask((DayOfWeek)i);
                    if (BitMask.IndexOf(Convert.ToChar("1")) >= 0)
                        return true;
                }

                return false;
            }
            set
            {
                _Active = value;
            }
        }

        /// <summary>
        /// False after a load that found no rows for the time frame.
        /// </summary>
        public bool TimeFrameAvailable
        {
            get
            {
                return !_NoTimeFrameAvailable;
            }
        }

        public bool HasChanges
        {
            get { return _HasChanges; }
            set { _HasChanges = value; }
        }
        #endregion

        
        #region Methodes

        /// <summary>
        /// Removes the assignment of DataItemID for the given integer type; any exception is
        /// swallowed and reported only as false.
        /// </summary>
        public bool DeleteTimeFrame(int DataItemID, int Type)
        {
            try
            {
                TimeFrameDB.DeleteTimeFrameAssignment(GetDbProvider.GetProvider(), DataItemID, Type);
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// When the loaded time frame is still the one to save and an object is known, only the
        /// assignment is written and a result of -1 from SaveTimeFrameAssignment becomes false;
        /// otherwise the masks are written to m_TimeFrameDataItemID with the stored service type.
        /// </summary>
        public bool SaveTimeFrame(string ObjectDataItemName)
        {
            if (m_TimeFrameDataItemID == m_SaveTimeFrameDataItemID && m_ObjectDataItemID != 0)
                if (SaveTimeFrameAssignment(m_ObjectDataItemID, _stype, ObjectDataItemName) >= 0)
                    return true;
                else
                    return false;
            else
                return SaveTimeFrame(m_TimeFrameDataItemID, _stype);
        }

        /// <summary>
        /// Replaces whatever time frame DataItemID had for this service by TimeFrameID; deleting
        /// before inserting leaves one assignment per item and type. The log entry names the time
        /// frame by its data item text, and an exception is shown and returns false, possibly after
        /// the delete has already run.
        /// </summary>
        public bool AssignTimeFrameToDataItem(int DataItemID, int TimeFrameID, TimeFrameBitMask.Services stype)
        {
            try
            {
                int iType = Convert.ToInt32(stype);
                TimeFrameDB.DeleteTimeFrameAssignment(GetDbProvider.GetProvider(), DataItemID, iType);
                TimeFrameDB.InsertTimeFrameAssignment(GetDbProvider.GetProvider(), DataItemID, TimeFrameID, iType);
                TreeNodeItem dataitem = new TreeNodeItem();
                dataitem = DataItemsDb.GetDataItemById(TimeFrameID);
                ChangeLogAccessor.ChangeLog.InsertChangeLog(DataItemID, TopicTypes.DynTimeEnergyConst, ModuleTypes.vCC, ChangeLogActions.Assign, "ChangeLogActions.Assign.TimeFrame", dataitem.Text);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Links ObjectDataItemID to a time frame and returns the ID of that time frame, or -1 on
        /// an exception. With m_IsNotOriginal set, the user decides between overwriting a shared
        /// time frame and copying it; otherwise a missing time frame (ID 0) is created first. Every
        /// successful path clears _HasChanges.
        /// </summary>
        public int SaveTimeFrameAssignment(int ObjectDataItemID, TimeFrameBitMask.Services stype, string ObjectDataItemName)
        {
            try
            {
                int iType = Convert.ToInt32(stype);
                if (m_IsNotOriginal)
                {
                    //Wieviele Datenitems haben denselben time frame
                    int count = 0;
                    // Rows that differ from m_ObjectDataItemID (the field, not the parameter) are
                    // counted; rows 5, 7 and 9 with object 7 give a count of 2.
                    DataSet dsAssignedDataItems = TimeFrameDB.GetDataItemsOfTimeFrame(GetDbProvider.GetProvider(), m_TimeFrameDataItemID);

                    foreach (DataRow dr in dsAssignedDataItems.Tables[0].Rows)
                        if (Convert.ToInt32(dr["DataItemID"]) != m_ObjectDataItemID)
                            count++;

                    DialogResult result;
                    // No other item uses this time frame, so it is overwritten without asking.
                    if (count == 0)
                    {
                        result = DialogResult.Yes;
                    }
                    else
                    {
                        DialogTimeFrameShow FrmSmallTimeFrame = new DialogTimeFrameShow(dsAssignedDataItems, DialogMod.Question);
                        result = FrmSmallTimeFrame.ShowDialog();
                    }
                    
                    // Overwrites the shared masks and reassigns; the assignment goes ahead
                    // whatever SaveTimeFrame returns.
                    if (result == DialogResult.Yes)
                    {
                        SaveTimeFrame(m_TimeFrameDataItemID, stype);
                        
                        TimeFrameDB.DeleteTimeFrameAssignment(GetDbProvider.GetProvider(), ObjectDataItemID, iType);
                        TimeFrameDB.InsertTimeFrameAssignment(GetDbProvider.GetProvider(), ObjectDataItemID, m_TimeFrameDataItemID, iType);

                        TreeNodeItem dataitem1 = new TreeNodeItem();
                        dataitem1 = DataItemsDb.GetDataItemById(m_TimeFrameDataItemID);
                        ChangeLogAccessor.ChangeLog.InsertChangeLog(ObjectDataItemID, TopicTypes.DynTimeEnergyConst, ModuleTypes.vCC, ChangeLogActions.Assign, "ChangeLogActions.Assign.TimeFrame", dataitem1.Text);
                        _HasChanges = false;
                        return m_TimeFrameDataItemID;
                    }
                    else if (result == DialogResult.No)
                    {
                        // Creates a new time frame data item under a free name, saves the masks to
                        // it and switches this instance's ID and name to it before reassigning, so
                        // the other sharers keep the old masks.
                        TreeNodeItem TimeFrameDataItem = new TreeNodeItem();
                        ObjectDataItemName = GetNewTimeFrameName(ObjectDataItemName);
                        TimeFrameDataItem.Text = ObjectDataItemName;
                        TimeFrameDataItem.ObjectType = ObjectTypes.vCC_TimeFrame;
                        int timeFrameDataItemID = DataItemsDb.InsertDataItem(TimeFrameDataItem);
                        
                        ChangeLogAccessor.ChangeLog.InsertChangeLog(ObjectDataItemID, TopicTypes.DynTimeEnergyConst, ModuleTypes.vCC, ChangeLogActions.New, "ChangeLogActions.Create.TimeFrame", TimeFrameDataItem.Text);
                        SaveTimeFrame(timeFrameDataItemID, stype);//speichere nun die neue TimeFrame

                        m_TimeFrameName = ObjectDataItemName;
                        m_TimeFrameDataItemID = timeFrameDataItemID;

                        TimeFrameDB.DeleteTimeFrameAssignment(GetDbProvider.GetProvider(), ObjectDataItemID, iType);
                        TimeFrameDB.InsertTimeFrameAssignment(GetDbProvider.GetProvider(), ObjectDataItemID, timeFrameDataItemID, iType);

                        TreeNodeItem dataitem2 = new TreeNodeItem();
                        dataitem2 = DataItemsDb.GetDataItemById(m_TimeFrameDataItemID);
                        ChangeLogAccessor.ChangeLog.InsertChangeLog(ObjectDataItemID, TopicTypes.DynTimeEnergyConst, ModuleTypes.vCC, ChangeLogActions.Assign, "ChangeLogActions.Assign.TimeFrame", dataitem2.Text);
                        _HasChanges = false; 
                        return timeFrameDataItemID;
                    }
                    else 
                    {
                        // Any other dialog result writes nothing, keeps _HasChanges and returns
                        // the current ID.
                        return m_TimeFrameDataItemID;
                    }
                }
                else
                {
                    // Only a newly created time frame gets its masks saved here; an existing one
                    // is only reassigned.
                    if (m_TimeFrameDataItemID == 0)//Muss neuer TimeFrame sein
                    {
                        TreeNodeItem TimeFrameDataItem = new TreeNodeItem();
                        ObjectDataItemName = GetNewTimeFrameName(ObjectDataItemName);
                        TimeFrameDataItem.Text = ObjectDataItemName;
                        TimeFrameDataItem.ObjectType = ObjectTypes.vCC_TimeFrame;
                        int timeFrameDataItemID = DataItemsDb.InsertDataItem(TimeFrameDataItem);
                        
                        ChangeLogAccessor.ChangeLog.InsertChangeLog(ObjectDataItemID, TopicTypes.DynTimeEnergyConst, ModuleTypes.vCC, ChangeLogActions.New, "ChangeLogActions.Create.TimeFrame", TimeFrameDataItem.Text);
                        SaveTimeFrame(timeFrameDataItemID, stype);//speichere nun die neue TimeFrame
                        
                        m_TimeFrameName = ObjectDataItemName;
                        m_TimeFrameDataItemID = timeFrameDataItemID;
                    }

                    // Delete then insert keeps a single assignment for this object and type.
                    TimeFrameDB.DeleteTimeFrameAssignment(GetDbProvider.GetProvider(), ObjectDataItemID, iType);
                    TimeFrameDB.InsertTimeFrameAssignment(GetDbProvider.GetProvider(), ObjectDataItemID, m_TimeFrameDataItemID, iType);
                    TreeNodeItem dataitem3 = new TreeNodeItem();
                    dataitem3 = DataItemsDb.GetDataItemById(m_TimeFrameDataItemID);
                    ChangeLogAccessor.ChangeLog.InsertChangeLog(ObjectDataItemID, TopicTypes.DynTimeEnergyConst, ModuleTypes.vCC, ChangeLogActions.Assign, "ChangeLogActions.Assign.TimeFrame", dataitem3.Text);
                    _HasChanges = false;
                    
                    return m_TimeFrameDataItemID;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // -1 is never a valid data item ID here, so callers test for a negative result.
                return -1;
            }
        }

        /// <summary>
        /// Rewrites all seven days for DataItemID. Returns true even when a user without
        /// OverwriteTimeFrame is shown the sharing dialog and nothing is written.
        /// </summary>
        public bool SaveTimeFrame(int DataItemID, TimeFrameBitMask.Services stype)
        {
            try
            {
                int iType = Convert.ToInt32(stype);
                string datastring = Environment.NewLine;
                string datastringE = string.Empty;
                // One row per data item that uses this time frame.
                DataSet ds = TimeFrameDB.GetDataItemsOfTimeFrame(GetDbProvider.GetProvider(), DataItemID);
                
                // The permission check only applies when the time frame is shared; if the current
                // principal is not a vCCPrincipal the cast throws and the catch below returns
                // false.
                if (ds.Tables[0].Rows.Count > 1)
                {
                    if (!((vCCPrincipal)Thread.CurrentPrincipal).CurrentRole.IsAllowedForFunction(SecurityFunctionTypes.OverwriteTimeFrame.ToString()))
                    {
                        DialogTimeFrameShow dtfshow = new DialogTimeFrameShow(ds, DialogMod.Question);
                        dtfshow.ShowDialog();
                        return true;
                    }
                }

                // All stored days are removed first so the seven inserts below leave exactly one
                // row per weekday.
                TimeFrameDB.DeleteTimeFrame(GetDbProvider.GetProvider(), DataItemID);
                
                for (int j = 0; j <= 6; j++)
                {
                    TimeFrameDB.InsertTimeFrameData(GetDbProvider.GetProvider(), DataItemID, j, GetDayBitMask((DayOfWeek)j));

                    // Days 1 to 6 are appended in order and day 0 is held back and added last, so
                    // the log text reads Monday to Sunday: a newline, then "1: mask" to "6: mask",
                    // then "0: mask".
                    if (j > 0)
                        datastring += j + ": " + GetDayBitMask((DayOfWeek)j) + Environment.NewLine;
                    else
                        datastringE = j + ": " + GetDayBitMask((DayOfWeek)j) + Environment.NewLine;
                }

                //Versenden des Changelogs
                datastring += datastringE;
                
                TreeNodeItem tItem = new TreeNodeItem();
                tItem = DataItemsDb.GetDataItemById(DataItemID);
                
                // The log entry is skipped when the time frame data item cannot be found.
                if (tItem != null)
                    ChangeLogAccessor.ChangeLog.InsertChangeLog(DataItemID, TopicTypes.DynTimeEnergyConst, ModuleTypes.vCC, ChangeLogActions.Change, "ChangeLogActions.Change.TimeFrame", tItem.Text + "|" + datastring);
                
                _HasChanges = false;
                
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Fills the masks from stored rows, either of the time frame itself (Services.None) or of
        /// the time frame assigned to m_ObjectDataItemID for m_Type, in which case the time frame
        /// ID and name are looked up too.
        /// </summary>
        private void LoadTimeFrameFromDatabase()
        {
            try
            {
                DataSet ds;
                
                if (_stype == TimeFrameBitMask.Services.None)//data Timeframe
                    ds = TimeFrameDB.GetTimeFrameData(GetDbProvider.GetProvider(), m_TimeFrameDataItemID);
                else
                {
                    ds = TimeFrameDB.GetTimeFrameOfDataItem(GetDbProvider.GetProvider(), m_ObjectDataItemID, m_Type);
                    m_TimeFrameDataItemID = TimeFrameDB.GetTimeFrameID(GetDbProvider.GetProvider(), m_ObjectDataItemID, m_Type);
                    
                    try
                    {
                        // A failed name lookup leaves the name empty instead of aborting the load.
                        m_TimeFrameName = DataItemsDb.GetDataItemById(m_TimeFrameDataItemID).Text;
                    }
                    catch
                    {
                        m_TimeFrameName = string.Empty;
                    }
                }

                bool anydate = false;

                try
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string bitmask;
                        // An empty BitMask is read as all zeros.
                        if (Convert.ToString(dr["BitMask"]).Length == 0)
                            bitmask = _NullBitMask;
                        else
                            bitmask = Convert.ToString(dr["BitMask"]);

                        if (bitmask.IndexOf(Convert.ToChar("1")) >= 0)
                            _Active = true;

                        // The WeekDay column is used directly as the array index, so it must lie
                        // from 0 to 6.
                        SetDayBitMask((DayOfWeek)Convert.ToInt32(dr["WeekDay"]), bitmask);
                        anydate = true;
                    }
                }
                catch
                {
                }

                // Errors in the row loop are ignored; if none of the rows was stored, every day
                // becomes full, _Active false and _NoTimeFrameAvailable true. Rows stored before
                // an error are kept and the remaining days stay null.
                if (!anydate) for (int i = 0; i <= 6; i++)
                    {
                        SetDayBitMask((DayOfWeek)i, _FullBitMask);
                        _Active = false;
                        _NoTimeFrameAvailable = true;
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        /// <summary>
        /// Throws once Dispose has cleared the array.
        /// </summary>
        public string GetDayBitMask(DayOfWeek wk) { return m_DayBitMask[Convert.ToInt32(wk)]; }

        /// <summary>
        /// Returns the internal array itself, so changes made by the caller change this instance.
        /// </summary>
        public string[] GetBitMask()
        {
            return m_DayBitMask;
        }
        
        public void SetDayBitMask(DayOfWeek wk, string DayBitMask) { m_DayBitMask[Convert.ToInt32(wk)] = DayBitMask; }

        /// <summary>
        /// Copies the masks, IDs, name and IsNotOriginal from tf and marks this instance as
        /// changed; the object ID and service type stay as they were.
        /// </summary>
        public void TakeBitMaskFrom(TimeFrameBitMask tf)
        {
            for (int i = 0; i <= 6; i++)
            {
                SetDayBitMask((DayOfWeek)i, tf.GetDayBitMask((DayOfWeek)i));
                _HasChanges = true;
            }
            m_TimeFrameDataItemID = tf.TimeFrameDataItemID;
            m_SaveTimeFrameDataItemID = tf.SaveTimeFrameDataItemID;
            m_TimeFrameName = tf.m_TimeFrameName;
            m_IsNotOriginal = tf.IsNotOriginal;
        }

        /// <summary>
        /// Compares only the seven masks, ignoring IDs and name; as an overload it leaves
        /// object.Equals(object) and GetHashCode unchanged.
        /// </summary>
        public bool Equals(TimeFrameBitMask tf)
        {
            for (int i = 0; i <= 6; i++)
            {
                string datItem = GetDayBitMask((DayOfWeek)i);
                string newItem = tf.GetDayBitMask((DayOfWeek)i);

                if (datItem != newItem)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Make a Copy of an object and returns the Clone
        /// </summary>
        /// <returns></returns>
        public TimeFrameBitMask Clone()
        {
            // The object ID, save ID, name and service key are not copied; the copy's ID,
            // HasChanges, IsNotOriginal, service type and masks match this one.
            TimeFrameBitMask tfClone = new TimeFrameBitMask();
            tfClone.Active = this.Active;

            tfClone.TimeFrameDataItemID = this.TimeFrameDataItemID;
            tfClone.HasChanges = this.HasChanges;

            tfClone.IsNotOriginal = this.IsNotOriginal;

            tfClone._stype = this._stype;

            string SDayBitMask = string.Empty;
            
            for(int i = 0; i<=6; i++)
            {
                SDayBitMask = this.GetDayBitMask((DayOfWeek)i);
                
                tfClone.SetDayBitMask((DayOfWeek)i,SDayBitMask);
            }
            
            return tfClone;
        }

        /// <summary>
        /// Converted to int and stored as the assignment type; None means the constructor's ID is
        /// the time frame itself.
        /// </summary>
        public enum Services
        {
            ReplicationService = 1000,
            InstallationService = 2000,
            UpdateService = 3000,
            EnergyService = 1,
            None = -1
        }

        /// <summary>
        /// Returns the name unchanged if no time frame uses it, else the first free "_1" to "_100"
        /// suffix: with "Pump" and "Pump_1" taken, "Pump_2" is returned. If all 100 are taken the
        /// original name comes back.
        /// </summary>
        private string GetNewTimeFrameName(string TimeFrameName)
        {
            List<ITreeNodeItem> L = DataItemsDb.GetDataItemsByType(ObjectTypes.vCC_TimeFrame);
            List<string> ls = new List<string>();

            foreach (TreeNodeItem T in L)
                ls.Add(T.Text);

            if (ls.Contains(TimeFrameName))
            {
                for (int i = 1; i <= 100; i++ )
                {
                    if(!ls.Contains(TimeFrameName + "_" + i.ToString()))
                    {
                        return TimeFrameName + "_" + i.ToString();
                    }
                }
            }
            return TimeFrameName;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// For None the ID is the time frame and also the save ID; for any other type it is the
        /// object whose time frame is looked up.
        /// </summary>
        public TimeFrameBitMask(int timeFrameDataItemID, TimeFrameBitMask.Services type)
        {
            m_DayBitMask = new string[7];

            if (type != TimeFrameBitMask.Services.None)
                m_ObjectDataItemID = timeFrameDataItemID;
            else
            {
                m_TimeFrameDataItemID = timeFrameDataItemID;
                m_SaveTimeFrameDataItemID = timeFrameDataItemID;
            }
            
            m_Type = Convert.ToInt32(type);
            _stype = type;
            
            _HasChanges = false;

            //Load TimeFrame from Database
            if (timeFrameDataItemID > 0 || timeFrameDataItemID == -10)
                LoadTimeFrameFromDatabase();
            else //initialize TimeFrame with full bit mask
            {
                for (int i = 0; i <= 6; i++)
                {
                    SetDayBitMask((DayOfWeek)i, _FullBitMask);
                    _HasChanges = true;
                }
            }
        }
        /// <summary>
        /// Starts with all IDs zero and seven full masks, marked as changed.
        /// </summary>
        public TimeFrameBitMask()
        {
            m_DayBitMask = new string[7];

            for (int i = 0; i <= 6; i++)
            {
                SetDayBitMask((DayOfWeek)i, _FullBitMask);
                _HasChanges = true;
            }
        }

        #endregion

        /// <summary>
        /// After this call every mask accessor throws, since the array reference is gone.
        /// </summary>
        public void Dispose()
        {
            if (m_DayBitMask != null) m_DayBitMask = null;
        }
    }
}
