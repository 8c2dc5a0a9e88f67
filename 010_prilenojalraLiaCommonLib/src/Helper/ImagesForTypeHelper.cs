/*
 * Fills a combo box with the images for one object type: first the type's base image, tagged "0",
 * then one entry per key of its ExtendedImageIndex, tagged with that key. Every image is looked up
 * in the shared image list of the NodeObjectTypeCollection. The two overloads do the same for two
 * combo box types, and entries are appended, so existing items remain.
 */
using System.Windows.Forms;
using System.Drawing;

using prileno.WinCommonLibC.ImageComboBox;
using prileno.vCCCommonLib.Factory;
using prileno.vCCAPI;

using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace prileno.jalraLiaCommonLib.Helper
{
    public class ImagesForTypeHelper
    {
        public static void GetImageListForType(ImageComboBox imageCombo, NodeObjectTypeCollection nodeTypes, ObjectTypes type)
        {
            prileno.vCCCommonLib.Factory.NodeObjectType nodeType = nodeTypes.GetItem(type);
            ImageList myList = new ImageList();
            // The images are copied into a fresh 16x16, 24-bit list of their own, with slot 0
            // holding the base image.
            myList.ImageSize = new Size(16, 16);
            myList.ColorDepth = ColorDepth.Depth24Bit;

            myList.Images.Add(
                nodeTypes.Images.Images[nodeType.ImageIndex]
            );

            ImageComboBoxItem item = new ImageComboBoxItem(0, " ", 0);
            item.Tag = "0";
            imageCombo.Items.Add(item);

            // Starts at 1 because slot 0 is taken, and rises with each extended image, so it
            // always equals the index of the image just added to myList.
            int counter = 1;
            // With no extended images, the combo gets only the base entry.
            if (!object.ReferenceEquals(nodeType.ExtendedImageIndex, null))
            {
                int value;
                foreach (string key in nodeType.ExtendedImageIndex.Keys)
                {
                    value = nodeType.ExtendedImageIndex[key];
                    myList.Images.Add(
                        key,
                        nodeTypes.Images.Images[value]
                    );

                    item = new ImageComboBoxItem(counter, " ", 0);
                    item.Tag = key;
                    imageCombo.Items.Add(item);

                    counter++;
                }
            }

            // The list is attached only after all items are added.
            imageCombo.ImageList = myList;
        }

        public static void GetImageListForType(ComboBoxEx comboBox, NodeObjectTypeCollection nodeTypes, ObjectTypes type)
        {
            prileno.vCCCommonLib.Factory.NodeObjectType nodeType = nodeTypes.GetItem(type);

            ComboItem item = new ComboItem();
            item.Tag = "0";
            // This overload puts each image on its item directly, so no separate image list is
            // built.
            item.Image = nodeTypes.Images.Images[ nodeType.ImageIndex ];
            comboBox.Items.Add(item);

            if (!object.ReferenceEquals(nodeType.ExtendedImageIndex, null))
            {
                int value;
                foreach (string key in nodeType.ExtendedImageIndex.Keys)
                {
                    value = nodeType.ExtendedImageIndex[key];
                    item = new ComboItem();
                    item.Tag = key;
                    item.Image = nodeTypes.Images.Images[ value ];
                    
                    comboBox.Items.Add(item);
                }
            }
        }
    }
}
