/*
 * Holds the settings of one external application entry as public fields with defaults, and is
 * marked serializable. Its ordering switches between display name and order number depending on
 * the instance's SortAlpha flag. It also offers a shallow clone and an equality check that
 * compares every public field by reflection.
 */
using System;

namespace prileno.jalraLiaCommonLib.Params
{
    #region ExternalAppParams class

    /// <summary>
    /// ExternalApplication parameters.
    /// </summary>
    [Serializable()]
    public class ExternalAppParams
      : IComparable, ICloneable
    {
        public int Id;
        public int ParentId;
        public int FolderId;
        public string DisplayName = string.Empty;
        public string FileName = string.Empty;
        public string Arguments = string.Empty;
        public string WorkDir = string.Empty;
        public bool WaitForExit;
        /// <summary>
        /// Both maximum waits default to 15, while MinimumWaitIntegrate starts at 0.
        /// </summary>
        public int MaximumWaitExit = 15;
        public bool TryToIntegrate;
        public int MinimumWaitIntegrate;
        public int MaximumWaitIntegrate = 15;
        public bool UseShellExecute;
        public DateTime LastUpdate;
        public string LastUpdateBy = string.Empty;


        public string ImageId = string.Empty;

        public int OrderNum;

        public bool SortAlpha;

        /// <summary>
        /// Field initializers run before this body, so the string fields start empty rather than
        /// null.
        /// </summary>
        public ExternalAppParams() : base()
        {
        }

        /// <summary>
        /// Initialize params
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="displayName">DisplayName</param>
        public ExternalAppParams(int id, string displayName)
            : this()
        {
            Id = id;
            DisplayName = displayName;
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            ExternalAppParams ae = obj as ExternalAppParams;
            // Only this instance's SortAlpha decides the mode, and the other item's flag is
            // ignored. For example, OrderNum 2 against 5 gives a negative result.
            if (SortAlpha)
                return DisplayName.CompareTo(ae.DisplayName);
            else
                return OrderNum.CompareTo(ae.OrderNum);
        }

        #endregion
        #region Copy Constructor & Clone Method

        /// <summary>
        /// Clone a ExternalAppParams instance
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ExternalAppParams))
            {
                return false;
            }
            else
            {
                // Every public field takes part, including LastUpdate and LastUpdateBy, so two
                // entries that differ only in update time are unequal.
                foreach (System.Reflection.FieldInfo fi in typeof(ExternalAppParams).GetFields())
                {
                    if (!fi.GetValue(this).Equals(fi.GetValue(obj)))
                        return false;
                }
            }
            return true;

        }

        public override int GetHashCode()
        {

            return base.GetHashCode();
        }


        #endregion
    }
    #endregion
}
