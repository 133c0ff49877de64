/*
 * Static helpers that append rows to a ListViewEx. The first value of a row becomes the item text
 * and the rest become its subitems. PadLine fills each row with empty strings up to the requested
 * number of value columns.
 */
using System;
using System.Windows.Forms;
using Agilent.SA.Forms;
using Agilent.Sa.SystemApplication;
using Agilent.SA.Utils;

namespace Agilent.SA.IACUI
{
	/// <summary>
	/// Summary description for ViewUtil.
	/// </summary>
	public class ViewUtil
	{
		public ViewUtil() { }

		public static void AddLine(ListViewEx listView, string itemName, string itemValue, int valueColumnCount)
		{
			ListViewItem item = listView.Items.Add(itemName);
			item.SubItems.Add(itemValue);
			PadLine(item, valueColumnCount);
		}

		public static void AddLine(ListViewEx listView, string itemName, string[] itemValues, int valueColumnCount)
		{
			ListViewItem item = listView.Items.Add(itemName);
			foreach (string subItem in itemValues)
			{
				item.SubItems.Add(subItem);
			}
			PadLine(item, valueColumnCount);
		}

		/// <summary>
		/// SubItems includes the item's own text at index 0, hence the -1. Example: name plus one
		/// value (Count 2) with valueColumnCount 3 adds two empty strings, reaching Count 4.
		/// </summary>
		public static void PadLine(ListViewItem item, int valueColumnCount)
		{
			while (item.SubItems.Count - 1 < valueColumnCount)
			{
				item.SubItems.Add(string.Empty);
			}
		}

        /// <summary>
        /// row[0] becomes the item text, with the row's image index when the content has one. If
        /// content is null or empty, nothing is added, though an optional clear still takes effect.
        /// </summary>
        public static void AddListContent(ListViewEx listView, ShowContent.ContentData content, bool clearBeforeAdd=false)
        {
            AssertUtil.DebugAssert("AddListContent", listView != null);

            if (clearBeforeAdd)
            {
                listView.Items.Clear();
            }

            
            if (content == null || content.Count < 1)
            {
                return;
            }

            foreach (ShowContent.RowData row in content)
            {
                ListViewItem item;
                if (content.HasImageIndex)
                {
                    item = listView.Items.Add(row[0], row.ImageIndex);
                }
                else
                {
                    item = listView.Items.Add(row[0]);
                }

                for (int i = 1; i < row.Count; i++)
                {
                    item.SubItems.Add(row[i]);
                }

            }

        }
	}
}
