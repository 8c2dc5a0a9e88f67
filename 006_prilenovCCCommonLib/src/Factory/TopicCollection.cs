/*
 * Holds the topics that ModuleAccessor supplies, together with one shared 24x24 image list whose
 * indices topics can get through AddImage.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using prileno.vCCCommonLib.ModuleAccess;
using prileno.vCCCommonLib.Database;
using prileno.WinCommonLibC.Helper;
using prileno.vCCAPI;

namespace prileno.vCCCommonLib.Factory
{
	public class TopicCollection
	{
		private System.Collections.ArrayList m_ItemArray;
		private ImageList m_Images = new ImageList();

		public TopicCollection()
		{
			m_Images.ImageSize = new Size(24, 24);
			m_Images.ColorDepth = WinCommonLibC.Helper.SystemColorHelper.GetColorDepth();
			// The image settings are applied first because GetTopics receives this collection and
			// may add images through AddImage.
			m_ItemArray = ModuleAccessor.GetTopics(this);
		}

		/// <summary>
		/// Linear search that returns the first topic of that type, or null.
		/// </summary>
		public Topic GetTopic(TopicTypes topicType)
		{
			foreach (Topic topic in m_ItemArray)
				if (topic.TopicType == topicType) return topic;
			return null;
		}

		public System.Collections.ArrayList ItemArray
		{
			get
			{
				return m_ItemArray;
			}
		}


		public ImageList Images
		{
			get
			{
				return m_Images;
			}
			set
			{
				m_Images = value;
			}
		}

		/// <summary>
		/// Returns the new image's index, for example 0 for the first image. The index stays valid
		/// only while the same ImageList remains assigned to Images.
		/// </summary>
		public int AddImage(Image image)
		{
			m_Images.Images.Add(image);
			return (m_Images.Images.Count - 1);
		}
	}
}
