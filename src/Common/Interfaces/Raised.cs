/*
 * Delegate carrying a timestamp, category, logging kind, message and display text.
 */
using System;
using Common.Interfaces;

namespace Common.Interfaces
{
	public delegate void Raised(DateTime time, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging,
		string message, string display);
}
