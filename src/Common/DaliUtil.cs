using System;

namespace Common
{
	/// <summary>
	/// Provides static conversion routes to and from
	/// interface data values and human friendly units.
	/// </summary>
	public class DaliUtil
	{
		/// <summary>
		/// This function is useful to DimmingCurvePanel to provide an
		/// update string.
		/// </summary>
		public static double FadeTime2Seconds(int parValue)
		{
			double ret = 0.0;

			//seconds = 0.5 * sqrt(pow( 2, (X) ))
			if (parValue != 0)
			{
				// For example, 4 gives 0.5*sqrt(16) = 2.0 s, and 0 means no fade.
				ret = 0.5*Math.Sqrt(Math.Pow(2, parValue));
			}

			return ret;
		}

		/// <summary>
		/// This function is useful to DimmingCurvePanel to provide an
		/// update string.
		/// </summary>
		public static double FadeRate2Steps(int parValue)
		{
			// For example, 1 gives 506/sqrt(2) ≈ 357.8 steps; nothing clamps the input here.
			return 506.0/Math.Sqrt(Math.Pow(2, parValue));
		}

		/// <summary>
		/// Convert the DALI fade time to seconds (full range: 0 - 45).
		/// </summary>
		/// <param name="parValue">Legal range 0 - 15</param>
		/// <returns>Double value of full range of seconds.</returns>
		public static double FadeTimeToSeconds(byte parValue)
		{
			// Out of range inputs show 0.0 s, the same as a fade time of 0.
			if (parValue > 15)
			{
				// return 0.0s
				return 0.0;
			}

			double ret = 0.0;

			if (parValue != 0)
			{
				// At 15 this gives 0.5*sqrt(32768) ≈ 90.5 s.
				ret = 0.5*Math.Sqrt(Math.Pow(2, parValue));
			}

			// Round off displayed value because the user really does not 
			// need to see exactly how bad we fudged.
			return Math.Round(ret, 1);
		}

		/// <summary>
		/// Convenience function.
		/// 
		/// Convert the DALI fade time exponent to seconds inbto a string.
		/// </summary>
		/// <param name="parValue">Legal input range is 0..15</param>
		/// <returns>Full range of seconn: 0..45 with a suffix of " s".</returns>
		public static string FadeTimeToSecondsString(byte parValue)
		{
			double val = FadeTimeToSeconds(parValue);
			return val + " s"; 
		}

		/// <summary>
		/// Convert the DALI fast fade time (as per ED2.0 specification to ms).
		/// </summary>
		/// <param name="parValue">Legal range 0 - 27.</param>
		/// <returns>Double value of full range of ms.</returns>
		public static double FastFadeTimeToMilliSeconds(byte parValue)
		{
			if (parValue > 27)
			{
				// return 0.0ms
				return 0.0;
			}

			// The steps are 25 ms each, so 27 gives 675 ms.
			return 25.0 * parValue;

		}

		/// <summary>
		/// Convert the DALI fade time to steps (full range 45 - 506).
		/// (steps = 506 / sqrt(2^R) where 1 <= R <= 15)
		/// </summary>
		/// <param name="parValue">Legal range 1 - 15</param>
		/// <returns>Double value of full range of steps.</returns>
		public static double FadeRateToSteps(byte parValue)
		{
			// A rate of 0 or above 15 gives 0, so FadeRateToStepsString shows "0 steps/s" for
			// those.
			if (parValue < 1 || parValue > 15)
			{
				// return 0 steps
				return 0.0;
			}

			// For example, 7 gives 506/sqrt(128) ≈ 44.7, which rounds to 45.
			double ret = 506.0/Math.Sqrt(Math.Pow(2, parValue));

			return Math.Round(ret);
		}

		/// <summary>
		/// Convenience function.
		/// 
		/// Convert the DALI fade time exponent to steps in a string.
		/// </summary>
		/// <param name="parValue">Legal input range is 0..15</param>
		/// <returns>Full range of seconn: 45..506 with a suffix of " steps/s".</returns>
		public static string FadeRateToStepsString(byte parValue)
		{
			double val = FadeRateToSteps(parValue);
			return val + " steps/s"; 
		}

		#region Percent to DALI Light

	
		/// <summary>
		/// For a dimming curve percentage value compute the
		/// equivalent DALI light output value.
		/// </summary>
		/// <param name="percent">0..100</param>
		/// <returns>0..254</returns>
		/// <remarks>
		/// The "percent" value is really (light/256).
		/// See the work sheets for a better demonstration.  I cannot
		/// seem to put a spread sheet on the net.
		/// 
		/// The range from off (light == 0) to setting 1 (light = 1)
		/// is a fairly large range.
		/// </remarks>
		public static byte InverseDimmkurvePercentToDali(double percent)
		{
			// Below 0.05 the result is off, and from 0.05 up to 0.1 it is the lowest level, 1,
			// because the logarithm falls below 1 there.
			if (percent < .05)
			{
				return 0;
			}

			if (percent >= 0.05 && percent < 0.1)
			{
				return 1;
			}

			if (percent > 100)
			{
				return 254;
			}

			// This is the inverse of DimmkurveDaliToPercent: 100 % gives log10(1000)=3, then
			// 3*84.33+1 = 254.
			double x = Math.Log10((double)(10*percent));
	
			x = 84.33333333333333 * x;
			
			// This adjustment by 1 must be wrong, but for some reason everything
			// comes out a bit short.
			x++;

			return (byte)Math.Round(x, 0);
		}

