/*
 * Shows a project's record sets in a check-box tree two levels deep: one root per kind, whose Tag
 * is a SetKind, and one child per record set, whose Tag is its StatsInfo. Every other method
 * relies on that shape. Checked children feed GetRequestInfo and GetStatusRequestInfo, while the
 * selected node drives delete, trim and export. The tree is never rebuilt here; after a delete or
 * trim, RefreshProject asks the owner to reload the project.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelsaRio.DAL;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Components.Projects;
using BelsaRio.StatsAnalyzer.Properties;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// The "Manage imported data" tab: the project's imported record sets by kind. The checked
    /// record sets are what the Run button analyses; the buttons delete the selected record set,
    /// trim it to a date range, or export the raw data of the selection.
    /// </summary>
    public class ProjectAnalysisTree : UserControl, IManagedControl, IDisplayProjectDetails
    {
        /// <summary>
        /// Picks the SQLiteDAL delete or trim call; Histogram and Other roots both go to the
        /// default branch.
        /// </summary>
        private enum SetKind { Histogram, CrossFire, SpeedLane, Other }

        private readonly ProjectManager _projectManager;
        private readonly ProjectModel _project;
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, CheckBoxes = true };

        public event Action<ProjectModel> RefreshProject;

        /// <summary>
        /// Builds only the controls and leaves _project and _projectManager unset; the project
        /// constructor chains to this one.
        /// </summary>
        public ProjectAnalysisTree()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.Add(MakeButton("Delete", DeleteSelected));
            buttons.Controls.Add(MakeButton("Trim", TrimSelected));
            buttons.Controls.Add(MakeButton("Export Raw Data", () => Command(MenuCommands.ExportRawData)));
            // The Fill tree is added before the Bottom panel so that docking places the panel
            // first and the tree takes only the space left.
            Controls.Add(_tree);
            Controls.Add(buttons);
            _tree.AfterCheck += (s, e) =>
            {
                // Only user clicks cascade a root's check to its children. Setting child.Checked
                // from code raises AfterCheck with Action Unknown, so the cascade does not
                // recurse.
                if (e.Action != TreeViewAction.Unknown)
                    foreach (TreeNode child in e.Node.Nodes)
                        child.Checked = e.Node.Checked;
            };
        }

        public ProjectAnalysisTree(ProjectManager projectManager, ProjectModel project, TabControlDisplayManager displayManager) : this()
        {
            _projectManager = projectManager;
            _project = project;
            DisplayManager = displayManager;
            // Roots appear in this order. A kind with no record sets gets no root, so Checked
            // returns an empty list for it.
            AddKind("Incoming", project.IncomingStatsInfo, SetKind.Histogram);
            AddKind("Outgoing", project.OutgoingStatsInfo, SetKind.Histogram);
            AddKind("CrossFire", project.CrossFireStatsInfo, SetKind.CrossFire);
            AddKind("SpeedLane", project.SpeedLaneStatsInfo, SetKind.SpeedLane);
            AddKind("BikeTrack", project.BikeTrackStatsInfo, SetKind.Other);
            AddKind("Status", project.StatusStatsInfo, SetKind.Other);
            _tree.ExpandAll();
        }

        private static Button MakeButton(string text, Action action)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => action();
            return button;
        }

        private void AddKind(string name, List<StatsInfo> infos, SetKind kind)
        {
            if (infos == null || infos.Count == 0)
                return;
            // Key and text are both the kind name, which is what Checked uses to find the root.
            var root = _tree.Nodes.Add(name, name);
            root.Tag = kind;
            // A child reads like "Site A  start - end  (1200)", with the row count last.
            foreach (StatsInfo info in infos)
                root.Nodes.Add(new TreeNode(string.Format("{0}  {1} - {2}  ({3})", info.DatasetName, info.DataStartTime, info.DataEndTime, info.NumDataRowsInFile)) { Tag = info, ToolTipText = info.ToString() });
        }

        /// <summary>
        /// Empty when there is no project.
        /// </summary>
        public string DisplayCaption { get { return _project == null ? string.Empty : _project.Name; } }

        public Image DisplayImage { get; } = new Bitmap(Resources.open_project_white_64, new Size(32, 32));

        public TabControlDisplayManager DisplayManager { get; set; }

        /// <summary>
        /// These interface members have nothing to do for this tab.
        /// </summary>
        public void SetDashboardActiveState(bool isActive)
        {
        }

        public void DeactivateOverlay()
        {
        }

        public void RemoveEventRegistrations()
        {
        }

        public void Command(MenuCommands theCommand)
        {
            // Both export commands take the same path.
            if (theCommand == MenuCommands.ExportRawData || theCommand == MenuCommands.ExportData)
            {
                // Fallbacks, in order: the selection; otherwise all incoming and outgoing sets;
                // otherwise the first non-empty list of CrossFire, SpeedLane and BikeTrack. For
                // example, with no selection, no histogram sets, no CrossFire sets and two
                // SpeedLane sets, the two SpeedLane sets are exported. Status sets are never
                // picked by a fallback. If every list is empty, ?? keeps the empty list and
                // nothing is exported.
                List<StatsInfo> infos = SelectedInfos();
                if (infos.Count == 0)
                    infos = _project.IncomingStatsInfo.Concat(_project.OutgoingStatsInfo).ToList();
                if (infos.Count == 0)
                    infos = new[] { _project.CrossFireStatsInfo, _project.SpeedLaneStatsInfo, _project.BikeTrackStatsInfo }.FirstOrDefault(l => l.Count > 0) ?? infos;
                if (infos.Count > 0)
                    new ProjectAnalysisController().Export(_project, infos);
            }
        }

        /// <summary>
        /// Sets roots and children directly. Being a code change, it does not trigger the
        /// AfterCheck cascade.
        /// </summary>
        public void AllSelected(bool allOn)
        {
            foreach (TreeNode root in _tree.Nodes)
            {
                root.Checked = allOn;
                foreach (TreeNode child in root.Nodes)
                    child.Checked = allOn;
            }
        }

        /// <summary>
        /// A request of the first kind with checked record sets, in the order of ProjectAnalysis:
        /// incoming/outgoing, CrossFire, SpeedLane, BikeTrack. The dates span the checked sets.
        /// </summary>
        public ReportRequestInfo GetRequestInfo()
        {
            var requestInfo = new ReportRequestInfo();
            // Only the first kind with checked sets is used. Checking one Outgoing set and two
            // CrossFire sets gives a histogram request holding just the Outgoing set.
            if (Checked("Incoming").Count > 0 || Checked("Outgoing").Count > 0)
            {
                requestInfo.Request = new HistogramReportRequest(_project);
                requestInfo.IncomingStatsInfos = Checked("Incoming");
                requestInfo.OutgoingStatsInfos = Checked("Outgoing");
            }
            else if (Checked("CrossFire").Count > 0)
            {
                requestInfo.Request = new CrossFireReportRequest(_project);
                requestInfo.RequestedStatsInfos = Checked("CrossFire");
            }
            else if (Checked("SpeedLane").Count > 0)
            {
                requestInfo.Request = new SpeedLaneReportRequest(_project);
                requestInfo.RequestedStatsInfos = Checked("SpeedLane");
            }
            else if (Checked("BikeTrack").Count > 0)
            {
                requestInfo.Request = new BikeTrackReportRequest(_project);
                requestInfo.RequestedStatsInfos = Checked("BikeTrack");
            }
            // Dates span whichever lists were filled. If nothing is checked, Request stays unset
            // and SetDates leaves the dates alone.
            SetDates(requestInfo, requestInfo.IncomingStatsInfos.Concat(requestInfo.OutgoingStatsInfos).Concat(requestInfo.RequestedStatsInfos).ToList());
            return requestInfo;
        }

        public ReportRequestInfo GetStatusRequestInfo()
        {
            // Status sets are requested apart from the other kinds, and Request is set only when
            // at least one is checked.
            var requestInfo = new ReportRequestInfo { RequestedStatsInfos = Checked("Status") };
            if (requestInfo.RequestedStatsInfos.Count > 0)
                requestInfo.Request = new StatusDataReportRequest(_project);
            SetDates(requestInfo, requestInfo.RequestedStatsInfos);
            return requestInfo;
        }

        /// <summary>
        /// One second either side of the record sets, so their first and last records are inside.
        /// </summary>
        private static void SetDates(ReportRequestInfo requestInfo, List<StatsInfo> infos)
        {
            if (infos.Count == 0)
                return;
            // Sets spanning 08:00:00–09:30:00 and 10:00:00–11:00:05 give a range of 07:59:59 to
            // 11:00:06.
            requestInfo.StartDate = infos.Min(i => i.DataStartTime).AddSeconds(-1);
            requestInfo.StopDate = infos.Max(i => i.DataEndTime).AddSeconds(1);
        }

        private List<StatsInfo> Checked(string kind)
        {
            TreeNode root = _tree.Nodes[kind];
            // The cast holds because AddKind gives every child a StatsInfo tag.
            return root == null ? new List<StatsInfo>() : root.Nodes.Cast<TreeNode>().Where(n => n.Checked).Select(n => (StatsInfo)n.Tag).ToList();
        }

        /// <summary>
        /// The selected record set, or all record sets of the selected kind.
        /// </summary>
        private List<StatsInfo> SelectedInfos()
        {
            TreeNode node = _tree.SelectedNode;
            if (node == null)
                return new List<StatsInfo>();
            // A child yields just itself. A root yields all its children, whether checked or not.
            if (node.Tag is StatsInfo info)
                return new List<StatsInfo> { info };
            return node.Nodes.Cast<TreeNode>().Select(n => (StatsInfo)n.Tag).ToList();
        }

        private void DeleteSelected()
        {
            TreeNode node = _tree.SelectedNode;
            // Only a child node has a StatsInfo tag, so with a root selected, delete does nothing.
            var info = node?.Tag as StatsInfo;
            if (info == null || MessageBox.Show("Delete " + info.DatasetName + "?", "Delete imported data", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            // The parent root's Tag is the SetKind given in AddKind.
            switch ((SetKind)node.Parent.Tag)
            {
                case SetKind.CrossFire:
                    SQLiteDAL.Instance.DeleteLaneData(info.ProjectId, info.DataId);
                    break;
                case SetKind.SpeedLane:
                    SQLiteDAL.Instance.DeleteSpeedLaneData(info.ProjectId, info.DataId);
                    break;
                default:
                    SQLiteDAL.Instance.DeleteData(info.ProjectId, info.DataId);
                    break;
            }
            // The tree is not changed here; the owner is expected to reload in response to this
            // event.
            RefreshProject?.Invoke(_project);
        }

        private void TrimSelected()
        {
            TreeNode node = _tree.SelectedNode;
            var info = node?.Tag as StatsInfo;
            if (info == null)
                return;
            // The dialog opens on the set's own time range, and using disposes it.
            using (var dlg = new TrimDataDialog(info.DatasetName, info.DataStartTime, info.DataEndTime))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                switch ((SetKind)node.Parent.Tag)
                {
                    case SetKind.CrossFire:
                        SQLiteDAL.Instance.TrimLaneData(info.ProjectId, info.DataId, dlg.getNewStartDate(), dlg.getNewEndDate());
                        break;
                    case SetKind.SpeedLane:
                        SQLiteDAL.Instance.TrimSpeedLaneData(info.ProjectId, info.DataId, dlg.getNewStartDate(), dlg.getNewEndDate());
                        break;
                    default:
                        // Only this branch passes RecType, so one call serves the Incoming,
                        // Outgoing, BikeTrack and Status sets.
                        SQLiteDAL.Instance.TrimData(info.RecType, info.ProjectId, info.DataId, dlg.getNewStartDate(), dlg.getNewEndDate());
                        break;
                }
            }
            // Reached only after OK, since a cancelled dialog returns earlier.
            RefreshProject?.Invoke(_project);
        }
    }
}
