/*
 * Enumerations for panel appearance (color scheme, caption style, hover state, panel style), two
 * integer constants for caption height and border thickness, and an interface through which panels
 * expose their style, colors, border, icon visibility and expanded state.
 */
namespace BSE.Windows.Forms
{
    public enum ColorScheme
    {
        Professional,
        Custom
    }

    public enum CaptionStyle
    {
        Normal,
        Flat
    }

    public enum HoverState
    {
        None,
        Hover
    }

    public static class Constants
    {
        public const int CaptionMinHeight = 18;
        public const int BorderThickness = 1;
    }

	public enum PanelStyle
	{
		Default,
		Office2007
	}

	/// <summary>
	/// Interface for Panels.
	/// </summary>
	public interface IPanel
	{
		PanelStyle PanelStyle { get; set; }
		ColorScheme ColorScheme { get; set; }
		bool ShowBorder { get; set; }
		bool ShowExpandIcon { get; set; }
		bool ShowCloseIcon { get; set; }
		bool Expand { get; set; }
	}
}
