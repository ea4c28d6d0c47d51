/*
 * Internal logging contract that is also IDisposable, with twelve Log overloads: an exception, an
 * object or a string id, each alone, with a raise category, with a logging setting, or with both.
 */
using System;
using Common.Interfaces;

namespace Common.Interfaces
{
	internal interface IAppLogbook : IDisposable
	{
		void Log(Exception exc);
		void Log(Exception exc, LogbookTypes.RaiseCategory category);
		void Log(Exception exc, LogbookTypes.Logging logging);
		void Log(Exception exc, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging);
		void Log(object obj);
		void Log(object obj, LogbookTypes.RaiseCategory category);
		void Log(object obj, LogbookTypes.Logging logging);
		void Log(object obj, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging);
		void Log(string id);
		void Log(string id, LogbookTypes.RaiseCategory category);
		void Log(string id, LogbookTypes.Logging logging);
		void Log(string id, LogbookTypes.RaiseCategory category, LogbookTypes.Logging logging);
	}
}
