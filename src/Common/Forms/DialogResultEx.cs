using System.Windows.Forms;

namespace Common.Forms
{
	/// <summary>
	/// Änderung des DialogResult für das aufrufende Fenster.
	/// 1. Möglichkeit: Die Werten übernehmen und Services machen.
	/// 2. Möglichkeit: Änderungen bewirken die Anzeige eines neuen Fensters
	///		-> Aufgabe des aktuellen Fensters.
	///	3. Hide-All-Mode
	/// </summary>
	public enum DialogResultEx
	{
		None			= (int)DialogResult.None,
		OK				= (int)DialogResult.OK,
		Cancel			= (int)DialogResult.Cancel,
		Abort			= (int)DialogResult.Abort,
		Retry			= (int)DialogResult.Retry,
		Ignore			= (int)DialogResult.Ignore,
		Yes				= (int)DialogResult.Yes,
		No				= (int)DialogResult.No,
		OK_Checked		= OK + Checked,
		Cancel_Checked	= Cancel + Checked,
		Abort_Checked	= Abort + Checked,
		Retry_Checked	= Retry + Checked,
		Ignore_Checked	= Ignore + Checked,
		Yes_Checked		= Yes + Checked,
		No_Checked		= No + Checked,
		/// <summary>
		/// Declaring this after its users is allowed in C#. Keep the value above every DialogResult
		/// value so that (value &amp; ~Checked) gives back the plain result.
		/// </summary>
		Checked			= 0x1000
	}
}
