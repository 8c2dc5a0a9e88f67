/*
 * Serializable pair of a text and a percentage, such as a progress report, both writable after
 * construction; the percentage is stored without any range check.
 */
using System;

namespace prileno.WinCommonLib.Objects
{
    /// <summary>
    /// The attribute lets runtime serializers write out both private fields.
    /// </summary>
    [Serializable()]
    public class Message
    {
        private string m_Message;
        private int m_Percentage;
        public Message(string strMessage, int intPercentage)
        {
            m_Message = strMessage;
            m_Percentage = intPercentage;
        }
        public int Percentage
        {
            get
            {
                return m_Percentage;
            }
            set
            {
                m_Percentage = value;
            }
        }
        public string MessageText
        {
            get
            {
                return m_Message;
            }
            set
            {
                m_Message = value;
            }
        }
    }
}
