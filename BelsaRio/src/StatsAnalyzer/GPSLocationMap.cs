/*
 * Shows the GPS positions of a project's stats records as markers on a GMap.NET map, with a
 * trackbar, zoom buttons and a map-type button beside it. InitMap sets the tile provider and adds
 * the one marker overlay that every other method reaches as Overlays[0], so it must run before
 * them. It then turns the project's status records into markers, keeps each record that passed the
 * coordinate and date checks in listOfValidStatsInfo, and fits the view to the markers.
 * FilterByDates only stores a date range; ApplyDateFiltersToMap rebuilds the markers from the kept
 * records under that range. Trackbar value and map zoom are kept equal by the zoom buttons,
 * trackbar scrolling and mouse wheel handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using BelsaRio.Models.Configuration;

namespace BelsaRio.StatsAnalyzer
{
    public partial class GPSLocationMap : UserControl
    {
        /// <summary>
        /// Written by the worker's DoWork handler; it becomes true only when the host lookup
        /// returns without throwing, and the completion handler reads it.
        /// </summary>
        private bool m_bInternetAccess;
        /// <summary>
        /// Filled only on the first marker build, when shouldAddToValidInfoList is true; later date
        /// filtering rebuilds markers from this list, so records hidden by one filter come back
        /// when the range is widened.
        /// </summary>
        private List<Tuple<StatsInfo, StatsInfoType>> listOfValidStatsInfo;

        // Filter for stats info that are affected when start/end dates are updated
        private DateTime filterStartDateTime = DateTime.MinValue;
        /// <summary>
        /// MinValue start together with MaxValue end is the "no filter" state that
        /// IsDateTimeFilteredOut tests for first.
        /// </summary>
        private DateTime filterEndDateTime = DateTime.MaxValue;

        public GMapControl GMapControl { get { return gMap; } }
        public List<Tuple<StatsInfo, StatsInfoType>> ListOfValidStatsInfo { get { return listOfValidStatsInfo; } }

        /// <summary>
        /// Write-only; toggling Enabled turns dragging and wheel zoom on the map on or off.
        /// </summary>
        public bool IsMapIntereactable { set { gMap.Enabled = value; } }

        /// <summary>
        /// The same constants are used in both directions, so a label returned by
        /// GetListOfAvailableMarkerTypes maps back to its type in GetStatsInfoTypeFromString.
        /// </summary>
        private static class StatsInfoString
        {
            public const string IncomingStatsString = "Incoming Markers";
            public const string OutgoingStatsString = "Outgoing Markers";
            public const string SpeedLaneStatsString = "SpeedLane Markers";
            public const string CrossFireStatsString = "CrossFire Markers";
            public const string StatusStatsString = "Status Markers";
        }

        /// <summary>
        /// A marker's Tag holds one of these values; Error (-1) is what an unknown label maps to,
        /// and no marker built here carries it.
        /// </summary>
        public enum StatsInfoType {Incoming = 0, Outgoing, SpeedLane, CrossFire, Status, Error = -1};

        public GPSLocationMap()
        {
            InitializeComponent();
            // CheckAndAddValidGPSLocation sets Visible to true once at least one marker has been
            // placed.
            this.Visible = false; // Start as invisible until valid latitude/longitude are set 
            gMap.IgnoreMarkerOnMouseWheel = true;
            listOfValidStatsInfo = new List<Tuple<StatsInfo, StatsInfoType>>();

            // Subscribe to any MapWheel Events
            gMap.MouseWheel += GMap_MouseWheel;
        }
        /// <summary>
        /// Nothing is redrawn here; the new range takes effect on the next ApplyDateFiltersToMap
        /// call.
        /// </summary>
        public void FilterByDates(DateTime startTime, DateTime endTime)
        {
            this.filterStartDateTime = startTime;
            this.filterEndDateTime = endTime;
        }
        public void InitMap(ProjectModel _project)
        {
            gMap.MapProvider = BingHybridMapProvider.Instance;
            GMaps.Instance.Mode = AccessMode.ServerAndCache;

            // Default location
            gMap.Position = new PointLatLng(30.2093654, -95.7508035);

            // Marker Overlay
            GMapOverlay markers = new GMapOverlay("markers");
            // The name "markers" is what PopulateMap passes to GetRectOfAllMarkers and
            // ZoomAndCenterMarkers.
            gMap.Overlays.Add(markers);

            gMap.DragButton = MouseButtons.Left;

            // set zoom to max to fit all the markers
            tbZoom.Value = Convert.ToInt32(gMap.Zoom);
            // The trackbar takes the map's starting zoom (10 from the designer) and HandleZoom
            // writes it back; both ranges are 2 to 18, so the assignment stays in range.
            HandleZoom();

            // With no project or no usable status coordinates the control stays hidden.
            if (!CheckAndAddValidGPSLocation(_project))
            {
                this.Visible = false;
            }
            // DoWork resolves a host name off the UI thread, and RunWorkerCompleted reads the flag
            // it sets.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (o, e1) =>
            {
                try
                {
                    m_bInternetAccess = false;
                    // GetHostEntry throws when resolution fails, so the next line is skipped and
                    // the empty catch leaves the flag false.
                    Dns.GetHostEntry("www.google.com");
                    m_bInternetAccess = true;
                }
                catch
                {
                }
            };
            worker.RunWorkerCompleted += (o, e1) =>
            {
                // When the lookup failed, the map manager keeps whatever access mode it already
                // has.
                if (m_bInternetAccess)
                {
                    gMap.Manager.Mode = AccessMode.ServerAndCache;
                }
            };

        }
        /// <summary>
        /// Returns the distinct labels of the marker types on the map, in first-seen order, or null
        /// when the marker list is missing; it needs the overlay added by InitMap.
        /// </summary>
        public List<string> GetListOfAvailableMarkerTypes()
        {
            List<string> listOfMarkerTypes = new List<string>();
            List<GMapMarker> listOfAllMarkers = gMap?.Overlays[0]?.Markers.ToList();
            string markerString = null;

            if(listOfAllMarkers == null)
            {
                return null;
            }

            for (int iter = 0; iter < listOfAllMarkers.Count; iter++){

                // Unboxing cast, so each marker's Tag must hold a StatsInfoType; an unmapped type
                // gives string.Empty, which passes the null check below and is listed once.
                markerString = GetStringNameOfStatsInfoType((StatsInfoType)listOfAllMarkers[iter].Tag);
                
                if((markerString != null) && (!listOfMarkerTypes.Contains(markerString)))
                {
                    listOfMarkerTypes.Add(markerString);
                }

            }


            return listOfMarkerTypes;
        }
        /// <summary>
        /// Checks if valid latitude and longitude values exist, and if they do:
        /// 1) Performs any necssary functionality with those values (i.e. pulling the location of that GPS coordinate from the map)
        /// 2) If the values are valid, sets the visibility of the Google Map user control, and returns true
        /// </summary>
        /// <returns>True, for valid latitude and longitude values
        ///         False, otherwise
        /// </returns>
        private bool CheckAndAddValidGPSLocation(ProjectModel _project)
        {
            List<MyMarker> listOfMarkers = new List<MyMarker>();

            // A null project returns false, and InitMap then keeps the control hidden.
            if (_project == null)
            {
                return false;
            }

            if (_project.IncomingStatsInfo != null)
            {
                int tempNumberOfIncomingInfo = _project.IncomingStatsInfo.Count;
            }

            if (_project.OutgoingStatsInfo != null)
            {
                int tempNumberOfOutgoingInfo = _project.OutgoingStatsInfo.Count;
            }

            if (_project.SpeedLaneStatsInfo != null)
            {
                int tempNumberOfSpeedLaneInfo = _project.SpeedLaneStatsInfo.Count;
            }

            if (_project.CrossFireStatsInfo != null)
            {
                int tempNumberOfCrossFireInfo = _project.CrossFireStatsInfo.Count;
            }

            // Only status records become markers here, through the overload that also records them
            // in listOfValidStatsInfo.
            if (_project.StatusStatsInfo != null && _project.StatusStatsInfo.Count > 0)
            {
                listOfMarkers.AddRange(GetListOfGPSMakersFromStatsInfoType(_project.StatusStatsInfo, StatsInfoType.Status));
            }

            // listOfMarkers is never null at this point, so only an empty result returns false.
            if (listOfMarkers == null || listOfMarkers.Count <= 0)
            {
                return false;
            }

            // PopulateMap clears the overlay before adding, so repeated calls replace the markers
            // rather than stacking them.
            PopulateMap(listOfMarkers);
            this.Visible = true;
            return true;
        }

        private static string GetStringNameOfStatsInfoType(StatsInfoType typeOfStatsInfo)
        {
            switch (typeOfStatsInfo)
            {
                case StatsInfoType.Incoming: return StatsInfoString.IncomingStatsString;
                case StatsInfoType.Outgoing: return StatsInfoString.OutgoingStatsString;
                case StatsInfoType.SpeedLane: return StatsInfoString.SpeedLaneStatsString;
                case StatsInfoType.CrossFire: return StatsInfoString.CrossFireStatsString;
                case StatsInfoType.Status: return StatsInfoString.StatusStatsString;
                // Error and any value outside the enum map to string.Empty.
                default: return string.Empty;
            }
        }
        /// <summary>
        /// Null or any text other than the five labels gives StatsInfoType.Error.
        /// </summary>
        public static StatsInfoType GetStatsInfoTypeFromString(string typeOfStatsInfoText)
        {
            if(typeOfStatsInfoText != null)
            {
                switch (typeOfStatsInfoText)
                {
                    case StatsInfoString.IncomingStatsString: return StatsInfoType.Incoming;
                    case StatsInfoString.OutgoingStatsString: return StatsInfoType.Outgoing;
                    case StatsInfoString.SpeedLaneStatsString: return StatsInfoType.SpeedLane;
                    case StatsInfoString.CrossFireStatsString: return StatsInfoType.CrossFire;
                    case StatsInfoString.StatusStatsString: return StatsInfoType.Status;
                }
            }
            

            return StatsInfoType.Error;
        }

        /// <summary>
        /// Markers are hidden or shown but stay in the overlay. An unknown label resolves to Error,
        /// which no marker carries, so nothing changes; Equals compares the boxed enum by value.
        /// </summary>
        public void UpdateMarkersWithStatsInfoTypeVisibility(string statsInfoString, bool isVisible)
        {
            StatsInfoType typeOfStatsInfo = GetStatsInfoTypeFromString(statsInfoString);
            int numberOfMarkersOnMap = gMap.Overlays[0].Markers.Count;

            for(int iter = 0; iter < numberOfMarkersOnMap; iter++)
            {
                if(gMap.Overlays[0].Markers[iter].Tag.Equals(typeOfStatsInfo))
                {
                    gMap.Overlays[0].Markers[iter].IsVisible = isVisible;
                }
            }

        }
        /// <summary>
        /// Only the center moves; the zoom level is left as it is.
        /// </summary>
        public void GoToGPSLocation(double latitude, double longitude)
        {
            // Center the map to a location that was passed through parameters
            gMap.Position = new PointLatLng(latitude, longitude);
        }
        /// <summary>
        /// Passing false keeps listOfValidStatsInfo from growing on each rebuild. Every rebuilt
        /// marker is tagged Status whatever type was stored with the record.
        /// </summary>
        public void ApplyDateFiltersToMap()
        {
            List<MyMarker> markers = null;
            List<StatsInfo> statsInfoToFilter = new List<StatsInfo>();

            for(int iter = 0; listOfValidStatsInfo != null && iter < listOfValidStatsInfo.Count; iter++)
            {
                statsInfoToFilter.Add(listOfValidStatsInfo[iter].Item1);
            }

            markers = GetListOfGPSMakersFromStatsInfoType(statsInfoToFilter, StatsInfoType.Status, false);

            gMap?.Overlays[0]?.Clear();
            PopulateMap(markers);
        }
        /// <summary>
        /// Two-argument form appends each accepted record to listOfValidStatsInfo.
        /// </summary>
        private List<MyMarker> GetListOfGPSMakersFromStatsInfoType(List<StatsInfo> listStatusInfo, StatsInfoType typeOfStatsInfo)
        {
            return GetListOfGPSMakersFromStatsInfoType(listStatusInfo, typeOfStatsInfo, true);
        }

        private List<MyMarker> GetListOfGPSMakersFromStatsInfoType(List<StatsInfo> listStatusInfo, StatsInfoType typeOfStatsInfo, bool shouldAddToValidInfoList)
        {
            List<MyMarker> listOfMarkers = new List<MyMarker>();
            StatsInfo statsInfoObject;
            // Sorting by DataStartTime adds markers and valid records in time order; OrderBy is
            // stable for equal times.
            List<StatsInfo> sortedListStatusInfo = listStatusInfo.OrderBy(si => si.DataStartTime).ToList();

            for (int iter = 0; iter < sortedListStatusInfo.Count; iter++)
            {
                statsInfoObject = sortedListStatusInfo[iter];

                MyMarker marker;
                // Nullable .Value throws InvalidOperationException when Lat or Lon is null, so
                // every record must carry both.
                double lat = statsInfoObject.Lat.Value;
                double lon = statsInfoObject.Lon.Value;
                // A point at exactly (0, 0) is skipped and never becomes a marker.
                if (lon != 0 || lat != 0)
                {
                    // Normalize ConvertedLat to -90 and 90
                    if (Math.Abs(lat) > 180)
                    {
                        // Treats the value as scaled by 1e7: 302093654 becomes 30.2093654. A value
                        // such as 120 is left alone and then fails validation.
                        lat /= 1e7; 
                    }
                    // Normalize ConvertedLon to -180 and 180
                    if (Math.Abs(lon) > 360)
                    {
                        // Same scaling for longitude: -957508035 becomes -95.7508035.
                        lon /= 1e7; 
                    }

                    // A record becomes a marker only when its rescaled point is in range and its
                    // time span is not excluded by the stored filter.
                    if (ValidateLatitudeAndLongitude(lat, lon) && !IsDateTimeFilteredOut(statsInfoObject.DataStartTime, statsInfoObject.DataEndTime))
                    {
                        if (shouldAddToValidInfoList)
                        {
                            listOfValidStatsInfo.Add(Tuple.Create(statsInfoObject, typeOfStatsInfo));
                        }


                        // DataId is formatted with the invariant culture so the marker text does
                        // not vary with regional settings.
                        marker = new MyMarker(new PointLatLng(lat, lon), GMarkerGoogleType.purple_small, statsInfoObject.DataId.ToString(CultureInfo.InvariantCulture));

                        marker.Tag = typeOfStatsInfo;
                        marker.ToolTipText = "DataID: " + statsInfoObject.DataId + "\nStart: " + statsInfoObject.DataStartTime.ToLongDateString() + "\n" + statsInfoObject.DataStartTime.ToLongTimeString();
                        // Keeps the tooltip's font family and sets it to 7.25 points.
                        marker.ToolTip.Font = new Font(marker.ToolTip.Font.FontFamily, 7.25f);
                        listOfMarkers.Add(marker);
                    }

                }
            }

            return listOfMarkers;
        }

        /// <summary>
        /// True means the record is hidden. With both bounds set, a record is kept when either
        /// endpoint lies within the filter or when it spans the whole filter: a filter covering
        /// days 10 to 20 and a record from day 5 to day 25 fails the first test and the second, so
        /// the final branch keeps it.
        /// </summary>
        private bool IsDateTimeFilteredOut(DateTime startDateTime, DateTime endDateTime)
        {
            bool retVal = false;

            if (filterStartDateTime.CompareTo(DateTime.MinValue) == 0 && filterEndDateTime.CompareTo(DateTime.MaxValue) == 0)
            {
                //There is no active filter when these conditions are met
                retVal = false;
            }
            else if (filterStartDateTime.CompareTo(DateTime.MinValue) != 0 && filterEndDateTime.CompareTo(DateTime.MinValue) == 0)
            {
                //Only need to check if the StartDateTime and EndDateTime are in filter's range
                if (startDateTime.CompareTo(filterStartDateTime) >= 0 || endDateTime.CompareTo(filterStartDateTime) >= 0)
                {
                    retVal = false;
                }
                else
                {
                    //If the start date time or the end date time are not in filter range,
                    //then it the search should disregard this row
                    retVal = true;
                }

            }
            else if (filterStartDateTime.CompareTo(DateTime.MinValue) == 0 && filterEndDateTime.CompareTo(DateTime.MinValue) != 0)
            {
                //Only need to check if the StartDateTime and EndDateTime are in filter's range
                if (startDateTime.CompareTo(filterEndDateTime) <= 0 || endDateTime.CompareTo(filterEndDateTime) <= 0)
                {
                    retVal = false;
                }
                else
                {
                    //If the start date time or the end date time are not in filter range,
                    //then it the search should disregard this row
                    retVal = true;
                }
            }
            else
            {

                //The filtered duration is contained in range of the stats info duration
                if ((startDateTime.CompareTo(filterStartDateTime) >= 0 && startDateTime.CompareTo(filterEndDateTime) <= 0) ||
                    (endDateTime.CompareTo(filterStartDateTime) >= 0 && endDateTime.CompareTo(filterEndDateTime) <= 0))
                {
                    retVal = false;
                }
                //the filtered duration contains the duration of the stats info
                else if (startDateTime.CompareTo(filterEndDateTime) > 0 || endDateTime.CompareTo(filterStartDateTime) < 0)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }

            return retVal;
        }


        /// <summary>
        /// Checks that the given longitude and latitude values are valid (within the allowable range).
        /// </summary>
        /// <param name="lat">latitude</param>
        /// <param name="lon">longitude</param>
        /// <returns>True if the latitude and longitude are valid. False, otherwise</returns>
        private bool ValidateLatitudeAndLongitude(double lat, double lon)
        {
            // Bounds are strict, so a latitude of exactly 90 or a longitude of exactly 180 is
            // rejected.
            if (lat > -90 && lat < 90 && lon > -180 && lon < 180)
            {
                return true;
            }
            return false;
        }
        private void PopulateMap(List<MyMarker> markers)
        {
            GMapOverlay markerOverlay = gMap.Overlays[0];
            markerOverlay.Clear();
            foreach (MyMarker overlay in markers)
            {
                markerOverlay.Markers.Add(overlay);
            }
            //Set the boundaries for Google Map based on the markers given
            //manipulate existing Google Map
            RectLatLng?  markerRectNullable = gMap.GetRectOfAllMarkers("markers");
            // The view is only zoomed out to fit the markers; when they already fit at the current
            // zoom, that zoom is kept and only the center moves.
            if (markerRectNullable != null)
            {
                RectLatLng markerRect = markerRectNullable.Value;
                if (GetMaxZoomToFitRect(markerRect) < gMap.Zoom)
                {
                    gMap.ZoomAndCenterMarkers("markers");
                    // ZoomAndCenterMarkers changes the map's zoom directly, so the trackbar is
                    // resynced to match.
                    tbZoom.Value = Convert.ToInt32(gMap.Zoom);
                }

                // Lat and Lng are the rectangle's top-left corner, so half the height is
                // subtracted and half the width added; a top of 31 with a height of 2 gives a
                // center latitude of 30.
                PointLatLng currentLoc = new PointLatLng(markerRect.Lat - markerRect.HeightLat / 2.0, markerRect.Lng + markerRect.WidthLng / 2.0);
                gMap.Position = currentLoc;
            }
        }

        /// <summary>
        /// Projects the rectangle's corners to pixels at each zoom from 2 to 18 and returns the
        /// last zoom at which the span fits the control's width or height plus 10 pixels. It stops
        /// at the first zoom that overflows and returns 2 if even that one overflows.
        /// </summary>
        public int GetMaxZoomToFitRect(RectLatLng rect)
        {
            int zoom = 2;
            int zoomMax = 18;
            int maxZoom = zoom;

            if (rect.HeightLat == 0 && rect.WidthLng == 0)
            {
                // A single point (or identical points) has zero extent and fits at any zoom, so
                // the top zoom is returned.
                return zoomMax; // map only contains a single marker
            }
            // find max zoom
            for (int i = maxZoom; i <= zoomMax; i++)
            {
                GPoint px1 = gMap.MapProvider.Projection.FromLatLngToPixel(rect.LocationTopLeft, i);
                GPoint px2 = gMap.MapProvider.Projection.FromLatLngToPixel(rect.LocationRightBottom, i);

                // Zero height means the points lie on one latitude, so only width is checked; zero
                // width below checks only height.
                if (rect.HeightLat == 0)
                {
                    if (px2.X - px1.X > this.Width + 10)
                    {
                        break;
                    }
                    else
                    {
                        maxZoom = i;
                    }

                }
                else if (rect.WidthLng == 0)
                {
                    if (px2.Y - px1.Y > this.Height + 10)
                    {
                        break;
                    }
                    else
                    {
                        maxZoom = i;
                    }

                }
                else
                {
                    if (px2.X - px1.X > this.Width + 10 || px2.Y - px1.Y > this.Height + 10)
                    {
                        break;
                    }
                    else
                    {
                        maxZoom = i;
                    }
                }

            }

            return maxZoom;
        }

        #region Panel Functions
        private void bnZoomIn_Click(object sender, EventArgs e)
        {
            if (tbZoom.Value < tbZoom.Maximum)
            {
                // Step is capped at the trackbar's range; HandleZoom then copies the value to the
                // map either way.
                tbZoom.Value++;
            }
            HandleZoom();
        }

        private void HandleZoom()
        {
            // Trackbar value is the source for button and scroll zoom changes.
            gMap.Zoom = tbZoom.Value;
        }

        private void tbZoom_Scroll(object sender, EventArgs e)
        {
            HandleZoom();
        }

        private void bnZoomOut_Click(object sender, EventArgs e)
        {
            if (tbZoom.Value > tbZoom.Minimum)
            {
                tbZoom.Value--;
            }
            HandleZoom();
        }
        private void bnMapType_Click(object sender, EventArgs e)
        {
            SwitchMapTo(this.bnMapType.Text);
        }
        /// <summary>
        /// Cycles on the button's current label: Map to Sat to Hyb and back to Map, setting the
        /// matching provider; any other label leaves both unchanged. InitMap sets the hybrid
        /// provider regardless of the starting label.
        /// </summary>
        public void SwitchMapTo(string text)
        {
            switch (this.bnMapType.Text)
            {
                case "Map":
                    this.bnMapType.Text = "Sat";
                    gMap.MapProvider = BingSatelliteMapProvider.Instance;
                    break;
                case "Sat":
                    this.bnMapType.Text = "Hyb";
                    gMap.MapProvider = BingHybridMapProvider.Instance;
                    break;
                case "Hyb":
                    this.bnMapType.Text = "Map";
                    gMap.MapProvider = BingMapProvider.Instance;
                    break;
            }
        }

        #endregion

        public Bitmap GetBitmapImageOfGmap()
        {
            //Convert GMap to Image
            Bitmap gMapBitmap = new Bitmap(gMap.ToImage());
            // Caller owns the returned Bitmap; the control is also drawn onto it over its display
            // rectangle.
            gMap.DrawToBitmap(gMapBitmap, gMap.DisplayRectangle);
            return gMapBitmap;
        }


        private void GMap_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel zoom is applied by the map itself, so the trackbar follows it; the cast drops
            // any fractional part of the zoom.
            tbZoom.Value = (int)gMap.Zoom;
        }

    }
}
