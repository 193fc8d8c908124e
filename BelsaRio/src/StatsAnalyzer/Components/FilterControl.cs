using System;
using System.Windows.Forms;
using BelsaRio.StatsAnalyzer;



namespace BelsaRio.StatsAnalyzer.Components
{    
    public partial class FilterControl : UserControl
    {
        /// <summary>
        /// Holds the caller's object by reference. Applying writes the control values back into
        /// that same instance.
        /// </summary>
        BelsaRio.Models.FilterDataInfo _info;
        #region ApplyButton

        /// <summary>
        /// This event will occur when the user has pressed the apply button
        /// </summary>
        public event ApplyFilterHandler ApplyFilter;
        /// <summary>
        /// Gets the button that the user presses when they want to apply the filter
        /// </summary>
        public System.Windows.Forms.Button ApplyButton
        {
            get { return applyButton; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor just makes sure that all of the controls are intialized
        /// </summary>
        public FilterControl()
        {
            // Call the designer-generated code
            InitializeComponent();
        }//Constructor

        /// <summary>
        /// Constructor the accepts the FilterDataInfo object so that
        /// the controls can be intialized with the contents of the object
        /// </summary>
        public FilterControl(BelsaRio.Models.FilterDataInfo info, DateTime earliestDate, DateTime latestDate, ProjectType projectType)
        {
            // Call the designer-generated code
            InitializeComponent();

            InitializeFilterControl(info, earliestDate, latestDate, projectType);
        }//Constructor
        #endregion

        public void InitializeFilterControl(BelsaRio.Models.FilterDataInfo info, DateTime earliestDate, DateTime latestDate, ProjectType projectType)
        {
            _info = info;
            // A null info is replaced by defaults with custom filtering switched off.
            if (_info == null)
            {
                _info = new BelsaRio.Models.FilterDataInfo();
                _info.Activated = false;
            }

            // Only RMS keeps free-flow and large-vehicle filtering. Every other type, including
            // unlisted ones, disables them.
            switch (projectType)
            {
                case ProjectType.RMS:
                    break;
                case ProjectType.CrossFire:
                    checkBoxFreeFloat.Enabled = false;
                    numericUpDownFreeFloatSecs.Enabled = false;
                    filterLargeVehiclesCheckBox.Checked = false;
                    filterLargeVehiclesCheckBox.Enabled = false;
                    break;
                case ProjectType.BikeTrack:
                    checkBoxFreeFloat.Enabled = false;
                    numericUpDownFreeFloatSecs.Enabled = false;
                    filterLargeVehiclesCheckBox.Checked = false;
                    filterLargeVehiclesCheckBox.Enabled = false;
                    break;
                case ProjectType.PT1s:
                    checkBoxFreeFloat.Enabled = false;
                    numericUpDownFreeFloatSecs.Enabled = false;
                    filterLargeVehiclesCheckBox.Checked = false;
                    filterLargeVehiclesCheckBox.Enabled = false;
                    break;
                default:
                    checkBoxFreeFloat.Enabled = false;
                    numericUpDownFreeFloatSecs.Enabled = false;
                    filterLargeVehiclesCheckBox.Checked = false;
                    filterLargeVehiclesCheckBox.Enabled = false;
                    break;              
            }

            try
            {
                // Assignment runs right to left, so MinDate is set first and then Value, which
                // leaves the picker on earliestDate. A latestDate below MinDate makes the MaxDate
                // setter throw.
                dateTimePickStartTime.Value = dateTimePickStartTime.MinDate = earliestDate;
                dateTimePickStartTime.MaxDate = latestDate;                
            }
            catch(ArgumentOutOfRangeException ex)
            {
                // Callers can show this entry from the rethrown exception.
                ex.Data.Add("UserMessage", "Unable to set start and end date due to no vehicle count found.");
                throw ex;
            }

            // Must run after the date range is set, because the start-time check compares against
            // the picker's current value.
            ReadFilteringInfo();
            if (projectType != ProjectType.RMS)
                filterLargeVehiclesCheckBox.Checked = false;
        }
        #region ReadWriteInfo

        /// <summary>
        /// Writes the contents of the controls into the filtering info _info
        /// </summary>
        private void WriteFilteringInfo()
        {           
            _info.Activated = checkBoxUseCustSettings.Checked;

            _info.FilterFreeFloat = checkBoxFreeFloat.Checked;
            _info.MinVehicles = checkBoxMinVeh.Checked;
            _info.StopAfter = checkBoxMaxTimeSpan.Checked;
   
            _info.FreeFloatSecs = (int)numericUpDownFreeFloatSecs.Value;
            _info.MinNumVehicles = (int)numericUpDownMinVeh.Value;
            _info.StartDate = dateTimePickStartTime.Value;
            // The spinner steps in quarter hours, e.g. 2.25m -> "2.25" -> 2.25f. Parsing and
            // ToString both use the current culture.
            _info.StopAfterHours = float.Parse(numericUpDownMaxTimeSpan.Value.ToString());
            _info.StartFromSelectedData = startFromBeginningRadioButton.Checked;
            _info.FilterLargeVehicles = filterLargeVehiclesCheckBox.Checked; 

            _info.EnStopAtMinVehicles = stopAtMinVehiclesCheckBox.Checked;          
        }//WriteFilteringInfo

        /// <summary>
        /// Reads the contents of the filtering info _info and writes it onto
        /// the controls
        /// </summary>
        private void ReadFilteringInfo()
        {
            checkBoxUseCustSettings.Checked = _info.Activated;

            checkBoxFreeFloat.Checked = _info.FilterFreeFloat;
            checkBoxMinVeh.Checked = _info.MinVehicles;
            checkBoxMaxTimeSpan.Checked = _info.StopAfter;


            // A value outside the spinner's Minimum and Maximum throws, e.g. MinNumVehicles above
            // 100000.
            numericUpDownFreeFloatSecs.Value = (decimal)_info.FreeFloatSecs;
            numericUpDownMinVeh.Value = (decimal)_info.MinNumVehicles;            
            
            if (!_info.StartFromSelectedData)
            {
                // A stored start earlier than earliestDate is ignored and the picker stays there.
                // One later than latestDate throws.
                if (_info.StartDate >= dateTimePickStartTime.Value)
                {
                    dateTimePickStartTime.Value = _info.StartDate;                
                }
            }
            else
            {
                dateTimePickStartTime.Value = dateTimePickStartTime.MinDate;
            }
            // The spinner's Minimum is 0.25, so a smaller stored value throws.
            numericUpDownMaxTimeSpan.Value = decimal.Parse(_info.StopAfterHours.ToString()); 

            startFromBeginningRadioButton.Checked = _info.StartFromSelectedData;
            startFromRadioButton.Checked = !startFromBeginningRadioButton.Checked;
            // Set directly because CheckedChanged does not fire when Checked keeps its value.
            dateTimePickStartTime.Enabled = startFromRadioButton.Checked;

            filterLargeVehiclesCheckBox.Checked = _info.FilterLargeVehicles;

            stopAtMinVehiclesCheckBox.Checked = _info.EnStopAtMinVehicles;

            // Called directly for the same reason, so the group box matches Activated even when
            // Checked did not change.
            checkBoxUseCustSettings_CheckedChanged(this, new EventArgs());
        }//ReadFilteringInfo
        #endregion

        #region Apply Button Presses

        /// <summary>
        /// This is the event when the user has decided to apply the filters         
        /// This writes that contents of the controls on the info object and then
        /// sends it along if a user has attached to this event
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            // Values are written first so subscribers receive the current settings.
            WriteFilteringInfo();

            
            if (this.ApplyFilter != null)
                this.ApplyFilter(_info);          
        }

        #endregion

        private void checkBoxUseCustSettings_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group box disables every filter control inside it.
            if (checkBoxUseCustSettings.Checked)
            {
                groupBoxCustomSettings.Enabled = true;
            }
            else
	        {
                groupBoxCustomSettings.Enabled = false;              
	        }            
        }

        /// <summary>
        /// Wired only to this button, but it fires for both because checking one radio button
        /// unchecks the other.
        /// </summary>
        private void startFromBeginningRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickStartTime.Enabled = startFromRadioButton.Checked;
        }      
    }//class  

   
}//namespace
