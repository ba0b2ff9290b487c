using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MeltaTor.IconHelpers
{
    /// <summary>
    /// Adds file icons to an image list, one image per file extension, and hands out their
    /// indexes for tree nodes.
    /// </summary>
    public class IconListManager
    {
        private readonly ImageList imageList;
        private readonly IconHelper.IconReader.IconSize iconSize;
        /// <summary>
        /// The image index of each extension added so far, ignoring case.
        /// </summary>
        private readonly Dictionary<string, int> extensionIndexes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Creates the manager for an image list the forms also hold their folder images in.
        /// </summary>
        /// <param name="imageList">The tree's image list.</param>
        /// <param name="size">The size of the icons drawn.</param>
        public IconListManager(ImageList imageList, IconHelper.IconReader.IconSize size)
        {
            this.imageList = imageList;
            iconSize = size;
        }

        /// <summary>
        /// Returns the image index of the file's icon, adding the icon at the end of the image list
        /// the first time its extension is seen.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns>The index in the image list.</returns>
        public int AddFileIcon(string fileName)
        {
            string extension = IconHelper.IconReader.GetExtension(fileName);
            if (!extensionIndexes.TryGetValue(extension, out int index))
            {
                // The index is taken when the icon is added, so images the form added earlier
                // (its folder images) keep theirs.
                imageList.Images.Add(IconHelper.IconReader.GetFileIcon(fileName, iconSize));
                index = imageList.Images.Count - 1;
                extensionIndexes.Add(extension, index);
            }
            return index;
        }
    }
}
