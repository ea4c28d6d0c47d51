using System;
using System.Drawing;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
	/// <summary>
	/// One section of an XPanderPanelList. A click on its caption expands it; the list then
	/// collapses the other sections.
	/// </summary>
	public class XPanderPanel : BasePanel
	{
		private bool isClosable = true;

		public bool IsClosable { get { return isClosable; } set { isClosable = value; } }

		protected override void OnExpandChanged()
		{
			XPanderPanelList list = this.Parent as XPanderPanelList;
			if (list != null)
			{
				list.PanelExpanded(this);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if ((e.Button == MouseButtons.Left) && CaptionRectangle.Contains(e.Location))
			{
				this.Expand = true;
			}
			base.OnMouseDown(e);
		}
	}
}
