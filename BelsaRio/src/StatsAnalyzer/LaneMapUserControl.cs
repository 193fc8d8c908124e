using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.DAL;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.GUICore;

using TracerX;
using Logger = TracerX.Logger;

namespace BelsaRio.StatsAnalyzer
{
  /// <summary>
  /// This form lets you display current lane config info, and redesignate the lane groups.
  /// </summary>
  public class LaneMapUserControl : UserControl
  {
    bool _isSpeedLane;
    int _projectId;
    int _dataId;
    bool _MPH;

    DataTable m_dtGroups;
    List<LaneConfiguration> m_lLanes;
    List<LaneGroup> m_laneGroups;

    #region Public Properties

    public List<LaneConfiguration> Lanes
    {
      get { return m_lLanes; }
      set { m_lLanes = value; }
    }

    public List<LaneGroup> LaneGroups
    {
      get { return m_laneGroups; }
      set { m_laneGroups = value; }
    }
    #endregion

    #region Constructors
    public LaneMapUserControl(ProjectModel project)
    {
      // Set Project Id
      _projectId = project.Id;

      // Look through Project Stats Info object to find the Data ID corresponding to the SpeedLane data set.
      if (project.SpeedLaneStatsInfo != null && project.SpeedLaneStatsInfo.Count > 0)
      {
        _isSpeedLane = true;
        _MPH = (project.SpeedLaneStatsInfo[0].Units.ToLower() == CodeStrings.HARD_MPH.ToLower());
        _dataId = project.SpeedLaneStatsInfo[0].DataId;
      }
      else if (project.BikeTrackStatsInfo != null && project.BikeTrackStatsInfo.Count > 0)
      {
        _isSpeedLane = false;
        _MPH = (project.BikeTrackStatsInfo[0].Units.ToLower() == CodeStrings.HARD_MPH.ToLower());
        _dataId = project.BikeTrackStatsInfo[0].DataId;
      }
      else
      {
        _isSpeedLane = false;
        // Projects without speed-lane or bike-track info fall back to the first CrossFire entry,
        // so that list must then be non-empty.
        _MPH = (project.CrossFireStatsInfo[0].Units.ToLower() == CodeStrings.HARD_MPH.ToLower());
        _dataId = project.CrossFireStatsInfo[0].DataId;
      }

      // Get Lane Configuration
      m_lLanes = new List<LaneConfiguration>();

      // Get Lane Groups
      m_laneGroups = new List<LaneGroup>();
      // LoadData touches no controls, so it can run before InitializeComponent. The grids are
      // filled in the Load handler.
      LoadData();

      // Initialize Components.
      InitializeComponent();
    }
    #endregion

    #region Class Methods
    // Loads Lane Groups into the item property.
    private void LoadData()
    {
      bool isIndependent = false;
      m_lLanes = SQLiteDAL.Instance.GetLaneConfiguration(_projectId, _dataId, ref isIndependent, _MPH);
      this.LaneGroups = SQLiteDAL.Instance.GetLaneGroups(_projectId, _dataId, _isSpeedLane);
    }

