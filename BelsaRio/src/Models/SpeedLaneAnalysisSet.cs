#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using ChartRecorder;
using dotnetCHARTING.WinForms;
using BelsaRio.Core;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer;
using BelsaRio.StatsAnalyzer.Internationalization;
using static BelsaRio.speedLanePreformedQueries;
using System.Data;

#endregion

namespace BelsaRio.Models
{
	/// <summary>
	/// SpeedLaneAnalysisSet object, derived from base model AnalysisSet
	/// </summary>
	[Serializable]
	public class SpeedLaneAnalysisSet : AnalysisSet
	{
		#region Protected Internal Members
		#endregion

		#region Private Members

		
		private int _maxLane;
		private List<speedLanePreformedQueries.speedLaneVehicleRec> _rawRecords;
		private SpeedLaneCube _weeklyCube;
		private SpeedLaneCube _monthlyCube;
		private long _timeIntervalMinutes;
		private int _maxNumberOfLanes;
		private List<double> _vehicleClasses;



		#endregion

		#region Nested Classes

		#endregion

		#region Public Methods


		public override DateTime FirstFullDate
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// speedLaneVehicleRec classes for data
		/// </summary>
		public List<double> VehicleClasses
		{
			get { return _vehicleClasses; }
		}

		/// <summary>
		/// collection of raw, unbinned vehicle records
		/// </summary>
		public List<speedLanePreformedQueries.speedLaneVehicleRec> RawRecords
		{
			get
			{
				return _rawRecords;
			}
		}

		/// <summary>
		/// number of vehicles in set
		/// </summary>
		public override int NumberOfRecords
		{
			get
			{
				var retV = 0;
				if (_rawRecords != null)
				{
					retV = _rawRecords.Count;
				}
				return retV;
			}
		}

