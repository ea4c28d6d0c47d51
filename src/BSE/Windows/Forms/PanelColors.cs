namespace BSE.Windows.Forms
{
	/// <summary>
	/// Colour set of a panel list. The panels draw with their own colours for the PanelStyle, so
	/// the list may hold none (null).
	/// </summary>
	public class PanelColors
	{
	}
}