    // Loader function to properly construct a data table for the Groups Data Grid View.
    private void PopulateGroupsDataTable()
    {
      m_dtGroups = new DataTable();
      // Load Columns.
      m_dtGroups.Columns.Add(CodeStrings.HARD_No, typeof(string));
      // Each lane column is named by NoStr, and a DataTable rejects duplicate column names. The
      // check-box columns bind to these names, so NoStr must be unique per lane.
      foreach (LaneConfiguration laneConfig in m_lLanes)
        m_dtGroups.Columns.Add(laneConfig.NoStr, typeof(bool));
      m_dtGroups.Columns.Add(CodeStrings.HARD_GroupName, typeof(string));

      // Go through the item list and populate the datatable.
      //  The lane columns sit between the group number column and the group name column.
      int loopCounter;
      foreach (LaneGroup laneGroup in m_laneGroups)
      {
        loopCounter = 0;

        DataRow dr = m_dtGroups.NewRow();
        dr[0] = string.Format("{0}", laneGroup.GroupNumber);
        // Set all lanes to false.
        loopCounter = 1;
        // The loop exits with loopCounter equal to Count + 1, which is the group name column.
        for (; loopCounter <= m_lLanes.Count; loopCounter++)
          dr[loopCounter] = false;
        // Set the group name
        dr[loopCounter] = laneGroup.GroupName;
        // Convert the string of which lanes are in the group to true.
        string[] splt = laneGroup.Lanes.Split(',');
        foreach (string lane in splt)
        {
          // Empty entries are skipped, so an empty list or a trailing comma leaves every lane
          // unticked.
          if (!string.IsNullOrEmpty(lane))
          {
            int pos = Convert.ToInt32(lane.Trim());
            // Lane numbers in the stored list are used directly as column indexes, so lane N must
            // sit in column N. Lanes must therefore be numbered 1..Count in list order. "1, 3"
            // ticks columns 1 and 3, and any number outside that range throws.
            dr[pos] = true;
          }
        }
        m_dtGroups.Rows.Add(dr);
      }

      // Load the data into the Data Grid View.
      dgvGroups.DataSource = m_dtGroups;
    }
   
    // Loader function to properly construct a data table for the Lanes Data Grid View.
    private void PopulateLanesDataTable()
    {
      dgvLanes.DataSource = m_lLanes;
    }
    #endregion

    #region Event Handlers
    private void LaneMapDlg_Load(object sender, EventArgs e)
    {
      // Columns 1 and 2 are the start and stop positions set up by the designer.
      dgvLanes.Columns[1].HeaderText += (_MPH) ? " (Feet)" : " (M)";
      dgvLanes.Columns[2].HeaderText += (_MPH) ? " (Feet)" : " (M)";

      // Create the Data Grid View object for the passed in groups, and modify it for use here.
      int dgvColumnCounter = dgvGroups.Columns.Add(CodeStrings.HARD_No, CodeStrings.HARD_Groups);
      // Grid columns bind to the data table by column name. The name column is looked up by
      // HARD_CapitalName but binds to HARD_GroupName.
      dgvGroups.Columns[dgvColumnCounter].DataPropertyName = CodeStrings.HARD_No;
      dgvGroups.Columns[dgvColumnCounter].ReadOnly = true;
      dgvGroups.Columns[dgvColumnCounter].DefaultCellStyle.BackColor = Color.LightGray;
      dgvGroups.Columns[dgvColumnCounter].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

      // Add the columns we have for the lanes.
      foreach (LaneConfiguration laneConfig in m_lLanes)
      {
        // Now, add a column for each of your passed in lanes.  You need one for each key.
        DataGridViewCheckBoxColumn dgvcColumn = new DataGridViewCheckBoxColumn();
        dgvcColumn.HeaderText = laneConfig.NoStr;
        dgvcColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dgvcColumn.DataPropertyName = laneConfig.NoStr;
        dgvcColumn.Width = 20;
        dgvcColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        dgvColumnCounter = dgvGroups.Columns.Add(dgvcColumn);
      }

      // Finally, add the groups name column.
      dgvColumnCounter = dgvGroups.Columns.Add(CodeStrings.HARD_CapitalName, CodeStrings.HARD_CapitalName);
      dgvGroups.Columns[dgvColumnCounter].DataPropertyName = CodeStrings.HARD_GroupName;
      dgvGroups.Columns[dgvColumnCounter].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

      PopulateGroupsDataTable();
      PopulateLanesDataTable();

      // Format
      dgvLanes.Columns[CodeStrings.HARD_Key].Visible = false;
      dgvLanes.Columns[CodeStrings.HARD_NoNameKey].Visible = false;

      // Select the first row
      if (dgvGroups.Rows.Count > 0)
        dgvGroups.Rows[0].Selected = true;

      HandleGreyItems();
    }

