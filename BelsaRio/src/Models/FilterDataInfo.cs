/*
 * Holds serializable settings for filtering recorded data: whether the filter is on, a start date
 * with an optional stop after a number of hours, a free-float seconds threshold, a minimum vehicle
 * count, and flags for large vehicles and for where to start. EndDate is the only derived value;
 * every other member is a plain stored property whose default is set in the constructor.
 */
using System;

namespace BelsaRio.Models {
	[Serializable]
	public class FilterDataInfo {
		private bool _activated;
		private DateTime _startDate;
		private bool _stopAfter;
		private float _stopAfterHours;
		private bool _filterFreeFloat;
		private int _freeFloatSecs;
		private bool _minVehicles;
		private int _minNumVehicles;
		private bool _filterLargeVehicles;
		private bool _startFromSelectedData;
        private bool _enStopAtMinVehicles;

		public bool Activated {
			get { return _activated; }
			set { _activated = value; }
		}

		public DateTime StartDate {
			get { return _startDate; }
			set { _startDate = value; }
		}

		/// <summary>
		/// Reads as DateTime.MaxValue, meaning no end, unless both Activated and StopAfter are set.
		/// With the default StopAfterHours of 2, turning both on with a start of 08:00 gives an end
		/// of 10:00.
		/// </summary>
		public DateTime EndDate {
			get {
				DateTime endDate = DateTime.MaxValue;

				if (Activated && StopAfter) {
					endDate = StartDate.AddHours(StopAfterHours);
				}

				return endDate;
			}
		}

		public bool StopAfter {
			get { return _stopAfter; }
			set { _stopAfter = value; }
		}

		public float StopAfterHours {
			get { return _stopAfterHours; }
			set { _stopAfterHours = value; }
		}

		public bool FilterFreeFloat {
			get { return _filterFreeFloat; }
			set { _filterFreeFloat = value; }
		}

		public int FreeFloatSecs {
			get { return _freeFloatSecs; }
			set { _freeFloatSecs = value; }
		}

		public bool MinVehicles {
			get { return _minVehicles; }
			set { _minVehicles = value; }
		}

		public int MinNumVehicles {
			get { return _minNumVehicles; }
			set { _minNumVehicles = value; }
		}

		public bool FilterLargeVehicles {
			get { return _filterLargeVehicles; }
			set { _filterLargeVehicles = value; }
		}

		public bool StartFromSelectedData {
			get { return _startFromSelectedData; }
			set { _startFromSelectedData = value; }
		}

        public bool EnStopAtMinVehicles {
            get { return _enStopAtMinVehicles; }
            set { _enStopAtMinVehicles = value; }
        }

        /// <summary>
        /// All switches start off except FilterLargeVehicles, StartFromSelectedData and
        /// EnStopAtMinVehicles. The numeric values are preset so they take effect as soon as their
        /// switch is turned on.
        /// </summary>
        public FilterDataInfo() {
            _activated = false;
            _startDate = new DateTime(1970,1,1);
            _stopAfter = false;
			_stopAfterHours = 2.0f;
            _filterFreeFloat = false;
			_freeFloatSecs = 3;
            _minVehicles = false;
			_minNumVehicles = 125;
			_filterLargeVehicles = true;
			_startFromSelectedData = true;
            _enStopAtMinVehicles = true;
        }
	}
}
