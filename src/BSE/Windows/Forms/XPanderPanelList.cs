using System;
using System.Drawing;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
	/// <summary>
	/// Accordion of XPanderPanels: the panels are stacked by their captions, one at most is
	/// expanded and fills the remaining height.
	/// </summary>
	public class XPanderPanelList : Panel
	{
		private CaptionStyle captionStyle = CaptionStyle.Normal;
		private Color gradientBackground = Color.Empty;
		private PanelColors panelColors = null;
		private PanelStyle panelStyle = PanelStyle.Default;

		public CaptionStyle CaptionStyle
		{
			get { return captionStyle; }
			set
			{
				captionStyle = value;
				foreach (Control control in this.Controls)
				{
					XPanderPanel panel = control as XPanderPanel;
					if (panel != null)
					{
						panel.CaptionStyle = value;
					}
				}
			}
		}

		public Color GradientBackground
		{
			get { return gradientBackground; }
			set
			{
				gradientBackground = value;
				if (value != Color.Empty)
				{
					this.BackColor = value;
				}
			}
		}

		public PanelColors PanelColors { get { return panelColors; } set { panelColors = value; } }

		public PanelStyle PanelStyle
		{
			get { return panelStyle; }
			set
			{
				panelStyle = value;
				foreach (Control control in this.Controls)
				{
					XPanderPanel panel = control as XPanderPanel;
					if (panel != null)
					{
						panel.PanelStyle = value;
					}
				}
			}
		}

		/// <summary>
		/// Called by a panel that was expanded: the others collapse.
		/// </summary>
		internal void PanelExpanded(XPanderPanel parPanel)
		{
			if (parPanel.Expand)
			{
				foreach (Control control in this.Controls)
				{
					XPanderPanel panel = control as XPanderPanel;
					if ((panel != null) && (panel != parPanel))
					{
						panel.Expand = false;
					}
				}
			}
			PerformLayout();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			XPanderPanel panel = e.Control as XPanderPanel;
			if (panel != null)
			{
				panel.CaptionStyle = captionStyle;
				panel.Expand = panel.Expand && !HasExpanded(panel);
			}
			PerformLayout();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			PerformLayout();
		}

		private bool HasExpanded(XPanderPanel parIgnore)
		{
			foreach (Control control in this.Controls)
			{
				XPanderPanel panel = control as XPanderPanel;
				if ((panel != null) && (panel != parIgnore) && panel.Expand)
				{
					return true;
				}
			}
			return false;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			int count = 0;
			int captions = 0;

			foreach (Control control in this.Controls)
			{
				XPanderPanel panel = control as XPanderPanel;
				if ((panel != null) && panel.Visible)
				{
					count++;
					captions += panel.CaptionHeight;
				}
			}

			if (count > 0)
			{
				Rectangle rc = this.DisplayRectangle;
				int posY = rc.Top;

				foreach (Control control in this.Controls)
				{
					XPanderPanel panel = control as XPanderPanel;
					if ((panel != null) && panel.Visible)
					{
						int height = panel.CaptionHeight;
						if (panel.Expand)
						{
							height = Math.Max(height, rc.Height - captions + panel.CaptionHeight);
						}
						panel.SetBounds(rc.Left, posY, rc.Width, height);
						posY += height;
					}
				}
			}
			base.OnLayout(levent);
		}
	}
}
