/*
 * Event handlers for the report form, in paired Inc and Out copies. Selection, check box, radio
 * button and tab changes call the shared refresh methods (updateChartAvgWeekdayVols, UpdateWeekly,
 * UpdateMonthly, genChartDailyVols, updateShownChartTabPage), passing true for the Inc controls
 * and false for the Out controls. Most handlers do nothing until m_bFormLoaded is set. The three
 * Out week list boxes are kept on the same index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelsaRio.Core;
using VLCVideoViewer;
using Point = System.Drawing.Point;

namespace BelsaRio.StatsAnalyzer {
    public partial class BikeTrackReportForm : Form {
        #region Event Handlers

        /// <summary>
        /// The m_bFormLoaded check keeps selection changes made while the form is still filling its
        /// lists from redrawing the chart.
        /// </summary>
        private void ListBoxCmpWkVolInc_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_bFormLoaded) {
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVolInc.Checked, true);
            }
        }

        private void CheckBoxEnCmpWkVolInc_CheckedChanged(object sender, EventArgs e) {
            using (HRLog.Log.InfoCall()) {
                if (checkBoxEnCmpWkVolInc.Checked) {
                    listBoxCmpWkVolInc.Enabled = true;
                    // The balloon is anchored 10 px right of and 3 px below the list box's
                    // top-left corner, and is shown relative to splitContainer9.
                    var loc = new Point(listBoxCmpWkVolInc.Location.X + 10, listBoxCmpWkVolInc.Location.Y + 3);
                    toolTip1.IsBalloon = true;
                    // With the tool tip inactive, an empty tip is shown on the form before it is
                    // reactivated and the hint is shown; each Show lasts 2000 ms.
                    toolTip1.Active = false;
                    toolTip1.Show(string.Empty, this, 2000);
                    toolTip1.Active = true;
                    toolTip1.Show("Use CTRL + Click to select multiple", splitContainer9, loc, 2000);
                } else   {
                    listBoxCmpWkVolInc.Enabled = false;
                }
                // This refresh runs on both check and uncheck and does not test m_bFormLoaded, so
                // toggling the box always redraws the Inc chart.
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVolInc.Checked, true);
            }
        }

        private void TabControlIncoming_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
            if (m_bFormLoaded) {
                updateShownChartTabPage();
            }
        }

        private void ListBoxSelectWeekInc_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_bFormLoaded) {
                UpdateWeekly(true);
            }
        }

        private void ListBoxSelectMonthInc_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_bFormLoaded) {
                UpdateMonthly(true);
            }
        }

        /// <summary>
        /// A switch within a radio group raises CheckedChanged on both buttons. Acting only on the
        /// one that became checked gives a single UpdateMonthly(false) per switch.
        /// </summary>
        private void MonthlyDisplayDataRadioButtonsOut_CheckedChanged(object sender, EventArgs e) {
            var radioButtonSender = sender as RadioButton;
            if (radioButtonSender != null && radioButtonSender.Checked) {
                UpdateMonthly(false);
            }
        }

        private void WeeklyDisplayDataRadioButtonsOut_CheckedChanged(object sender, EventArgs e) {
            var radioButtonSender = sender as RadioButton;
            if (radioButtonSender != null && radioButtonSender.Checked) {
                UpdateWeekly(false);
            }
        }

        private void CheckBoxEnCmpWkVolOut_CheckedChanged(object sender, EventArgs e) {
            using (HRLog.Log.InfoCall()) {
                if (checkBoxEnCmpWkVolOut.Checked) {
                    listBoxCmpWkVolOut.Enabled = true;
                    Point loc = new Point(listBoxCmpWkVolOut.Location.X + 10, listBoxCmpWkVolOut.Location.Y + 3);
                    toolTip1.IsBalloon = true;
                    toolTip1.Active = false;
                    toolTip1.Show(string.Empty, this, 2000);
                    toolTip1.Active = true;
                    toolTip1.Show("Use CTRL + Click to select multiple", splitContainer9, loc, 2000);
                } else   {
                    listBoxCmpWkVolOut.Enabled = false;
                }
                // false selects the Out side of the weekday volume comparison.
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVolOut.Checked, false);
            }
        }

        private void ListBoxCmpWkVolOut_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_bFormLoaded) {
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVolOut.Checked, false);
            }
        }

        private void ListBoxVolChartSelectWeekOut_SelectedIndexChanged(object sender, EventArgs e) {
            using (HRLog.Log.InfoCall()) {
                if (m_bFormLoaded) {
                    // The chained assignment copies this box's index to the daily-chart and weekly
                    // week lists. Their own SelectedIndexChanged handlers may then run as well,
                    // for example UpdateWeekly(false) and genChartDailyVols.
                    listBoxDailyVolChartSelectWeekOut.SelectedIndex = listBoxSelectWeekOut.SelectedIndex = listBoxVolChartSelectWeekOut.SelectedIndex;
                    updateChartAvgWeekdayVols(checkBoxEnCmpWkVolOut.Checked, false);
                }
            }
        }

        private void ListBoxDailyVolChartSelectWeekOut_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_bFormLoaded) {
                listBoxSelectWeekOut.SelectedIndex = listBoxVolChartSelectWeekOut.SelectedIndex = listBoxDailyVolChartSelectWeekOut.SelectedIndex;
                // Each week list must hold DateTime items and have a selection, because
                // SelectedItem is unboxed directly to DateTime.
                genChartDailyVols((DateTime)listBoxSelectWeekOut.SelectedItem, false);
            }
        }

        private void ListBoxSelectWeekOut_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_bFormLoaded) {
                UpdateWeekly(false);
            }
        }

        private void ListBoxSelectMonthOut_SelectedIndexChanged(object sender, EventArgs e) {
            if (m_bFormLoaded) {
                UpdateMonthly(false);
            }
        }

        #endregion // Event Handlers

        #region Methods

        /// <summary>
        /// components is disposed only when disposing is true, meaning an explicit Dispose and not
        /// finalization. base.Dispose then releases the form itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Methods

    }
}
