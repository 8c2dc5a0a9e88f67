/*
 * Holds a send flag and a Hashtable together in one object with public fields.
 */
using System.Collections;

namespace prileno.jalraLiaControls.TabPages
{
    public class SendMsgAllParams
    {
        public bool SendMsg;
        public Hashtable ConnTexts;

        public SendMsgAllParams(bool sendMsg, Hashtable connTexts)
        {
            SendMsg = sendMsg;
            // The caller's Hashtable reference is stored, so later changes to it show here.
            ConnTexts = connTexts;
        }
    }
}