    private bool NoBlankGroupNames()
    {
      //Each group name must not be null.
      foreach (DataGridViewRow dgvRow in dgvGroups.Rows)
      {
        // A DBNull name converts to an empty string and is rejected like null.
        string groupName = Convert.ToString(dgvRow.Cells[CodeStrings.HARD_CapitalName].Value);

        if (string.IsNullOrEmpty(groupName))
          return false;
      }

      return true;
    }

    // Handle the Apply button.
    private void bnOK_Click(object sender, EventArgs e)
    {
      if (!NoBlankGroupNames())
      {
        MessageBox.Show("Blank Group names aren't allowed.", "Uh-oh", MessageBoxButtons.OK);
        return;
      }
        
      // Construct LaneGroup List.
      List<LaneGroup> lstLaneGroup = new List<LaneGroup>();
      foreach (DataRow dr in m_dtGroups.Rows)
      {
        LaneGroup laneGroup = new LaneGroup(_isSpeedLane);

        laneGroup.GroupNumber = Convert.ToInt32(dr[CodeStrings.HARD_No]);
        laneGroup.GroupName = Convert.ToString(dr[CodeStrings.HARD_GroupName]);

        string strLanes = string.Empty;
        // Hacky!!  Every once and a while "No/Speed Lanes" will be in the middle of the data table.  We 
        //  can count on the groups being at the end, so as long as we stop short we will be okay.
        for (int i = 1; i <= m_lLanes.Count; i++)
        {
          // Lane cells are set to false whenever a row is created, so they are never DBNull here.
          if (Convert.ToBoolean(dr[i]))
          {
            if (string.IsNullOrEmpty(strLanes))
              strLanes = i.ToString();
            else
              strLanes = strLanes + ", " + i.ToString();
          }
        }
        laneGroup.Lanes = strLanes;

        // Finally, add this into the list.
        lstLaneGroup.Add(laneGroup);
      }

      // If everything goes hunky-dory, update your items.
      LaneGroups = lstLaneGroup;

      // Update the Lane Map, since we may have changed the number of lanes associated with the groups.
      List<LaneConfiguration> lstLaneConfig = new List<LaneConfiguration>();
      foreach (LaneConfiguration laneConfig in Lanes)
      {
        // The lanes are copied so the conversion below leaves m_lLanes in display units.
        // Converting in place would change the grid and multiply again on every save.
        LaneConfiguration newConfig = new LaneConfiguration();
        newConfig.LaneNo = laneConfig.LaneNo;
        newConfig.StartPos = laneConfig.StartPos;
        newConfig.EndPos = laneConfig.EndPos;
        newConfig.NameStr = laneConfig.NameStr;

        lstLaneConfig.Add(newConfig);
      }

      // Convert to feet if it's not already in that unit.
      if(!_MPH)
      {
        for(int i=0; i<lstLaneConfig.Count; i++)
        {
          // Metres to whole feet, for example 10 m * 3.281 = 32.81, stored as 33.
          lstLaneConfig[i].StartPos = Math.Round(lstLaneConfig[i].StartPos * 3.281, 0);
          lstLaneConfig[i].EndPos = Math.Round(lstLaneConfig[i].EndPos * 3.281, 0);
        }
      }

      SQLiteDAL.Instance.SaveLaneConfiguration(_projectId, _dataId, lstLaneConfig);
      // Lanes and groups are saved in two separate calls.
      SQLiteDAL.Instance.SaveLaneGroups(_projectId, _dataId, this.LaneGroups);

      MessageBox.Show(StringResources.STR_LaneAndGroupConfigurationSaved);
    }

    // Mysteriously, selecting the checkbox cell won't automatically select the row 
    // as well.  To rectify this, we'll manually do it whenever we click on the first
    // column in the data grid view.  Since the column is ReadOnly, it can't really cause any harm.
    private void dgvGroups_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      // RowIndex -1 is the column header row.
      if (e.ColumnIndex == 0 && e.RowIndex != -1)
        dgvGroups.Rows[e.RowIndex].Selected = true;
    }

