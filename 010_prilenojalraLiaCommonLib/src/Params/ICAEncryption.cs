/*
 * ICA encryption levels with implicit values EncryptionBasic 0 through Encryption128Bit 4.
 */
namespace prileno.jalraLiaCommonLib.Params
{
    public enum ICAEncryption
    {
        EncryptionBasic, Encryption128BitLogon, Encryption40Bit, Encryption56Bit, Encryption128Bit
    }
}
