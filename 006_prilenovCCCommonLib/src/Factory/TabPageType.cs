/*
 * Describes one kind of tab page: which control to load, its title, images, ordering, and the
 * object, template, version and role it belongs to. Instances are serializable and ordered by
 * ObjectType then OrderNum through CompareTo. Equals matches either another TabPageType or an
 * ExtendedTabPageParameter. Clone yields a new instance with the same settings, and setting Image
 * also appends the picture to a 16x16 ImageList.
 */
using System;
using System.Collections;
using prileno.vCCAPI;
using prileno.vCCAPI.TabPage;
using System.Drawing;

using System.Windows.Forms;

namespace prileno.vCCCommonLib.Factory
{
	/// <summary>
	/// The information holder class taht is understood by the Managers
	/// </summary>
	[Serializable()]
	public class TabPageType : IComparable, ITabPageType, ICloneable
	{
		/// <summary>
		/// Starts empty rather than null because Equals calls Equals on it directly.
		/// </summary>
		private string						m_ControlFullName = string.Empty;
		private string						m_AssemblyName = string.Empty;
		private Image						m_Image;
		private TabPageTypes				m_Id;
		private string						m_Title;
		private string						m_Description;
		private ObjectTypes					m_ObjectType;
		private bool						m_IsUnderMasterControl;
		private string						m_ImagePath;
		private string						m_ImageDll = string.Empty;
		private bool						m_IsDynamic;
		private ArrayList					m_DynamicParents;
		private bool						m_IsHidden;
		private TabPageExtendedTypes		m_ExtendedType;
		/// <summary>
		/// Created with the instance and sized 16x16 in the constructor; it grows by one image each
		/// time the Image property is set.
		/// </summary>
		private System.Windows.Forms.ImageList				m_Images = new ImageList();
		private bool						m_ShowAlwaysOnDependency;
		/// <summary>
		/// Defaults to 1, so types never given an order number compare as equal within their
		/// ObjectType.
		/// </summary>
		private int							m_OrderNum = 1;
		private ArrayList					m_DependentExtendedTypes;
		private int							m_GroupId;
		private int							m_AssignedGroupId;
		private string						m_ExtraTag;
		private int							m_TemplateId;
		private int							m_VersionId;
		private int							m_RoleId;
		#region constructor
		/// <summary>
		/// Only ObjectType is required here; all other settings are assigned through properties
		/// afterwards.
		/// </summary>
		public TabPageType( ObjectTypes objectType )
		{
			m_ObjectType = objectType;
			m_Images.ImageSize = new Size(16,16);
		}
		#endregion

		#region ITabPagePedestal Members

		public TabPageTypes Id
		{
			get { return m_Id; }
			set{ m_Id = value; }
		}
		public ObjectTypes ObjectType
		{
			get { return m_ObjectType; }
			set{ m_ObjectType = value; }
		}
		public string Title
		{
			get { return m_Title; }
			set{ m_Title = value; }
		}
		public string Description
		{
			get { return m_Description; }
			set{ m_Description = value; }
		}

		public string ControlFullName
		{
			get { return m_ControlFullName; }
			set{ m_ControlFullName = value; }
		}
		public string AssemblyName
		{
			get { return m_AssemblyName; }
			set{ m_AssemblyName = value; }
		}
		public bool IsDynamic
		{
			get { return m_IsDynamic; }
			set{ m_IsDynamic = value; }
		}
		public ArrayList DynamicParents
		{
			get { return m_DynamicParents; }
			set{ m_DynamicParents = value; }
		}
		public bool IsHidden
		{
			get { return m_IsHidden; }
			set{ m_IsHidden = value; }
		}
		/// <summary>
		/// Is the control under a master control 
		/// it can be shown in the global TabPageControl
		/// if it is not under the master control 
		/// its container will create a new TabPage and add it there
		/// </summary>
		public bool IsUnderMasterControl
		{
			get { return m_IsUnderMasterControl; }
			set{ m_IsUnderMasterControl = value; }
		}
		public int GroupId
		{
			get{ return m_GroupId; }
			set{ m_GroupId = value; }
		}
		public int AssignedGroupId
		{
			get{ return m_AssignedGroupId; }
			set{ m_AssignedGroupId = value; }
		}
		public string ImagePath
		{
			get { return m_ImagePath; }
			set { m_ImagePath = value; }
		}
		public string ImageDll
		{
			get { return m_ImageDll; }
			set { m_ImageDll = value; }
		}
		public Image Image
		{
			get { return m_Image; }
			set 
			{ 
				// Each assignment adds the image without removing earlier ones. Setting Image
				// twice leaves two entries in the list, while Image returns only the last.
				m_Image = value;
				m_Images.Images.Add( m_Image );
			}
		}
		public ImageList ImageList
		{
			get { return m_Images; }
		}
		public int OrderNum
		{
			get { return m_OrderNum; }
			set { m_OrderNum = value; }
		}
		#endregion

