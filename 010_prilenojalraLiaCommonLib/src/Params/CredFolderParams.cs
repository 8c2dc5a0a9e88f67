/*
 * Holds one credential folder's fields, with Name starting from a resource string and Description
 * and LastUpdateBy starting empty so they are not null.
 */
using System;
using prileno.jalraLiaCommonLib.Properties;

namespace prileno.jalraLiaCommonLib.Params
{
   public class CredFolderParams : IComparable
   {
      public int Id;
      public string Name = Resources.CredFolderParams_NewFolder_Text;
      public string Description = "";
      public DateTime LastUpdate;
      public bool Sorted = true;
      public int OrderNum;
      public string LastUpdateBy = "";
      public bool SortAlpha;

      #region IComparable Members

      public int CompareTo(Object obj)
      {
         // Only this instance's SortAlpha picks the key, Name or OrderNum. Obj must be a
         // CredFolderParams, or the cast throws.
         if (SortAlpha)
            return Name.CompareTo(((CredFolderParams)obj).Name);
         else
            return OrderNum.CompareTo(((CredFolderParams)obj).OrderNum);
      }

      #endregion
   }
}
