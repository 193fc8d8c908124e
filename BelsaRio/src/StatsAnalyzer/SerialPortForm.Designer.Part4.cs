/*
 * Sets up the form's device-setup tabs, debug recorders and Advanced menu from resources, wires
 * their event handlers, then resumes suspended layouts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Timers;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using BelsaRio.GUICore;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SerialPortForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Layout resumes only at the end, after children are added and EndInit runs.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialPortForm));
            this.numericUpDownPD300ST.Name = "numericUpDownPD300ST";
            this.numericUpDownPD300ST.Value = new decimal(new int[] {
100,
0,
0,
0});
            this.numericUpDownPD300ST.ValueChanged += new System.EventHandler(this.numericUpDownPD300ST_ValueChanged);
            // 
            // trackBarPD300ST
            // 
            resources.ApplyResources(this.trackBarPD300ST, "trackBarPD300ST");
            this.trackBarPD300ST.Maximum = 200;
            this.trackBarPD300ST.Minimum = 30;
            this.trackBarPD300ST.Name = "trackBarPD300ST";
            this.trackBarPD300ST.TickFrequency = 5;
            this.trackBarPD300ST.Value = 100;
            this.trackBarPD300ST.Scroll += new System.EventHandler(this.trackBarPD300ST_Scroll);
            // 
            // groupBox1__pd300
            // 
            this.groupBox1__pd300.Controls.Add(this.label67);
            this.groupBox1__pd300.Controls.Add(this.labelIntersectionModeDesc);
            this.groupBox1__pd300.Controls.Add(this.label54_pd300);
            this.groupBox1__pd300.Controls.Add(this.radioButtonPD300ModeZeroSetback);
            this.groupBox1__pd300.Controls.Add(this.radioButtonPD300ModeIntersection);
            this.groupBox1__pd300.Controls.Add(this.radioButtonPD300ModeHighway);
            resources.ApplyResources(this.groupBox1__pd300, "groupBox1__pd300");
            this.groupBox1__pd300.Name = "groupBox1__pd300";
            this.groupBox1__pd300.TabStop = false;
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            // 
            // labelIntersectionModeDesc
            // 
            resources.ApplyResources(this.labelIntersectionModeDesc, "labelIntersectionModeDesc");
            this.labelIntersectionModeDesc.Name = "labelIntersectionModeDesc";
            // 
            // label54_pd300
            // 
            resources.ApplyResources(this.label54_pd300, "label54_pd300");
            this.label54_pd300.Name = "label54_pd300";
            // 
            // radioButtonPD300ModeZeroSetback
            // 
            resources.ApplyResources(this.radioButtonPD300ModeZeroSetback, "radioButtonPD300ModeZeroSetback");
            this.radioButtonPD300ModeZeroSetback.Name = "radioButtonPD300ModeZeroSetback";
            this.radioButtonPD300ModeZeroSetback.TabStop = true;
            this.radioButtonPD300ModeZeroSetback.UseVisualStyleBackColor = true;
            // 
            // radioButtonPD300ModeIntersection
            // 
            resources.ApplyResources(this.radioButtonPD300ModeIntersection, "radioButtonPD300ModeIntersection");
            this.radioButtonPD300ModeIntersection.Name = "radioButtonPD300ModeIntersection";
            this.radioButtonPD300ModeIntersection.TabStop = true;
            this.radioButtonPD300ModeIntersection.UseVisualStyleBackColor = true;
            // 
            // radioButtonPD300ModeHighway
            // 
            resources.ApplyResources(this.radioButtonPD300ModeHighway, "radioButtonPD300ModeHighway");
            this.radioButtonPD300ModeHighway.Name = "radioButtonPD300ModeHighway";
            this.radioButtonPD300ModeHighway.TabStop = true;
            this.radioButtonPD300ModeHighway.UseVisualStyleBackColor = true;
            // 
            // buttonPD300setupDiscard
            // 
            resources.ApplyResources(this.buttonPD300setupDiscard, "buttonPD300setupDiscard");
            this.buttonPD300setupDiscard.Name = "buttonPD300setupDiscard";
            this.buttonPD300setupDiscard.UseVisualStyleBackColor = true;
            this.buttonPD300setupDiscard.Click += new System.EventHandler(this.buttonPD300setupDiscard_Click);
            // 
            // buttonPD300SetupSave
            // 
            resources.ApplyResources(this.buttonPD300SetupSave, "buttonPD300SetupSave");
            this.buttonPD300SetupSave.Name = "buttonPD300SetupSave";
            this.buttonPD300SetupSave.UseVisualStyleBackColor = true;
            this.buttonPD300SetupSave.Click += new System.EventHandler(this.buttonPD300SetupSave_Click);
            // 
            // tabPageCrossfireBT
            // 
            this.tabPageCrossfireBT.Controls.Add(this.groupBoxBTpinCrossfire);
            resources.ApplyResources(this.tabPageCrossfireBT, "tabPageCrossfireBT");
            this.tabPageCrossfireBT.Name = "tabPageCrossfireBT";
            this.tabPageCrossfireBT.UseVisualStyleBackColor = true;
            // 
            // groupBoxBTpinCrossfire
            // 
            this.groupBoxBTpinCrossfire.Controls.Add(this.bluetoothPinUICrossfire);
            resources.ApplyResources(this.groupBoxBTpinCrossfire, "groupBoxBTpinCrossfire");
            this.groupBoxBTpinCrossfire.Name = "groupBoxBTpinCrossfire";
            this.groupBoxBTpinCrossfire.TabStop = false;
            // 
            // bluetoothPinUICrossfire
            // 
            resources.ApplyResources(this.bluetoothPinUICrossfire, "bluetoothPinUICrossfire");
            this.bluetoothPinUICrossfire.Name = "bluetoothPinUICrossfire";
            // 
            // tabPageDC300Setup
            // 
            this.tabPageDC300Setup.Controls.Add(this.splitContainer10);
            resources.ApplyResources(this.tabPageDC300Setup, "tabPageDC300Setup");
            this.tabPageDC300Setup.Name = "tabPageDC300Setup";
            this.tabPageDC300Setup.UseVisualStyleBackColor = true;
            // 
            // splitContainer10
            // 
            resources.ApplyResources(this.splitContainer10, "splitContainer10");
            this.splitContainer10.Name = "splitContainer10";
            // 
            // splitContainer10.Panel1
            // 
            this.splitContainer10.Panel1.Controls.Add(this.tabControlDC300);
            // 
            // splitContainer10.Panel2
            // 
            this.splitContainer10.Panel2.Controls.Add(this.buttonDC300Save);
            // 
            // tabControlDC300
            // 
            this.tabControlDC300.Controls.Add(this.tabPage1);
            this.tabControlDC300.Controls.Add(this.tabPage2);
            this.tabControlDC300.Controls.Add(this.tabPageTrackerModem);
            resources.ApplyResources(this.tabControlDC300, "tabControlDC300");
            this.tabControlDC300.Name = "tabControlDC300";
            this.tabControlDC300.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBoxDC300DirectionMode);
            this.tabPage1.Controls.Add(this.groupBoxBTpinDC300);
            this.tabPage1.Controls.Add(this.groupBox9);
            this.tabPage1.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBoxDC300DirectionMode
            // 
            this.groupBoxDC300DirectionMode.Controls.Add(this.rbDC300OBiDir);
            this.groupBoxDC300DirectionMode.Controls.Add(this.rbDC300OutgoingDir);
            this.groupBoxDC300DirectionMode.Controls.Add(this.rbDC300IncomingDir);
            resources.ApplyResources(this.groupBoxDC300DirectionMode, "groupBoxDC300DirectionMode");
            this.groupBoxDC300DirectionMode.Name = "groupBoxDC300DirectionMode";
            this.groupBoxDC300DirectionMode.TabStop = false;
            // 
            // rbDC300OBiDir
            // 
            resources.ApplyResources(this.rbDC300OBiDir, "rbDC300OBiDir");
            this.rbDC300OBiDir.Name = "rbDC300OBiDir";
            this.rbDC300OBiDir.TabStop = true;
            this.rbDC300OBiDir.Tag = "DC310 Direction Mode";
            this.rbDC300OBiDir.UseVisualStyleBackColor = true;
            this.rbDC300OBiDir.Value = null;
            this.rbDC300OBiDir.CheckedChanged += new System.EventHandler(this.rbDC300ODirection_CheckedChanged);
            // 
            // rbDC300OutgoingDir
            // 
            resources.ApplyResources(this.rbDC300OutgoingDir, "rbDC300OutgoingDir");
            this.rbDC300OutgoingDir.Name = "rbDC300OutgoingDir";
            this.rbDC300OutgoingDir.TabStop = true;
            this.rbDC300OutgoingDir.Tag = "DC310 Direction Mode";
            this.rbDC300OutgoingDir.UseVisualStyleBackColor = true;
            this.rbDC300OutgoingDir.Value = null;
            this.rbDC300OutgoingDir.CheckedChanged += new System.EventHandler(this.rbDC300ODirection_CheckedChanged);
            // 
            // rbDC300IncomingDir
            // 
            resources.ApplyResources(this.rbDC300IncomingDir, "rbDC300IncomingDir");
            this.rbDC300IncomingDir.Name = "rbDC300IncomingDir";
            this.rbDC300IncomingDir.TabStop = true;
            this.rbDC300IncomingDir.Tag = "DC310 Direction Mode";
            this.rbDC300IncomingDir.UseVisualStyleBackColor = true;
            this.rbDC300IncomingDir.Value = null;
            this.rbDC300IncomingDir.CheckedChanged += new System.EventHandler(this.rbDC300ODirection_CheckedChanged);
            // 
            // groupBoxBTpinDC300
            // 
            this.groupBoxBTpinDC300.Controls.Add(this.bluetoothPinUITracker);
            resources.ApplyResources(this.groupBoxBTpinDC300, "groupBoxBTpinDC300");
            this.groupBoxBTpinDC300.Name = "groupBoxBTpinDC300";
            this.groupBoxBTpinDC300.TabStop = false;
            // 
            // bluetoothPinUITracker
            // 
            resources.ApplyResources(this.bluetoothPinUITracker, "bluetoothPinUITracker");
            this.bluetoothPinUITracker.Name = "bluetoothPinUITracker";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label53);
            this.groupBox9.Controls.Add(this.comboBoxDC300units);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // comboBoxDC300units
            // 
            this.comboBoxDC300units.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDC300units, "comboBoxDC300units");
            this.comboBoxDC300units.Name = "comboBoxDC300units";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label28);
            this.groupBox6.Controls.Add(this.label46);
            this.groupBox6.Controls.Add(this.zzzzRangeBarDC300);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // zzzzRangeBarDC300
            // 
            this.zzzzRangeBarDC300.DisableNumericUpAndDown = false;
            this.zzzzRangeBarDC300.DivisionNum = 50;
            this.zzzzRangeBarDC300.HeightOfBar = 6;
            this.zzzzRangeBarDC300.HeightOfMark = 18;
            this.zzzzRangeBarDC300.HeightOfTick = 4;
            this.zzzzRangeBarDC300.InnerColor = System.Drawing.Color.LightGreen;
            this.zzzzRangeBarDC300.LabelMaxBox = "Maximum Display Speed";
            this.zzzzRangeBarDC300.LabelMinBox = "Minimum Display Speed";
            this.zzzzRangeBarDC300.LabelThresholdBox = "Speed Limit";
            this.zzzzRangeBarDC300.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.Left;
            resources.ApplyResources(this.zzzzRangeBarDC300, "zzzzRangeBarDC300");
            this.zzzzRangeBarDC300.MaximumLimit = 169;
            this.zzzzRangeBarDC300.MinimumLimit = 0;
            this.zzzzRangeBarDC300.Name = "zzzzRangeBarDC300";
            this.zzzzRangeBarDC300.Orientation = Zzzz.ZzzzRangeBar.RangeBarOrientation.Horizontal;
            this.zzzzRangeBarDC300.RangeMaximum = 10;
            this.zzzzRangeBarDC300.RangeMinimum = 0;
            this.zzzzRangeBarDC300.ScaleOrientation = Zzzz.ZzzzRangeBar.TopBottomOrientation.Bottom;
            this.zzzzRangeBarDC300.ShowThresholdKnob = true;
            this.zzzzRangeBarDC300.ThresholdValue = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBoxDC300TrigOut);
            this.tabPage2.Controls.Add(this.groupBox11);
            this.tabPage2.Controls.Add(this.groupBoxDC300TrueAvgSpd);
            this.tabPage2.Controls.Add(this.groupBoxDCAsciiOut);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBoxDC300TrigOut
            // 
            this.groupBoxDC300TrigOut.Controls.Add(this.numericUpDownDC300HTsec);
            this.groupBoxDC300TrigOut.Controls.Add(this.label58);
            this.groupBoxDC300TrigOut.Controls.Add(this.label59);
            this.groupBoxDC300TrigOut.Controls.Add(this.groupBox14);
            this.groupBoxDC300TrigOut.Controls.Add(this.groupBox13);
            resources.ApplyResources(this.groupBoxDC300TrigOut, "groupBoxDC300TrigOut");
            this.groupBoxDC300TrigOut.Name = "groupBoxDC300TrigOut";
            this.groupBoxDC300TrigOut.TabStop = false;
            // 
            // numericUpDownDC300HTsec
            // 
            this.numericUpDownDC300HTsec.DecimalPlaces = 1;
            this.numericUpDownDC300HTsec.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDownDC300HTsec, "numericUpDownDC300HTsec");
            this.numericUpDownDC300HTsec.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            196608});
            this.numericUpDownDC300HTsec.Name = "numericUpDownDC300HTsec";
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label56);
            this.groupBox14.Controls.Add(this.comboBoxDCModeTrg1);
            this.groupBox14.Controls.Add(this.checkBoxDC300Trg1Low);
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // comboBoxDCModeTrg1
            // 
            this.comboBoxDCModeTrg1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDCModeTrg1, "comboBoxDCModeTrg1");
            this.comboBoxDCModeTrg1.Name = "comboBoxDCModeTrg1";
            this.comboBoxDCModeTrg1.SelectedValueChanged += new System.EventHandler(this.comboBoxDCModeTrg1_SelectedValueChanged);
            // 
            // checkBoxDC300Trg1Low
            // 
            resources.ApplyResources(this.checkBoxDC300Trg1Low, "checkBoxDC300Trg1Low");
            this.checkBoxDC300Trg1Low.Name = "checkBoxDC300Trg1Low";
            this.checkBoxDC300Trg1Low.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.label60);
            this.groupBox13.Controls.Add(this.checkBoxDC300Trg2Low);
            this.groupBox13.Controls.Add(this.comboBoxDCModeTrg2);
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // checkBoxDC300Trg2Low
            // 
            resources.ApplyResources(this.checkBoxDC300Trg2Low, "checkBoxDC300Trg2Low");
            this.checkBoxDC300Trg2Low.Name = "checkBoxDC300Trg2Low";
            this.checkBoxDC300Trg2Low.UseVisualStyleBackColor = true;
            // 
            // comboBoxDCModeTrg2
            // 
            this.comboBoxDCModeTrg2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDCModeTrg2, "comboBoxDCModeTrg2");
            this.comboBoxDCModeTrg2.Name = "comboBoxDCModeTrg2";
            this.comboBoxDCModeTrg2.SelectedValueChanged += new System.EventHandler(this.comboBoxDCModeTrg1_SelectedValueChanged);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.buttonDC300ReadVT);
            this.groupBox11.Controls.Add(this.labelDC300T);
            this.groupBox11.Controls.Add(this.label55);
            this.groupBox11.Controls.Add(this.labelDC300V);
            this.groupBox11.Controls.Add(this.label57);
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // buttonDC300ReadVT
            // 
            resources.ApplyResources(this.buttonDC300ReadVT, "buttonDC300ReadVT");
            this.buttonDC300ReadVT.Name = "buttonDC300ReadVT";
            this.buttonDC300ReadVT.UseVisualStyleBackColor = true;
            this.buttonDC300ReadVT.Click += new System.EventHandler(this.buttonDC300ReadVT_Click);
            // 
            // labelDC300T
            // 
            resources.ApplyResources(this.labelDC300T, "labelDC300T");
            this.labelDC300T.Name = "labelDC300T";
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // labelDC300V
            // 
            resources.ApplyResources(this.labelDC300V, "labelDC300V");
            this.labelDC300V.Name = "labelDC300V";
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // groupBoxDC300TrueAvgSpd
            // 
            this.groupBoxDC300TrueAvgSpd.Controls.Add(this.checkBoxDC300HeartBeatZero);
            this.groupBoxDC300TrueAvgSpd.Controls.Add(this.label54);
            this.groupBoxDC300TrueAvgSpd.Controls.Add(this.numericUpDownDC300TA);
            this.groupBoxDC300TrueAvgSpd.Controls.Add(this.checkBoxDC300OpAvg);
            resources.ApplyResources(this.groupBoxDC300TrueAvgSpd, "groupBoxDC300TrueAvgSpd");
            this.groupBoxDC300TrueAvgSpd.Name = "groupBoxDC300TrueAvgSpd";
            this.groupBoxDC300TrueAvgSpd.TabStop = false;
            // 
            // checkBoxDC300HeartBeatZero
            // 
            resources.ApplyResources(this.checkBoxDC300HeartBeatZero, "checkBoxDC300HeartBeatZero");
            this.checkBoxDC300HeartBeatZero.Name = "checkBoxDC300HeartBeatZero";
            this.checkBoxDC300HeartBeatZero.UseVisualStyleBackColor = true;
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // numericUpDownDC300TA
            // 
            resources.ApplyResources(this.numericUpDownDC300TA, "numericUpDownDC300TA");
            this.numericUpDownDC300TA.Maximum = new decimal(new int[] {
3600,
0,
0,
0});
            this.numericUpDownDC300TA.Name = "numericUpDownDC300TA";
            this.numericUpDownDC300TA.Value = new decimal(new int[] {
30,
0,
0,
0});
            // 
            // checkBoxDC300OpAvg
            // 
            resources.ApplyResources(this.checkBoxDC300OpAvg, "checkBoxDC300OpAvg");
            this.checkBoxDC300OpAvg.Name = "checkBoxDC300OpAvg";
            this.checkBoxDC300OpAvg.UseVisualStyleBackColor = true;
            // 
            // groupBoxDCAsciiOut
            // 
            this.groupBoxDCAsciiOut.Controls.Add(this.checkBoxDCasciiSpeedOut);
            resources.ApplyResources(this.groupBoxDCAsciiOut, "groupBoxDCAsciiOut");
            this.groupBoxDCAsciiOut.Name = "groupBoxDCAsciiOut";
            this.groupBoxDCAsciiOut.TabStop = false;
            // 
            // checkBoxDCasciiSpeedOut
            // 
            resources.ApplyResources(this.checkBoxDCasciiSpeedOut, "checkBoxDCasciiSpeedOut");
            this.checkBoxDCasciiSpeedOut.Name = "checkBoxDCasciiSpeedOut";
            this.checkBoxDCasciiSpeedOut.UseVisualStyleBackColor = true;
            // 
            // tabPageTrackerModem
            // 
            this.tabPageTrackerModem.Controls.Add(this.trackerModemUI1);
            resources.ApplyResources(this.tabPageTrackerModem, "tabPageTrackerModem");
            this.tabPageTrackerModem.Name = "tabPageTrackerModem";
            this.tabPageTrackerModem.UseVisualStyleBackColor = true;
            // 
            // trackerModemUI1
            // 
            resources.ApplyResources(this.trackerModemUI1, "trackerModemUI1");
            this.trackerModemUI1.Name = "trackerModemUI1";
            // 
            // buttonDC300Save
            // 
            resources.ApplyResources(this.buttonDC300Save, "buttonDC300Save");
            this.buttonDC300Save.Name = "buttonDC300Save";
            this.buttonDC300Save.UseVisualStyleBackColor = true;
            this.buttonDC300Save.Click += new System.EventHandler(this.buttonDC300Save_Click);
            // 
            // tabPageRadarInternals
            // 
            this.tabPageRadarInternals.Controls.Add(this.targetInfoHistCtrl);
            resources.ApplyResources(this.tabPageRadarInternals, "tabPageRadarInternals");
            this.tabPageRadarInternals.Name = "tabPageRadarInternals";
            this.tabPageRadarInternals.UseVisualStyleBackColor = true;
            this.tabPageRadarInternals.Enter += new System.EventHandler(this.tabPageRadarInternals_Enter);
            this.tabPageRadarInternals.Leave += new System.EventHandler(this.tabPageRadarInternals_Leave);
            // 
            // targetInfoHistCtrl
            // 
            resources.ApplyResources(this.targetInfoHistCtrl, "targetInfoHistCtrl");
            this.targetInfoHistCtrl.Name = "targetInfoHistCtrl";
            this.targetInfoHistCtrl.NumTgtsToShow = 30;
            this.targetInfoHistCtrl.Start = false;
            // 
            // tabPageDebug
            // 
            this.tabPageDebug.Controls.Add(this.groupBoxBikeTrackerRec);
            this.tabPageDebug.Controls.Add(this.recordFFTGroupBox);
            this.tabPageDebug.Controls.Add(this.groupBoxDebugFiles);
            this.tabPageDebug.Controls.Add(this.recordSpiGroupBox);
            this.tabPageDebug.Controls.Add(this.groupBoxDCPkRecord);
            resources.ApplyResources(this.tabPageDebug, "tabPageDebug");
            this.tabPageDebug.Name = "tabPageDebug";
            this.tabPageDebug.UseVisualStyleBackColor = true;
            this.tabPageDebug.Enter += new System.EventHandler(this.tabPageDebug_Enter);
            // 
            // groupBoxBikeTrackerRec
            // 
            this.groupBoxBikeTrackerRec.Controls.Add(this.buttonRecordBikeTrackerPackets);
            this.groupBoxBikeTrackerRec.Controls.Add(this.labelBikeTrackPacketNum);
            this.groupBoxBikeTrackerRec.Controls.Add(this.label72);
            resources.ApplyResources(this.groupBoxBikeTrackerRec, "groupBoxBikeTrackerRec");
            this.groupBoxBikeTrackerRec.Name = "groupBoxBikeTrackerRec";
            this.groupBoxBikeTrackerRec.TabStop = false;
            // 
            // buttonRecordBikeTrackerPackets
            // 
            this.buttonRecordBikeTrackerPackets.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonRecordBikeTrackerPackets, "buttonRecordBikeTrackerPackets");
            this.buttonRecordBikeTrackerPackets.Name = "buttonRecordBikeTrackerPackets";
            this.buttonRecordBikeTrackerPackets.UseVisualStyleBackColor = true;
            this.buttonRecordBikeTrackerPackets.Click += new System.EventHandler(this.ButtonRecordBikeTrackerPackets_Click);
            // 
            // labelBikeTrackPacketNum
            // 
            resources.ApplyResources(this.labelBikeTrackPacketNum, "labelBikeTrackPacketNum");
            this.labelBikeTrackPacketNum.Name = "labelBikeTrackPacketNum";
            // 
            // label72
            // 
            resources.ApplyResources(this.label72, "label72");
            this.label72.Name = "label72";
            // 
            // recordFFTGroupBox
            // 
            this.recordFFTGroupBox.Controls.Add(this.recordFFTButton);
            this.recordFFTGroupBox.Controls.Add(this.labelFFTPacketNum);
            this.recordFFTGroupBox.Controls.Add(this.label69);
            resources.ApplyResources(this.recordFFTGroupBox, "recordFFTGroupBox");
            this.recordFFTGroupBox.Name = "recordFFTGroupBox";
            this.recordFFTGroupBox.TabStop = false;
            // 
            // recordFFTButton
            // 
            resources.ApplyResources(this.recordFFTButton, "recordFFTButton");
            this.recordFFTButton.Name = "recordFFTButton";
            this.recordFFTButton.UseVisualStyleBackColor = true;
            this.recordFFTButton.Click += new System.EventHandler(this.buttonRecordFFT_Click);
            // 
            // labelFFTPacketNum
            // 
            resources.ApplyResources(this.labelFFTPacketNum, "labelFFTPacketNum");
            this.labelFFTPacketNum.Name = "labelFFTPacketNum";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // groupBoxDebugFiles
            // 
            this.groupBoxDebugFiles.Controls.Add(this.GetDebugFilesButton);
            this.groupBoxDebugFiles.Controls.Add(this.checkBoxDFPeaks);
            this.groupBoxDebugFiles.Controls.Add(this.checkBoxDFPhotos);
            this.groupBoxDebugFiles.Controls.Add(this.checkBoxDFSyslog);
            this.groupBoxDebugFiles.Controls.Add(this.checkBoxDFCore);
            resources.ApplyResources(this.groupBoxDebugFiles, "groupBoxDebugFiles");
            this.groupBoxDebugFiles.Name = "groupBoxDebugFiles";
            this.groupBoxDebugFiles.TabStop = false;
            // 
            // GetDebugFilesButton
            // 
            resources.ApplyResources(this.GetDebugFilesButton, "GetDebugFilesButton");
            this.GetDebugFilesButton.Name = "GetDebugFilesButton";
            this.GetDebugFilesButton.UseVisualStyleBackColor = true;
            this.GetDebugFilesButton.Click += new System.EventHandler(this.GetDebugFilesButton_Click);
            // 
            // checkBoxDFPeaks
            // 
            resources.ApplyResources(this.checkBoxDFPeaks, "checkBoxDFPeaks");
            this.checkBoxDFPeaks.Name = "checkBoxDFPeaks";
            this.checkBoxDFPeaks.UseVisualStyleBackColor = true;
            // 
            // checkBoxDFPhotos
            // 
            resources.ApplyResources(this.checkBoxDFPhotos, "checkBoxDFPhotos");
            this.checkBoxDFPhotos.Name = "checkBoxDFPhotos";
            this.checkBoxDFPhotos.UseVisualStyleBackColor = true;
            // 
            // checkBoxDFSyslog
            // 
            this.checkBoxDFSyslog.Checked = true;
            this.checkBoxDFSyslog.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxDFSyslog, "checkBoxDFSyslog");
            this.checkBoxDFSyslog.Name = "checkBoxDFSyslog";
            this.checkBoxDFSyslog.UseVisualStyleBackColor = true;
            // 
            // checkBoxDFCore
            // 
            this.checkBoxDFCore.Checked = true;
            this.checkBoxDFCore.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxDFCore, "checkBoxDFCore");
            this.checkBoxDFCore.Name = "checkBoxDFCore";
            this.checkBoxDFCore.UseVisualStyleBackColor = true;
            // 
            // recordSpiGroupBox
            // 
            this.recordSpiGroupBox.Controls.Add(this.labelRecStatus);
            this.recordSpiGroupBox.Controls.Add(this.labelRecStatusLabel);
            this.recordSpiGroupBox.Controls.Add(this.labelRecordTime);
            this.recordSpiGroupBox.Controls.Add(this.labelRecordTimeHdr);
            this.recordSpiGroupBox.Controls.Add(this.labelBytesRecordedCount);
            this.recordSpiGroupBox.Controls.Add(this.labelBytesRecorded);
            this.recordSpiGroupBox.Controls.Add(this.updateRecordStatsButton);
            this.recordSpiGroupBox.Controls.Add(this.buttonStopVideoRecord);
            this.recordSpiGroupBox.Controls.Add(this.buttonVideoRecord);
            this.recordSpiGroupBox.Controls.Add(this.mountDeviceCheckBox);
            this.recordSpiGroupBox.Controls.Add(this.deviceToMountTextBox);
            this.recordSpiGroupBox.Controls.Add(this.deviceMountLabel);
            this.recordSpiGroupBox.Controls.Add(this.frameRateTextBox);
            this.recordSpiGroupBox.Controls.Add(this.frameRateLabel);
            this.recordSpiGroupBox.Controls.Add(this.resolutionTextBox);
            this.recordSpiGroupBox.Controls.Add(this.resolutionLabel);
            this.recordSpiGroupBox.Controls.Add(this.videoFileTextBox);
            this.recordSpiGroupBox.Controls.Add(this.videoFileLabel);
            this.recordSpiGroupBox.Controls.Add(this.spiFileTextBox);
            this.recordSpiGroupBox.Controls.Add(this.spiFileLabel);
            resources.ApplyResources(this.recordSpiGroupBox, "recordSpiGroupBox");
            this.recordSpiGroupBox.Name = "recordSpiGroupBox";
            this.recordSpiGroupBox.TabStop = false;
            // 
            // labelRecStatus
            // 
            resources.ApplyResources(this.labelRecStatus, "labelRecStatus");
            this.labelRecStatus.Name = "labelRecStatus";
            // 
            // labelRecStatusLabel
            // 
            resources.ApplyResources(this.labelRecStatusLabel, "labelRecStatusLabel");
            this.labelRecStatusLabel.Name = "labelRecStatusLabel";
            // 
            // labelRecordTime
            // 
            resources.ApplyResources(this.labelRecordTime, "labelRecordTime");
            this.labelRecordTime.Name = "labelRecordTime";
            // 
            // labelRecordTimeHdr
            // 
            resources.ApplyResources(this.labelRecordTimeHdr, "labelRecordTimeHdr");
            this.labelRecordTimeHdr.Name = "labelRecordTimeHdr";
            // 
            // labelBytesRecordedCount
            // 
            resources.ApplyResources(this.labelBytesRecordedCount, "labelBytesRecordedCount");
            this.labelBytesRecordedCount.Name = "labelBytesRecordedCount";
            // 
            // labelBytesRecorded
            // 
            resources.ApplyResources(this.labelBytesRecorded, "labelBytesRecorded");
            this.labelBytesRecorded.Name = "labelBytesRecorded";
            // 
            // updateRecordStatsButton
            // 
            this.updateRecordStatsButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.updateRecordStatsButton, "updateRecordStatsButton");
            this.updateRecordStatsButton.Name = "updateRecordStatsButton";
            this.updateRecordStatsButton.UseVisualStyleBackColor = true;
            this.updateRecordStatsButton.Click += new System.EventHandler(this.updateRecordStatsButton_Click);
            // 
            // buttonStopVideoRecord
            // 
            this.buttonStopVideoRecord.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonStopVideoRecord, "buttonStopVideoRecord");
            this.buttonStopVideoRecord.Name = "buttonStopVideoRecord";
            this.buttonStopVideoRecord.UseVisualStyleBackColor = true;
            this.buttonStopVideoRecord.Click += new System.EventHandler(this.buttonStopVideoRecord_Click);
            // 
            // buttonVideoRecord
            // 
            resources.ApplyResources(this.buttonVideoRecord, "buttonVideoRecord");
            this.buttonVideoRecord.Name = "buttonVideoRecord";
            this.buttonVideoRecord.UseVisualStyleBackColor = true;
            this.buttonVideoRecord.Click += new System.EventHandler(this.buttonVideoRecord_Click);
            // 
            // mountDeviceCheckBox
            // 
            this.mountDeviceCheckBox.Checked = true;
            this.mountDeviceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.mountDeviceCheckBox, "mountDeviceCheckBox");
            this.mountDeviceCheckBox.Name = "mountDeviceCheckBox";
            this.mountDeviceCheckBox.UseVisualStyleBackColor = true;
            // 
            // deviceToMountTextBox
            // 
            resources.ApplyResources(this.deviceToMountTextBox, "deviceToMountTextBox");
            this.deviceToMountTextBox.Name = "deviceToMountTextBox";
            // 
            // deviceMountLabel
            // 
            resources.ApplyResources(this.deviceMountLabel, "deviceMountLabel");
            this.deviceMountLabel.Name = "deviceMountLabel";
            // 
            // frameRateTextBox
            // 
            resources.ApplyResources(this.frameRateTextBox, "frameRateTextBox");
            this.frameRateTextBox.Name = "frameRateTextBox";
            // 
            // frameRateLabel
            // 
            resources.ApplyResources(this.frameRateLabel, "frameRateLabel");
            this.frameRateLabel.Name = "frameRateLabel";
            // 
            // resolutionTextBox
            // 
            resources.ApplyResources(this.resolutionTextBox, "resolutionTextBox");
            this.resolutionTextBox.Name = "resolutionTextBox";
            // 
            // resolutionLabel
            // 
            resources.ApplyResources(this.resolutionLabel, "resolutionLabel");
            this.resolutionLabel.Name = "resolutionLabel";
            // 
            // videoFileTextBox
            // 
            resources.ApplyResources(this.videoFileTextBox, "videoFileTextBox");
            this.videoFileTextBox.Name = "videoFileTextBox";
            // 
            // videoFileLabel
            // 
            resources.ApplyResources(this.videoFileLabel, "videoFileLabel");
            this.videoFileLabel.Name = "videoFileLabel";
            // 
            // spiFileTextBox
            // 
            resources.ApplyResources(this.spiFileTextBox, "spiFileTextBox");
            this.spiFileTextBox.Name = "spiFileTextBox";
            // 
            // spiFileLabel
            // 
            resources.ApplyResources(this.spiFileLabel, "spiFileLabel");
            this.spiFileLabel.Name = "spiFileLabel";
            // 
            // groupBoxDCPkRecord
            // 
            this.groupBoxDCPkRecord.Controls.Add(this.buttonRecordPeaks);
            this.groupBoxDCPkRecord.Controls.Add(this.labelPkPacketNum);
            this.groupBoxDCPkRecord.Controls.Add(this.label61);
            resources.ApplyResources(this.groupBoxDCPkRecord, "groupBoxDCPkRecord");
            this.groupBoxDCPkRecord.Name = "groupBoxDCPkRecord";
            this.groupBoxDCPkRecord.TabStop = false;
            // 
            // buttonRecordPeaks
            // 
            this.buttonRecordPeaks.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonRecordPeaks, "buttonRecordPeaks");
            this.buttonRecordPeaks.Name = "buttonRecordPeaks";
            this.buttonRecordPeaks.UseVisualStyleBackColor = true;
            this.buttonRecordPeaks.Click += new System.EventHandler(this.buttonRecordPeaks_Click);
            // 
            // labelPkPacketNum
            // 
            resources.ApplyResources(this.labelPkPacketNum, "labelPkPacketNum");
            this.labelPkPacketNum.Name = "labelPkPacketNum";
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // tabPageSpeedLaneUI
            // 
            this.tabPageSpeedLaneUI.Controls.Add(this.speedLaneSetupUI1);
            resources.ApplyResources(this.tabPageSpeedLaneUI, "tabPageSpeedLaneUI");
            this.tabPageSpeedLaneUI.Name = "tabPageSpeedLaneUI";
            this.tabPageSpeedLaneUI.UseVisualStyleBackColor = true;
            // 
            // speedLaneSetupUI1
            // 
            resources.ApplyResources(this.speedLaneSetupUI1, "speedLaneSetupUI1");
            this.speedLaneSetupUI1.Name = "speedLaneSetupUI1";
            // 
            // tabPageSpeedLaneWiz
            // 
            this.tabPageSpeedLaneWiz.Controls.Add(this.speedLaneWiz);
            resources.ApplyResources(this.tabPageSpeedLaneWiz, "tabPageSpeedLaneWiz");
            this.tabPageSpeedLaneWiz.Name = "tabPageSpeedLaneWiz";
            this.tabPageSpeedLaneWiz.UseVisualStyleBackColor = true;
            this.tabPageSpeedLaneWiz.Enter += new System.EventHandler(this.tabPageSpeedLaneWiz_Enter);
            // 
            // speedLaneWiz
            // 
            resources.ApplyResources(this.speedLaneWiz, "speedLaneWiz");
            this.speedLaneWiz.Name = "speedLaneWiz";

            // 
            // tabPageSS300UI
            // 
            this.tabPageSS300UI.Controls.Add(this.sS300SetupUI1);
            resources.ApplyResources(this.tabPageSS300UI, "tabPageSS300UI");
            this.tabPageSS300UI.Name = "tabPageSS300UI";
            this.tabPageSS300UI.UseVisualStyleBackColor = true;
            // 
            // sS300SetupUI1
            // 
            resources.ApplyResources(this.sS300SetupUI1, "sS300SetupUI1");
            this.sS300SetupUI1.Name = "sS300SetupUI1";
            // 
            // tabPageSS400UI
            // 
            this.tabPageSS400UI.Controls.Add(this.sS400SetupUI1);
            resources.ApplyResources(this.tabPageSS400UI, "tabPageSS400UI");
            this.tabPageSS400UI.Name = "tabPageSS400UI";
            this.tabPageSS400UI.UseVisualStyleBackColor = true;
            // 
            // sS400SetupUI1
            // 
            resources.ApplyResources(this.sS400SetupUI1, "sS400SetupUI1");
            this.sS400SetupUI1.Name = "sS400SetupUI1";
            // 
            // tabPageDR600UI
            // 
            this.tabPageDR600UI.Controls.Add(this.dR600SetupUI1);
            resources.ApplyResources(this.tabPageDR600UI, "tabPageDR600UI");
            this.tabPageDR600UI.Name = "tabPageDR600UI";
            this.tabPageDR600UI.UseVisualStyleBackColor = true;
            // 
            // dR600SetupUI1
            // 
            resources.ApplyResources(this.dR600SetupUI1, "dR600SetupUI1");
            this.dR600SetupUI1.Name = "dR600SetupUI1";
            // 
            // tabPageBikeTrackSetup
            // 
            this.tabPageBikeTrackSetup.Controls.Add(this.bikeTrackerUI1);
            resources.ApplyResources(this.tabPageBikeTrackSetup, "tabPageBikeTrackSetup");
            this.tabPageBikeTrackSetup.Name = "tabPageBikeTrackSetup";
            this.tabPageBikeTrackSetup.UseVisualStyleBackColor = true;
            // 
            // bikeTrackerUI1
            // 
            resources.ApplyResources(this.bikeTrackerUI1, "bikeTrackerUI1");
            this.bikeTrackerUI1.Name = "bikeTrackerUI1";

            // 
            // tabPageBikeTrackWizard
            // 
            this.tabPageBikeTrackWizard.Controls.Add(this.bikeTrackWizard);
            resources.ApplyResources(this.tabPageBikeTrackWizard, "tabPageBikeTrackWizard");
            this.tabPageBikeTrackWizard.Name = "tabPageBikeTrackWizard";
            this.tabPageBikeTrackWizard.UseVisualStyleBackColor = true;
            // 
            // bikeTrackWizard
            // 
            resources.ApplyResources(this.bikeTrackWizard, "bikeTrackWizard");
            this.bikeTrackWizard.Name = "bikeTrackWizard";
            this.bikeTrackWizard.Enter += new System.EventHandler(this.tabPageSpeedLaneWiz_Enter);
            // 
            // groupBoxTwoRadarsLabels
            // 
            this.groupBoxTwoRadarsLabels.Controls.Add(this.labelTgtPcktQ2);
            this.groupBoxTwoRadarsLabels.Controls.Add(this.labelTgtPcktQ1);
            this.groupBoxTwoRadarsLabels.Controls.Add(this.labelTotalValidTgtsRdr2);
            this.groupBoxTwoRadarsLabels.Controls.Add(this.labelTotalValidTgtsRdr1);
            this.groupBoxTwoRadarsLabels.Controls.Add(this.labelNumStrmPckts2);
            this.groupBoxTwoRadarsLabels.Controls.Add(this.labelNumStrmPckts);

            resources.ApplyResources(this.groupBoxTwoRadarsLabels, "groupBoxTwoRadarsLabels");
            this.groupBoxTwoRadarsLabels.Name = "groupBoxTwoRadarsLabels";
            this.groupBoxTwoRadarsLabels.TabStop = false;

            resources.ApplyResources(this.labelTgtPcktQ2, "labelTgtPcktQ2");
            this.labelTgtPcktQ2.Name = "labelTgtPcktQ2";
            
            resources.ApplyResources(this.labelTgtPcktQ1, "labelTgtPcktQ1");
            this.labelTgtPcktQ1.Name = "labelTgtPcktQ1";

            resources.ApplyResources(this.labelTotalValidTgtsRdr2, "labelTotalValidTgtsRdr2");
            this.labelTotalValidTgtsRdr2.Name = "labelTotalValidTgtsRdr2";

            resources.ApplyResources(this.labelTotalValidTgtsRdr1, "labelTotalValidTgtsRdr1");
            this.labelTotalValidTgtsRdr1.Name = "labelTotalValidTgtsRdr1";

            resources.ApplyResources(this.labelNumStrmPckts2, "labelNumStrmPckts2");
            this.labelNumStrmPckts2.Name = "labelNumStrmPckts2";

            resources.ApplyResources(this.labelNumStrmPckts, "labelNumStrmPckts");
            this.labelNumStrmPckts.Name = "labelNumStrmPckts";

            // 
            // labelConnectedVia
            // 
            resources.ApplyResources(this.labelConnectedVia, "labelConnectedVia");
            this.labelConnectedVia.Name = "labelConnectedVia";
            // 
            // labelRetry
            // 
            resources.ApplyResources(this.labelRetry, "labelRetry");
            this.labelRetry.Name = "labelRetry";
            // 
            // labelConnected1ViaLegend
            // 
            resources.ApplyResources(this.labelConnected1ViaLegend, "labelConnected1ViaLegend");
            this.labelConnected1ViaLegend.Name = "labelConnected1ViaLegend";
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // buttonReadStatsCancel
            // 
            this.buttonReadStatsCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonReadStatsCancel, "buttonReadStatsCancel");
            this.buttonReadStatsCancel.Name = "buttonReadStatsCancel";
            this.buttonReadStatsCancel.UseVisualStyleBackColor = true;
            this.buttonReadStatsCancel.Click += new System.EventHandler(this.buttonReadStatsCancel_Click);
            // 
            // labelTargetErrMsg2
            // 
            resources.ApplyResources(this.labelTargetErrMsg2, "labelTargetErrMsg2");
            this.labelTargetErrMsg2.Name = "labelTargetErrMsg2";
            // 
            // labelTargetErrMsg
            // 
            resources.ApplyResources(this.labelTargetErrMsg, "labelTargetErrMsg");
            this.labelTargetErrMsg.Name = "labelTargetErrMsg";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 300;
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 300;
            this.toolTip1.ReshowDelay = 60;
            // 
            // menuStripAdvanced
            // 
            this.menuStripAdvanced.AllowMerge = false;
            resources.ApplyResources(this.menuStripAdvanced, "menuStripAdvanced");
            this.menuStripAdvanced.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStripAdvanced.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.advancedToolStripMenuItem});
            this.menuStripAdvanced.Name = "menuStripAdvanced";
            // 
            // advancedToolStripMenuItem
            // 
            this.advancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firmwareUpgradeToolStripMenuItem,
            this.bootloaderUpgradeToolStripMenuItem,
            this.radarConfigurationToolStripMenuItem,
            this.connectionPreferencesToolStripMenuItem,
            this.showASCIITerminalToolStripMenuItem,
            this.showSpeedometerToolStripMenuItem,
            this.downloadSpeedTestToolStripMenuItem,
            this.diagnosticsToolStripMenuItem,
            this.playbackToolStripMenuItem,
            this.showInternalDataAsTextToolStripMenuItem,
            this.runAdvancedDiagToolStripMenuItem,
            this.importReferencesToolStripMenuItem,
            this.showDebugTabToolStripMenuItem,
            this.showSpeedLaneSQLQueryWindowToolStripMenuItem
            });
            this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            resources.ApplyResources(this.advancedToolStripMenuItem, "advancedToolStripMenuItem");
            // 
            // firmwareUpgradeToolStripMenuItem
            // 
            resources.ApplyResources(this.firmwareUpgradeToolStripMenuItem, "firmwareUpgradeToolStripMenuItem");
            this.firmwareUpgradeToolStripMenuItem.Name = "firmwareUpgradeToolStripMenuItem";
            this.firmwareUpgradeToolStripMenuItem.Click += new System.EventHandler(this.firmwareUpgradeToolStripMenuItem_Click);
            // 
            // bootloaderUpgradeToolStripMenuItem
            // 
            resources.ApplyResources(this.bootloaderUpgradeToolStripMenuItem, "bootloaderUpgradeToolStripMenuItem");
            this.bootloaderUpgradeToolStripMenuItem.Name = "bootloaderUpgradeToolStripMenuItem";
            this.bootloaderUpgradeToolStripMenuItem.Click += new System.EventHandler(this.bootloaderUpgradeToolStripMenuItem_Click);

            // 
            // radarConfigurationToolStripMenuItem
            // 
            this.radarConfigurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveRadarConfigToLocalFileToolStripMenuItem,
            this.restoreRadarConfigFromLocalFileToolStripMenuItem,
            this.setRadarVariableToolStripMenuItem});
            this.radarConfigurationToolStripMenuItem.Name = "radarConfigurationToolStripMenuItem";
            resources.ApplyResources(this.radarConfigurationToolStripMenuItem, "radarConfigurationToolStripMenuItem");
            this.radarConfigurationToolStripMenuItem.Click += new System.EventHandler(this.radarConfigurationToolStripMenuItem_Click);
            // 
            // saveRadarConfigToLocalFileToolStripMenuItem
            // 
            this.saveRadarConfigToLocalFileToolStripMenuItem.Name = "saveRadarConfigToLocalFileToolStripMenuItem";
            resources.ApplyResources(this.saveRadarConfigToLocalFileToolStripMenuItem, "saveRadarConfigToLocalFileToolStripMenuItem");
            this.saveRadarConfigToLocalFileToolStripMenuItem.Click += new System.EventHandler(this.saveRadarConfigToLocalFileToolStripMenuItem_Click);
            // 
            // restoreRadarConfigFromLocalFileToolStripMenuItem
            // 
            this.restoreRadarConfigFromLocalFileToolStripMenuItem.Name = "restoreRadarConfigFromLocalFileToolStripMenuItem";
            resources.ApplyResources(this.restoreRadarConfigFromLocalFileToolStripMenuItem, "restoreRadarConfigFromLocalFileToolStripMenuItem");
            this.restoreRadarConfigFromLocalFileToolStripMenuItem.Click += new System.EventHandler(this.restoreRadarConfigFromLocalFileToolStripMenuItem_Click);
            // 
            // setRadarVariableToolStripMenuItem
            // 
            this.setRadarVariableToolStripMenuItem.Name = "setRadarVariableToolStripMenuItem";
            resources.ApplyResources(this.setRadarVariableToolStripMenuItem, "setRadarVariableToolStripMenuItem");
            this.setRadarVariableToolStripMenuItem.Click += new System.EventHandler(this.setRadarVariableToolStripMenuItem_Click);
            // 
            // connectionPreferencesToolStripMenuItem
            // 
            this.connectionPreferencesToolStripMenuItem.Name = "connectionPreferencesToolStripMenuItem";
            resources.ApplyResources(this.connectionPreferencesToolStripMenuItem, "connectionPreferencesToolStripMenuItem");
            this.connectionPreferencesToolStripMenuItem.Click += new System.EventHandler(this.connectionPreferencesToolStripMenuItem_Click);
            // 
            // showASCIITerminalToolStripMenuItem
            // 
            this.showASCIITerminalToolStripMenuItem.Name = "showASCIITerminalToolStripMenuItem";
            resources.ApplyResources(this.showASCIITerminalToolStripMenuItem, "showASCIITerminalToolStripMenuItem");
            this.showASCIITerminalToolStripMenuItem.Click += new System.EventHandler(this.showASCIITerminalToolStripMenuItem_Click);
            // 
            // showSpeedometerToolStripMenuItem
            // 
            this.showSpeedometerToolStripMenuItem.Name = "showSpeedometerToolStripMenuItem";
            resources.ApplyResources(this.showSpeedometerToolStripMenuItem, "showSpeedometerToolStripMenuItem");
            this.showSpeedometerToolStripMenuItem.Click += new System.EventHandler(this.showSpeedometerToolStripMenuItem_Click);
            // 
            // downloadSpeedTestToolStripMenuItem
            // 
            this.downloadSpeedTestToolStripMenuItem.Name = "downloadSpeedTestToolStripMenuItem";
            resources.ApplyResources(this.downloadSpeedTestToolStripMenuItem, "downloadSpeedTestToolStripMenuItem");
            this.downloadSpeedTestToolStripMenuItem.Click += new System.EventHandler(this.downloadSpeedTestToolStripMenuItem_Click);
            // 
            // diagnosticsToolStripMenuItem
            // 
            this.diagnosticsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showDiagsToolStripMenuItem,
            this.clearDiagsToolStripMenuItem});
            this.diagnosticsToolStripMenuItem.Name = "diagnosticsToolStripMenuItem";
            resources.ApplyResources(this.diagnosticsToolStripMenuItem, "diagnosticsToolStripMenuItem");
            // 
            // showDiagsToolStripMenuItem
            // 
            this.showDiagsToolStripMenuItem.Name = "showDiagsToolStripMenuItem";
            resources.ApplyResources(this.showDiagsToolStripMenuItem, "showDiagsToolStripMenuItem");
            this.showDiagsToolStripMenuItem.Click += new System.EventHandler(this.showDiagsToolStripMenuItem_Click);
            // 
            // clearDiagsToolStripMenuItem
            // 
            this.clearDiagsToolStripMenuItem.Name = "clearDiagsToolStripMenuItem";
            resources.ApplyResources(this.clearDiagsToolStripMenuItem, "clearDiagsToolStripMenuItem");
            this.clearDiagsToolStripMenuItem.Click += new System.EventHandler(this.clearDiagsToolStripMenuItem_Click);
            // 
            // playbackToolStripMenuItem
            // 
            this.playbackToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadVideoFileToolStripMenuItem,
            this.loadTargetFileToolStripMenuItem,
            this.setIntersectionModeToolStripMenuItem,
            this.playRADAR0OnlyToolStripMenuItem});
            this.playbackToolStripMenuItem.Name = "playbackToolStripMenuItem";
            resources.ApplyResources(this.playbackToolStripMenuItem, "playbackToolStripMenuItem");
            // 
            // loadVideoFileToolStripMenuItem
            // 
            this.loadVideoFileToolStripMenuItem.Name = "loadVideoFileToolStripMenuItem";
            resources.ApplyResources(this.loadVideoFileToolStripMenuItem, "loadVideoFileToolStripMenuItem");
            this.loadVideoFileToolStripMenuItem.Click += new System.EventHandler(this.loadVideoFileToolStripMenuItem_Click);
            // 
            // loadTargetFileToolStripMenuItem
            // 
            this.loadTargetFileToolStripMenuItem.Name = "loadTargetFileToolStripMenuItem";
            resources.ApplyResources(this.loadTargetFileToolStripMenuItem, "loadTargetFileToolStripMenuItem");
            this.loadTargetFileToolStripMenuItem.Click += new System.EventHandler(this.loadTargetFileToolStripMenuItem_Click);
            // 
            // setIntersectionModeToolStripMenuItem
            // 
            this.setIntersectionModeToolStripMenuItem.CheckOnClick = true;
            this.setIntersectionModeToolStripMenuItem.Name = "setIntersectionModeToolStripMenuItem";
            resources.ApplyResources(this.setIntersectionModeToolStripMenuItem, "setIntersectionModeToolStripMenuItem");
            // 
            // playRADAR0OnlyToolStripMenuItem
            // 
            this.playRADAR0OnlyToolStripMenuItem.CheckOnClick = true;
            this.playRADAR0OnlyToolStripMenuItem.Name = "playRADAR0OnlyToolStripMenuItem";
            resources.ApplyResources(this.playRADAR0OnlyToolStripMenuItem, "playRADAR0OnlyToolStripMenuItem");
            this.playRADAR0OnlyToolStripMenuItem.Click += new System.EventHandler(this.playRADAR0OnlyToolStripMenuItem_Click);
            // 
            // showInternalDataAsTextToolStripMenuItem
            // 
            this.showInternalDataAsTextToolStripMenuItem.CheckOnClick = true;
            this.showInternalDataAsTextToolStripMenuItem.Name = "showInternalDataAsTextToolStripMenuItem";
            resources.ApplyResources(this.showInternalDataAsTextToolStripMenuItem, "showInternalDataAsTextToolStripMenuItem");
            this.showInternalDataAsTextToolStripMenuItem.Click += new System.EventHandler(this.showInternalDataAsTextToolStripMenuItem_Click);
            // 
            // runAdvancedDiagToolStripMenuItem
            // 
            this.runAdvancedDiagToolStripMenuItem.Name = "runAdvancedDiagToolStripMenuItem";
            resources.ApplyResources(this.runAdvancedDiagToolStripMenuItem, "runAdvancedDiagToolStripMenuItem");
            this.runAdvancedDiagToolStripMenuItem.Click += new System.EventHandler(this.runAdvancedDiagToolStripMenuItem_Click);
            // 
            // importReferencesToolStripMenuItem
            // 
            this.importReferencesToolStripMenuItem.Name = "importReferencesToolStripMenuItem";
            resources.ApplyResources(this.importReferencesToolStripMenuItem, "importReferencesToolStripMenuItem");
            this.importReferencesToolStripMenuItem.Click += new System.EventHandler(this.importReferenceDataToolStripMenuItem_Click);
            // 
            // showDebugTabToolStripMenuItem
            // 
            this.showDebugTabToolStripMenuItem.Name = "showDebugTabToolStripMenuItem";
            resources.ApplyResources(this.showDebugTabToolStripMenuItem, "showDebugTabToolStripMenuItem");
            this.showDebugTabToolStripMenuItem.Click += new System.EventHandler(this.showDebugTabToolStripMenuItem_Click);
            // 
            // showSpeedLaneSQLQueryWindowToolStripMenuItem
            // 
            this.showSpeedLaneSQLQueryWindowToolStripMenuItem.Name = "showSpeedLaneSQLQueryWindowToolStripMenuItem";
            resources.ApplyResources(this.showSpeedLaneSQLQueryWindowToolStripMenuItem, "showSpeedLaneSQLQueryWindowToolStripMenuItem");
            this.showSpeedLaneSQLQueryWindowToolStripMenuItem.Click += new System.EventHandler(this.showSpeedLaneSQLQueryWindowToolStripMenuItem_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonReadStatsCancel;
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.menuStripAdvanced);
            this.MainMenuStrip = this.menuStripAdvanced;
            this.Name = "SerialPortForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SerialPortForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SerialPortForm_FormClosed);
            this.Load += new System.EventHandler(this.SerialPortForm_Load);
            this.DoubleClick += new System.EventHandler(this.SerialPortForm_DoubleClick);

            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabConnection.ResumeLayout(false);
            this.groupBoxStatsInfo.ResumeLayout(false);
            this.groupBoxStatsInfo.PerformLayout();
            this.groupBoxConRadarInfo.ResumeLayout(false);
            this.groupBoxConRadarInfo.PerformLayout();
            this.groupBoxConnect.ResumeLayout(false);
            this.groupBoxConnect.PerformLayout();
            this.groupBoxProjectInfo.ResumeLayout(false);
            this.groupBoxProjectInfo.PerformLayout();
            this.groupBoxRadarOutput.ResumeLayout(false);
            this.groupBoxRadarOutput.PerformLayout();
            this.tabHistogram.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.splitContainerHisto.Panel1.ResumeLayout(false);
            this.splitContainerHisto.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerHisto)).EndInit();
            this.splitContainerHisto.ResumeLayout(false);
            this.tabGeneralRadarConfig.ResumeLayout(false);
            this.tabControlRadarSetup.ResumeLayout(false);
            this.tabPagePNL10DispSetup.ResumeLayout(false);
            this.groupBoxDispSetup.ResumeLayout(false);
            this.groupBoxDispSetup.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SwPos)).EndInit();
            this.groupBoxPNL10DispOptions.ResumeLayout(false);
            this.groupBoxPNL10DispOptions.PerformLayout();
            this.groupBoxPNL10OperatingMode.ResumeLayout(false);
            this.groupBoxPNL10OperatingMode.PerformLayout();
            this.groupBoxPNL10Strobe.ResumeLayout(false);
            this.groupBoxPNL10Strobe.PerformLayout();
            this.tabPageDetAndUnits.ResumeLayout(false);
            this.groupBoxSlowFlt.ResumeLayout(false);
            this.groupBoxSlowFlt.PerformLayout();
            this.groupBoxRadarConfigSpeedLimits.ResumeLayout(false);
            this.groupBoxRadarConfigSpeedLimits.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBoxTuningFork.ResumeLayout(false);
            this.groupBoxTuningFork.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarST)).EndInit();
            this.groupBoxDetDir.ResumeLayout(false);
            this.groupBoxDetDir.PerformLayout();
            this.tabPageDataOutput.ResumeLayout(false);
            this.groupBoxOutputRate.ResumeLayout(false);
            this.groupBoxOutputRate.PerformLayout();
            this.groupBoxOutputPrecision.ResumeLayout(false);
            this.groupBoxOutputPrecision.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).EndInit();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBoxSpeedMode.ResumeLayout(false);
            this.groupBoxSpeedMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTA)).EndInit();
            this.tabPageHWandIO.ResumeLayout(false);
            this.groupBoxTestLEDs.ResumeLayout(false);
            this.groupBoxTestLEDs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnPnl10BrightTest)).EndInit();
            this.groupBoxRS232PwrConfig.ResumeLayout(false);
            this.groupBoxRS232PwrConfig.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxPNL10ExpConOption.ResumeLayout(false);
            this.groupBoxRotarySW.ResumeLayout(false);
            this.groupBoxRotarySW.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.groupBoxTriggerOpConfig.ResumeLayout(false);
            this.groupBoxTriggerOpConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHT)).EndInit();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.groupBoxLightSensor.ResumeLayout(false);
            this.groupBoxLightSensor.PerformLayout();
            this.tabPageRadarStats.ResumeLayout(false);
            this.tabPageRadarStats.PerformLayout();
            this.groupBoxTrainFilter.ResumeLayout(false);
            this.groupBoxTrainFilter.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBoxBN.ResumeLayout(false);
            this.groupBoxBN.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBN)).EndInit();
            this.tabPageTerm.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.tabPagePD300.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel1.PerformLayout();
            this.splitContainer6.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            this.splitContainer7.Panel1.ResumeLayout(false);
            this.splitContainer7.Panel1.PerformLayout();
            this.splitContainer7.Panel2.ResumeLayout(false);
            this.splitContainer7.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
            this.splitContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTgt1SplitTS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTgt0SplitTS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRdr1Offset)).EndInit();
            this.tabPagePD300rt.ResumeLayout(false);
            this.groupBoxCircularTime.ResumeLayout(false);
            this.groupBoxCircularTime.PerformLayout();
            this.splitContainer8.Panel1.ResumeLayout(false);
            this.splitContainer8.Panel1.PerformLayout();
            this.splitContainer8.Panel2.ResumeLayout(false);
            this.splitContainer8.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).EndInit();
            this.splitContainer8.ResumeLayout(false);

            this.groupBoxDispTgtType.ResumeLayout(false);
            this.groupBoxDispTgtType.PerformLayout();

            this.tabPagePD300setup.ResumeLayout(false);
            this.groupBox_PD400_Decimation.ResumeLayout(false);
            this.groupBox_PD400_Decimation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnDecimation_PD400)).EndInit();

            this.groupBox_pd300trigHold.ResumeLayout(false);
            this.groupBox_pd300trigHold.PerformLayout();

            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnBN)).EndInit();

            this.groupBoxASCIILaneEvent.ResumeLayout(false);
            this.groupBoxASCIILaneEvent.PerformLayout();
            this.groupBoxASCIIPeriodicOut.ResumeLayout(false);
            this.groupBoxASCIIPeriodicOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPD300TA)).EndInit();
            this.groupBox30_pd300.ResumeLayout(false);
            this.groupBox30_pd300.PerformLayout();

            this.groupBox_pd300TrigMap.ResumeLayout(false);
            this.groupBox_pd300TrigMap.PerformLayout();

            this.groupBox27_pd300.ResumeLayout(false);
            this.groupBox27_pd300.PerformLayout();
            this.groupBox3_pd300.ResumeLayout(false);
            this.groupBox3_pd300.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPD300TCsec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPD300TCmin)).EndInit();
            this.groupBox2_pd300.ResumeLayout(false);
            this.groupBox2_pd300.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPD300ST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPD300ST)).EndInit();
            this.groupBox1__pd300.ResumeLayout(false);
            this.groupBox1__pd300.PerformLayout();
            this.tabPageCrossfireBT.ResumeLayout(false);
            this.groupBoxBTpinCrossfire.ResumeLayout(false);
            this.tabPageDC300Setup.ResumeLayout(false);
            this.splitContainer10.Panel1.ResumeLayout(false);
            this.splitContainer10.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer10)).EndInit();
            this.splitContainer10.ResumeLayout(false);
            this.tabControlDC300.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBoxDC300DirectionMode.ResumeLayout(false);
            this.groupBoxDC300DirectionMode.PerformLayout();
            this.groupBoxBTpinDC300.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBoxDC300TrigOut.ResumeLayout(false);
            this.groupBoxDC300TrigOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDC300HTsec)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBoxDC300TrueAvgSpd.ResumeLayout(false);
            this.groupBoxDC300TrueAvgSpd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDC300TA)).EndInit();
            this.groupBoxDCAsciiOut.ResumeLayout(false);
            this.groupBoxDCAsciiOut.PerformLayout();
            this.tabPageTrackerModem.ResumeLayout(false);
            this.tabPageRadarInternals.ResumeLayout(false);
            this.tabPageDebug.ResumeLayout(false);
            this.groupBoxBikeTrackerRec.ResumeLayout(false);
            this.groupBoxBikeTrackerRec.PerformLayout();
            this.recordFFTGroupBox.ResumeLayout(false);
            this.recordFFTGroupBox.PerformLayout();
            this.groupBoxDebugFiles.ResumeLayout(false);
            this.recordSpiGroupBox.ResumeLayout(false);
            this.recordSpiGroupBox.PerformLayout();
            this.groupBoxDCPkRecord.ResumeLayout(false);
            this.groupBoxDCPkRecord.PerformLayout();
            this.tabPageSpeedLaneUI.ResumeLayout(false);
            this.tabPageSpeedLaneWiz.ResumeLayout(false);
            this.tabPageSS300UI.ResumeLayout(false);
            this.tabPageSS400UI.ResumeLayout(false);
            this.tabPageDR600UI.ResumeLayout(false);
            this.tabPageBikeTrackSetup.ResumeLayout(false);
            this.tabPageBikeTrackWizard.ResumeLayout(false);
            this.groupBoxTwoRadarsLabels.ResumeLayout(false);
            this.groupBoxTwoRadarsLabels.PerformLayout();

            this.menuStripAdvanced.ResumeLayout(false);
            this.menuStripAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
