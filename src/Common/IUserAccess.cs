/*
 * AccessRight is a Flags enum whose bits combine, e.g. Service | Expert = 0x05; the interface
 * pairs allowed rights, current rights and a disable-or-hide display mode.
 */
using System;

namespace Common
{
	[Flags]
		public enum AccessRight
	{
		None			= 0x00000000,
		Service			= 0x00000001,
		Production		= 0x00000002,
		Expert			= 0x00000004,
		ThreeDim		= 0x00000040,
		DaliBasic		= 0x00008000,
		Project			= 0x01000000,
		ProjectAdmin	= 0x02000000,
		Experimental	= 0x04000000,
		Evaluation		= 0x08000000,
		Oem				= 0x10000000,
		Developer		= 0x20000000,
		Master			= 0x40000000
	}

	public enum AccessDisplayMode
	{
		Disable		= 0x0000,
		Hide		= 0x0001
	}

	public interface IAccessRight
	{
		AccessRight AccessRightValid { get; set; }
		/// <summary>
		/// Write-only: implementers receive the current rights, but callers cannot read them back.
		/// </summary>
		AccessRight AccessRightCurrent { set; }
		AccessDisplayMode AccessDisplayMode { get; set; }
	}
}