    // Renumbers the groups sequentially.
    //  We are using a non-unique number for our key value, which is bad design.
    private void Renumber()
    {
      // Groups are numbered 1..n in table row order. After deleting group 2 of 3, the old group 3
      // becomes 2.
      int iRowCount = 1;
      foreach (DataRow dr in m_dtGroups.Rows)
      {
        dr[CodeStrings.HARD_No] = iRowCount.ToString();
        iRowCount++;
      }
    }

    // Add Group button handler
    private void bnAddGroup_Click(object sender, EventArgs e)
    {
      // Find the max group; group number are NOT keys, so can't query it.
      List<string> numbers = new List<string>();
      foreach (DataRow dr in m_dtGroups.Rows)
      {
        string number = Convert.ToString(dr[CodeStrings.HARD_No]);
        numbers.Add(number);
      }
      // This finds the lowest unused number, for example 3 for {1, 2, 4}. Renumber then reassigns
      // every number by row position anyway.
      int i = 1;
      while (numbers.Contains(string.Format("{0}", i)))
        ++i;

      DataRow dataRow = m_dtGroups.NewRow();
      dataRow[0] = string.Format("{0}", i);
      // Set all lanes to false.
      i = 1; // Reusing, again.
      for (; i <= m_lLanes.Count; i++)
        dataRow[i] = false;
      // Set the group name
      dataRow[i] = string.Empty;

      // Add the new data row
      m_dtGroups.Rows.Add(dataRow);

      // Renumber it
      Renumber();
    }

    // Delete Group button handler.  Delete by key.
    private void bnDeleteGroup_Click(object sender, EventArgs e)
    {
      List<string> numbersToDelete = new List<string>();

      // MultiSelect is off, so at most one row is selected.
      foreach (DataGridViewRow dr in dgvGroups.SelectedRows)
      {
        string number = Convert.ToString(dr.Cells[CodeStrings.HARD_No].Value);
        numbersToDelete.Add(number);
      }

      // Find each row that matches a delete, and remove it.
      foreach (string number in numbersToDelete)
      {
        for (int i = 0; i < m_dtGroups.Rows.Count; i++)
        {
          if (Convert.ToString(m_dtGroups.Rows[i][CodeStrings.HARD_No]) == number)
          {
            m_dtGroups.Rows.RemoveAt(i);
            // Only the first row with a matching number is removed.
            break;
          }
        }
      }
      
      // Renumber it.
      Renumber();
    }

    private void HandleGreyItems()
    {
      // Delete is enabled only while a group row is selected.
      bnDeleteGroup.Enabled = (dgvGroups.SelectedRows.Count > 0);
    }

    // Link to HandleGreyItems
    private void dgvGroups_SelectionChanged(object sender, EventArgs e)
    {
      HandleGreyItems();
    }
    
