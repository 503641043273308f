using System;

using Bralerio.RCP.Monthly;
using System.Windows.Forms;
using System.Drawing;
using Bralerio.RCP.Properties;

namespace Bralerio.RCP.Design
{
	public class MonthlyRCPTreeNode : Milanix.CommonComponents.CamelotModuleTreeNode
	{
		public MonthlyRCPTreeNode() : base(new MonthlyRCPNode()) { }

		public override int AddImage(ref ImageList pImageList)
		{
			// A fresh GUID key never matches an existing entry, so IndexOfKey below returns this
			// icon's index.
			string sKey = System.Guid.NewGuid().ToString();
			// Requests the 16x16 size from the icon resource. The image list keeps its own copy,
			// so the icon read here is released at once.
			using (Icon icon = new Icon(Resources.Folder, 16, 16))
				pImageList.Images.Add(sKey, icon);
			return pImageList.Images.IndexOfKey(sKey);
		}

		public override ToolStripItem[] GetManuItems()
		{
			ToolStripItem[] items = new ToolStripItem[1];
			ToolStripMenuItem newWindowItem = new ToolStripMenuItem("Dodaj nowy miesiąc");
			newWindowItem.Click += (o, e) => { MonthActivities.Add(); };
			items[0] = newWindowItem;
			return items;
		}
	}
}
