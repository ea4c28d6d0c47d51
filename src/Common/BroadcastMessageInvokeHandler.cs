/*
 * Delegate for handlers that receive a BroadcastMessage together with EventArgs.
 */
using System;

namespace Common
{
	public delegate void BroadcastMessageInvokeHandler(BroadcastMessage message, EventArgs e);
}
