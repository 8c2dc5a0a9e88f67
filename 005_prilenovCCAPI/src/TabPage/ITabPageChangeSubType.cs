/*
 * Receives a sub-type change as an extension object and returns a bool.
 */
namespace prileno.vCCAPI.TabPage
{
    public interface ITabPageChangeSubType 
    {
        bool SubTypeChanged(object extension);
    }
}
