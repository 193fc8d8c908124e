/*
 * Lets the user edit up to eight vehicle length classes for the project's first speed lane data
 * set. The constructor reads that data set's units to choose feet or metres and loads the records
 * through SQLiteDAL. The Load handler copies the first eight records into the name boxes and limit
 * spinners. Every spinner change recomputes the read-only start boxes and enables OK only when
 * each nonzero limit is followed by a larger one, or by zero. OK rebuilds the list from the
 * nonzero rows, divides metre values by 0.3048 and saves; Cancel reloads from storage and
 * repopulates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer
{
    public partial class ConfigureVehicleClassUserControl : UserControl
    {
        /// <summary>
        /// Supplies the Id and the first SpeedLaneStatsInfo entry's DataId that key both loading
        /// and saving, so the constructor needs at least one SpeedLaneStatsInfo entry.
        /// </summary>
        private ProjectModel _project;

        /// <summary>
        /// True when the units string matches CodeStrings.HARD_MPH ignoring case; it picks a feet
        /// header with whole numbers or a metres header with three decimals, and whether OK
        /// converts values before saving.
        /// </summary>
        public bool _MPH = false;

        /// <summary>
        /// Vehicle Class records
        /// </summary>
        public List<VehicleRec> VehicleRecords { get; set; }

        /// <summary>
        /// Stays false during the first Load, so the spinner Value assignments there do not run the
        /// change handler; after that it stays true, so repopulating on Cancel does run it for each
        /// changed spinner.
        /// </summary>
        public bool m_bLoaded { get; set; }

        /// <summary>
        /// ConfigureVehicleClassUserControl
        /// </summary>
        public ConfigureVehicleClassUserControl(ProjectModel project)
        {
            _project = project;
            InitializeComponent();
            m_bLoaded = false;
            _MPH = (_project.SpeedLaneStatsInfo[0].Units.ToLower().Equals(CodeStrings.HARD_MPH.ToLower()));
            this.LoadData();
        }

        private void LoadData()
        {
            // Replaces the whole list, which drops any edits not yet saved.
            this.VehicleRecords = SQLiteDAL.Instance.GetVehicleConfiguration(_project.Id, _project.SpeedLaneStatsInfo[0].DataId, _MPH);
        }

        private void ConfigureVehicleClassDlg_Load(object sender, EventArgs e)
        {
            // Padding guarantees indexes 0 to 7 exist even when fewer than eight classes are
            // stored; with three stored the list grows to thirteen. A SizeLimit below the spinner
            // Minimum or above its Maximum of 1000 makes the Value assignment throw.
            for (int i = 0; i < 10; i++)
            {
                this.VehicleRecords.Add(new VehicleRec());
            }

            tb_veh1.Text = VehicleRecords[0].ClassName;
            n_vehEnd1.Value = (decimal)VehicleRecords[0].SizeLimit;
            tb_veh2.Text = VehicleRecords[1].ClassName;
            n_vehEnd2.Value = (decimal)VehicleRecords[1].SizeLimit;
            tb_veh3.Text = VehicleRecords[2].ClassName;
            n_vehEnd3.Value = (decimal)VehicleRecords[2].SizeLimit;
            tb_veh4.Text = VehicleRecords[3].ClassName;
            n_vehEnd4.Value = (decimal)VehicleRecords[3].SizeLimit;
            tb_veh5.Text = VehicleRecords[4].ClassName;
            n_vehEnd5.Value = (decimal)VehicleRecords[4].SizeLimit;
            tb_veh6.Text = VehicleRecords[5].ClassName;
            n_vehEnd6.Value = (decimal)VehicleRecords[5].SizeLimit;
            tb_veh7.Text = VehicleRecords[6].ClassName;
            n_vehEnd7.Value = (decimal)VehicleRecords[6].SizeLimit;
            tb_veh8.Text = VehicleRecords[7].ClassName;
            n_vehEnd8.Value = (decimal)VehicleRecords[7].SizeLimit;

            if (_MPH)
            {
                this.lblHeader.Text = StringResources.STR_VehicleLength + " (ft)";

                this.n_vehEnd1.DecimalPlaces = 0;
                this.n_vehEnd2.DecimalPlaces = 0;
                this.n_vehEnd3.DecimalPlaces = 0;
                this.n_vehEnd4.DecimalPlaces = 0;
                this.n_vehEnd5.DecimalPlaces = 0;
                this.n_vehEnd6.DecimalPlaces = 0;
                this.n_vehEnd7.DecimalPlaces = 0;
                this.n_vehEnd8.DecimalPlaces = 0;

            }
            else
            {
                this.lblHeader.Text = StringResources.STR_VehicleLength + " (M)";

                this.n_vehEnd1.DecimalPlaces = 3;
                this.n_vehEnd2.DecimalPlaces = 3;
                this.n_vehEnd3.DecimalPlaces = 3;
                this.n_vehEnd4.DecimalPlaces = 3;
                this.n_vehEnd5.DecimalPlaces = 3;
                this.n_vehEnd6.DecimalPlaces = 3;
                this.n_vehEnd7.DecimalPlaces = 3;
                this.n_vehEnd8.DecimalPlaces = 3;
            }
            // Set before SetStartValues so that edits from now on recompute the start boxes and
            // the OK state.
            m_bLoaded = true;
            SetStartValues();

        }

        /// <summary>
        /// Each row's start box shows the previous row's limit when its own limit is nonzero,
        /// otherwise "0". The first row with a zero limit then becomes the open-ended class, and
        /// every row after it is blanked. Example: limits 10, 20, 0 give row 2 start "10", row 3
        /// start "20+" and blank rows 4 to 8. Row 1's start box is written only when row 1's limit
        /// is zero ("0+").
        /// </summary>
        private void SetStartValues()
        {
            if (n_vehEnd2.Value != 0)
            {
                this.tbVehStart2.Text = n_vehEnd1.Value.ToString();
            }
            else
            {
                this.tbVehStart2.Text = "0";
            }

            if (n_vehEnd3.Value != 0)
            {
                this.tbVehStart3.Text = n_vehEnd2.Value.ToString();
            }
            else
            {
                this.tbVehStart3.Text = "0";
            }

            if (n_vehEnd4.Value != 0)
            {
                this.tbVehStart4.Text = n_vehEnd3.Value.ToString();
            }
            else
            {
                this.tbVehStart4.Text = "0";
            }

            if (n_vehEnd5.Value != 0)
            {
                this.tbVehStart5.Text = n_vehEnd4.Value.ToString();
            }
            else
            {
                this.tbVehStart5.Text = "0";
            }

            if (n_vehEnd6.Value != 0)
            {
                this.tbVehStart6.Text = n_vehEnd5.Value.ToString();
            }
            else
            {
                this.tbVehStart6.Text = "0";
            }

            if (n_vehEnd7.Value != 0)
            {
                this.tbVehStart7.Text = n_vehEnd6.Value.ToString();
            }
            else
            {
                this.tbVehStart7.Text = "0";
            }

            if (n_vehEnd8.Value != 0)
            {
                this.tbVehStart8.Text = n_vehEnd7.Value.ToString();
            }
            else
            {
                this.tbVehStart8.Text = "0";
            }
            
            // Both lists share an index, so vehEnd[i] and vehStart[i] always belong to the same
            // row.
            List<NumericUpDown> vehEnd = new List<NumericUpDown>();
            vehEnd.Add(this.n_vehEnd1);
            vehEnd.Add(this.n_vehEnd2);
            vehEnd.Add(this.n_vehEnd3);
            vehEnd.Add(this.n_vehEnd4);
            vehEnd.Add(this.n_vehEnd5);
            vehEnd.Add(this.n_vehEnd6);
            vehEnd.Add(this.n_vehEnd7);
            vehEnd.Add(this.n_vehEnd8);

            List<TextBox> vehStart = new List<TextBox>();
            vehStart.Add(this.tbVehStart1);
            vehStart.Add(this.tbVehStart2);
            vehStart.Add(this.tbVehStart3);
            vehStart.Add(this.tbVehStart4);
            vehStart.Add(this.tbVehStart5);
            vehStart.Add(this.tbVehStart6);
            vehStart.Add(this.tbVehStart7);
            vehStart.Add(this.tbVehStart8);

            int i = 0;
            for (i = 0; i < 8; i++)
            {
                if (vehEnd[i].Value == 0)
                {
                    vehEnd[i].Text = "";
                    if (i == 0)
                    {
                        vehStart[i].Text = "0+";
                    }
                    else
                    {
                        vehStart[i].Text = vehEnd[i - 1].Value + "+";
                    }
                    // Moves past the open-ended row so the loop below blanks only the rows after
                    // it; when no row is zero, i is already 8 and nothing is blanked.
                    i++;
                    break;
                }
            }

            while (i < 8)
            {
                vehEnd[i].Text = "";
                vehStart[i].Text = "";
                i++;
            }
        }

        /// <summary>
        /// Recomputes the start boxes and the OK state whenever any limit changes after loading.
        /// </summary>
        private void n_vehNum_ValueChanged(object sender, EventArgs e)
        {
            if (!m_bLoaded)
                return;

            SetStartValues();

            decimal[] vehEnd = new decimal[9];
            vehEnd[0] = Convert.ToDecimal(n_vehEnd1.Value);
            vehEnd[1] = Convert.ToDecimal(n_vehEnd2.Value);
            vehEnd[2] = Convert.ToDecimal(n_vehEnd3.Value);
            vehEnd[3] = Convert.ToDecimal(n_vehEnd4.Value);
            vehEnd[4] = Convert.ToDecimal(n_vehEnd5.Value);
            vehEnd[5] = Convert.ToDecimal(n_vehEnd6.Value);
            vehEnd[6] = Convert.ToDecimal(n_vehEnd7.Value);
            vehEnd[7] = Convert.ToDecimal(n_vehEnd8.Value);
            // The extra zero slot lets the check at i = 7 compare against index 8 without going
            // out of range, and it can never fail that check.
            vehEnd[8] = 0;
            
            bool bEnable = true;
            for (int i = 0; i < 8; i++)
            {
                // Only neighbouring pairs are compared, and a zero next value is allowed because
                // it marks the end of the list. Example: 10 then 8 disables OK, 10 then 0 keeps it
                // enabled.
                if (vehEnd[i] != 0 &&
                    vehEnd[i + 1] <= vehEnd[i] &&
                    vehEnd[i + 1] > 0)
                {
                    bEnable = false;
                }
            }

            bnOK.Enabled = bEnable;

        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            // Only rows with a nonzero limit are kept. ClassNo keeps the row index, so a zero row
            // in the middle leaves a gap in the numbering.
            this.VehicleRecords = new List<VehicleRec>();
            if (n_vehEnd1.Value != 0)
            {
                this.VehicleRecords.Add(new VehicleRec { ClassNo = 0, ClassName = tb_veh1.Text, SizeLimit = Convert.ToDouble(n_vehEnd1.Value) });
            }
            if (n_vehEnd2.Value != 0)
            {
                this.VehicleRecords.Add(new VehicleRec { ClassNo = 1, ClassName = tb_veh2.Text, SizeLimit = Convert.ToDouble(n_vehEnd2.Value) });
            }
            if (n_vehEnd3.Value != 0)
            {
                this.VehicleRecords.Add(new VehicleRec { ClassNo = 2, ClassName = tb_veh3.Text, SizeLimit = Convert.ToDouble(n_vehEnd3.Value) });
            }
            if (n_vehEnd4.Value != 0)
            {
                this.VehicleRecords.Add(new VehicleRec { ClassNo = 3, ClassName = tb_veh4.Text, SizeLimit = Convert.ToDouble(n_vehEnd4.Value) });
            }
            if (n_vehEnd5.Value != 0)
            {
                this.VehicleRecords.Add(new VehicleRec { ClassNo = 4, ClassName = tb_veh5.Text, SizeLimit = Convert.ToDouble(n_vehEnd5.Value) });
            }
            if (n_vehEnd6.Value != 0)
            {
                this.VehicleRecords.Add(new VehicleRec { ClassNo = 5, ClassName = tb_veh6.Text, SizeLimit = Convert.ToDouble(n_vehEnd6.Value) });
            }
            if (n_vehEnd7.Value != 0)
            {
                this.VehicleRecords.Add(new VehicleRec { ClassNo = 6, ClassName = tb_veh7.Text, SizeLimit = Convert.ToDouble(n_vehEnd7.Value) });
            }
            if (n_vehEnd8.Value != 0)
            {
                this.VehicleRecords.Add(new VehicleRec { ClassNo = 7, ClassName = tb_veh8.Text, SizeLimit = Convert.ToDouble(n_vehEnd8.Value) });
            }

            // convert meters to feet
            if (_MPH == false)
            {
                // Stored limits are in feet whatever the display units; for example, 3.048 m
                // becomes 10 ft.
                foreach (VehicleRec rec in this.VehicleRecords)
                {
                    rec.SizeLimit = rec.SizeLimit / 0.3048;
                }
            }
            // Saves under the same project Id and DataId that LoadData reads from.
            SQLiteDAL.Instance.SaveVehicleConfiguration(_project.Id, _project.SpeedLaneStatsInfo[0].DataId, this.VehicleRecords);
            MessageBox.Show("Vehicle Classifications updated.");
        }

        private void bnCancel_Click(object sender, EventArgs e)
        {
            // Throws away the edits by re-reading the stored configuration and running the Load
            // handler again, which adds another ten padding records to the fresh list.
            this.LoadData();
            this.ConfigureVehicleClassDlg_Load(this, new EventArgs());
        }

    }
}
