/*
 * Sends SQL requests to a SpeedLane radar in one of two modes, chosen by the constructor flag. In
 * query mode it sends the typed SQL and shows the reply rows in a grid. In read mode it reads the
 * records of a date range and saves them to the given file. Each query runs on a background
 * thread, and running holds the speedLaneSchema in use. finish hands the end of the query back to
 * the UI thread, where running is cleared. A close asked for while running is refused; instead it
 * sets cancelled and the schema's cancelOngoingQuery flag, and finish closes the window once the
 * worker stops. Worker status and progress updates reach the controls through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.DAL.Comm;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// SpeedLane data over the radar's SQL request. As a query window (manual) it sends the typed
    /// SQL and shows the rows of the reply in a grid. As the statistics read (not manual) it reads
    /// the vehicles, interval histograms, class histograms and configuration of the chosen date
    /// range and saves them to the given file for import, then closes with OK.
    /// </summary>
    public class SpeedLaneManualSQLQueryForm : Form
    {
        private radarCommClassThd radar;
        private string savefilename;
        private speedLanePreformedQueries queries;
        /// <summary>The query under way on a worker thread, or null. The window stays open until it ends.</summary>
        private speedLaneSchema running;
        /// <summary>
        /// This is set only by a close attempt during a query and is never reset. After it is set,
        /// the read loop stops before its next step and the next finish closes the window.
        /// </summary>
        private bool cancelled;

        private TextBox textBoxSQL = new TextBox();
        private Button buttonRun = new Button();
        private DateTimePicker pickerStart = new DateTimePicker();
        private DateTimePicker pickerEnd = new DateTimePicker();
        private ProgressBar progressBar = new ProgressBar();
        private DataGridView grid = new DataGridView();
        private Label labelStatus = new Label();

        /// <summary>
        /// savefilename is used only in read mode. In query mode, radar is handed to a new
        /// GridQuery on each run.
        /// </summary>
        public SpeedLaneManualSQLQueryForm(radarCommClassThd radar, string savefilename, bool manual)
        {
            this.radar = radar;
            this.savefilename = savefilename;
            Size = new System.Drawing.Size(900, 550);
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            labelStatus.Dock = DockStyle.Bottom;
            if (manual)
            {
                Text = "SpeedLane SQL Query";
                textBoxSQL.Width = 650;
                buttonRun.Text = "Run";
                buttonRun.Click += buttonQuery_Click;
                // Enter in the SQL box runs the query.
                AcceptButton = buttonRun;
                top.Controls.AddRange(new Control[] { new Label { Text = "SQL", AutoSize = true, Anchor = AnchorStyles.Left }, textBoxSQL, buttonRun });
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                Controls.Add(grid);
            }
            else
            {
                Text = "Read SpeedLane Data";
                pickerStart.Format = pickerEnd.Format = DateTimePickerFormat.Custom;
                pickerStart.CustomFormat = pickerEnd.CustomFormat = "yyyy-MM-dd HH:mm";
                pickerStart.Width = pickerEnd.Width = 150;
                buttonRun.Text = "Read";
                buttonRun.Click += buttonRead_Click;
                Button buttonCancel = new Button { Text = "Cancel" };
                buttonCancel.Click += buttonCancel_Click;
                progressBar.Width = 200;
                top.Controls.AddRange(new Control[] { new Label { Text = "From", AutoSize = true, Anchor = AnchorStyles.Left }, pickerStart,
                    new Label { Text = "To", AutoSize = true, Anchor = AnchorStyles.Left }, pickerEnd, buttonRun, buttonCancel, progressBar });
                // The date range is fetched on the UI thread when the window is first shown, so
                // the window waits for that reply.
                Shown += readForm_Shown;
            }
            Controls.Add(top);
            Controls.Add(labelStatus);
            FormClosing += form_FormClosing;
        }

        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close during a query asks it to stop; the window closes when it has.
            if (running != null)
            {
                cancelled = true;
                running.cancelOngoingQuery = true;
                labelStatus.Text = "Cancelling...";
                // Cancelling the close keeps the window open until finish runs on the UI thread.
                e.Cancel = true;
            }
        }

        /// <summary>Ends a worker's query on the UI thread: closes the window if a close was asked for.</summary>
        private void finish(MethodInvoker done)
        {
            // BeginInvoke queues the work on the UI thread without blocking the worker. This way
            // running is only ever read and cleared on the UI thread, alongside form_FormClosing.
            BeginInvoke(new MethodInvoker(() =>
            {
                running = null;
                if (cancelled)
                {
                    // Close now goes through form_FormClosing with running null, so it is allowed.
                    // done is skipped, so a cancelled read never sets OK and a cancelled query
                    // never fills the grid.
                    Close();
                }
                else
                {
                    done();
                }
            }));
        }

        private void readForm_Shown(object sender, EventArgs e)
        {
            // The range offered is that of the vehicle records on the radar.
            DateTime start, end;
            queries = new speedLanePreformedQueries(radar);
            // Progress arrives on the worker thread and is posted to the UI thread. Negative
            // percentages are clamped to 0, the ProgressBar's minimum.
            queries.progressPctComplete += pct => BeginInvoke(new MethodInvoker(() => progressBar.Value = Math.Max(0, pct)));
            // The range offered is taken from the "targets" table.
            if (queries.getTableDataStartEndDateTime(out start, out end, "targets"))
            {
                pickerStart.Value = start;
                pickerEnd.Value = end;
            }
            else
            {
                // On failure the pickers keep their default values.
                labelStatus.Text = "No vehicle records found on the radar.";
            }
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            // The picker values are read here on the UI thread, before the worker starts, so the
            // worker never touches the controls.
            DateTime start = pickerStart.Value, end = pickerEnd.Value;
            buttonRun.Enabled = false;
            // Setting running lets a close during the read set the cancel flag on this same
            // queries object.
            running = queries;
            Thread thread = new Thread(() =>
            {
                string[] names = { "vehicles", "interval histograms", "class histograms", "configuration" };
                // names[i] labels reads[i], so the two arrays must stay in the same order.
                Action[] reads = { () => queries.ReadVehiclesDateRange(start, end), () => queries.ReadIntervalHistogramDateRange(start, end),
                                   () => queries.ReadSpeedLaneLengthHistograms(start, end), () => queries.ReadConfigDateRange(start, end) };
                try
                {
                    // cancelled is checked only between reads. A read already under way is stopped
                    // through cancelOngoingQuery.
                    for (int i = 0; i < reads.Length && !cancelled; i++)
                    {
                        setStatus("Reading " + names[i] + "...");
                        reads[i]();
                    }
                    if (!cancelled)
                    {
                        // The file is written only when every read finished without a cancel.
                        BinarySerialization.WriteToBinaryFile(savefilename, queries);
                    }
                    // Setting DialogResult on the modal form closes it with OK. If a close was
                    // asked for, finish closes it instead.
                    finish(() => DialogResult = DialogResult.OK);
                }
                catch (Exception ex)
                {
                    // No file is written after a failure. The Read button is enabled again so the
                    // read can be retried.
                    finish(() =>
                    {
                        labelStatus.Text = "Read failed: " + ex.Message;
                        buttonRun.Enabled = true;
                    });
                }
            });
            // A background thread does not keep the process alive after the window and program
            // end.
            thread.IsBackground = true;
            thread.Start();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // This closes the window, which goes through form_FormClosing. During a read, the
            // close is refused and the cancel path starts instead.
            DialogResult = DialogResult.Cancel;
        }

        private void buttonQuery_Click(object sender, EventArgs e)
        {
            string sql = textBoxSQL.Text;
            // A new GridQuery on each run means every result starts with an empty table, and the
            // grid's data source is replaced.
            GridQuery query = new GridQuery(radar);
            buttonRun.Enabled = false;
            setStatus("Querying...");
            running = query;
            Thread thread = new Thread(() =>
            {
                string status;
                try
                {
                    string resp;
                    // A result of 0 shows the reply text. Any other result shows the row count;
                    // for example, 12 decoded rows gives "12 rows".
                    status = query.QuerySQL(sql, out resp) == 0 ? resp : query.Table.Rows.Count + " rows";
                }
                catch (Exception ex)
                {
                    status = ex.Message;
                }
                finish(() =>
                {
                    // The table is filled on the worker thread and bound to the grid only after
                    // the worker is done, here on the UI thread.
                    grid.DataSource = query.Table;
                    labelStatus.Text = status;
                    buttonRun.Enabled = true;
                });
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void setStatus(string text)
        {
            // setStatus can be called from either thread and always updates the label on the UI
            // thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => labelStatus.Text = text));
            }
            else
            {
                labelStatus.Text = text;
            }
        }

        /// <summary>
        /// Runs a query and collects the decoded cells of each reply row into a table, one column
        /// per cell name.
        /// </summary>
        private class GridQuery : speedLaneSchema
        {
            public DataTable Table = new DataTable();
            /// <summary>
            /// Holds the cells decoded so far for the current reply row.
            /// </summary>
            private List<schcell> cells = new List<schcell>();

            public GridQuery(IRadarCommClassThd comm)
            {
                _comm = comm;
                schcallbackhandler += cell => cells.Add(cell);
                schRowDecodeCompleteHandler += () =>
                {
                    foreach (schcell cell in cells)
                    {
                        // Columns are added the first time their name appears. A column first seen
                        // in a later row leaves earlier rows empty in that column.
                        if (!Table.Columns.Contains(cell.name))
                        {
                            Table.Columns.Add(cell.name);
                        }
                    }
                    DataRow row = Table.NewRow();
                    foreach (schcell cell in cells)
                    {
                        // Every value is stored as text. A name repeated within one row keeps only
                        // its last cell.
                        row[cell.name] = cell.ToString();
                    }
                    Table.Rows.Add(row);
                    // The list is cleared so the next row starts empty.
                    cells.Clear();
                };
            }
        }
    }
}
