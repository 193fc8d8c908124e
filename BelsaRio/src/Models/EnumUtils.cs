/*
 * Decides whether two flash storage record kinds can be treated as the same kind. For most kinds
 * that means plain equality, while each speed centile log kind also accepts the partner kind that
 * differs only in direction. One static method holds the whole rule in a switch on the first
 * argument, so the class keeps no state and needs no setup. Each pairing is written in both
 * directions, so swapping the arguments gives the same answer for every case listed.
 */
using System;

namespace BelsaRio.Models
{
	public class EnumUtils
	{
		/// <summary>
		/// Returns true when b equals a or is a's opposite-direction partner, and the unit never
		/// crosses over. For example, RECORD_TGCENTILOG_MPH with RECORD_TGCENTILOG_MPH_OUT gives
		/// true, but RECORD_TGCENTILOG_MPH with RECORD_TGCENTILOG_KPH_OUT reaches the MPH case,
		/// finds neither equality nor its partner, and gives false.
		/// </summary>
		public static bool AreCompatible(FLASH_STORAGE_RECORD a, FLASH_STORAGE_RECORD b)
		{
			// Added RECORD_HIST_DEBUG because the sample letter record  (RECORD_SAMPLE_LTR) uses it and can be converted to RECORD_HIST_USER.
			switch (a)
			{	// Don't forget to add new 'compatible' enums to this case.
				case FLASH_STORAGE_RECORD.RECORD_HIST_DEBUG:
				case FLASH_STORAGE_RECORD.RECORD_HIST_TARGET:
				case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
				case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
				case FLASH_STORAGE_RECORD.RECORD_HIST_USER:
					return (a == b);
				// Centile log kinds pair an inbound kind with its outbound counterpart, and the
				// SM, MED and LG kinds below pair only within their own size band, so an SM kind
				// never matches a MED or LG kind.
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT));
				case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:
				case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
				case FLASH_STORAGE_RECORD.RECORD_LANE_CNT:	// passing Lane count data
					return (a == b);
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH));
				case FLASH_STORAGE_RECORD.RECORD_STATUS:
				case FLASH_STORAGE_RECORD.RECORD_SHUTDOWN:
				case FLASH_STORAGE_RECORD.RECORD_LOCATION:
					return (a == b);
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG));
				case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG));
				case FLASH_STORAGE_RECORD.RECORD_TGZ_MPH:
				case FLASH_STORAGE_RECORD.RECORD_TGZ_KPH:
				case FLASH_STORAGE_RECORD.RECORD_CFGVARS:
				case FLASH_STORAGE_RECORD.RECORD_VEHDATA:
				case FLASH_STORAGE_RECORD.RECORD_TGZL_MPH:
				case FLASH_STORAGE_RECORD.RECORD_TGZL_KPH:
					return (a == b);
				// The bike track kind pairs with its own outbound variant in the same way as the
				// plain centile log kinds.
				case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH_OUT));
				case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH_OUT:
					return ((a == b) || (b == FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH));
				// A kind not named above still compares by equality, so the result is the same as
				// an exact-match test. The debug line only marks that the kind has no entry here,
				// and Debug.WriteLine output appears only in builds with DEBUG defined.
				default:
					System.Diagnostics.Debug.WriteLine(String.Format("EnumUtils.AreCompatible: unhandled case for a = {0}, b = {1}, test failed.", a, b));
					return (a == b);
			}
		}
	}
}
