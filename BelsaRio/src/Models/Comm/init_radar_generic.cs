/*
 * Builds the radar driver object that matches the connection's radar type and returns it as a
 * radar_interface. The static factory checks conrdr.radarType against groups of enum values, so
 * several models share one driver class, and passes the same connection into the chosen
 * constructor. An unrecognised type shows an error box and yields null.
 */
using BelsaRio.StatsAnalyzer.Internationalization;
using System.Windows.Forms;

namespace BelsaRio.Models.Comm
{
	public class init_radar_generic
	{
		public init_radar_generic()
		{
		}
		
		
		public static radar_interface GetNewRadarInterfaceObject(IRadarCommClassThd conrdr)
		{	
			// For example, DR1500 and DR2500 get the same radar_dr500 driver as DR500; new models
			// must be added to a branch here.
			if(conrdr.radarType == radarTypeEnum.DR500 || conrdr.radarType == radarTypeEnum.DR1500 || conrdr.radarType == radarTypeEnum.DR2500  )
			{
				return new radar_dr500(conrdr);
			}
			else if(conrdr.radarType == radarTypeEnum.SS300 || conrdr.radarType == radarTypeEnum.SS300U)
			{
				return new radar_ss300(conrdr);
			}
			else if(conrdr.radarType == radarTypeEnum.SS400 || conrdr.radarType == radarTypeEnum.SS400U)
			{
				return new radar_ss400(conrdr);
			}
			else if(conrdr.radarType == radarTypeEnum.PD300 || conrdr.radarType == radarTypeEnum.PD310)
			{
				return new radar_pd300(conrdr) as radar_interface;
			}
			else if(conrdr.radarType == radarTypeEnum.DC310)
			{
				return new radar_dc300(conrdr) as radar_interface;
			}
			else if(conrdr.radarType == radarTypeEnum.SPEEDLANE || conrdr.radarType == radarTypeEnum.SPEEDLANEPRO)
			{
				return new radar_speedlane(conrdr) as radar_interface;
			}
			else if(conrdr.radarType == radarTypeEnum.DR600)
			{
				return new radar_dr600(conrdr);
			}
			else if(conrdr.radarType == radarTypeEnum.PD420)
			{
				return new radar_pd400(conrdr) as radar_interface ;
			}
			else if(conrdr.radarType == radarTypeEnum.BIKETRACK)
			{
				return new radar_bike_track(conrdr) as radar_interface ;
			}
			else
			{
				// The message box is modal and blocks the calling thread until dismissed, and
				// callers must handle the null that follows.
				System.Windows.Forms.MessageBox.Show(StringResources.STR_UnknownRadarType, StringResources.STR_NotSupported, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return null;
			}
		}
	}
}