		/// <summary>
		/// Given the DALI fade time in a format that DALI can be used compute the
		/// dimming curve percent value.
		/// </summary>
		/// <param name="dali">Raw data from DALI hardware (DTR0).</param>
		/// <returns>A double that is the percent.</returns>
		/// <remarks>
		/// The "percent" value is really (light/256).
		/// See the work sheets for a better demonstration.  I cannot
		/// seem to put a spread sheet on the net.
		/// 
		/// The range from off (light == 0) to setting 1 (light = 1)
		/// is a fairly large range.
		/// </remarks>
		public static double DimmkurveDaliToPercent(double dali)
		{
			if (dali <= 0)
			{
				return 0.0;
			}

			if (dali >= 254)
			{
				return 100.0;
			}

			// For example, 1 gives 10^-1 = 0.1 %, and 254 gives 10^2 = 100 %.
			double ret = Math.Pow(10.0, (dali - 1.0)/84.33333333333333 - 1.0);

			return Math.Round(ret, 2);
		}

		/// <summary>
		/// Given the DALI fade time in a format that DALI can be used compute the
		/// dimming curve percent value.
		/// </summary>
		/// <param name="dali">Raw data from DALI hardware (DTR0).</param>
		/// <returns>A string that is the percent.</returns>
		/// <remarks>
		/// This routine uses rounding optimized for the string being close
		/// to the UI table display formatting.
		/// </remarks>
		public static string DimmkurveDaliToPercentString(double dali)
		{
			if (dali <= 0.0)
			{
				return Resource.GetString("IDS_Off");
			}

			// This limit is 255 while the others use 254, so 254 still goes through the formula
			// here.
			if (dali >= 255)
			{
				return "MASK";
			}

			double ret = Math.Pow(10.0, (dali - 1.0)/84.33333333333333 - 1.0);

			// Each band keeps its rounding step so that small percentages do not collapse to zero.
			if (ret < .3)
			{
				// round off "0.200" for "0.2"
				ret = Math.Round(ret, 3);
			}
			else
			{
				if (ret < 4.0)
				{
					// round off "1.015" to "1.02"
					ret = Math.Round(ret, 2);
				}
				else
				{
					ret = Math.Round(ret, 1);
				}
			}

			return ret + "%";
		}

		/// <summary>
		/// Given the DALI fade time in a format that DALI can be used compute the
		/// equivalent 255 dimming curve value.
		/// </summary>
		/// <param name="dali">Raw data from DALI hardware (DTR0).</param>
		/// <returns>A double that is in the range 0..255 in accordance IEC Standard 62386-207</returns>
		/// <remarks>
		/// The "percent" value is really (light/256).
		/// See the work sheets for a better demonstration.  I cannot
		/// seem to put a spread sheet on the net.
		/// 
		/// The range from off (light == 0) to setting 1 (light = 1)
		/// is a fairly large range.
		/// </remarks>
		public static double DimmkurveDaliTo255Percent(double dali)
		{
			if (dali <= 0)
			{
				return 0.0;
			}

			if (dali >= 254)
			{
				return 255.0;
			}

			double ret = Math.Pow(10.0, (dali - 1.0)/84.33333333333333 - 1.0);

			// This rescales percent to 0..255, and the clamp above returns 255 at 254 and
			// above.
			ret = ret * 255.0 / 100.0;

			return Math.Round(ret, 2);
		}

		/// <summary>
		/// Provides an accurate percent display of the current DimmingCurve.
		/// </summary>
		/// <param name="percent">
		/// What will eventually be redisplayed as a percent.  Sow generically named so it could also
		/// be used to back compute the DTR value.
		/// 
		/// From XLS form data of browser.  The conversion formulae proposed by CH/ESO111
		/// 
		/// <code>
		/// display   dkValue        dkX
		///  0.4%     x <= 0         0 %
		///  
		/// 0.4%      0 < x < A    100 * 10^ (3 * Y - 1) %  see note
		/// 
		/// 
		///   A      x >= A        100 %
		/// 
		///  where
		///  x = X/100
		///  
		///  Y = X - 0.4
		///  
		///  A = 0.004
		///  
		///  Option 2 for range 0 < x < A.
		///  
		///  dk% = 0.4 * pow(10, (0.04375 * (X - 0.4)))
		///  
		///  Which also satisfies boundary conditions and looks nice.</code>
		///  
		/// According to the specification the displayed percent value must never remain zero unless DTR0 is set as shown in 
		/// the formula. As the accuracy of these sensors is limited, the appetence of light seems to be higher than 0%. 
		/// 0.4% should be fine.
		/// 
		/// The altered dimming curve calculation shouldn't be implemented as it works not standard conform.
		/// </param>
		/// <returns>A double.</returns>
		public static double DimmkurvePercentToPercent(double percent)
		{
			if (percent <= 0)
			{
				return 0.0;
			}

			if (percent > 100)
			{
				return 100.0;
			}

			// At 100 this gives 10^(3*99.6/99.6 - 1) = 100; at 0.4 it gives 10^-1 = 0.1.
			return Math.Pow(10.0, (3.0 * (percent - 0.4))/99.6 - 1.0);
		}

		#endregion

		/// <summary>
		/// Round double using generic System.Math
		/// (0 decimal digits) and return an integer.
		/// </summary>
		/// <param name="val">Any double value.</param>
		/// <returns>Rounded int</returns>
		/// <remarks>
		/// using int = (int)(double) does NOT work for our uses.
		/// </remarks>
		public static int Double2Int(double val)
		{
			// Math.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4.
			return (int)Math.Round(val);
		}

		/// <summary>
		/// Round double using generic System.Math
		/// (0 decimal digits) and return an integer.
		/// </summary>
		/// <param name="val">Any double value.</param>
		/// <returns>Rounded int</returns>
		/// <remarks>
		/// using int = (int)(double) does NOT work for our uses.
		/// </remarks>
		public static int Float2Int(float val)
		{
			return (int)Math.Round(val);
		}
	}
}
