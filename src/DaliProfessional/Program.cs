/*
 * Starts the Windows Forms app: registers both exception handlers first, initialises shared
 * settings, shows a splash screen, then runs the main form.
 */
using System;
using System.Windows.Forms;
using Professional.Forms;

namespace DaliProfessional
{
	public static class Program
	{
		public static int _MAX_Columns = 5; // Default = 5

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(frmMain.frmMainExceptionHandling);

			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(frmMain.frmMainUnhandledException);

			Common.InitOnLoad.Initialise();

			// These two calls come before any window, including the splash screen, as Windows
			// Forms requires.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Common.Forms.SplashScreen.ShowSplashScreen("Starting...", null);

			Application.Run(new frmMain());
		}

	}

}
