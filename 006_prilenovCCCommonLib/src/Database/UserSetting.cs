using System;

namespace prileno.vCCCommonLib.Database
{
    /// <summary>
    /// One per-user setting row of UserSettingsDb: three numbers, a text and a date whose meaning
    /// depends on the UserSettingTypes value it is stored under.
    /// </summary>
    public class UserSetting
    {
        private bool m_UserSettingExists = false;
        private int m_UserSetting1;
        private int m_UserSetting2;
        private int m_UserSetting3;
        private string m_UserSetting4 = string.Empty;
        private DateTime m_UserSetting5 = DateTime.Now;

        /// <summary>
        /// True when the values were read from a stored row.
        /// </summary>
        public bool UserSettingExists
        {
            get { return this.m_UserSettingExists; }
            set { this.m_UserSettingExists = value; }
        }

        public int UserSetting1
        {
            get { return this.m_UserSetting1; }
            set { this.m_UserSetting1 = value; }
        }

        public int UserSetting2
        {
            get { return this.m_UserSetting2; }
            set { this.m_UserSetting2 = value; }
        }

        public int UserSetting3
        {
            get { return this.m_UserSetting3; }
            set { this.m_UserSetting3 = value; }
        }

        public string UserSetting4
        {
            get { return this.m_UserSetting4; }
            set { this.m_UserSetting4 = value; }
        }

        public DateTime UserSetting5
        {
            get { return this.m_UserSetting5; }
            set { this.m_UserSetting5 = value; }
        }
    }
}
