using System;
using prileno.vCCAPI;

namespace prileno.vCCCommonLib.Factory
{
	/// <summary>
	/// Summary description for ChildNodeObjectType.
	/// </summary>
	public class ChildNodeObjectType: IComparable
	{
        /// <summary>
        /// Defaults to 1. CompareTo sorts only by this value, so nodes with equal numbers keep no
        /// defined order among themselves.
        /// </summary>
        private int m_OrderNum = 1;
        private ObjectTypes m_ChildObjectType;
        private ObjectTypes m_ObjectType;
		private bool m_ShowItemsOnly;
		private bool m_DynamicHide;
		private bool m_Default;

	    public int OrderNum
	    {
	        get { return m_OrderNum; }
	        set { m_OrderNum = value; }
	    }

        public ObjectTypes ChildObjectType
		{
			get{ return m_ChildObjectType;}
			set{ m_ChildObjectType = value;}
		}
		
		public ObjectTypes ObjectType
		{
			get { return m_ObjectType; }
			set { m_ObjectType = value; }
		}

		public bool ShowItemsOnly
		{
			set{m_ShowItemsOnly = value;}
			get{return m_ShowItemsOnly;}
		}
		public bool DynamicHide
		{
			set{m_DynamicHide = value;}
			get{return m_DynamicHide;}
		}
		public bool Default
		{
			get{return m_Default;}
			set{m_Default = value;}
		}

		public ChildNodeObjectType()
		{
			
		}
        
     
		#region Overrides

		/// <summary>
		/// Class Equals operator implementation
		/// </summary>
		/// <param name="obj">Object to compare</param>
		public override bool Equals(object obj)
		{
			if (!(obj is ChildNodeObjectType))
				return false;

			var objToCompare = obj as ChildNodeObjectType;
			// Equality uses only ChildObjectType. OrderNum and the flags are ignored, so it
			// disagrees with CompareTo, which uses only OrderNum.
			return m_ChildObjectType == objToCompare.ChildObjectType;
		}
		/// <summary>
		/// Behaviour for the orderNum property
		/// </summary>
		/// <param name="obj">Object to compare</param>
		public int CompareTo(object obj)
		{
            var objToCompare = obj as ChildNodeObjectType;
            // Passing null or another type makes objToCompare null, and this line throws a
            // NullReferenceException.
            return OrderNum.CompareTo(objToCompare.OrderNum);
		}

		/// <summary>
		/// In c# class with overridden Equals operator has to implement GetHashCode methodes too.
		/// </summary>
		public override int GetHashCode()
		{
            // Reference-based, so nodes that are Equal by ChildObjectType still hash differently.
            return base.GetHashCode();
		}

	    #endregion Overrides

	}
}