		/// <summary>
		/// Weekly cube
		/// </summary>
		public SpeedLaneCube WeeklyCube
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return _weeklyCube; }
		}

		/// <summary>
		/// Monthly cube
		/// </summary>
		public SpeedLaneCube MonthlyCube
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return _monthlyCube; }
		}

		public override bool isBinnedData
		{
			get { throw new NotImplementedException(); }
		}


		public override int ActiveView
		{
			get { return -1; }
			set { throw new NotImplementedException(); }
		}

		public override string DataLocation
		{
			get { return String.Empty; }
		}

		public override string ParsedFilename
		{
			get { return String.Empty; }
		}

		public override int[] ViewsAvailable
		{
			get { throw new NotImplementedException(); }
		}

		public override int NumVehicles
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Probably unnecessary in light of current db structure.
		/// </summary>
		/// <returns></returns>
		public override int DeleteDuplicateRecords()
		{
			return 0;
		}


		/// <summary>
		/// sets the raw records. Added features can use this to jam in
		/// a temp set of data while data is computed.
		/// </summary>
		/// <param name="records"></param>
		public void SetRawRecords(List<speedLaneVehicleRec> records)
		{
			_rawRecords = records;
		}


		public void RebuildCube(List<int> vechileClasses, List<int> lvc, List<int> selectedLanes)
		{
			// The cubes must already exist from BuildCube. lvc is not used here.
			_weeklyCube.BuildCubeNoConfig(vechileClasses, selectedLanes);
			_monthlyCube.BuildCubeNoConfig(vechileClasses, selectedLanes);

			_weeklyCube.BuildReportNumbers();
			_monthlyCube.BuildReportNumbers();


		}

		/// <summary>
		/// Builds the weekly and monthly cube
		/// </summary>
		/// <param name="vechileClasses">
		/// vechileClasses
		/// </param><param name="lvc">legal vehicle class
		/// </param><param name="selectedLanes">selectedLanes
		/// </param><param name="dailyVolumes">dailyVolumes
		/// </param>      
		public void BuildCube(List<int> vechileClasses, List<double> lvc, List<int> selectedLanes, DailyVolumes dailyVolumes)
		{
			_vehicleClasses = new List<double>();
			_vehicleClasses.AddRange(lvc);
			// For metric data, the class lengths are divided by 0.3048 and rounded to whole units.
			// Example: 6.1 gives 20.
			if (Request.IsMPH == false)
			{
				for (var i = 0; i < _vehicleClasses.Count; i++)
				{
					//Converts the lengths to feet
					_vehicleClasses[i] = Math.Round(_vehicleClasses[i]/.3048);
				}
			}
			lvc.Sort();
			// Both cubes take separate array copies of the raw records, so later SetRawRecords
			// calls do not reach them.
			_weeklyCube = new SpeedLaneCube(Request.IsMPH, _speedLimit, selectedLanes,dailyVolumes)
			{
				Vehicles = _rawRecords.ToArray(),
				VehiclesClasses = _vehicleClasses,
				MaxLane = _maxLane,
				StartTime = GetDataStartDate(),
				EndTime = GetDataEndDate()
			};

			_monthlyCube = new SpeedLaneCube(Request.IsMPH, _speedLimit, selectedLanes, dailyVolumes)
			{
				Vehicles = _rawRecords.ToArray(),
				VehiclesClasses = _vehicleClasses,
				MaxLane = _maxLane,
				StartTime = GetDataStartDate(),
				EndTime = GetDataEndDate()
			};
			// After the cubes are built, VehicleClasses refers to the sorted lvc list rather than
			// the converted copy given to the cubes.
			_vehicleClasses = lvc;
			int totalvehicles;
			// The filter goes into both cubes before they are built. Only the monthly cube gets
			// report numbers here.
			DoApplyFilter(FilterInfo, out totalvehicles);

			_weeklyCube.BuildCubeNoConfig(vechileClasses, selectedLanes);
			_monthlyCube.BuildCubeNoConfig(vechileClasses, selectedLanes);

			_monthlyCube.BuildReportNumbers();
		}

		public BigGrid BuildRawExport()
		{
			var retV = new BigGrid(this);
			// One header row plus one row per record, with five columns.
			retV.Allocate(_rawRecords.Count + 1, 5);

			var iRow = 0;
			var iCol = 0;

			retV[iRow, iCol++] = CodeStrings.HARD_Timestamp;
			retV[iRow, iCol++] = String.Format("{0} ({1})", CodeStrings.HARD_Speed,
			                                   Request.IsMPH ? CodeStrings.HARD_MPH : CodeStrings.HARD_KMPH);
			retV[iRow, iCol++] = String.Format("{0} ({1})", CodeStrings.HARD_Length, Request.IsMPH ? "Ft" : "M");
			retV[iRow, iCol++] = CodeStrings.HARD_Lane;
			retV[iRow, iCol++] = CodeStrings.HARD_Direction;

			for (var i = 0; i < _rawRecords.Count; i++)
			{
				iRow++;
				iCol = 0;
				retV[iRow, iCol++] = _rawRecords[i]._dt;
				retV[iRow, iCol++] = _rawRecords[i]._speed;
				retV[iRow, iCol++] = _rawRecords[i]._length;
				retV[iRow, iCol++] = _rawRecords[i]._lane;
				retV[iRow, iCol++] = _rawRecords[i]._direction;
			}

			return retV;
		}


		public override bool SwitchDataView(int seconds)
		{
			// Seconds are truncated to whole minutes, so 90 seconds gives an interval of 1.
			setTimeIntervalMinutes(seconds / 60);
			return true;
		}


		public override DateTime GetTrueDataStartDate()
		{
			var retV = DateTime.MinValue;
			// The start and end assume _rawRecords is in time order. With no records, the widest
			// possible range is returned.
			if (_rawRecords != null && _rawRecords.Count > 0)
			{
				retV = _rawRecords[0]._dt;
			}
			return retV;
		}

		public override DateTime GetTrueDataEndDate()
		{
			var retV = DateTime.MaxValue;
			if (_rawRecords != null && _rawRecords.Count > 0)
			{
				retV = _rawRecords[_rawRecords.Count - 1]._dt;
			}
			return retV;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public override DateTime GetDataStartDate()
		{
			DateTime start, end;
			getFilterStartEndDate(FilterInfo, out start, out end);
			return start;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public override DateTime GetDataEndDate()
		{
			DateTime start, end;
			getFilterStartEndDate(FilterInfo, out start, out end);
			return end;
		}

		public override DateTime GetClosestRecordDateByDate(DateTime dt, int proxmitySec)
		{
			var retVal = new TimeSpan(0, 0, (int) 0);
			if (proxmitySec > 0)
			{
				// A positive proximity moves one time interval forward and a negative one moves
				// back. Zero returns dt unchanged, and the size of proxmitySec is ignored.
				retVal = new TimeSpan(0, 0, (int) _timeIntervalMinutes*60);
			}
			else if (proxmitySec < 0)
			{
				retVal = new TimeSpan(0, 0, (int) _timeIntervalMinutes*-60);
			}
			return dt + retVal;
		}


		public override float getPercentileCnt(int pctle)
		{
			return getPercentileCnt(pctle, DateTime.MinValue, DateTime.MaxValue);
		}


		public override void SetLaneFilter(List<int> lanesToInclude)
		{
			// An empty lane list clears the filter on every record instead of excluding all of
			// them.
			if (lanesToInclude.Count > 0)
			{
				foreach (var record in _rawRecords)
				{
					if (lanesToInclude.Contains(record._lane))
						record._filtered = false;
					else
						record._filtered = true;
				}
			}
			else
			{
				foreach (var record in _rawRecords)
				{
					record._filtered = false;
				}
			}
		}

		public override float getPercentileCnt(int pctle, DateTime startdate, DateTime enddate)
		{
			float retV;
			// The weekly cube is preferred. An exception is thrown only when neither cube has been
			// built.
			if (_weeklyCube != null)
			{
				retV = _weeklyCube.getPercentileCnt(pctle, startdate, enddate);
			}
			else if (_monthlyCube != null)
			{
				retV = _monthlyCube.getPercentileCnt(pctle, startdate, enddate);
			}
			else
			{
				throw new ArgumentException("We want to be using the cubes here, so throw");
			}

			return retV;
		}



		public double[] getPercentileSpeed(int startPercentile, int stopPercentile, DateTime startDate, DateTime stopDate)
		{
			double[] retV = null;
			if (_weeklyCube != null)
			{
				retV = _weeklyCube.getPercentileSpeed(startPercentile, stopPercentile, startDate, stopDate);
			}
			else if (_monthlyCube != null)
			{
				retV = _monthlyCube.getPercentileSpeed(startPercentile, stopPercentile, startDate, stopDate);
			}
			else
			{
				throw new ArgumentException("We want to be using cubes here, so throw");
			}
			return retV;
		}

		public override double getPercentileSpeed(int pctle, DateTime startdate, DateTime enddate)
		{
			double retV;
			if (_weeklyCube != null)
			{
				retV = _weeklyCube.getPercentileSpeed(pctle, startdate, enddate);
			}
			else if (_monthlyCube != null)
			{
				retV = _monthlyCube.getPercentileSpeed(pctle, startdate, enddate);
			}
			else
			{
				throw new ArgumentException("We want to be using the cubes here, so throw");
			}

			return retV;
		}


		public override long getTimeIntervalMinutes()
		{
			return _timeIntervalMinutes;
		}

		public override void setTimeIntervalMinutes(long value)
		{
			_timeIntervalMinutes = value;
		}

		public override int GetNumRecordsBetweenDates(DateTime startd, DateTime endd)
		{
			// Both bounds are exclusive.
			return _rawRecords.Where(t => t._dt > startd && t._dt < endd).ToList().Count;
		}


		public override void clearFreeFloatingAndReinitAllViews()
		{
			throw new NotImplementedException();
		}

		public override void ClearRawFilter()
		{


		}


		public override void markFreeFloatingAndReinitAllViews(int secs)
		{
			throw new NotImplementedException();
		}

		public override void rebin(int seconds)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Gets an array in the simple form of an integer count of data by a 
		/// defined bin width
		/// </summary>
		/// <param name="timePeriodMinutes">bin width</param>
		/// <param name="startDate">date to start the bin start</param>
		/// <param name="stopDate">date to stop the count</param>
		/// <returns>array of data, the index of which is the bin number aka: bin 3 is the 3rd bin
		/// of the time period</returns>
		public override int[] CountsByTime(int timePeriodMinutes, DateTime startDate, DateTime stopDate)
		{
			int maxBin = -1;
			int timePeriodSeconds = timePeriodMinutes*60;
			var binDictionary = new Dictionary<int, int>(); //bin number, count of bin
			var epoch = startDate.ToEpoch();

			foreach (var vveh in _rawRecords)
			{
				int bin;
				if (timePeriodSeconds > 0)
				{
					// The bin number comes from whole seconds since startDate. Records before
					// startDate can give a negative bin, which is skipped below.
					bin = (int) ((vveh._dt.ToEpoch() - epoch) / timePeriodSeconds); //calc bin number
				}
				else
				{
					// A non-positive period gives one bin per second.
					bin = (int) (vveh._dt.ToEpoch() - epoch);

				}
				if (bin > maxBin)
				{
					maxBin = bin;
				}

				// A bin is created for every record, even filtered or out-of-range ones, so the
				// returned array covers every bin seen, and empty bins count zero.
				if (binDictionary.ContainsKey(bin) == false) //create bin
				{
					binDictionary[bin] = 0;
				}

				if (vveh._filtered == false && vveh._dt >= startDate && vveh._dt <= stopDate)
				{
					binDictionary[bin]++; //inc counts 
				}
			}

			// Returns an empty array when there are no records.
			var retV = new int[maxBin + 1];

			foreach (var pair in binDictionary)
			{
				if (pair.Key >= 0)
					retV[pair.Key] = pair.Value; //fill in retv with bin counts
			}

			return retV;
		}


		public override SeriesCollection dataAsScatterSeries(bool doGenMinMaxMarkers, DateTime startd, DateTime endd)
		{
			SpeedLaneBin cur_bin;
			var binbin = new Dictionary<int, SpeedLaneBin>();

			var bin_secs = _timeIntervalMinutes*60;
			var start_clock = startd.ToEpoch(); //start date of bin

			foreach (var t in _rawRecords)
			{

				if (t._filtered==false && t._dt >= startd && t._dt <= endd)//filtered
				{
					int key;
					if (bin_secs > 0)
					{
					  // Bins are keyed by whole bin periods since startd. A non-positive interval,
					  // such as the -1 set in the constructor, gives one bin per second instead.
					  key = (int) ((t._dt.ToEpoch() - start_clock)/bin_secs);
					}
					else
					{
					  key = (int) (t._dt.ToEpoch() - start_clock);
					}

					if (binbin.ContainsKey(key) == false)
					{
						var delta = new TimeSpan(0, 0, (int) (bin_secs > 0 ? key*bin_secs : key)); //seconds to get there

						cur_bin = new SpeedLaneBin(startd + delta);
						binbin[key] = cur_bin;
					}
					else
					{
						cur_bin = binbin[key];
					}

					cur_bin.AddTarget(t._speed);
				}
			}

			var coll_binbin = new SeriesCollection();
			var series_speed = new Series();
			var series_count = new Series();

			series_speed.Name = "Avg Speed";
			series_speed.DefaultElement.Color = System.Drawing.Color.Blue;
			series_count.Name = StringResources.STR_Vehicles;
			series_count.Type = SeriesType.Marker;
			series_count.DefaultElement.Color = System.Drawing.Color.BurlyWood;

			coll_binbin.Add(series_count);
			// The average-speed series is added only when a positive bin interval is set.
			if (bin_secs > 0) //poor mans branch predicion
			{
				coll_binbin.Add(series_speed);
			}


			Element new_e;

			foreach (var pair in binbin)
			{
				foreach (var pair2 in pair.Value.GetSpeedCounts())
				{
					Element count_e = new Element();
					// The marker size grows with the log of the count, so 100 vehicles gives size
					// 8. Counts below about 4 fall under 2 and are raised to 2.
					count_e.Marker.Size = (int) (4*Math.Log10(pair2.Value));
					if (count_e.Marker.Size < 2)
					{
						count_e.Marker.Size = 2;
					}
					count_e.YValue = pair2.Key;
					count_e.Marker.Type = ElementMarkerType.Asterix;
					count_e.Name = String.Empty;
					count_e.XDateTime = pair.Value.BinTime;
					series_count.Elements.Add(count_e);
				}

				if (bin_secs > 0)
				{
					new_e = new Element();
					new_e.YValue = pair.Value.AverageSpeed;
					new_e.XDateTime = pair.Value.BinTime;
					new_e.Name = String.Empty;
					new_e.Marker.Size = 5;
					new_e.Marker.Type = ElementMarkerType.Asterix;
					new_e.XAxisTick = null;

					if (doGenMinMaxMarkers)
					{
						var dummy = pair.Value.TotalTargets;
					}

					new_e.CustomAttributes.Add(CodeStrings.HARD_VehicleCounts);
					new_e.CustomAttributes[CodeStrings.HARD_VehicleCounts] = pair.Value.TotalTargets.ToString();
					series_speed.Elements.Add(new_e);
				}
			}

			return coll_binbin;
		}

		public override SeriesCollection dataAsHistogramSeries(DateTime startDate, DateTime stopDate)
		{
			var coll_binbin = new SeriesCollection(); //should really only have one this one case
			var series_speed = new Series(); // I want to say 3/31/2009 that this only has one

			int totalCount = 0;

			series_speed.Name = StringResources.STR_Counts;

			var maxSpeeder = (int) _weeklyCube.BiggestSpeeder._speed;
			// The histogram runs from speed 1 up to but excluding the biggest speeder's truncated
			// speed. The date arguments are not applied here, and the weekly cube must already be
			// built.
			for (var j = 1; j < maxSpeeder; j++)
			{
				var newElementSpeed = new Element();
				newElementSpeed.Name = j.ToString();
				newElementSpeed.YValue = _weeklyCube.SpeedArray[j];
				totalCount += _weeklyCube.SpeedArray[j];
				newElementSpeed.ShowValue = true;
				series_speed.Elements.Add(newElementSpeed);
			}

			coll_binbin.Add(series_speed);
			return coll_binbin;
		}

		public override SeriesCollection dataAsCountScatterSeries(System.DateTime startd, System.DateTime endd)
		{
			throw new NotImplementedException();
		}

		public override double getPercentileSpeed(int pctle, int starthr, int wkday, DateTime startdate, DateTime enddate)
		{
			throw new NotImplementedException();
		}

		public override void clearFreeFloatingVehiclesMark()
		{
		}


		public override int markFloatingVehicles(int secs, DateTime startdt, DateTime enddt)
		{
			throw new NotImplementedException();
		}

		public override statusdata[] getStatusData()
		{
			throw new NotImplementedException();
		}

		#endregion

		#region Private Methods

		private void MarkLargeVehiclesInRaw(DateTime ds, DateTime de)
		{
			for (var i = 0; i < _rawRecords.Count; i++)
			{
			}
		}

		private void MarkLargeVehicles(DateTime ds, DateTime de)
		{
		}

		private void CheckCounts(int minCount)
		{
			for (int i = 0; i < _rawRecords.Count; i++)
			{
			}
		}

		private void CheckRawCounts(int minCount)
		{
			CheckCounts(minCount);

		}


		/// <summary>
		/// Resets the counts to zero and
		/// applies the filter to input the data into the new buckets
		/// </summary>
		/// <param name="info"></param>
		/// <param name="totalvehicles"></param>
		public void DoApplyFilter(FilterDataInfo info, out int totalvehicles)
		{
			totalvehicles = 0;
			_weeklyCube.DoApplyFilter(info, out totalvehicles);
			// totalvehicles ends up holding the monthly cube's count, because the weekly value is
			// overwritten.
			_monthlyCube.DoApplyFilter(info, out totalvehicles);



		}

		#endregion


		public SpeedLaneAnalysisSet(ReportRequest request, int maxLane)
			: base(request)
		{
			_maxLane = maxLane;
			// -1 marks no time interval set. The binning code then falls back to one-second bins.
			_timeIntervalMinutes = -1;

		}
	}

	public class SpeedLaneBin
	{
		private DateTime _binTime;
		private double _totalTargets;
		private double _totalSpeed;
		private Dictionary<int, double> _speedCounts;
		private Dictionary<int, double> _continuousSpeedCounts;
		private double _minSpeed;
		private double _maxSpeed;

		public double AverageSpeed
		{
			get
			{
				if (_totalTargets != 0)
				{
					return _totalSpeed / _totalTargets;
				}

				return 0;
			}
		}

		public double MaxSpeed
		{
			get { return _maxSpeed; }
		}

		public double MinSpeed
		{
			get { return _minSpeed; }
		}

		public double TotalTargets
		{
			get { return _totalTargets; }
		}

		public DateTime BinTime
		{
			get { return _binTime; }
		}

		public void AddTarget(double speed)
		{
			_totalTargets++;
			_totalSpeed += speed;

			_minSpeed = Math.Min(speed, _minSpeed);
			_maxSpeed = Math.Max(speed, _maxSpeed);

			// The cast truncates, so 49.9 is counted at 49.
			var asint = (int) speed;
			if (_speedCounts.ContainsKey(asint) == false) _speedCounts[asint] = 1;
			else _speedCounts[asint]++;
		}


		/// <summary>
		/// Returns a continuous set for easy charting.
		/// </summary>
		/// <returns></returns>
		public Dictionary<int, double> GetSpeedCounts()
		{
			if (_continuousSpeedCounts == null)
			{
				_continuousSpeedCounts = new Dictionary<int, double>();

				// Only integer speeds that actually occurred are copied, so gaps between the
				// minimum and maximum are left out. The result is cached on the first call, and
				// later AddTarget calls do not refresh it.
				for (var i = (int) _minSpeed; i <= (int) _maxSpeed; i++)
				{
					if (_speedCounts.ContainsKey(i))
						_continuousSpeedCounts[i] = _speedCounts[i];
				}
			}

			return _continuousSpeedCounts;
		}


		public SpeedLaneBin(DateTime binTime)
		{
			_binTime = binTime;
			_totalSpeed = 0d;
			_totalTargets = 0d;
			// Min and max start at the opposite extremes so the first AddTarget sets both.
			_minSpeed = Double.MaxValue;
			_maxSpeed = Double.MinValue;
			_speedCounts = new Dictionary<int, double>();
			_continuousSpeedCounts = null;
		}
	}

	[Serializable]
	public class SpeedLaneCell
	{
		private List<double> m_speedRec;

		// Since this is hidden we can expose instance data for performance
		public double totalSpeed;
		public double totalSpeeders;
		public int noOfRecords;
		public int noOfSpeeders;
		public double _speedLimit;
		public double MaxSpeed;


		public SpeedLaneCell(double speedLimit)
		{
			_speedLimit = speedLimit;
			m_speedRec = new List<double>();
			MaxSpeed = -1;
		}

		// Returns a copy of the speeds for this cell
		public double[] getAllSpeeds()
		{
			return m_speedRec.ToArray();
		}

		public void AddRecord(speedLaneVehicleRec rec)
		{
			if (rec._speed > _speedLimit)
			{
				noOfSpeeders++;
				totalSpeeders += rec._speed;
			}
			noOfRecords++;
			totalSpeed += rec._speed;
			if (rec._speed > MaxSpeed)
			{
				MaxSpeed = rec._speed;
			}
			m_speedRec.Add(rec._speed);
		}

		public void AddCell(SpeedLaneCell toAdd)
		{
			if (toAdd == null)
				return;

			totalSpeed += toAdd.totalSpeed;
			totalSpeeders += toAdd.totalSpeeders;
			noOfRecords += toAdd.noOfRecords;
			noOfSpeeders += toAdd.noOfSpeeders;
			if(toAdd.MaxSpeed > MaxSpeed)
				MaxSpeed = toAdd.MaxSpeed;
			m_speedRec.AddRange(toAdd.m_speedRec);
		}

		// base 1 87 speed
		public string EightFiveSpeedStr
		{
			get
			{
				if (m_speedRec.Count == 0)
				{
					return "0.0";
				}

				// The sort reorders the stored list in place. Later reads and getAllSpeeds see the
				// sorted order.
				m_speedRec.Sort();

				// The index is truncated toward zero, so with 10 speeds the position is 8, the
				// ninth value in sorted order.
				int position = (m_speedRec.Count*85)/100;
				return m_speedRec[position].ToString("0.0");
			}
		}


		public string AvgSpeederStr
		{
			get
			{
				if (noOfSpeeders > 0)
				{
					return (totalSpeeders/noOfSpeeders).ToString("0.0");
				}
				else
				{
					return CodeStrings.HARD_Splat;
				}
			}
		}


		// floating point output
		public string SpeederPercentStr
		{
			get
			{
				if (noOfRecords > 0)
				{
					return ((double) noOfSpeeders/noOfRecords).ToString("0.0%");
				}
				else
				{
					return CodeStrings.HARD_Splat;
				}
			}
		}
	}

	[Serializable]
	public class BinRow
	{
		//The following data members should be persisted with the class

		public int[] Bins { get; set; } //Used for the speed histogram

		private int m_totalCount;

		// Note - Only calculations done here, no C or V!
		public DateTime Start { get; set; } //Used for pretty much everything
		private SpeedLaneCell m_calc; //Used for speed calculations;
		private List<double> m_speeds;
		//Used for SpeederPercentage, TotalCount, NumberOfSpeeders, AverageSpeederStr, 85th percentile

		//The following may not need to be persisted if they are transient values.
		// We will have to see how the performance is with seeing how much time
		// was spent in the constructor.

		// needed for saving speeder percent
		private double _speedLimit;

		private int[] m_histogram;
		private int[] m_classCounts;
		private int[] m_laneCount;

		public string EigthyFiveSpeedStr
		{
			get { return m_calc.EightFiveSpeedStr; }
		}

		public int TotalCount
		{
			get { return m_calc.noOfRecords; }
		}

		public int NoOfSpeeder
		{
			get { return m_calc.noOfSpeeders; }
		}

		public string SpeederPercetage
		{
			get { return m_calc.SpeederPercentStr; }
		}

		public int PaceStart { get; set; }
		public int PaceEnd { get; set; }
		public double PacePercent { get; set; }

		public int[] ClassCounts
		{
			get { return m_classCounts; }
		}

		// Lane 1 is zero
		public int[] LaneCounts
		{
			get { return m_laneCount; }
		}

		public BinRow(DateTime dtBinStartTime, double iSpeedLimit)
		{
			Start = dtBinStartTime;
			Bins = new int[200];
			m_speeds = new List<double>();
			m_calc = new SpeedLaneCell(iSpeedLimit);
			m_totalCount = 0;
			_speedLimit = iSpeedLimit;

			// save the histogram for speed for each bin, allowing us to calc a pace
			// within a bin
			m_histogram = new int[200];
			m_classCounts = new int[20];
			m_laneCount = new int[22]; // fix for fubar
		}

		public void AddRecord(speedLaneVehicleRec rec, int vehicleClass, int minBinSpeed, int maxBinSpeed, int speedBinWidth)
		{
			// Speeds that round to 200 or more are dropped here because the 200-slot histogram is
			// indexed by the rounded speed.
			if (Convert.ToInt32(rec._speed) >= 200)
			{
				return;
			}

			int speedinbin;
			if (Convert.ToInt32(rec._speed) < minBinSpeed)
			{
				speedinbin = 0;
			}
			else
			{
				// Slot 0 holds speeds below minBinSpeed. Other speeds go to slot 1 and up, one
				// slot per speedBinWidth. With minBinSpeed 20 and width 5, a speed of 27 goes to
				// (27 - 20) / 5 + 1 = 2.
				speedinbin = (Convert.ToInt32(rec._speed) - minBinSpeed)/speedBinWidth + 1;
			}

			// Highest slot index; faster speeds are clamped into it. With min 20, max 80 and width
			// 5, upperspeed is 16 - 4 + 1 = 13, so speeds above the range share slot 13.
			var upperspeed = (maxBinSpeed/speedBinWidth) - (minBinSpeed/speedBinWidth) + 1;
			if (speedinbin > upperspeed) //We want 0, 41 bins with an overflow in the 42nd index
			{
				speedinbin = upperspeed;
			}

			Bins[speedinbin]++;
			m_calc.AddRecord(rec);
			m_totalCount++;

			// Convert.ToInt32 rounds half to even, so 44.5 counts as 44 and 45.5 as 46. Speeds that
			// round to 200 were dropped above, so the index stays within m_histogram.
			m_histogram[Convert.ToInt32(rec._speed)]++;

			// vehicleClass must be 0 to 19 and the lane 0 to 21, the sizes of the count arrays.
			m_classCounts[vehicleClass]++;
			m_laneCount[rec._lane]++;
		}

		public void CalculatePace(int paceInterval)
		{
			int start;
			double pct;
			if (FindPace(paceInterval, out start, out pct))
			{
				PaceStart = start;
				PaceEnd = start + paceInterval;
				PacePercent = pct;
			}
		}

		// We actually violate the "Don't pass protected members" rule here, but
		// doing so avoids us having to make a copy of the array which could potentially
		// be 16K if we are doing this on a weekly basis. Static, but since it is not
		// reentrant not for a web site
		private bool FindPace(int paceInterval, out int pacestart, out double pacepct)
		{
			//preset to 'not found' data

			var speed_lo = new int[200];
			for (var i = 0; i < 200; i++)
			{
				speed_lo[i] = i; //fill the array m_histogram with m_speeds from zero to max m_speeds
			}

			pacepct = 0.0;
			pacestart = 0;

			var numVehiclesWithin5 = new int[speed_lo.Length];

			var totalVehicles = 0;
			for (var i = 0; i < speed_lo.Length; i++)
			{
				// Window for start speed i sums histogram slots i through i + paceInterval
				// inclusive, so the window is paceInterval + 1 integer speeds wide. With
				// paceInterval 10 and start 40, speeds 40 to 50 are counted.
				for (var j = i; j < m_histogram.Length && speed_lo[j] <= speed_lo[i] + paceInterval; j++)
				{
					numVehiclesWithin5[i] += m_histogram[j]; //create 5 mph sliding window
				}
			}

			for (int i = 0; i < m_histogram.Length; i++)
			{
				totalVehicles += m_histogram[i];
			}

			// Don't use 0 % as pace start.
			if (totalVehicles == 0)
			{
				return false;
			}

			// Only a strictly larger count replaces the best, so on a tie the lowest starting
			// speed wins.
			int largestSpeed = 0, largestIndex = 0;
			for (var i = 0; i < numVehiclesWithin5.Length; i++)
			{
				if (numVehiclesWithin5[i] > largestSpeed)
				{
					largestSpeed = numVehiclesWithin5[i];
					largestIndex = i;
				}
			}

			pacestart = speed_lo[largestIndex];
			// Share of all vehicles in the best window as a percentage. Example: 120 of 400
			// vehicles inside the window gives 30.0.
			pacepct = ((double) numVehiclesWithin5[largestIndex]/totalVehicles)*100.00;

			return true;
		}
	}



}