    // Handle key strokes in the Lanes data grid view text box (so we can't input a forbidden character)
    private void dgvLanes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      // Get the control
      DataGridViewTextBoxEditingControl dgvTextbox = (DataGridViewTextBoxEditingControl)e.Control;
      // Set up event handler.
      dgvTextbox.KeyPress += new KeyPressEventHandler(Control_KeyPress);
      dgvTextbox.MaxLength = 30;
    }
    // Handle key strokes in the Groups data grid view text box (so we can't input a forbidden character)
    private void dgvGroups_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      DataGridViewTextBoxEditingControl dgvTextbox = (DataGridViewTextBoxEditingControl)e.Control;
      dgvTextbox.KeyPress += new KeyPressEventHandler(Control_KeyPress);
      dgvTextbox.MaxLength = 30;
    }

    // Actual key stroke handling
    private void Control_KeyPress(object sender, KeyPressEventArgs e)
    {
      // The characters : \ / ? * [ ] are rejected.
      if (":" + '\\' + '/' + '?' + '*' + '[' + ']' != null && (":" + '\\' + '/' + '?' + '*' + '[' + ']').IndexOf(e.KeyChar) > -1)
        e.Handled = true;
    }
    private void panel1_Paint(object sender, PaintEventArgs e)
    {

    }

    // Reset everything to be identical to what it originally was.  This is the cancel button.
    private void bnCancel_Click(object sender, EventArgs e)
    {
      // This reloads from the database and replaces both data sources, discarding unsaved edits.
      // The grid columns added in Load stay and rebind by name.
      LoadData();
      PopulateGroupsDataTable();
      PopulateLanesDataTable();
    }
    #endregion

    #region Designer Stuff

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaneMapUserControl));
      System.Windows.Forms.DataGridViewCellStyle dcLaneNumberStyle = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dcStartPosStyle = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dcStopPosStyle = new System.Windows.Forms.DataGridViewCellStyle();
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblWarning = new System.Windows.Forms.Label();
      this.bnOK = new System.Windows.Forms.Button();
      this.bnCancel = new System.Windows.Forms.Button();
      this.dgvLanes = new System.Windows.Forms.DataGridView();
      this.dcLaneNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dcStartPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dcStopPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.dgvGroups = new System.Windows.Forms.DataGridView();
      this.panel2 = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.panel3 = new System.Windows.Forms.Panel();
      this.bnDeleteGroup = new System.Windows.Forms.Button();
      this.bnAddGroup = new System.Windows.Forms.Button();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvLanes)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGroups)).BeginInit();
      this.panel2.SuspendLayout();
      this.panel3.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.lblWarning);
      this.panel1.Controls.Add(this.bnOK);
      this.panel1.Controls.Add(this.bnCancel);
      this.panel1.Name = "panel1";
      this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
      // 
      // lblWarning
      // 
      resources.ApplyResources(this.lblWarning, "lblWarning");
      this.lblWarning.ForeColor = System.Drawing.Color.DarkRed;
      this.lblWarning.Name = "lblWarning";
      // 
      // bnOK
      // 
      resources.ApplyResources(this.bnOK, "bnOK");
      this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.bnOK.Name = "bnOK";
      this.bnOK.UseVisualStyleBackColor = true;
      this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
      // 
      // bnCancel
      // 
      resources.ApplyResources(this.bnCancel, "bnCancel");
      this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bnCancel.Name = "bnCancel";
      this.bnCancel.UseVisualStyleBackColor = true;
      this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
      // 
      // dgvLanes
      // 
      resources.ApplyResources(this.dgvLanes, "dgvLanes");
      this.dgvLanes.AllowUserToAddRows = false;
      this.dgvLanes.AllowUserToDeleteRows = false;
      this.dgvLanes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvLanes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvLanes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dcLaneNumber,
            this.dcStartPos,
            this.dcStopPos,
            this.dcName});
      this.dgvLanes.MultiSelect = false;
      this.dgvLanes.Name = "dgvLanes";
      this.dgvLanes.RowHeadersVisible = false;
      this.dgvLanes.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvLanes_EditingControlShowing);
      // 
      // dcLaneNumber
      // 
      this.dcLaneNumber.DataPropertyName = "NoStr";
      dcLaneNumberStyle.BackColor = System.Drawing.Color.LightGray;
      this.dcLaneNumber.DefaultCellStyle = dcLaneNumberStyle;
      this.dcLaneNumber.FillWeight = 50F;
      resources.ApplyResources(this.dcLaneNumber, "dcLaneNumber");
      this.dcLaneNumber.Name = "dcLaneNumber";
      this.dcLaneNumber.ReadOnly = true;
      // 
      // dcStartPos
      // 
      this.dcStartPos.DataPropertyName = "StartStr";
      dcStartPosStyle.BackColor = System.Drawing.Color.LightGray;
      this.dcStartPos.DefaultCellStyle = dcStartPosStyle;
      this.dcStartPos.FillWeight = 50F;
      resources.ApplyResources(this.dcStartPos, "dcStartPos");
      this.dcStartPos.Name = "dcStartPos";
      this.dcStartPos.ReadOnly = true;
      // 
      // dcStopPos
      // 
      this.dcStopPos.DataPropertyName = "StopStr";
      dcStopPosStyle.BackColor = System.Drawing.Color.LightGray;
      this.dcStopPos.DefaultCellStyle = dcStopPosStyle;
      this.dcStopPos.FillWeight = 50F;
      resources.ApplyResources(this.dcStopPos, "dcStopPos");
      this.dcStopPos.Name = "dcStopPos";
      this.dcStopPos.ReadOnly = true;
      // 
      // dcName
      // 
      this.dcName.DataPropertyName = "NameStr";
      this.dcName.FillWeight = 99.49239F;
      resources.ApplyResources(this.dcName, "dcName");
      this.dcName.Name = "dcName";
      // 
      // splitter1
      // 
      resources.ApplyResources(this.splitter1, "splitter1");
      this.splitter1.Name = "splitter1";
      this.splitter1.TabStop = false;
      // 
      // dgvGroups
      // 
      resources.ApplyResources(this.dgvGroups, "dgvGroups");
      this.dgvGroups.AllowUserToAddRows = false;
      this.dgvGroups.AllowUserToDeleteRows = false;
      this.dgvGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvGroups.MultiSelect = false;
      this.dgvGroups.Name = "dgvGroups";
      this.dgvGroups.RowHeadersVisible = false;
      this.dgvGroups.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroups_CellClick);
      this.dgvGroups.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvGroups_EditingControlShowing);
      this.dgvGroups.SelectionChanged += new System.EventHandler(this.dgvGroups_SelectionChanged);
      // 
      // panel2
      // 
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Controls.Add(this.label1);
      this.panel2.Name = "panel2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // panel3
      // 
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.Controls.Add(this.bnDeleteGroup);
      this.panel3.Controls.Add(this.bnAddGroup);
      this.panel3.Name = "panel3";
      // 
      // bnDeleteGroup
      // 
      resources.ApplyResources(this.bnDeleteGroup, "bnDeleteGroup");
      this.bnDeleteGroup.Name = "bnDeleteGroup";
      this.bnDeleteGroup.UseVisualStyleBackColor = true;
      this.bnDeleteGroup.Click += new System.EventHandler(this.bnDeleteGroup_Click);
      // 
      // bnAddGroup
      // 
      resources.ApplyResources(this.bnAddGroup, "bnAddGroup");
      this.bnAddGroup.Name = "bnAddGroup";
      this.bnAddGroup.UseVisualStyleBackColor = true;
      this.bnAddGroup.Click += new System.EventHandler(this.bnAddGroup_Click);
      // 
      // LaneMapUserControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.dgvGroups);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.dgvLanes);
      this.Controls.Add(this.panel1);
      this.MinimumSize = new System.Drawing.Size(526, 258);
      this.Name = "LaneMapUserControl";
      this.Load += new System.EventHandler(this.LaneMapDlg_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvLanes)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvGroups)).EndInit();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.panel3.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private Panel panel1;
    private Button bnOK;
    private Button bnCancel;
    private DataGridView dgvLanes;
    private Splitter splitter1;
    private DataGridView dgvGroups;
    private Panel panel2;
    private Label label1;
    private Panel panel3;
    private Button bnDeleteGroup;
    private Button bnAddGroup;
    private DataGridViewTextBoxColumn dcLaneNumber;
    private DataGridViewTextBoxColumn dcStartPos;
    private DataGridViewTextBoxColumn dcStopPos;
    private DataGridViewTextBoxColumn dcName;
    private Label lblWarning;
    #endregion
  }
}
