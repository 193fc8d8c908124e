/*
 * A hidden host form that owns one Dashboard window at a time. Each constructor stores its
 * settings and then builds and shows a Dashboard sized to fit the primary screen. The dashboard's
 * CultureChanged event makes the host close that dashboard and build a fresh one from the same
 * stored settings. CloseRequested unhooks the dashboard and closes the host. Both handlers marshal
 * to the host's thread with Invoke, which works because SetVisibleCore creates the handle while
 * keeping the host invisible when it is first shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using BelsaRio.Core;

namespace BelsaRio.StatsAnalyzer
{
    public class DashboardContainer : XtraForm
    {
        private Dashboard _dashboard;
        private bool _isConfigTool;
        private oemenum _oem;
        private bool _tryingToMoveDB;
        /// <summary>
        /// Stays null when the first constructor is used, and is passed to every Dashboard built,
        /// including rebuilds after a culture change.
        /// </summary>
        private List<string> _listOfFilesToImport;

        public DashboardContainer(bool isConfigTool, oemenum oem, bool tryingToMoveDB)
        {
            _isConfigTool = isConfigTool;
            _oem = oem;
            _tryingToMoveDB = tryingToMoveDB;
            // The dashboard is created and shown before InitializeComponent runs, so it appears
            // before the host's own properties are set.
            CreateDashboard();
            InitializeComponent();
        }
        public DashboardContainer(bool isConfigTool, oemenum oem, bool tryingToMoveDB, List<string> listOfFilesToImport)
        {
            _listOfFilesToImport = listOfFilesToImport;
            _isConfigTool = isConfigTool;
            _oem = oem;
            _tryingToMoveDB = tryingToMoveDB;
            CreateDashboard();
            InitializeComponent();
        }


        private void CreateDashboard()
        {
            int W = Screen.PrimaryScreen.Bounds.Width;
            int H = Screen.PrimaryScreen.Bounds.Height;
            // Both dimensions scale together: on a 1280x1024 screen the width is below 1300, so
            // the size becomes 1152x921, which is 90% of each.
            Size size = new Size(1300, 893);
            if (W < 1300 || H < 893)
            {
                size = new Size((int)(W * 0.9), (int)(H * 0.9));
            }
            _dashboard = new Dashboard(_isConfigTool, _oem, _tryingToMoveDB, _listOfFilesToImport) { StartPosition = FormStartPosition.CenterScreen, Size = size };
            _dashboard.CultureChanged += _dashboard_CultureChanged;
            _dashboard.CloseRequested += _dashboard_CloseRequested;
            _dashboard.Show();
        }

        /// <summary>
        /// Removing these handlers stops a closed or replaced dashboard's events from reaching this
        /// host.
        /// </summary>
        private void UnhookDashboardEvents()
        {
            _dashboard.CultureChanged -= _dashboard_CultureChanged;
            _dashboard.CloseRequested -= _dashboard_CloseRequested;
        }

        /// <summary>
        /// Keeps this host form from ever appearing: the first time it is shown, the handle is
        /// created so Invoke works from other threads, the form is loaded without showing (Mono
        /// ticks no Windows Forms timer while the main form is unloaded), and the request is
        /// forced to invisible.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
                OnCreateControl();
                value = false;
            }

            base.SetVisibleCore(value);
        }

        private void _dashboard_CloseRequested()
        {
            try
            {
                if (InvokeRequired)
                {
                    // Re-enters this same method on the host's thread, and the outer catch
                    // swallows any exception thrown by Invoke.
                    Invoke(new Action(_dashboard_CloseRequested));
                }
                else
                {
                    try
                    {
                        if (_dashboard != null)
                        {
                            UnhookDashboardEvents();
                            _dashboard = null;
                        }
                        // _dashboard is cleared before closing, so a CultureChanged call that
                        // arrives later skips the rebuild.
                        Close();
                    }
                    catch (Exception)
                    { }
                }
            }
            catch (Exception)
            { }
        }

        private void _dashboard_CultureChanged()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(_dashboard_CultureChanged));
                return;
            }
            // The field is null after a close request, so a late culture change does not reopen a
            // dashboard.
            if (_dashboard != null)
            {
                UnhookDashboardEvents();
                // The handlers are removed first, so events the old dashboard raises while closing
                // are ignored. CreateDashboard then reuses the stored settings.
                _dashboard.Close();
                CreateDashboard();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardContainer));
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 262);
            Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
            Name = "DashboardContainer";
            Text = "DashboardContainer";
            ResumeLayout(false);
        }
        /// <summary>
        /// InitializeComponent leaves this null, so the null check in Dispose skips it.
        /// </summary>
        private IContainer components;
    }
}
