/*
 * Three thumbnail sizes with implicit values Small 0, Medium 1, Large 2.
 */
namespace prileno.jalraLiaCommonLib.Interfaces
{
    public enum ThumbnailSize
    {
        Small, Medium, Large
    }
}
