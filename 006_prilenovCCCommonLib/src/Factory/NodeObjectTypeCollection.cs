/*
 * Builds, for one topic type, the list of NodeObjectType definitions supplied by ModuleAccessor,
 * puts a synthetic root in front of it, and answers lookups by ObjectType or by menu text. The
 * root's required categories are the entries marked RootItem. The collection also owns two
 * parallel image lists, 16x16 and 24x24, plus a list of upper-cased path keys. AddImage appends to
 * all three together, so one returned index addresses the same picture in both image lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using prileno.vCCAPI;
using prileno.vCCAPI.Modules;
using prileno.vCCCommonLib.ModuleAccess;
using System.Drawing;
using prileno.vCCCommonLib.Configuration;
using prileno.WinCommonLibC.Helper;

namespace prileno.vCCCommonLib.Factory
{
    public class NodeObjectTypeCollection
    {
        private ArrayList m_ItemArray = null;
        private ImageList m_Images = new ImageList();
        private ImageList m_Images24 = new ImageList();
        private TopicTypes m_TopicType;
        private ArrayList m_ImagesPaths = new ArrayList();

        public NodeObjectTypeCollection(TopicTypes themeType)
        {
            m_TopicType = themeType;
            m_Images.ImageSize = new Size(16, 16);
            m_Images.ColorDepth = SystemColorHelper.GetColorDepth();
            m_Images24.ImageSize = new Size(24, 24);
            m_Images24.ColorDepth = SystemColorHelper.GetColorDepth();
            // The image lists are set up before ModuleAccessor.GetNodeObjectTypes is called, and
            // that call receives this collection. The root is built only afterwards, because
            // GetRootItems walks m_ItemArray, which is still null until this call returns.
            m_ItemArray = ModuleAccessor.GetNodeObjectTypes(themeType, this);

            // The root goes to index 0, which makes it the first entry with RootItem set and so
            // the one GetItem falls back to.
            m_ItemArray.Insert(0, GetVirtualRootItem());
        }

        /// <summary>
        /// The class does not implement IDisposable, so this must be called explicitly. Afterwards
        /// Images and Images24 return null, and a second call does nothing.
        /// </summary>
        public void Dispose()
        {
			if(m_Images != null)
			{
                m_Images.Dispose();
				m_Images = null;
			}
            if(m_Images24 != null)
			{
                m_Images24.Dispose();
				m_Images24 = null;
			}
			GC.SuppressFinalize(this);
        }

        public ArrayList ItemArray
        {
            get { return m_ItemArray; }
        }

        public ImageList Images
        {
            get { return m_Images; }
			set { m_Images = value; }
        }

        public ImageList Images24
        {
            get { return m_Images24; }
			set { m_Images24 = value; }
        }

        public int IndexOfImage(string path)
        {
            // Keys are trimmed and upper-cased, so " a.ico" and "A.ICO" find the same index. A
            // return of -1 means the path was never added, and a null path throws.
            return m_ImagesPaths.IndexOf(path.Trim().ToUpper());
        }

        public int AddImage(Image image16, Image image24, string path)
        {
            // All three lists grow together so that index i means the same picture everywhere.
            // There is no duplicate check: a path added twice gets a second index, while
            // IndexOfImage returns the first one.
            m_Images.Images.Add(image16);
            m_Images24.Images.Add(image24);
            m_ImagesPaths.Add(path.Trim().ToUpper());
            // The result is the new last position, for example 0 after the first image has been
            // added.
            return m_ImagesPaths.Count - 1;
        }

        public NodeObjectType GetVirtualRootItem()
        {
            // The root is built from m_ItemArray as it stands at call time. ObjectType -1 marks it
            // as the synthetic node.
            return new NodeObjectType()
            {
                RequiredCategories = GetRootItems(),
                AllowedDataItems = new List<ChildNodeObjectType>(),
                RootItem = true,
                MenuTextForNewItem = "Root",
                ObjectType = (ObjectTypes)(-1),
                CategoryName = "Root"
            };
        }

        public List<ChildNodeObjectType> GetRootItems()
        {
            List<ChildNodeObjectType> ret = new List<ChildNodeObjectType>();
            ChildNodeObjectType myItem = null;

            foreach (NodeObjectType item in m_ItemArray)
            {
                // The -1 check keeps an existing synthetic root out of the list when this runs
                // again after index 0 has been filled.
                if (item.RootItem && (int)item.ObjectType != -1)
                {
                    myItem = new ChildNodeObjectType();
                    myItem.ChildObjectType = item.ObjectType;
                    // Every root entry gets the same OrderNum of 1.
                    myItem.OrderNum = 1;
                    ret.Add(myItem);
                }
            }

            return ret;
        }

        public NodeObjectType GetItem(ObjectTypes objectType)
        {
            foreach (NodeObjectType currentItem in m_ItemArray)
            {
                if (currentItem.ObjectType == objectType)
                {
                    return currentItem;
                }
            }

            foreach (NodeObjectType currentItem in m_ItemArray)
            {
                // With no exact match, this falls back to the first entry with RootItem set. Since
                // the constructor puts the virtual root first, an unknown type resolves to that
                // root, and null comes back only if no entry is a root item. GetItem2 is the same
                // search without this fallback.
                if (currentItem.RootItem)
                {
                    return currentItem;
                }
            }

            return null;
        }

        public NodeObjectType GetItem2(ObjectTypes objectType)
        {
            foreach (NodeObjectType currentItem in m_ItemArray)
            {
                if (currentItem.ObjectType == objectType)
                {
                    return currentItem;
                }
            }

            return null;
        }

        public NodeObjectType GetItemByNewText(string text, List<ChildNodeObjectType> allowedDataItems)
        {
            foreach (NodeObjectType currentItem in m_ItemArray)
            {
                // The match is exact and case-sensitive on the '&'-stripped menu text. When
                // allowedDataItems is given, a match must also be one of those child types,
                // otherwise the search goes on. Two types sharing one menu text are told apart
                // this way by the parent's allowed list.
                if (currentItem.TextForNewItem == text)
                {
                    if (allowedDataItems != null)
                    {
                        foreach (ChildNodeObjectType child in allowedDataItems)
                        {
                            if (currentItem.ObjectType == child.ChildObjectType)
                                return currentItem;
                        }
                    }
                    else
                    {
                        return currentItem;
                    }
                }
            }
            
            return null;
        }

        public List<NodeObjectType> GetChildDataItemTypesFromObjectType(ObjectTypes objectType, bool excludeRecursiveItems)
        {
            // Because of GetItem's fallback, an unknown type yields the virtual root here. Its
            // AllowedDataItems list is empty, so the result is an empty list.
            NodeObjectType item = GetItem(objectType);

            List<NodeObjectType> ret = new List<NodeObjectType>();
            bool skip;
            NodeObjectType tmpItem;
            foreach (ChildNodeObjectType subItem in item.AllowedDataItems)
            {
                // The child is added when skip stays true. With excludeRecursiveItems set, a child
                // type whose own AllowedDataItems contains its own type is left out. Without that
                // flag, every allowed child is returned.
                skip = true;
                tmpItem = GetItem(subItem.ChildObjectType);
                if (excludeRecursiveItems)
                {
                    foreach (ChildNodeObjectType subItem2 in tmpItem.AllowedDataItems)
                    {
                        if (tmpItem.ObjectType == subItem2.ChildObjectType)
                            skip = false;
                    }
                }
                if (skip)
                {
                    ret.Add(tmpItem);
                }
            }

            return ret;
        }
    }
}
