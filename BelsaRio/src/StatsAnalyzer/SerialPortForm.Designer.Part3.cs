using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using DevExpress.Spreadsheet;
using randz;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SerialPortForm : System.Windows.Forms.Form
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialPortForm));
            resources.ApplyResources(this.buttonCfgSave, "buttonCfgSave");
            this.buttonCfgSave.Name = "buttonCfgSave";
            this.buttonCfgSave.UseVisualStyleBackColor = true;
            this.buttonCfgSave.Click += new System.EventHandler(this.buttonCfgSave_Click);
            // 
            // tabPageTerm
            // 
            this.tabPageTerm.Controls.Add(this.splitContainer4);
            resources.ApplyResources(this.tabPageTerm, "tabPageTerm");
            this.tabPageTerm.Name = "tabPageTerm";
            this.tabPageTerm.UseVisualStyleBackColor = true;
            this.tabPageTerm.Enter += new System.EventHandler(this.tabPageTerm_Enter);
            // 
            // splitContainer4
            // 
            resources.ApplyResources(this.splitContainer4, "splitContainer4");
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.rtextBoxRxTerm);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.buttonClrASCIIterm);
            this.splitContainer4.Panel2.Controls.Add(this.checkBoxDoNotScrollASCIITerm);
            this.splitContainer4.Panel2.Controls.Add(this.labelASCII_Radar2_pd300);
            this.splitContainer4.Panel2.Controls.Add(this.label48_pd300);
            this.splitContainer4.Panel2.Controls.Add(this.textBoxCmdTerm2);
            this.splitContainer4.Panel2.Controls.Add(this.textBoxCmdTerm1);
            // 
            // rtextBoxRxTerm
            // 
            resources.ApplyResources(this.rtextBoxRxTerm, "rtextBoxRxTerm");
            this.rtextBoxRxTerm.Name = "rtextBoxRxTerm";
            this.rtextBoxRxTerm.ReadOnly = true;
            this.rtextBoxRxTerm.TabStop = false;
            // 
            // buttonClrASCIIterm
            // 
            resources.ApplyResources(this.buttonClrASCIIterm, "buttonClrASCIIterm");
            this.buttonClrASCIIterm.Name = "buttonClrASCIIterm";
            this.buttonClrASCIIterm.UseVisualStyleBackColor = true;
            this.buttonClrASCIIterm.Click += new System.EventHandler(this.buttonClrASCIIterm_Click);
            // 
            // checkBoxDoNotScrollASCIITerm
            // 
            resources.ApplyResources(this.checkBoxDoNotScrollASCIITerm, "checkBoxDoNotScrollASCIITerm");
            this.checkBoxDoNotScrollASCIITerm.Name = "checkBoxDoNotScrollASCIITerm";
            this.checkBoxDoNotScrollASCIITerm.UseVisualStyleBackColor = true;
            // 
            // labelASCII_Radar2_pd300
            // 
            resources.ApplyResources(this.labelASCII_Radar2_pd300, "labelASCII_Radar2_pd300");
            this.labelASCII_Radar2_pd300.Name = "labelASCII_Radar2_pd300";
            // 
            // label48_pd300
            // 
            resources.ApplyResources(this.label48_pd300, "label48_pd300");
            this.label48_pd300.Name = "label48_pd300";
            // 
            // textBoxCmdTerm2
            // 
            resources.ApplyResources(this.textBoxCmdTerm2, "textBoxCmdTerm2");
            this.textBoxCmdTerm2.Name = "textBoxCmdTerm2";
            this.textBoxCmdTerm2.TextChanged += new System.EventHandler(this.TextBoxCmdTerm2_TextChanged);
            this.textBoxCmdTerm2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCmdTerm2_KeyPress);
            // 
            // textBoxCmdTerm1
            // 
            resources.ApplyResources(this.textBoxCmdTerm1, "textBoxCmdTerm1");
            this.textBoxCmdTerm1.Name = "textBoxCmdTerm1";
            this.textBoxCmdTerm1.TextChanged += new System.EventHandler(this.TextBoxCmdTerm1_TextChanged);
            this.textBoxCmdTerm1.VisibleChanged += new System.EventHandler(this.textBoxCmdTerm_VisibleChanged);
            this.textBoxCmdTerm1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCmdTerm1_KeyPress);
            //
            // tabPagePD300
            //
            this.tabPagePD300.Controls.Add(this.splitContainer5);
            resources.ApplyResources(this.tabPagePD300, "tabPagePD300");
            this.tabPagePD300.Name = "tabPagePD300";
            this.tabPagePD300.UseVisualStyleBackColor = true;
            this.tabPagePD300.Enter += new System.EventHandler(this.tabPagePD300_Enter);
            // 
            // splitContainer5
            // 
            resources.ApplyResources(this.splitContainer5, "splitContainer5");
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.splitContainer6);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.numUpDnTgt1SplitTS);
            this.splitContainer5.Panel2.Controls.Add(this.numUpDnTgt0SplitTS);
            this.splitContainer5.Panel2.Controls.Add(this.checkBoxSearchOptimalParams);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRefreshManualCharts);
            this.splitContainer5.Panel2.Controls.Add(this.textBoxRdr0Rdr1SepFt);
            this.splitContainer5.Panel2.Controls.Add(this.textBoxRdr0Rdr1DelayMS);
            this.splitContainer5.Panel2.Controls.Add(this.buttonDelayEstComps);
            this.splitContainer5.Panel2.Controls.Add(this.label52_pd300);
            this.splitContainer5.Panel2.Controls.Add(this.numericUpDownRdr1Offset);
            this.splitContainer5.Panel2.Controls.Add(this.checkBoxShowRDR1tgt);
            this.splitContainer5.Panel2.Controls.Add(this.checkBoxShowRDR0Tgt);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr1LoggedTargetsEnd);
            this.splitContainer5.Panel2.Controls.Add(this.label18);
            this.splitContainer5.Panel2.Controls.Add(this.label16);
            this.splitContainer5.Panel2.Controls.Add(this.label53_pd300);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr1LoggedTgtRight);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr1TgtRight);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr1TgtLeft);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr1LoggedTgtLeft);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr1LoggedTargetStart);
            this.splitContainer5.Panel2.Controls.Add(this.checkBoxShowTgtInternals);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr0LoggedTargetsEnd);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr0LoggedTargetStart);
            this.splitContainer5.Panel2.Controls.Add(this.buttonLoadVideo);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr0LoggedTgtRight);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr0TgtRight);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr0LoggedTgtLeft);
            this.splitContainer5.Panel2.Controls.Add(this.buttonRdr0TgtLeft);
            this.splitContainer5.Panel2.Controls.Add(this.buttonTargetFromFile);
            this.splitContainer5.Panel2.Controls.Add(this.labelPD300NumTargets);
            this.splitContainer5.Panel2.Controls.Add(this.label43_pd300);
            // 
            // splitContainer6
            // 
            resources.ApplyResources(this.splitContainer6, "splitContainer6");
            this.splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            //
            this.splitContainer6.Panel1.Controls.Add(this.labelreflength);
            this.splitContainer6.Panel1.Controls.Add(this.textBoxRefLengthFt);
            this.splitContainer6.Panel1.Controls.Add(this.label44_pd300);
            this.splitContainer6.Panel1.Controls.Add(this.labelrefspeed);
            this.splitContainer6.Panel1.Controls.Add(this.textBoxRefSpeedMPH);
            this.splitContainer6.Panel1.Controls.Add(this.label42_pd300);
            this.splitContainer6.Panel1.Controls.Add(this.checkBoxRangeInterpolateMiss);
            this.splitContainer6.Panel1.Controls.Add(this.checkBoxRangeZeroMissPts);
            this.splitContainer6.Panel1.Controls.Add(this.chartOneTargetRange);
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.Controls.Add(this.splitContainer7);
            // 
            // labelreflength
            // 
            resources.ApplyResources(this.labelreflength, "labelreflength");
            this.labelreflength.Name = "labelreflength";
            // 
            // textBoxRefLengthFt
            // 
            resources.ApplyResources(this.textBoxRefLengthFt, "textBoxRefLengthFt");
            this.textBoxRefLengthFt.Name = "textBoxRefLengthFt";
            // 
            // label44_pd300
            // 
            resources.ApplyResources(this.label44_pd300, "label44_pd300");
            this.label44_pd300.Name = "label44_pd300";
            // 
            // labelrefspeed
            // 
            resources.ApplyResources(this.labelrefspeed, "labelrefspeed");
            this.labelrefspeed.Name = "labelrefspeed";
            // 
            // textBoxRefSpeedMPH
            // 
            resources.ApplyResources(this.textBoxRefSpeedMPH, "textBoxRefSpeedMPH");
            this.textBoxRefSpeedMPH.Name = "textBoxRefSpeedMPH";
            // 
            // label42_pd300
            // 
            resources.ApplyResources(this.label42_pd300, "label42_pd300");
            this.label42_pd300.Name = "label42_pd300";
            // 
            // checkBoxRangeInterpolateMiss
            // 
            resources.ApplyResources(this.checkBoxRangeInterpolateMiss, "checkBoxRangeInterpolateMiss");
            this.checkBoxRangeInterpolateMiss.Name = "checkBoxRangeInterpolateMiss";
            this.checkBoxRangeInterpolateMiss.UseVisualStyleBackColor = true;
            // 
            // checkBoxRangeZeroMissPts
            // 
            resources.ApplyResources(this.checkBoxRangeZeroMissPts, "checkBoxRangeZeroMissPts");
            this.checkBoxRangeZeroMissPts.Name = "checkBoxRangeZeroMissPts";
            this.checkBoxRangeZeroMissPts.UseVisualStyleBackColor = true;
            // 
            // chartOneTargetRange
            // 
            this.chartOneTargetRange.DirectionBasedOnSignSpeed = false;
            resources.ApplyResources(this.chartOneTargetRange, "chartOneTargetRange");
            this.chartOneTargetRange.IsDirectionFlagDisabled = false;
            this.chartOneTargetRange.LimitLaneWidthValue = ((ushort)(0));
            this.chartOneTargetRange.magForOneRSSbar = 32;
            this.chartOneTargetRange.Name = "chartOneTargetRange";
            this.chartOneTargetRange.originAtCenter = false;
            this.chartOneTargetRange.ShouldLimitLaneWidth = false;
            this.chartOneTargetRange.ShouldUseLastOrFirstPointForHistogram = false;
            this.chartOneTargetRange.showFilteredPeaks = false;
            this.chartOneTargetRange.showMultiPointTargets = true;
            this.chartOneTargetRange.showRealPeaks = true;
            this.chartOneTargetRange.TimeStampLabel = "";
            this.chartOneTargetRange.visibilityThreshold = 0;
            this.chartOneTargetRange.xaxisTick_sec = 0.0022F;
            this.chartOneTargetRange.XaxisTimeWidthSecs = 4.2F;
            this.chartOneTargetRange.xtoolTipAsFloat = false;
            // 
            // splitContainer7
            // 
            resources.ApplyResources(this.splitContainer7, "splitContainer7");
            this.splitContainer7.Name = "splitContainer7";
            // 
            // splitContainer7.Panel1
            // 
            this.splitContainer7.Panel1.Controls.Add(this.checkBoxMagInterpolateMiss);
            this.splitContainer7.Panel1.Controls.Add(this.checkBoxMagZeroMissPts);
            this.splitContainer7.Panel1.Controls.Add(this.chartOneTargetMag);
            // 
            // splitContainer7.Panel2
            // 
            this.splitContainer7.Panel2.Controls.Add(this.checkBoxSpdInterpolateMiss);
            this.splitContainer7.Panel2.Controls.Add(this.checkBoxSpdZeroMissPts);            
            this.splitContainer7.Panel2.Controls.Add(this.chartOneTargetSpeed);
            // 
            // checkBoxMagInterpolateMiss
            // 
            resources.ApplyResources(this.checkBoxMagInterpolateMiss, "checkBoxMagInterpolateMiss");
            this.checkBoxMagInterpolateMiss.Name = "checkBoxMagInterpolateMiss";
            this.checkBoxMagInterpolateMiss.UseVisualStyleBackColor = true;
            // 
            // checkBoxMagZeroMissPts
            // 
            resources.ApplyResources(this.checkBoxMagZeroMissPts, "checkBoxMagZeroMissPts");
            this.checkBoxMagZeroMissPts.Name = "checkBoxMagZeroMissPts";
            this.checkBoxMagZeroMissPts.UseVisualStyleBackColor = true;
            // 
            // chartOneTargetMag
            // 
            this.chartOneTargetMag.DirectionBasedOnSignSpeed = false;
            resources.ApplyResources(this.chartOneTargetMag, "chartOneTargetMag");
            this.chartOneTargetMag.IsDirectionFlagDisabled = false;
            this.chartOneTargetMag.LimitLaneWidthValue = ((ushort)(0));
            this.chartOneTargetMag.magForOneRSSbar = 32;
            this.chartOneTargetMag.Name = "chartOneTargetMag";
            this.chartOneTargetMag.originAtCenter = false;
            this.chartOneTargetMag.ShouldLimitLaneWidth = false;
            this.chartOneTargetMag.ShouldUseLastOrFirstPointForHistogram = false;
            this.chartOneTargetMag.showFilteredPeaks = false;
            this.chartOneTargetMag.showMultiPointTargets = true;
            this.chartOneTargetMag.showRealPeaks = true;
            this.chartOneTargetMag.TimeStampLabel = "";
            this.chartOneTargetMag.visibilityThreshold = 0;
            this.chartOneTargetMag.xaxisTick_sec = 0.0022F;
            this.chartOneTargetMag.XaxisTimeWidthSecs = 4.2F;
            this.chartOneTargetMag.xtoolTipAsFloat = false;
            // 
            // checkBoxSpdInterpolateMiss
            // 
            resources.ApplyResources(this.checkBoxSpdInterpolateMiss, "checkBoxSpdInterpolateMiss");
            this.checkBoxSpdInterpolateMiss.Name = "checkBoxSpdInterpolateMiss";
            this.checkBoxSpdInterpolateMiss.UseVisualStyleBackColor = true;
            // 
            // checkBoxSpdZeroMissPts
            // 
            resources.ApplyResources(this.checkBoxSpdZeroMissPts, "checkBoxSpdZeroMissPts");
            this.checkBoxSpdZeroMissPts.Name = "checkBoxSpdZeroMissPts";
            this.checkBoxSpdZeroMissPts.UseVisualStyleBackColor = true;
            // 
            // chartOneTargetSpeed
            // 
            this.chartOneTargetSpeed.DirectionBasedOnSignSpeed = false;
            resources.ApplyResources(this.chartOneTargetSpeed, "chartOneTargetSpeed");
            this.chartOneTargetSpeed.IsDirectionFlagDisabled = false;
            this.chartOneTargetSpeed.LimitLaneWidthValue = ((ushort)(0));
            this.chartOneTargetSpeed.magForOneRSSbar = 32;
            this.chartOneTargetSpeed.Name = "chartOneTargetSpeed";
            this.chartOneTargetSpeed.originAtCenter = false;
            this.chartOneTargetSpeed.ShouldLimitLaneWidth = false;
            this.chartOneTargetSpeed.ShouldUseLastOrFirstPointForHistogram = false;
            this.chartOneTargetSpeed.showFilteredPeaks = false;
            this.chartOneTargetSpeed.showMultiPointTargets = true;
            this.chartOneTargetSpeed.showRealPeaks = true;
            this.chartOneTargetSpeed.TimeStampLabel = "";
            this.chartOneTargetSpeed.visibilityThreshold = 0;
            this.chartOneTargetSpeed.xaxisTick_sec = 0.0022F;
            this.chartOneTargetSpeed.XaxisTimeWidthSecs = 4.2F;
            this.chartOneTargetSpeed.xtoolTipAsFloat = false;
            // 
            // numUpDnTgt1SplitTS
            //            
            resources.ApplyResources(this.numUpDnTgt1SplitTS, "numUpDnTgt1SplitTS");
            this.numUpDnTgt1SplitTS.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numUpDnTgt1SplitTS.Name = "numUpDnTgt1SplitTS";
            // 
            // numUpDnTgt0SplitTS
            //            
            resources.ApplyResources(this.numUpDnTgt0SplitTS, "numUpDnTgt0SplitTS");
            this.numUpDnTgt0SplitTS.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numUpDnTgt0SplitTS.Name = "numUpDnTgt0SplitTS";
            // 
            // checkBoxSearchOptimalParams            
            //
            resources.ApplyResources(this.checkBoxSearchOptimalParams, "checkBoxSearchOptimalParams");
            this.checkBoxSearchOptimalParams.Name = "checkBoxSearchOptimalParams";
            this.checkBoxSearchOptimalParams.UseVisualStyleBackColor = true;
            // 
            // buttonRefreshManualCharts
            // 
            this.buttonRefreshManualCharts.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonRefreshManualCharts, "buttonRefreshManualCharts");
            this.buttonRefreshManualCharts.Name = "buttonRefreshManualCharts";
            this.buttonRefreshManualCharts.UseVisualStyleBackColor = true;
            this.buttonRefreshManualCharts.Click += new System.EventHandler(this.buttonRefreshManualCharts_Click);
            // 
            // textBoxRdr0Rdr1SepFt
            //             
            resources.ApplyResources(this.textBoxRdr0Rdr1SepFt, "textBoxRdr0Rdr1SepFt");
            this.textBoxRdr0Rdr1SepFt.Name = "textBoxRdr0Rdr1SepFt";
            this.textBoxRdr0Rdr1SepFt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRdr0Rdr1DelayMS_KeyPress);
            // 
            // textBoxRdr0Rdr1DelayMS
            // 
            resources.ApplyResources(this.textBoxRdr0Rdr1DelayMS, "textBoxRdr0Rdr1DelayMS");
            this.textBoxRdr0Rdr1DelayMS.Name = "textBoxRdr0Rdr1DelayMS";
            this.textBoxRdr0Rdr1DelayMS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxRdr0Rdr1DelayMS_KeyPress);
            // 
            // buttonDelayEstComps
            //    
            resources.ApplyResources(this.buttonDelayEstComps, "buttonDelayEstComps");
            this.buttonDelayEstComps.Name = "buttonDelayEstComps";
            this.buttonDelayEstComps.UseVisualStyleBackColor = true;
            this.buttonDelayEstComps.Click += new System.EventHandler(this.buttonDelayEstComps_Click);
            // 
            // label52_pd300
            // 
            resources.ApplyResources(this.label52_pd300, "label52_pd300");
            this.label52_pd300.Name = "label52_pd300";
            // 
            // numericUpDownRdr1Offset
            // 
            resources.ApplyResources(this.numericUpDownRdr1Offset, "numericUpDownRdr1Offset");
            this.numericUpDownRdr1Offset.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownRdr1Offset.Name = "numericUpDownRdr1Offset";
            this.numericUpDownRdr1Offset.ValueChanged += new System.EventHandler(this.numericUpDownRdr1Offset_ValueChanged);
            // 
            // checkBoxShowRDR1tgt
            // 
            resources.ApplyResources(this.checkBoxShowRDR1tgt, "checkBoxShowRDR1tgt");
            this.checkBoxShowRDR1tgt.Checked = true;
            this.checkBoxShowRDR1tgt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowRDR1tgt.Name = "checkBoxShowRDR1tgt";
            this.checkBoxShowRDR1tgt.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowRDR0Tgt
            // 
            resources.ApplyResources(this.checkBoxShowRDR0Tgt, "checkBoxShowRDR0Tgt");
            this.checkBoxShowRDR0Tgt.Checked = true;
            this.checkBoxShowRDR0Tgt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowRDR0Tgt.Name = "checkBoxShowRDR0Tgt";
            this.checkBoxShowRDR0Tgt.UseVisualStyleBackColor = true;
            // 
            // buttonRdr1LoggedTargetsEnd
            // 
            resources.ApplyResources(this.buttonRdr1LoggedTargetsEnd, "buttonRdr1LoggedTargetsEnd");
            this.buttonRdr1LoggedTargetsEnd.Name = "buttonRdr1LoggedTargetsEnd";
            this.buttonRdr1LoggedTargetsEnd.UseVisualStyleBackColor = true;
            this.buttonRdr1LoggedTargetsEnd.Click += new System.EventHandler(this.buttonRdr1LoggedTargetsEnd_Click);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label53_pd300
            // 
            resources.ApplyResources(this.label53_pd300, "label53_pd300");
            this.label53_pd300.Name = "label53_pd300";
            // 
            // buttonRdr1LoggedTgtRight
            // 
            resources.ApplyResources(this.buttonRdr1LoggedTgtRight, "buttonRdr1LoggedTgtRight");
            this.buttonRdr1LoggedTgtRight.Name = "buttonRdr1LoggedTgtRight";
            this.buttonRdr1LoggedTgtRight.UseVisualStyleBackColor = true;
            this.buttonRdr1LoggedTgtRight.Click += new System.EventHandler(this.buttonRdr1LoggedTgtRight_Click);
            // 
            // buttonRdr1TgtRight
            // 
            resources.ApplyResources(this.buttonRdr1TgtRight, "buttonRdr1TgtRight");
            this.buttonRdr1TgtRight.Name = "buttonRdr1TgtRight";
            this.buttonRdr1TgtRight.UseVisualStyleBackColor = true;
            this.buttonRdr1TgtRight.Click += new System.EventHandler(this.buttonRdr1TgtRight_Click);
            // 
            // buttonRdr1TgtLeft
            // 
            resources.ApplyResources(this.buttonRdr1TgtLeft, "buttonRdr1TgtLeft");
            this.buttonRdr1TgtLeft.Name = "buttonRdr1TgtLeft";
            this.buttonRdr1TgtLeft.UseVisualStyleBackColor = true;
            this.buttonRdr1TgtLeft.Click += new System.EventHandler(this.buttonRdr1TgtLeft_Click);
            // 
            // buttonRdr1LoggedTgtLeft
            // 
            resources.ApplyResources(this.buttonRdr1LoggedTgtLeft, "buttonRdr1LoggedTgtLeft");
            this.buttonRdr1LoggedTgtLeft.Name = "buttonRdr1LoggedTgtLeft";
            this.buttonRdr1LoggedTgtLeft.UseVisualStyleBackColor = true;
            this.buttonRdr1LoggedTgtLeft.Click += new System.EventHandler(this.buttonRdr1LoggedTgtLeft_Click);
            // 
            // buttonRdr1LoggedTargetStart
            // 
            resources.ApplyResources(this.buttonRdr1LoggedTargetStart, "buttonRdr1LoggedTargetStart");
            this.buttonRdr1LoggedTargetStart.Name = "buttonRdr1LoggedTargetStart";
            this.buttonRdr1LoggedTargetStart.UseVisualStyleBackColor = true;
            this.buttonRdr1LoggedTargetStart.Click += new System.EventHandler(this.buttonRdr1LoggedTargetStart_Click);
            // 
            // checkBoxShowTgtInternals
            // 
            resources.ApplyResources(this.checkBoxShowTgtInternals, "checkBoxShowTgtInternals");
            this.checkBoxShowTgtInternals.Name = "checkBoxShowTgtInternals";
            this.checkBoxShowTgtInternals.UseVisualStyleBackColor = true;
            // 
            // buttonRdr0LoggedTargetsEnd
            // 
            resources.ApplyResources(this.buttonRdr0LoggedTargetsEnd, "buttonRdr0LoggedTargetsEnd");
            this.buttonRdr0LoggedTargetsEnd.Name = "buttonRdr0LoggedTargetsEnd";
            this.buttonRdr0LoggedTargetsEnd.UseVisualStyleBackColor = true;
            this.buttonRdr0LoggedTargetsEnd.Click += new System.EventHandler(this.buttonRdr0LoggedTargetsEnd_Click);
            // 
            // buttonRdr0LoggedTargetStart
            // 
            resources.ApplyResources(this.buttonRdr0LoggedTargetStart, "buttonRdr0LoggedTargetStart");
            this.buttonRdr0LoggedTargetStart.Name = "buttonRdr0LoggedTargetStart";
            this.buttonRdr0LoggedTargetStart.UseVisualStyleBackColor = true;
            this.buttonRdr0LoggedTargetStart.Click += new System.EventHandler(this.buttonRdr0LoggedTargetStart_Click);
            // 
            // buttonLoadVideo
            // 
            resources.ApplyResources(this.buttonLoadVideo, "buttonLoadVideo");
            this.buttonLoadVideo.Name = "buttonLoadVideo";
            this.buttonLoadVideo.UseVisualStyleBackColor = true;
            this.buttonLoadVideo.Click += new System.EventHandler(this.buttonLoadVideo_Click);
            // 
            // buttonRdr0LoggedTgtRight
            // 
            resources.ApplyResources(this.buttonRdr0LoggedTgtRight, "buttonRdr0LoggedTgtRight");
            this.buttonRdr0LoggedTgtRight.Name = "buttonRdr0LoggedTgtRight";
            this.buttonRdr0LoggedTgtRight.UseVisualStyleBackColor = true;
            this.buttonRdr0LoggedTgtRight.Click += new System.EventHandler(this.buttonRdr0LoggedTgtRight_Click);
            // 
            // buttonRdr0TgtRight
            // 
            resources.ApplyResources(this.buttonRdr0TgtRight, "buttonRdr0TgtRight");
            this.buttonRdr0TgtRight.Name = "buttonRdr0TgtRight";
            this.buttonRdr0TgtRight.UseVisualStyleBackColor = true;
            this.buttonRdr0TgtRight.Click += new System.EventHandler(this.buttonRdr0TgtRight_Click);
            // 
            // buttonRdr0LoggedTgtLeft
            // 
            resources.ApplyResources(this.buttonRdr0LoggedTgtLeft, "buttonRdr0LoggedTgtLeft");
            this.buttonRdr0LoggedTgtLeft.Name = "buttonRdr0LoggedTgtLeft";
            this.buttonRdr0LoggedTgtLeft.UseVisualStyleBackColor = true;
            this.buttonRdr0LoggedTgtLeft.Click += new System.EventHandler(this.buttonRdr0LoggedTgtLeft_Click);
            // 
            // buttonRdr0TgtLeft
            // 
            resources.ApplyResources(this.buttonRdr0TgtLeft, "buttonRdr0TgtLeft");
            this.buttonRdr0TgtLeft.Name = "buttonRdr0TgtLeft";
            this.buttonRdr0TgtLeft.UseVisualStyleBackColor = true;
            this.buttonRdr0TgtLeft.Click += new System.EventHandler(this.buttonRdr0TgtLeft_Click);
            // 
            // buttonTargetFromFile
            // 
            resources.ApplyResources(this.buttonTargetFromFile, "buttonTargetFromFile");
            this.buttonTargetFromFile.Name = "buttonTargetFromFile";
            this.buttonTargetFromFile.UseVisualStyleBackColor = true;
            this.buttonTargetFromFile.Click += new System.EventHandler(this.buttonLoadTargetFile_Click);
            // 
            // labelPD300NumTargets
            // 
            resources.ApplyResources(this.labelPD300NumTargets, "labelPD300NumTargets");
            this.labelPD300NumTargets.Name = "labelPD300NumTargets";
            // 
            // label43_pd300
            // 
            resources.ApplyResources(this.label43_pd300, "label43_pd300");
            this.label43_pd300.Name = "label43_pd300";
            // 
            // tabPagePD300rt
            // 
            this.tabPagePD300rt.Controls.Add(this.groupBoxCircularTime);
            this.tabPagePD300rt.Controls.Add(this.splitContainer8);
            resources.ApplyResources(this.tabPagePD300rt, "tabPagePD300rt");
            this.tabPagePD300rt.Name = "tabPagePD300rt";
            this.tabPagePD300rt.UseVisualStyleBackColor = true;
            this.tabPagePD300rt.Enter += new System.EventHandler(this.tabPagePD300rt_Enter);
            // 
            // groupBoxCircularTime
            // 
            this.groupBoxCircularTime.Controls.Add(this.label65);
            this.groupBoxCircularTime.Controls.Add(this.radioButton60SecCircCap);
            this.groupBoxCircularTime.Controls.Add(this.radioButton10SecCircCap);
            resources.ApplyResources(this.groupBoxCircularTime, "groupBoxCircularTime");
            this.groupBoxCircularTime.Name = "groupBoxCircularTime";
            this.groupBoxCircularTime.TabStop = false;
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.Name = "label65";
            // 
            // radioButton60SecCircCap
            // 
            resources.ApplyResources(this.radioButton60SecCircCap, "radioButton60SecCircCap");
            this.radioButton60SecCircCap.Name = "radioButton60SecCircCap";
            this.radioButton60SecCircCap.UseVisualStyleBackColor = true;
            // 
            // radioButton10SecCircCap
            // 
            resources.ApplyResources(this.radioButton10SecCircCap, "radioButton10SecCircCap");
            this.radioButton10SecCircCap.Checked = true;
            this.radioButton10SecCircCap.Name = "radioButton10SecCircCap";
            this.radioButton10SecCircCap.TabStop = true;
            this.radioButton10SecCircCap.UseVisualStyleBackColor = true;   
            // 
            // splitContainer8
            // 
            resources.ApplyResources(this.splitContainer8, "splitContainer8");
            this.splitContainer8.Name = "splitContainer8";
            // 
            // splitContainer8.Panel1
            // 
            this.splitContainer8.Panel1.Controls.Add(this.labelPD300RangeYaxis); 
            this.splitContainer8.Panel1.Controls.Add(this.buttonCircCapture);
            this.splitContainer8.Panel1.Controls.Add(this.comboBoxClickTarget);
            this.splitContainer8.Panel1.Controls.Add(this.labelTargetClickListbox);
            this.splitContainer8.Panel1.Controls.Add(this.label46_pd300);
            this.splitContainer8.Panel1.Controls.Add(this.label45_pd300);
            this.splitContainer8.Panel1.Controls.Add(this.labelRTChartRecorder);
            this.splitContainer8.Panel1.Controls.Add(this.groupBoxDispTgtType);
            this.splitContainer8.Panel1.Controls.Add(this.labelTgPumpRate);
            this.splitContainer8.Panel1.Controls.Add(this.radioButtonTargetPlaybackSlow);
            this.splitContainer8.Panel1.Controls.Add(this.checkBoxAutoSlowWhenTgtsPresent);
            this.splitContainer8.Panel1.Controls.Add(this.radioButtonTargetPlaybackRealTime);
            this.splitContainer8.Panel1.Controls.Add(this.textBoxPacketPumpRateMS);
            this.splitContainer8.Panel1.Controls.Add(this.chartTargetsRange);
            // 
            // splitContainer8.Panel2
            // 
            this.splitContainer8.Panel2.Controls.Add(this.checkBoxStartStopTargetRecFile);
            this.splitContainer8.Panel2.Controls.Add(this.textBoxTargetRecFilenameAppend);
            this.splitContainer8.Panel2.Controls.Add(this.buttonOP5);
            this.splitContainer8.Panel2.Controls.Add(this.buttonOP3);
            this.splitContainer8.Panel2.Controls.Add(this.buttonOP1);
            this.splitContainer8.Panel2.Controls.Add(this.buttonOP6);
            this.splitContainer8.Panel2.Controls.Add(this.buttonOP4);
            this.splitContainer8.Panel2.Controls.Add(this.buttonOP2);
            this.splitContainer8.Panel2.Controls.Add(this.buttonL1);
            this.splitContainer8.Panel2.Controls.Add(this.buttonL2);
            this.splitContainer8.Panel2.Controls.Add(this.buttonL3);
            this.splitContainer8.Panel2.Controls.Add(this.buttonL4);
            this.splitContainer8.Panel2.Controls.Add(this.buttonL5);
            this.splitContainer8.Panel2.Controls.Add(this.buttonL6);
            // 
            // labelPD300RangeYaxis
            // 
            resources.ApplyResources(this.labelPD300RangeYaxis, "labelPD300RangeYaxis");
            this.labelPD300RangeYaxis.Name = "labelPD300RangeYaxis";
            this.labelPD300RangeYaxis.RenderingMode = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelPD300RangeYaxis.TextDrawMode = randz.CustomControls.DrawMode.AntiAlias;
            this.labelPD300RangeYaxis.TransparentBackground = false;
            // 
            // buttonCircCapture
            // 
            resources.ApplyResources(this.buttonCircCapture, "buttonCircCapture");
            this.buttonCircCapture.Name = "buttonCircCapture";
            this.buttonCircCapture.UseVisualStyleBackColor = true;
            this.buttonCircCapture.Click += new System.EventHandler(this.buttonCircCapture_Click);
            // 
            // comboBoxClickTarget
            // 
            this.comboBoxClickTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxClickTarget.FormattingEnabled = true;
            this.comboBoxClickTarget.Items.AddRange(new object[] {
            resources.GetString("comboBoxClickTarget.Items"),
            resources.GetString("comboBoxClickTarget.Items1"),
            resources.GetString("comboBoxClickTarget.Items2"),
            resources.GetString("comboBoxClickTarget.Items3"),
            resources.GetString("comboBoxClickTarget.Items4"),
            resources.GetString("comboBoxClickTarget.Items5"),
            resources.GetString("comboBoxClickTarget.Items6"),
            resources.GetString("comboBoxClickTarget.Items7"),
            resources.GetString("comboBoxClickTarget.Items8")});
            resources.ApplyResources(this.comboBoxClickTarget, "comboBoxClickTarget");
            this.comboBoxClickTarget.Name = "comboBoxClickTarget";
            // 
            // labelTargetClickListbox
            // 
            resources.ApplyResources(this.labelTargetClickListbox, "labelTargetClickListbox");
            this.labelTargetClickListbox.Name = "labelTargetClickListbox";
            // 
            // label46_pd300
            // 
            resources.ApplyResources(this.label46_pd300, "label46_pd300");
            this.label46_pd300.Name = "label46_pd300";
            // 
            // label45_pd300
            // 
            resources.ApplyResources(this.label45_pd300, "label45_pd300");
            this.label45_pd300.Name = "label45_pd300";
            // 
            // labelRTChartRecorder
            // 
            resources.ApplyResources(this.labelRTChartRecorder, "labelRTChartRecorder");
            this.labelRTChartRecorder.Name = "labelRTChartRecorder";
            // 
            // groupBoxDispTgtType
            // 
            this.groupBoxDispTgtType.Controls.Add(this.radioButtonPD300AllTgts);
            this.groupBoxDispTgtType.Controls.Add(this.radioButtonPD300ValidTgts);
            resources.ApplyResources(this.groupBoxDispTgtType, "groupBoxDispTgtType");
            this.groupBoxDispTgtType.Name = "groupBoxDispTgtType";
            this.groupBoxDispTgtType.TabStop = false;
            // 
            // radioButtonPD300AllTgts
            // 
            resources.ApplyResources(this.radioButtonPD300AllTgts, "radioButtonPD300AllTgts");
            this.radioButtonPD300AllTgts.Checked = true;
            this.radioButtonPD300AllTgts.Name = "radioButtonPD300AllTgts";
            this.radioButtonPD300AllTgts.TabStop = true;
            this.radioButtonPD300AllTgts.UseVisualStyleBackColor = true;
            // 
            // radioButtonPD300ValidTgts
            // 
            resources.ApplyResources(this.radioButtonPD300ValidTgts, "radioButtonPD300ValidTgts");
            this.radioButtonPD300ValidTgts.Name = "radioButtonPD300ValidTgts";
            this.radioButtonPD300ValidTgts.UseVisualStyleBackColor = true;
            this.radioButtonPD300ValidTgts.CheckedChanged += new System.EventHandler(this.radioButtonPD300ValidTgts_CheckedChanged);
            // 
            // labelTgPumpRate
            // 
            resources.ApplyResources(this.labelTgPumpRate, "labelTgPumpRate");
            this.labelTgPumpRate.Name = "labelTgPumpRate";
            // 
            // radioButtonTargetPlaybackSlow
            // 
            resources.ApplyResources(this.radioButtonTargetPlaybackSlow, "radioButtonTargetPlaybackSlow");
            this.radioButtonTargetPlaybackSlow.Name = "radioButtonTargetPlaybackSlow";
            this.radioButtonTargetPlaybackSlow.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoSlowWhenTgtsPresent
            // 
            resources.ApplyResources(this.checkBoxAutoSlowWhenTgtsPresent, "checkBoxAutoSlowWhenTgtsPresent");
            this.checkBoxAutoSlowWhenTgtsPresent.Name = "checkBoxAutoSlowWhenTgtsPresent";
            this.checkBoxAutoSlowWhenTgtsPresent.UseVisualStyleBackColor = true;
            this.checkBoxAutoSlowWhenTgtsPresent.CheckedChanged += new System.EventHandler(this.checkBoxAutoSlowWhenTgtsPresent_CheckedChanged);
            // 
            // radioButtonTargetPlaybackRealTime
            // 
            resources.ApplyResources(this.radioButtonTargetPlaybackRealTime, "radioButtonTargetPlaybackRealTime");
            this.radioButtonTargetPlaybackRealTime.Checked = true;
            this.radioButtonTargetPlaybackRealTime.Name = "radioButtonTargetPlaybackRealTime";
            this.radioButtonTargetPlaybackRealTime.TabStop = true;
            this.radioButtonTargetPlaybackRealTime.UseVisualStyleBackColor = true;
            this.radioButtonTargetPlaybackRealTime.CheckedChanged += new System.EventHandler(this.radioButtonTargetPlaybackRealTime_CheckedChanged);
            // 
            // textBoxPacketPumpRateMS
            // 
            resources.ApplyResources(this.textBoxPacketPumpRateMS, "textBoxPacketPumpRateMS");
            this.textBoxPacketPumpRateMS.Name = "textBoxPacketPumpRateMS";
            this.textBoxPacketPumpRateMS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPacketPumpRateMS_KeyPress);
            // 
            // chartTargetsRange
            // 
            resources.ApplyResources(this.chartTargetsRange, "chartTargetsRange");
            this.chartTargetsRange.Name = "chartTargetsRange";
            this.chartTargetsRange.OriginAtCenter = false;
            this.chartTargetsRange.packetRateUsec = 0;
            // 
            // checkBoxStartStopTargetRecFile
            // 
            resources.ApplyResources(this.checkBoxStartStopTargetRecFile, "checkBoxStartStopTargetRecFile");
            this.checkBoxStartStopTargetRecFile.Name = "checkBoxStartStopTargetRecFile";
            this.checkBoxStartStopTargetRecFile.UseVisualStyleBackColor = true;
            this.checkBoxStartStopTargetRecFile.CheckedChanged += new System.EventHandler(this.checkBoxStartStopTargetRecFile_CheckedChanged);
            // 
            // textBoxTargetRecFilenameAppend
            // 
            resources.ApplyResources(this.textBoxTargetRecFilenameAppend, "textBoxTargetRecFilenameAppend");
            this.textBoxTargetRecFilenameAppend.Name = "textBoxTargetRecFilenameAppend";
            // 
            // buttonOP5
            // 
            resources.ApplyResources(this.buttonOP5, "buttonOP5");
            this.buttonOP5.Name = "buttonOP5";
            this.buttonOP5.UseVisualStyleBackColor = true;
            // 
            // buttonOP3
            // 
            resources.ApplyResources(this.buttonOP3, "buttonOP3");
            this.buttonOP3.Name = "buttonOP3";
            this.buttonOP3.UseVisualStyleBackColor = true;
            // 
            // buttonOP1
            // 
            resources.ApplyResources(this.buttonOP1, "buttonOP1");
            this.buttonOP1.Name = "buttonOP1";
            this.buttonOP1.UseVisualStyleBackColor = true;
            // 
            // buttonOP6
            // 
            resources.ApplyResources(this.buttonOP6, "buttonOP6");
            this.buttonOP6.Name = "buttonOP6";
            this.buttonOP6.UseVisualStyleBackColor = true;
            // 
            // buttonOP4
            // 
            resources.ApplyResources(this.buttonOP4, "buttonOP4");
            this.buttonOP4.Name = "buttonOP4";
            this.buttonOP4.UseVisualStyleBackColor = true;
            // 
            // buttonOP2
            // 
            resources.ApplyResources(this.buttonOP2, "buttonOP2");
            this.buttonOP2.Name = "buttonOP2";
            this.buttonOP2.UseVisualStyleBackColor = true;
            // 
            // buttonL1
            // 
            resources.ApplyResources(this.buttonL1, "buttonL1");
            this.buttonL1.Name = "buttonL1";
            this.buttonL1.UseVisualStyleBackColor = true;
            // 
            // buttonL2
            // 
            resources.ApplyResources(this.buttonL2, "buttonL2");
            this.buttonL2.Name = "buttonL2";
            this.buttonL2.UseVisualStyleBackColor = true;
            // 
            // buttonL3
            // 
            resources.ApplyResources(this.buttonL3, "buttonL3");
            this.buttonL3.Name = "buttonL3";
            this.buttonL3.UseVisualStyleBackColor = true;
            // 
            // buttonL4
            // 
            resources.ApplyResources(this.buttonL4, "buttonL4");
            this.buttonL4.Name = "buttonL4";
            this.buttonL4.UseVisualStyleBackColor = true;
            // 
            // buttonL5
            // 
            resources.ApplyResources(this.buttonL5, "buttonL5");
            this.buttonL5.Name = "buttonL5";
            this.buttonL5.UseVisualStyleBackColor = true;
            // 
            // buttonL6
            // 
            resources.ApplyResources(this.buttonL6, "buttonL6");
            this.buttonL6.Name = "buttonL6";
            this.buttonL6.UseVisualStyleBackColor = true;
            // 
            // tabPagePD300setup
            // 
            this.tabPagePD300setup.Controls.Add(this.groupBox_PD400_Decimation);
            this.tabPagePD300setup.Controls.Add(this.liveVideoButton);
            this.tabPagePD300setup.Controls.Add(this.buttonPhoto);
            this.tabPagePD300setup.Controls.Add(this.groupBox_pd300trigHold);
            this.tabPagePD300setup.Controls.Add(this.groupBox2);
            this.tabPagePD300setup.Controls.Add(this.groupBoxASCIILaneEvent);
            this.tabPagePD300setup.Controls.Add(this.groupBoxASCIIPeriodicOut);
            this.tabPagePD300setup.Controls.Add(this.groupBox30_pd300);
            this.tabPagePD300setup.Controls.Add(this.groupBox_pd300TrigMap);
            this.tabPagePD300setup.Controls.Add(this.groupBox27_pd300);
            this.tabPagePD300setup.Controls.Add(this.groupBox3_pd300);
            this.tabPagePD300setup.Controls.Add(this.groupBox2_pd300);
            this.tabPagePD300setup.Controls.Add(this.groupBox1__pd300);
            this.tabPagePD300setup.Controls.Add(this.buttonPD300setupDiscard);
            this.tabPagePD300setup.Controls.Add(this.buttonPD300SetupSave);
            resources.ApplyResources(this.tabPagePD300setup, "tabPagePD300setup");
            this.tabPagePD300setup.Name = "tabPagePD300setup";
            this.tabPagePD300setup.UseVisualStyleBackColor = true;
            this.tabPagePD300setup.Enter += new System.EventHandler(this.tabPagePD300setup_Enter);
            // 
            // groupBox_PD400_Decimation
            // 
            this.groupBox_PD400_Decimation.Controls.Add(this.label68);
            this.groupBox_PD400_Decimation.Controls.Add(this.numUpDnDecimation_PD400);
            this.groupBox_PD400_Decimation.Controls.Add(this.label70);
            resources.ApplyResources(this.groupBox_PD400_Decimation, "groupBox_PD400_Decimation");
            this.groupBox_PD400_Decimation.Name = "groupBox_PD400_Decimation";
            this.groupBox_PD400_Decimation.TabStop = false;
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // numUpDnDecimation_PD400
            //
            resources.ApplyResources(this.numUpDnDecimation_PD400, "numUpDnDecimation_PD400");
            this.numUpDnDecimation_PD400.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDnDecimation_PD400.Name = "numUpDnDecimation_PD400";
            this.numUpDnDecimation_PD400.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // liveVideoButton
            // 
            this.liveVideoButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.liveVideoButton, "liveVideoButton");
            this.liveVideoButton.Name = "liveVideoButton";
            this.liveVideoButton.UseVisualStyleBackColor = true;
            this.liveVideoButton.Click += new System.EventHandler(this.liveVideoButton_Click);
            // 
            // buttonPhoto
            // 
            resources.ApplyResources(this.buttonPhoto, "buttonPhoto");
            this.buttonPhoto.Name = "buttonPhoto";
            this.buttonPhoto.UseVisualStyleBackColor = true;
            this.buttonPhoto.Click += new System.EventHandler(this.buttonPhoto_Click);
            // 
            // groupBox_pd300trigHold
            // 
            this.groupBox_pd300trigHold.Controls.Add(this.textBoxPD300HTsec);
            this.groupBox_pd300trigHold.Controls.Add(this.label21);
            resources.ApplyResources(this.groupBox_pd300trigHold, "groupBox_pd300trigHold");
            this.groupBox_pd300trigHold.Name = "groupBox_pd300trigHold";
            this.groupBox_pd300trigHold.TabStop = false;
            // 
            // textBoxPD300HTsec
            // 
            resources.ApplyResources(this.textBoxPD300HTsec, "textBoxPD300HTsec");
            this.textBoxPD300HTsec.Name = "textBoxPD300HTsec";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numUpDnBN);
            this.groupBox2.Controls.Add(this.label64);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // numUpDnBN
            //
            resources.ApplyResources(this.numUpDnBN, "numUpDnBN");
            this.numUpDnBN.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numUpDnBN.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDnBN.Name = "numUpDnBN";
            this.numUpDnBN.Value = new decimal(new int[] { 1, 0, 0, 0 });            
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            // 
            // groupBoxASCIILaneEvent
            // 
            this.groupBoxASCIILaneEvent.Controls.Add(this.checkBoxPD300EnASCIIevent);
            resources.ApplyResources(this.groupBoxASCIILaneEvent, "groupBoxASCIILaneEvent");
            this.groupBoxASCIILaneEvent.Name = "groupBoxASCIILaneEvent";
            this.groupBoxASCIILaneEvent.TabStop = false;
            // 
            // checkBoxPD300EnASCIIevent
            // 
            resources.ApplyResources(this.checkBoxPD300EnASCIIevent, "checkBoxPD300EnASCIIevent");
            this.checkBoxPD300EnASCIIevent.Name = "checkBoxPD300EnASCIIevent";
            this.checkBoxPD300EnASCIIevent.UseVisualStyleBackColor = true;
            // 
            // groupBoxASCIIPeriodicOut
            // 
            this.groupBoxASCIIPeriodicOut.Controls.Add(this.label62);
            this.groupBoxASCIIPeriodicOut.Controls.Add(this.checkBoxPD300PeriodicLnOccu);
            this.groupBoxASCIIPeriodicOut.Controls.Add(this.checkBoxPD300PeriodicLnCnts);
            this.groupBoxASCIIPeriodicOut.Controls.Add(this.numericUpDownPD300TA);
            resources.ApplyResources(this.groupBoxASCIIPeriodicOut, "groupBoxASCIIPeriodicOut");
            this.groupBoxASCIIPeriodicOut.Name = "groupBoxASCIIPeriodicOut";
            this.groupBoxASCIIPeriodicOut.TabStop = false;
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // checkBoxPD300PeriodicLnOccu
            // 
            resources.ApplyResources(this.checkBoxPD300PeriodicLnOccu, "checkBoxPD300PeriodicLnOccu");
            this.checkBoxPD300PeriodicLnOccu.Name = "checkBoxPD300PeriodicLnOccu";
            this.checkBoxPD300PeriodicLnOccu.UseVisualStyleBackColor = true;
            // 
            // checkBoxPD300PeriodicLnCnts
            // 
            resources.ApplyResources(this.checkBoxPD300PeriodicLnCnts, "checkBoxPD300PeriodicLnCnts");
            this.checkBoxPD300PeriodicLnCnts.Name = "checkBoxPD300PeriodicLnCnts";
            this.checkBoxPD300PeriodicLnCnts.UseVisualStyleBackColor = true;
            // 
            // numericUpDownPD300TA
            // 
            resources.ApplyResources(this.numericUpDownPD300TA, "numericUpDownPD300TA");
            this.numericUpDownPD300TA.Maximum = new decimal(new int[] {
            410,
            0,
            0,
            0});
            this.numericUpDownPD300TA.Name = "numericUpDownPD300TA";
            // 
            // groupBox30_pd300
            // 
            this.groupBox30_pd300.Controls.Add(this.buttonPD300bgc);
            this.groupBox30_pd300.Controls.Add(this.label73_pd300);
            resources.ApplyResources(this.groupBox30_pd300, "groupBox30_pd300");
            this.groupBox30_pd300.Name = "groupBox30_pd300";
            this.groupBox30_pd300.TabStop = false;
            // 
            // buttonPD300bgc
            // 
            resources.ApplyResources(this.buttonPD300bgc, "buttonPD300bgc");
            this.buttonPD300bgc.Name = "buttonPD300bgc";
            this.buttonPD300bgc.UseVisualStyleBackColor = true;
            this.buttonPD300bgc.Click += new System.EventHandler(this.buttonPD300bgc_Click);
            // 
            // label73_pd300
            // 
            resources.ApplyResources(this.label73_pd300, "label73_pd300");
            this.label73_pd300.Name = "label73_pd300";
            //
            // groupBox_pd300TrigMap
            // 
            this.groupBox_pd300TrigMap.Controls.Add(this.label63);
            this.groupBox_pd300TrigMap.Controls.Add(this.label72_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label70_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label69_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label68_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label67_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label66_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label65_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label64_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxOP6ActLow);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxOP4ActLow);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxOP2ActLow);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxOP5ActLow);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxOP3ActLow);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxOP1ActLow);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL6ToOP6);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL6ToOP4);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL6ToOP2);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL6ToOP5);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL6ToOP3);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL6ToOP1);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL5ToOP6);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL5ToOP4);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL5ToOP2);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL4ToOP6);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL4ToOP4);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL4ToOP2);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL5ToOP5);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL5ToOP3);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL5ToOP1);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL3ToOP6);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL3ToOP4);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL3ToOP2);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL4ToOP5);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL4ToOP3);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL4ToOP1);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL2ToOP6);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL2ToOP4);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL2ToOP2);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL3ToOP5);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL3ToOP3);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL1ToOP6);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL1ToOP4);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL3ToOP1);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL2ToOP5);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL2ToOP3);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL1ToOP2);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL1ToOP5);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL1ToOP3);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL2ToOP1);
            this.groupBox_pd300TrigMap.Controls.Add(this.label77_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label75_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label76_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.checkBoxL1ToOP1);
            this.groupBox_pd300TrigMap.Controls.Add(this.label51_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label71_pd300);
            this.groupBox_pd300TrigMap.Controls.Add(this.label63_pd300);
            resources.ApplyResources(this.groupBox_pd300TrigMap, "groupBox_pd300TrigMap");
            this.groupBox_pd300TrigMap.Name = "groupBox_pd300TrigMap";
            this.groupBox_pd300TrigMap.TabStop = false;
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // label72_pd300
            // 
            resources.ApplyResources(this.label72_pd300, "label72_pd300");
            this.label72_pd300.Name = "label72_pd300";
            // 
            // label70_pd300
            // 
            resources.ApplyResources(this.label70_pd300, "label70_pd300");
            this.label70_pd300.Name = "label70_pd300";
            // 
            // label69_pd300
            // 
            resources.ApplyResources(this.label69_pd300, "label69_pd300");
            this.label69_pd300.Name = "label69_pd300";
            // 
            // label68_pd300
            // 
            resources.ApplyResources(this.label68_pd300, "label68_pd300");
            this.label68_pd300.Name = "label68_pd300";
            // 
            // label67_pd300
            // 
            resources.ApplyResources(this.label67_pd300, "label67_pd300");
            this.label67_pd300.Name = "label67_pd300";
            // 
            // label66_pd300
            // 
            resources.ApplyResources(this.label66_pd300, "label66_pd300");
            this.label66_pd300.Name = "label66_pd300";
            // 
            // label65_pd300
            // 
            resources.ApplyResources(this.label65_pd300, "label65_pd300");
            this.label65_pd300.Name = "label65_pd300";
            // 
            // label64_pd300
            // 
            resources.ApplyResources(this.label64_pd300, "label64_pd300");
            this.label64_pd300.Name = "label64_pd300";
            // 
            // checkBoxOP6ActLow
            // 
            resources.ApplyResources(this.checkBoxOP6ActLow, "checkBoxOP6ActLow");
            this.checkBoxOP6ActLow.Name = "checkBoxOP6ActLow";
            this.checkBoxOP6ActLow.UseVisualStyleBackColor = true;
            // 
            // checkBoxOP4ActLow
            // 
            resources.ApplyResources(this.checkBoxOP4ActLow, "checkBoxOP4ActLow");
            this.checkBoxOP4ActLow.Name = "checkBoxOP4ActLow";
            this.checkBoxOP4ActLow.UseVisualStyleBackColor = true;
            // 
            // checkBoxOP2ActLow
            // 
            resources.ApplyResources(this.checkBoxOP2ActLow, "checkBoxOP2ActLow");
            this.checkBoxOP2ActLow.Name = "checkBoxOP2ActLow";
            this.checkBoxOP2ActLow.UseVisualStyleBackColor = true;
            // 
            // checkBoxOP5ActLow
            // 
            resources.ApplyResources(this.checkBoxOP5ActLow, "checkBoxOP5ActLow");
            this.checkBoxOP5ActLow.Name = "checkBoxOP5ActLow";
            this.checkBoxOP5ActLow.UseVisualStyleBackColor = true;
            // 
            // checkBoxOP3ActLow
            // 
            resources.ApplyResources(this.checkBoxOP3ActLow, "checkBoxOP3ActLow");
            this.checkBoxOP3ActLow.Name = "checkBoxOP3ActLow";
            this.checkBoxOP3ActLow.UseVisualStyleBackColor = true;
            // 
            // checkBoxOP1ActLow
            // 
            resources.ApplyResources(this.checkBoxOP1ActLow, "checkBoxOP1ActLow");
            this.checkBoxOP1ActLow.Name = "checkBoxOP1ActLow";
            this.checkBoxOP1ActLow.UseVisualStyleBackColor = true;
            // 
            // checkBoxL6ToOP6
            // 
            resources.ApplyResources(this.checkBoxL6ToOP6, "checkBoxL6ToOP6");
            this.checkBoxL6ToOP6.Name = "checkBoxL6ToOP6";
            this.checkBoxL6ToOP6.UseVisualStyleBackColor = true;
            // 
            // checkBoxL6ToOP4
            // 
            resources.ApplyResources(this.checkBoxL6ToOP4, "checkBoxL6ToOP4");
            this.checkBoxL6ToOP4.Name = "checkBoxL6ToOP4";
            this.checkBoxL6ToOP4.UseVisualStyleBackColor = true;
            // 
            // checkBoxL6ToOP2
            // 
            resources.ApplyResources(this.checkBoxL6ToOP2, "checkBoxL6ToOP2");
            this.checkBoxL6ToOP2.Name = "checkBoxL6ToOP2";
            this.checkBoxL6ToOP2.UseVisualStyleBackColor = true;
            // 
            // checkBoxL6ToOP5
            // 
            resources.ApplyResources(this.checkBoxL6ToOP5, "checkBoxL6ToOP5");
            this.checkBoxL6ToOP5.Name = "checkBoxL6ToOP5";
            this.checkBoxL6ToOP5.UseVisualStyleBackColor = true;
            // 
            // checkBoxL6ToOP3
            // 
            resources.ApplyResources(this.checkBoxL6ToOP3, "checkBoxL6ToOP3");
            this.checkBoxL6ToOP3.Name = "checkBoxL6ToOP3";
            this.checkBoxL6ToOP3.UseVisualStyleBackColor = true;
            // 
            // checkBoxL6ToOP1
            // 
            resources.ApplyResources(this.checkBoxL6ToOP1, "checkBoxL6ToOP1");
            this.checkBoxL6ToOP1.Name = "checkBoxL6ToOP1";
            this.checkBoxL6ToOP1.UseVisualStyleBackColor = true;
            // 
            // checkBoxL5ToOP6
            // 
            resources.ApplyResources(this.checkBoxL5ToOP6, "checkBoxL5ToOP6");
            this.checkBoxL5ToOP6.Name = "checkBoxL5ToOP6";
            this.checkBoxL5ToOP6.UseVisualStyleBackColor = true;
            // 
            // checkBoxL5ToOP4
            // 
            resources.ApplyResources(this.checkBoxL5ToOP4, "checkBoxL5ToOP4");
            this.checkBoxL5ToOP4.Name = "checkBoxL5ToOP4";
            this.checkBoxL5ToOP4.UseVisualStyleBackColor = true;
            // 
            // checkBoxL5ToOP2
            // 
            resources.ApplyResources(this.checkBoxL5ToOP2, "checkBoxL5ToOP2");
            this.checkBoxL5ToOP2.Name = "checkBoxL5ToOP2";
            this.checkBoxL5ToOP2.UseVisualStyleBackColor = true;
            // 
            // checkBoxL4ToOP6
            // 
            resources.ApplyResources(this.checkBoxL4ToOP6, "checkBoxL4ToOP6");
            this.checkBoxL4ToOP6.Name = "checkBoxL4ToOP6";
            this.checkBoxL4ToOP6.UseVisualStyleBackColor = true;
            // 
            // checkBoxL4ToOP4
            // 
            resources.ApplyResources(this.checkBoxL4ToOP4, "checkBoxL4ToOP4");
            this.checkBoxL4ToOP4.Name = "checkBoxL4ToOP4";
            this.checkBoxL4ToOP4.UseVisualStyleBackColor = true;
            // 
            // checkBoxL4ToOP2
            // 
            resources.ApplyResources(this.checkBoxL4ToOP2, "checkBoxL4ToOP2");
            this.checkBoxL4ToOP2.Name = "checkBoxL4ToOP2";
            this.checkBoxL4ToOP2.UseVisualStyleBackColor = true;
            // 
            // checkBoxL5ToOP5
            // 
            resources.ApplyResources(this.checkBoxL5ToOP5, "checkBoxL5ToOP5");
            this.checkBoxL5ToOP5.Name = "checkBoxL5ToOP5";
            this.checkBoxL5ToOP5.UseVisualStyleBackColor = true;
            // 
            // checkBoxL5ToOP3
            // 
            resources.ApplyResources(this.checkBoxL5ToOP3, "checkBoxL5ToOP3");
            this.checkBoxL5ToOP3.Name = "checkBoxL5ToOP3";
            this.checkBoxL5ToOP3.UseVisualStyleBackColor = true;
            // 
            // checkBoxL5ToOP1
            // 
            resources.ApplyResources(this.checkBoxL5ToOP1, "checkBoxL5ToOP1");
            this.checkBoxL5ToOP1.Name = "checkBoxL5ToOP1";
            this.checkBoxL5ToOP1.UseVisualStyleBackColor = true;
            // 
            // checkBoxL3ToOP6
            // 
            resources.ApplyResources(this.checkBoxL3ToOP6, "checkBoxL3ToOP6");
            this.checkBoxL3ToOP6.Name = "checkBoxL3ToOP6";
            this.checkBoxL3ToOP6.UseVisualStyleBackColor = true;
            // 
            // checkBoxL3ToOP4
            // 
            resources.ApplyResources(this.checkBoxL3ToOP4, "checkBoxL3ToOP4");
            this.checkBoxL3ToOP4.Name = "checkBoxL3ToOP4";
            this.checkBoxL3ToOP4.UseVisualStyleBackColor = true;
            // 
            // checkBoxL3ToOP2
            // 
            resources.ApplyResources(this.checkBoxL3ToOP2, "checkBoxL3ToOP2");
            this.checkBoxL3ToOP2.Name = "checkBoxL3ToOP2";
            this.checkBoxL3ToOP2.UseVisualStyleBackColor = true;
            // 
            // checkBoxL4ToOP5
            // 
            resources.ApplyResources(this.checkBoxL4ToOP5, "checkBoxL4ToOP5");
            this.checkBoxL4ToOP5.Name = "checkBoxL4ToOP5";
            this.checkBoxL4ToOP5.UseVisualStyleBackColor = true;
            // 
            // checkBoxL4ToOP3
            // 
            resources.ApplyResources(this.checkBoxL4ToOP3, "checkBoxL4ToOP3");
            this.checkBoxL4ToOP3.Name = "checkBoxL4ToOP3";
            this.checkBoxL4ToOP3.UseVisualStyleBackColor = true;
            // 
            // checkBoxL4ToOP1
            // 
            resources.ApplyResources(this.checkBoxL4ToOP1, "checkBoxL4ToOP1");
            this.checkBoxL4ToOP1.Name = "checkBoxL4ToOP1";
            this.checkBoxL4ToOP1.UseVisualStyleBackColor = true;
            // 
            // checkBoxL2ToOP6
            // 
            resources.ApplyResources(this.checkBoxL2ToOP6, "checkBoxL2ToOP6");
            this.checkBoxL2ToOP6.Name = "checkBoxL2ToOP6";
            this.checkBoxL2ToOP6.UseVisualStyleBackColor = true;
            // 
            // checkBoxL2ToOP4
            // 
            resources.ApplyResources(this.checkBoxL2ToOP4, "checkBoxL2ToOP4");
            this.checkBoxL2ToOP4.Name = "checkBoxL2ToOP4";
            this.checkBoxL2ToOP4.UseVisualStyleBackColor = true;
            // 
            // checkBoxL2ToOP2
            // 
            resources.ApplyResources(this.checkBoxL2ToOP2, "checkBoxL2ToOP2");
            this.checkBoxL2ToOP2.Name = "checkBoxL2ToOP2";
            this.checkBoxL2ToOP2.UseVisualStyleBackColor = true;
            // 
            // checkBoxL3ToOP5
            // 
            resources.ApplyResources(this.checkBoxL3ToOP5, "checkBoxL3ToOP5");
            this.checkBoxL3ToOP5.Name = "checkBoxL3ToOP5";
            this.checkBoxL3ToOP5.UseVisualStyleBackColor = true;
            // 
            // checkBoxL3ToOP3
            // 
            resources.ApplyResources(this.checkBoxL3ToOP3, "checkBoxL3ToOP3");
            this.checkBoxL3ToOP3.Name = "checkBoxL3ToOP3";
            this.checkBoxL3ToOP3.UseVisualStyleBackColor = true;
            // 
            // checkBoxL1ToOP6
            // 
            resources.ApplyResources(this.checkBoxL1ToOP6, "checkBoxL1ToOP6");
            this.checkBoxL1ToOP6.Name = "checkBoxL1ToOP6";
            this.checkBoxL1ToOP6.UseVisualStyleBackColor = true;
            // 
            // checkBoxL1ToOP4
            // 
            resources.ApplyResources(this.checkBoxL1ToOP4, "checkBoxL1ToOP4");
            this.checkBoxL1ToOP4.Name = "checkBoxL1ToOP4";
            this.checkBoxL1ToOP4.UseVisualStyleBackColor = true;
            // 
            // checkBoxL3ToOP1
            // 
            resources.ApplyResources(this.checkBoxL3ToOP1, "checkBoxL3ToOP1");
            this.checkBoxL3ToOP1.Name = "checkBoxL3ToOP1";
            this.checkBoxL3ToOP1.UseVisualStyleBackColor = true;
            // 
            // checkBoxL2ToOP5
            // 
            resources.ApplyResources(this.checkBoxL2ToOP5, "checkBoxL2ToOP5");
            this.checkBoxL2ToOP5.Name = "checkBoxL2ToOP5";
            this.checkBoxL2ToOP5.UseVisualStyleBackColor = true;
            // 
            // checkBoxL2ToOP3
            // 
            resources.ApplyResources(this.checkBoxL2ToOP3, "checkBoxL2ToOP3");
            this.checkBoxL2ToOP3.Name = "checkBoxL2ToOP3";
            this.checkBoxL2ToOP3.UseVisualStyleBackColor = true;
            // 
            // checkBoxL1ToOP2
            // 
            resources.ApplyResources(this.checkBoxL1ToOP2, "checkBoxL1ToOP2");
            this.checkBoxL1ToOP2.Name = "checkBoxL1ToOP2";
            this.checkBoxL1ToOP2.UseVisualStyleBackColor = true;
            // 
            // checkBoxL1ToOP5
            // 
            resources.ApplyResources(this.checkBoxL1ToOP5, "checkBoxL1ToOP5");
            this.checkBoxL1ToOP5.Name = "checkBoxL1ToOP5";
            this.checkBoxL1ToOP5.UseVisualStyleBackColor = true;
            // 
            // checkBoxL1ToOP3
            // 
            resources.ApplyResources(this.checkBoxL1ToOP3, "checkBoxL1ToOP3");
            this.checkBoxL1ToOP3.Name = "checkBoxL1ToOP3";
            this.checkBoxL1ToOP3.UseVisualStyleBackColor = true;
            // 
            // checkBoxL2ToOP1
            // 
            resources.ApplyResources(this.checkBoxL2ToOP1, "checkBoxL2ToOP1");
            this.checkBoxL2ToOP1.Name = "checkBoxL2ToOP1";
            this.checkBoxL2ToOP1.UseVisualStyleBackColor = true;
            // 
            // label77_pd300
            // 
            resources.ApplyResources(this.label77_pd300, "label77_pd300");
            this.label77_pd300.Name = "label77_pd300";
            // 
            // label75_pd300
            // 
            resources.ApplyResources(this.label75_pd300, "label75_pd300");
            this.label75_pd300.Name = "label75_pd300";
            // 
            // label76_pd300
            // 
            resources.ApplyResources(this.label76_pd300, "label76_pd300");
            this.label76_pd300.Name = "label76_pd300";
            // 
            // checkBoxL1ToOP1
            // 
            resources.ApplyResources(this.checkBoxL1ToOP1, "checkBoxL1ToOP1");
            this.checkBoxL1ToOP1.Name = "checkBoxL1ToOP1";
            this.checkBoxL1ToOP1.UseVisualStyleBackColor = true;
            // 
            // label51_pd300
            // 
            resources.ApplyResources(this.label51_pd300, "label51_pd300");
            this.label51_pd300.Name = "label51_pd300";
            // 
            // label71_pd300
            // 
            resources.ApplyResources(this.label71_pd300, "label71_pd300");
            this.label71_pd300.Name = "label71_pd300";
            // 
            // label63_pd300
            // 
            resources.ApplyResources(this.label63_pd300, "label63_pd300");
            this.label63_pd300.Name = "label63_pd300";
            // 
            // groupBox27_pd300
            // 
            this.groupBox27_pd300.Controls.Add(this.label74_pd300);
            this.groupBox27_pd300.Controls.Add(this.label62_pd300);
            resources.ApplyResources(this.groupBox27_pd300, "groupBox27_pd300");
            this.groupBox27_pd300.Name = "groupBox27_pd300";
            this.groupBox27_pd300.TabStop = false;
            // 
            // label74_pd300
            // 
            resources.ApplyResources(this.label74_pd300, "label74_pd300");
            this.label74_pd300.Name = "label74_pd300";
            // 
            // label62_pd300
            // 
            resources.ApplyResources(this.label62_pd300, "label62_pd300");
            this.label62_pd300.Name = "label62_pd300";
            // 
            // groupBox3_pd300
            // 
            this.groupBox3_pd300.Controls.Add(this.radioBGCsymm);
            this.groupBox3_pd300.Controls.Add(this.radioBGCassym);
            this.groupBox3_pd300.Controls.Add(this.label61_pd300);
            this.groupBox3_pd300.Controls.Add(this.label60_pd300);
            this.groupBox3_pd300.Controls.Add(this.label59_pd300);
            this.groupBox3_pd300.Controls.Add(this.numericUpDownPD300TCsec);
            this.groupBox3_pd300.Controls.Add(this.numericUpDownPD300TCmin);
            resources.ApplyResources(this.groupBox3_pd300, "groupBox3_pd300");
            this.groupBox3_pd300.Name = "groupBox3_pd300";
            this.groupBox3_pd300.TabStop = false; 
            // 
            // radioBGCsymm
            // 
            resources.ApplyResources(this.radioBGCsymm, "radioBGCsymm");
            this.radioBGCsymm.Name = "radioBGCsymm";
            this.radioBGCsymm.TabStop = true;
            this.toolTip1.SetToolTip(this.radioBGCsymm, resources.GetString("radioBGCsymm.ToolTip"));
            this.radioBGCsymm.UseVisualStyleBackColor = true;
            // 
            // radioBGCassym
            // 
            resources.ApplyResources(this.radioBGCassym, "radioBGCassym");
            this.radioBGCassym.Name = "radioBGCassym";
            this.radioBGCassym.TabStop = true;
            this.toolTip1.SetToolTip(this.radioBGCassym, resources.GetString("radioBGCassym.ToolTip"));
            this.radioBGCassym.UseVisualStyleBackColor = true;
            // 
            // label61_pd300
            // 
            resources.ApplyResources(this.label61_pd300, "label61_pd300");
            this.label61_pd300.Name = "label61_pd300";
            // 
            // label60_pd300
            // 
            resources.ApplyResources(this.label60_pd300, "label60_pd300");
            this.label60_pd300.Name = "label60_pd300";
            // 
            // label59_pd300
            // 
            resources.ApplyResources(this.label59_pd300, "label59_pd300");
            this.label59_pd300.Name = "label59_pd300";
            // 
            // numericUpDownPD300TCsec
            // 
            resources.ApplyResources(this.numericUpDownPD300TCsec, "numericUpDownPD300TCsec");
            this.numericUpDownPD300TCsec.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDownPD300TCsec.Name = "numericUpDownPD300TCsec";
            // 
            // numericUpDownPD300TCmin
            // 
            resources.ApplyResources(this.numericUpDownPD300TCmin, "numericUpDownPD300TCmin");
            this.numericUpDownPD300TCmin.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownPD300TCmin.Name = "numericUpDownPD300TCmin";
            // 
            // groupBox2_pd300
            // 
            this.groupBox2_pd300.Controls.Add(this.label58_pd300);
            this.groupBox2_pd300.Controls.Add(this.label57_pd300);
            this.groupBox2_pd300.Controls.Add(this.label56_pd300);
            this.groupBox2_pd300.Controls.Add(this.numericUpDownPD300ST);
            this.groupBox2_pd300.Controls.Add(this.trackBarPD300ST);
            resources.ApplyResources(this.groupBox2_pd300, "groupBox2_pd300");
            this.groupBox2_pd300.Name = "groupBox2_pd300";
            this.groupBox2_pd300.TabStop = false;            
            // 
            // label58_pd300
            // 
            resources.ApplyResources(this.label58_pd300, "label58_pd300");
            this.label58_pd300.Name = "label58_pd300";
            // 
            // label57_pd300
            // 
            resources.ApplyResources(this.label57_pd300, "label57_pd300");
            this.label57_pd300.Name = "label57_pd300";
            // 
            // label56_pd300
            // 
            resources.ApplyResources(this.label56_pd300, "label56_pd300");
            this.label56_pd300.Name = "label56_pd300";
            // 
            // numericUpDownPD300ST
            // 
            resources.ApplyResources(this.numericUpDownPD300ST, "numericUpDownPD300ST");
            this.numericUpDownPD300ST.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownPD300ST.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
        }
    }
}