		#region IExtendedTabPagePedestal Members

		/// <summary>
		/// Extended type of the TabPagePedestal
		/// </summary>
		public TabPageExtendedTypes ExtendedType
		{
			get { return m_ExtendedType; }
			set { m_ExtendedType = value; }
		}
		/// <summary>
		/// List of dependent extended types
		/// i.e. TabPageExtendedTypes.Notepad
		/// </summary>
		public ArrayList DependentExtendedTypes
		{
			get { return m_DependentExtendedTypes; }
			set { m_DependentExtendedTypes = value; }
		}
		/// <summary>
		/// If you want the Pedestal to be shown on the dependency instantially set true
		/// </summary>
		public bool ShowAlwaysOnDependency
		{
			get { return m_ShowAlwaysOnDependency; }
			set { m_ShowAlwaysOnDependency = value; }
		}
		/// <summary>
		/// Additional tag to identify your TabPageType
		/// </summary>
		public string ExtraTag
		{
			get { return m_ExtraTag; }
			set { m_ExtraTag = value; }
		}
		public int TemplateId
		{
			get { return m_TemplateId; }
			set { m_TemplateId = value; }
		}
		public int VersionId
		{
			get { return m_VersionId; }
			set { m_VersionId = value; }
		}
		public int RoleId
		{
			get { return m_RoleId; }
			set { m_RoleId = value; }
		}

		#endregion

		#region object Members
		/// <summary>
		/// To indentify the instance
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if( typeof( TabPageType ).IsInstanceOfType(obj)
			)
			{
				TabPageType tempTabPageType = obj as TabPageType;

				// Two TabPageType instances match when Id, ObjectType, TemplateId, VersionId,
				// RoleId and ControlFullName all agree. Title, description, images and grouping
				// play no part.
				return m_Id == tempTabPageType.Id
					&& m_ObjectType == tempTabPageType.ObjectType
					&& m_TemplateId == tempTabPageType.TemplateId
					&& m_VersionId == tempTabPageType.VersionId
					&& m_RoleId == tempTabPageType.RoleId
					&& m_ControlFullName.Equals( tempTabPageType.ControlFullName)
					;
			}
			else if( typeof( prileno.vCCAPI.NewDialog.ExtendedTabPageParameter).IsInstanceOfType(obj)
				)
			{
				prileno.vCCAPI.NewDialog.ExtendedTabPageParameter tempETPP = obj as prileno.vCCAPI.NewDialog.ExtendedTabPageParameter;

				// An ExtendedTabPageParameter is compared only on Id against its TabPageType, plus
				// template, version and role; object type and control name are not checked.
				return m_Id == tempETPP.TabPageType
					&& m_TemplateId == tempETPP.TemplateId
					&& m_VersionId == tempETPP.VersionId
					&& m_RoleId == tempETPP.RoleId
					;
			}
			else
				return false;
		}
		/// <summary>
		/// To sort instances in object collections
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			// obj is expected to be a TabPageType, because the result of the as cast is read
			// without a null check.
			TabPageType tempTabPageType = obj as TabPageType;

			// Types of different ObjectType are ordered by ObjectType; types
			// sharing an ObjectType are ordered by OrderNum.
			if( m_ObjectType != tempTabPageType.ObjectType )
				return m_ObjectType.CompareTo( tempTabPageType.ObjectType );

			// Example: within one ObjectType, OrderNum 1 against OrderNum 3 returns a negative
			// value, so the first sorts ahead.
			return this.OrderNum.CompareTo(tempTabPageType.OrderNum);
		}

		public override int GetHashCode()
		{
			// Uses the default object hash, which depends on the instance rather than on the
			// fields Equals compares.
			return base.GetHashCode ();
		}
		#endregion		

		#region ICloneable Members

		public object Clone()
		{
			// Image, ImageDll and the image list are not carried over, so the clone starts with an
			// empty ImageList. The two ArrayList properties are assigned by reference, so both
			// instances share the same lists.
			return new TabPageType( this.ObjectType )
			{
				AssemblyName = AssemblyName,
				AssignedGroupId = AssignedGroupId,
				ControlFullName = ControlFullName,
				DependentExtendedTypes = DependentExtendedTypes,
				Description = Description,
				DynamicParents = DynamicParents,
				ExtendedType = ExtendedType,
				ExtraTag = ExtraTag,
				GroupId = GroupId,
				Id = Id,
				ImagePath = ImagePath,
				IsDynamic = IsDynamic,
				IsHidden = IsHidden,
				IsUnderMasterControl = IsUnderMasterControl,
				OrderNum = OrderNum,
				RoleId = RoleId,
				ShowAlwaysOnDependency = ShowAlwaysOnDependency,
				TemplateId = TemplateId,
				Title = Title,
				VersionId = VersionId
			};
		}

		#endregion
	}
}
