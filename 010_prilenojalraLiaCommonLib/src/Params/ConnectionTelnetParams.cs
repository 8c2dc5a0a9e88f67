/*
 * Holds Telnet connection settings, a PuTTY session name and a port, both kept as strings, that
 * can be copied and compared field by field.
 */
using System;
using System.Reflection;

namespace prileno.jalraLiaCommonLib.Params
{
    public class ConnectionTelnetParams : ICloneable
    {
        public String PuTTYSession = "Default Settings";
        public String Port = "23";

        public ConnectionTelnetParams()
        {
        }
        public object Clone()
        {
            // A shallow copy; both fields are strings, so reassigning a field on the copy leaves
            // the original unchanged.
            return MemberwiseClone();
        }
        public override bool Equals(object obj)
        {
            // Compares every public field found by reflection, so any public field added later
            // joins the comparison automatically.
            if (!(obj is ConnectionTelnetParams))
                return false;
            else
                foreach (FieldInfo f in typeof(ConnectionTelnetParams).GetFields())
                    if (!f.GetValue(this).Equals(f.GetValue(obj)))
                        return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
