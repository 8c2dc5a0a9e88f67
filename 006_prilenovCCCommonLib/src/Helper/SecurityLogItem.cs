/*
 * Holds one security log record: an ID, whether the action succeeded, the user name, an integer
 * action type, the time it was stored and the computer name.
 */
using System;

namespace prileno.vCCCommonLib.Helper
{
    public class SecurityLogItem
    {
        private int m_Id;
        private bool m_Successfull;
        private string m_Username;
        private int m_ActionType;
        private DateTime m_InsertDate;
        private string m_Computername;

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        public bool Successfull
        {
            get { return m_Successfull; }
            set { m_Successfull = value; }
        }
        /// <summary>
        /// Convert.ToInt32 maps true to 1 and false to 0.
        /// </summary>
        public int Successfull2
        {
            get { return Convert.ToInt32(m_Successfull); }
        }
        public string Username
        {
            get { return m_Username; }
            set { m_Username = value; }
        }
        public int ActionType
        {
            get { return m_ActionType; }
            set { m_ActionType = value; }
        }
        public DateTime InsertDate
        {
            get { return m_InsertDate; }
            set { m_InsertDate = value; }
        }
        public string Computername
        {
            get { return m_Computername; }
            set { m_Computername = value; }
        }
    }
}
