using System;
using System.Threading;

using DaliCommunication;
using DaliCommunication.Adapter;

namespace Common.Clock
{
	/// <summary>
	/// Reads and sets the controller's real-time clock through the option RealTimeClock. Its
	/// value is year (16 bit, little-endian), month, day, hour, minute, second and, when set,
	/// 1 if daylight saving time is used.
	/// </summary>
	public class ClockData
	{
		private ManualResetEvent clockDone = new ManualResetEvent(false);
		/// <summary>
		/// Milliseconds GetRtc waits for the reply.
		/// </summary>
		private int timeout = 800;

		/// <summary>
		/// The controller has a clock from firmware 3 on; hardware is true for the controller
		/// with a battery-backed clock.
		/// </summary>
		public static bool RTCSupported(DaliUnit_Base unit, ref bool hardware)
		{
			hardware = false;
			if (unit == null || !unit.IsOnline() || unit.daliUnitProperties == null)
			{
				return false;
			}

			hardware = (unit.daliUnitProperties.gtin.Text == DaliProfessional_4P_4RProperties.ConGtinProfessionalRtc);
			return unit.daliUnitProperties.versionMajor.Wert >= 3;
		}

		/// <summary>
		/// The controller's time, or DateTime.MinValue when it could not be read.
		/// </summary>
		public DateTime GetRtc(DaliUnit_Base unit, bool wait)
		{
			DateTime result = DateTime.MinValue;
			if (unit == null || unit.adapter == null)
			{
				return result;
			}

			object[] transfer = new object[1];
			clockDone.Reset();
			unit.adapter.OptionSend(Adapter_Base.HelperQueryParameterOption((int)OptionId.RealTimeClock), DlgRtcResult, transfer);
			clockDone.WaitOne(wait ? timeout : 0);

			lock (transfer)
			{
				if (transfer[0] is DateTime)
				{
					result = (DateTime)transfer[0];
				}
			}
			return result;
		}

		private void DlgRtcResult(byte[] data, object tag)
		{
			try
			{
				byte[] value = Adapter_Base.HelperGetParameterOption((int)OptionId.RealTimeClock, data);
				object[] transfer = tag as object[];
				if (value != null && value.Length >= 7 && transfer != null)
				{
					lock (transfer)
					{
						transfer[0] = new DateTime(Binary.GetUInt16(value, 0), value[2], value[3], value[4], value[5], value[6]);
					}
				}
			}
			catch
			{
			}
			clockDone.Set();
		}

		/// <summary>
		/// Sets the controller's clock; 0 when the request was sent.
		/// </summary>
		public int SetRtc(DaliUnit_Base unit, DateTime dt, bool daylightSaving)
		{
			if (unit == null || unit.adapter == null)
			{
				return -1;
			}

			byte[] value = new byte[8];
			Binary.SetUInt16(value, 0, (ushort)dt.Year);
			value[2] = (byte)dt.Month;
			value[3] = (byte)dt.Day;
			value[4] = (byte)dt.Hour;
			value[5] = (byte)dt.Minute;
			value[6] = (byte)dt.Second;
			value[7] = daylightSaving ? (byte)1 : (byte)0;

			if (!unit.adapter.OptionSend(Adapter_Base.HelperSetParameterOption((int)OptionId.RealTimeClock, value), null, null))
			{
				return -1;
			}
			return 0;
		}
	}
}
