/*
 * Lets the user view and change one lane's class boundaries, then write them back to that lane.
 * initializeVals must be called first. It stores the lane, groups each class's end box, start box
 * and checkbox into a slice list, and fills the controls while both handlers are detached. After
 * that, the checkbox handler enables classes strictly in order and clears a class and all later
 * ones when it is turned off. The value handler copies each end into the next start box and flags
 * any end that drops. applyVals writes the ends back, with 0 for every disabled class.
 */
namespace BelsaRio.StatsAnalyzer
{
    using BelsaRio.Models.Comm;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits the seven class end lengths of one lane. Each class's start is the previous class's
    /// end, and the first class starts at 0.
    /// </summary>
    public class VehicleClassUserCtrl : UserControl
    {
        /// <summary>
        /// Lane being edited. initVals reads it and applyVals writes it. It is null until
        /// initializeVals runs.
        /// </summary>
        private radar_speedlane _speedlane;
        /// <summary>
        /// Disposed in Dispose when disposing is true.
        /// </summary>
        private IContainer components;
        private CheckBox cbClass1En;
        private CheckBox cbClass2En;
        private CheckBox cbClass3En;
        private CheckBox cbClass4En;
        private CheckBox cbClass5En;
        private CheckBox cbClass6En;
        private CheckBox cbClass7En;
        /// <summary>
        /// Format string for lengths: "0" in feet, "0.0" in meters.
        /// </summary>
        private string lenprecision;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label21;
        private Label label22;
        private Label label45;
        private Label label46;
        private Label label48;
        private Label label49;
        private Label label51;
        private Label label52;
        private Label label54;
        private Label label55;
        private Label label57;
        private Label label58;
        private Label label60;
        private Label label61;
        private Label label64;
        /// <summary>
        /// Shows the order error in red. The value handler sets and clears it, and initVals clears
        /// it on load.
        /// </summary>
        private Label labelClassErrMsg;
        /// <summary>
        /// initVals sets this to "(feet)" or "(meters)" from the lane's units.
        /// </summary>
        private Label labelClassUnits;
        /// <summary>
        /// initVals shows this only when the lane uses meters.
        /// </summary>
        private Label labelRoundToNearestM;
        /// <summary>
        /// Holds one slice per class in class order. It is built by initializeVals and is null
        /// before that.
        /// </summary>
        private List<uislice> lst;
        private NumericUpDown numUpDnClass1End;
        private NumericUpDown numUpDnClass2End;
        private NumericUpDown numUpDnClass3End;
        private NumericUpDown numUpDnClass4End;
        private NumericUpDown numUpDnClass5End;
        private NumericUpDown numUpDnClass6End;
        private NumericUpDown numUpDnClass7End;
        private TextBox tbClass1start;
        private TextBox tbClass2start;
        private TextBox tbClass3start;
        private TextBox tbClass4start;
        private TextBox tbClass5start;
        private TextBox tbClass6start;
        private TextBox tbClass7start;
        /// <summary>
        /// Display-only box that shows the last class's end, which the value handler updates. There
        /// is one start box per class, so this box takes the place of an eighth start.
        /// </summary>
        private TextBox tbClass8end;

        /// <summary>
        /// Only builds the controls. lst and _speedlane stay null and no handlers are attached
        /// until initializeVals is called.
        /// </summary>
        public VehicleClassUserCtrl()
        {
            this.InitializeComponent();
        }

        public void applyVals()
        {
            // Every class is written on each call, not just the ones that changed. The decimal
            // value is cast to double for the lane.
            for (int i = 0; i < this.lst.Count; i++)
            {
                uislice slice = this.lst[i];
                // List index i is the lane's class index. A disabled class is stored as 0, which
                // initVals reads back as disabled. initializeVals must have run first, because lst
                // and _speedlane are null until then.
                this._speedlane.SetClassStopLen(i, slice.cbEn.Checked ? ((double) slice.numupdnend.Value) : 0.0);
            }
        }

        /// <summary>
        /// Only the order check calls this, to let an end at or near 0 pass.
        /// </summary>
        private bool isSameDecimalVal(decimal val1, decimal val2, decimal interest)
        {
            // The comparison is strict: with interest 0.01, 0.005 and 0 count as the same, but
            // 0.01 and 0 do not.
            return (Math.Abs((decimal) (val1 - val2)) < interest);
        }

        /// <summary>
        /// Binds the control to a lane and loads it. It can be called again to reload the same or
        /// another lane, because lst is rebuilt and handlers are removed before they are added.
        /// </summary>
        public void initializeVals(radar_speedlane speedlane)
        {
            this._speedlane = speedlane;
            // Handlers are detached while values load. initVals sets Value and handleGrayItems
            // sets Checked, and either would otherwise run the cascade and order check on
            // half-filled controls. Removing before adding also keeps a repeated call from
            // subscribing twice.
            this.numUpDnClass1End.ValueChanged -= new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass2End.ValueChanged -= new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass3End.ValueChanged -= new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass4End.ValueChanged -= new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass5End.ValueChanged -= new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass6End.ValueChanged -= new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass7End.ValueChanged -= new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.cbClass1En.CheckedChanged -= new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass2En.CheckedChanged -= new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass3En.CheckedChanged -= new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass4En.CheckedChanged -= new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass5En.CheckedChanged -= new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass6En.CheckedChanged -= new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass7En.CheckedChanged -= new EventHandler(this.cbClassEn_CheckedChanged);
            // Slice order is class order, so list index 0 to 6 is the class index passed to the
            // lane's getters and setters.
            this.lst = new List<uislice> { 
                new uislice { numupdnend = this.numUpDnClass1End, tbstart = this.tbClass1start, cbEn = this.cbClass1En }, new uislice { numupdnend = this.numUpDnClass2End, tbstart = this.tbClass2start, cbEn = this.cbClass2En }, new uislice { numupdnend = this.numUpDnClass3End, tbstart = this.tbClass3start, cbEn = this.cbClass3En }, new uislice { numupdnend = this.numUpDnClass4End, tbstart = this.tbClass4start, cbEn = this.cbClass4En }, new uislice { numupdnend = this.numUpDnClass5End, tbstart = this.tbClass5start, cbEn = this.cbClass5En }, new uislice { numupdnend = this.numUpDnClass6End, tbstart = this.tbClass6start, cbEn = this.cbClass6En }, 
                new uislice { numupdnend = this.numUpDnClass7End, tbstart = this.tbClass7start, cbEn = this.cbClass7En }
             };
            this.initVals();
            this.numUpDnClass1End.ValueChanged += new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass2End.ValueChanged += new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass3End.ValueChanged += new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass4End.ValueChanged += new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass5End.ValueChanged += new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass6End.ValueChanged += new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.numUpDnClass7End.ValueChanged += new EventHandler(this.numUpDnClassEnd_ValueChanged);
            this.cbClass1En.CheckedChanged += new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass2En.CheckedChanged += new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass3En.CheckedChanged += new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass4En.CheckedChanged += new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass5En.CheckedChanged += new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass6En.CheckedChanged += new EventHandler(this.cbClassEn_CheckedChanged);
            this.cbClass7En.CheckedChanged += new EventHandler(this.cbClassEn_CheckedChanged);
        }

        /// <summary>
        /// Turning a class on enables its end box. Its start is set from the previous end, its end
        /// becomes that previous end plus one, and the next checkbox is unlocked. Turning a class
        /// off clears that class and every class after it.
        /// </summary>
        private void cbClassEn_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox box = (CheckBox) sender;
            bool flag = false;
            foreach (uislice slice in this.lst)
            {
                // Slices are matched by control Name, so each checkbox needs a distinct Name.
                if (box.Name == slice.cbEn.Name)
                {
                    if (!box.Checked)
                    {
                        flag = true;
                        if (this.lst.IndexOf(slice) == (this.lst.Count - 1))
                        {
                            // The last class's end is shown in tbClass8end, so that box is cleared
                            // when the last class is turned off.
                            this.tbClass8end.Text = string.Empty;
                        }
                    }
                    else
                    {
                        slice.numupdnend.Enabled = true;
                        if (this.lst.IndexOf(slice) == 0)
                        {
                            // The first class always starts at 0. The literal "0" is used here,
                            // not lenprecision.
                            slice.tbstart.Text = "0";
                        }
                        else
                        {
                            // For example, if the previous end is 20 in feet, the start box shows
                            // "20" and this end becomes 21. In meters, 20.0 becomes 21.0. If
                            // previous end plus 1 is above the box's Maximum, the Value setter
                            // throws.
                            uislice local1 = this.lst[this.lst.IndexOf(slice) - 1];
                            slice.tbstart.Text = local1.numupdnend.Value.ToString(this.lenprecision);
                            // Setting Value raises ValueChanged, which fills the next start box
                            // and runs the order check. The step of 1 applies in meters as well as
                            // feet.
                            slice.numupdnend.Value = local1.numupdnend.Value + 1M;
                        }
                        if (this.lst.IndexOf(slice) != (this.lst.Count - 1))
                        {
                            // The next class can be enabled only once this one is.
                            this.lst[this.lst.IndexOf(slice) + 1].cbEn.Enabled = true;
                        }
                        // When a class is turned on, the loop stops here, so later classes are
                        // left as they are.
                        break;
                    }
                }
                // flag is set on the unchecked slice itself, so that slice and every later one are
                // cleared. Unchecking a later checked box raises this handler again, which repeats
                // the clearing from there.
                if (flag)
                {
                    if (slice.cbEn.Checked)
                    {
                        slice.cbEn.Checked = false;
                        slice.cbEn.Enabled = false;
                    }
                    // If the value changes, setting it to 0 raises ValueChanged. That walk
                    // re-checks the earlier checked classes and stops at this now-unchecked one.
                    slice.numupdnend.Value = 0M;
                    slice.numupdnend.Enabled = false;
                    slice.tbstart.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Applies the lane's units to formatting and steps, loads start and end values from the
        /// lane, then derives each checkbox from its end value. No order check runs here because
        /// the handlers are detached.
        /// </summary>
        private void initVals()
        {
            decimal num = 1M;
            int decimalPlaces = 0;
            // Feet use whole numbers. Meters use one decimal and 0.1 steps. Both are set before
            // any Value is loaded.
            if ((EN_units)this._speedlane.units == EN_units.EN_UNITS_ENGLISH)
            {
                this.lenprecision = "0";
                num = 1M;
                this.labelClassUnits.Text = "(feet)";
                this.labelRoundToNearestM.Visible = false;
            }
            else
            {
                this.lenprecision = "0.0";
                num = 0.1M;
                decimalPlaces = 1;
                this.labelClassUnits.Text = "(meters)";
                this.labelRoundToNearestM.Visible = true;
            }
            NumericUpDown[] nUDs = new NumericUpDown[] { this.numUpDnClass1End, this.numUpDnClass2End, this.numUpDnClass3End, this.numUpDnClass4End, this.numUpDnClass5End, this.numUpDnClass6End, this.numUpDnClass7End };
            foreach (NumericUpDown nud in nUDs)
            {
                nud.DecimalPlaces = decimalPlaces;
                nud.Increment = num;
            }
            // Start boxes are loaded from the lane's own start values, not computed from the ends
            // loaded below.
            this.tbClass1start.Text = this._speedlane.GetClassStartLen(0).ToString(this.lenprecision);
            this.tbClass2start.Text = this._speedlane.GetClassStartLen(1).ToString(this.lenprecision);
            this.tbClass3start.Text = this._speedlane.GetClassStartLen(2).ToString(this.lenprecision);
            this.tbClass4start.Text = this._speedlane.GetClassStartLen(3).ToString(this.lenprecision);
            this.tbClass5start.Text = this._speedlane.GetClassStartLen(4).ToString(this.lenprecision);
            this.tbClass6start.Text = this._speedlane.GetClassStartLen(5).ToString(this.lenprecision);
            this.tbClass7start.Text = this._speedlane.GetClassStartLen(6).ToString(this.lenprecision);
            // The start boxes and tbClass8end are display only and mirror the end values.
            this.tbClass8end.Text = this._speedlane.GetClassStopLen(6).ToString(this.lenprecision);
            // Users only edit ends. Start boxes change only through the two handlers.
            this.tbClass1start.Enabled = false;
            this.tbClass2start.Enabled = false;
            this.tbClass3start.Enabled = false;
            this.tbClass4start.Enabled = false;
            this.tbClass5start.Enabled = false;
            this.tbClass6start.Enabled = false;
            this.tbClass7start.Enabled = false;
            this.tbClass8end.Enabled = false;
            // Values are rounded to one decimal with Math.Round's default to-even midpoint rule,
            // so 12.25 becomes 12.2. A value outside the control's Minimum or Maximum makes the
            // Value setter throw ArgumentOutOfRangeException.
            this.numUpDnClass1End.Value = ((decimal) Math.Round(this._speedlane.GetClassStopLen(0), 1));
            this.numUpDnClass2End.Value = ((decimal) Math.Round(this._speedlane.GetClassStopLen(1), 1));
            this.numUpDnClass3End.Value = ((decimal) Math.Round(this._speedlane.GetClassStopLen(2), 1));
            this.numUpDnClass4End.Value = ((decimal) Math.Round(this._speedlane.GetClassStopLen(3), 1));
            this.numUpDnClass5End.Value = ((decimal) Math.Round(this._speedlane.GetClassStopLen(4), 1));
            this.numUpDnClass6End.Value = ((decimal) Math.Round(this._speedlane.GetClassStopLen(5), 1));
            this.numUpDnClass7End.Value = ((decimal) Math.Round(this._speedlane.GetClassStopLen(6), 1));
            foreach (uislice slice in this.lst)
            {
                // An end of exactly 0 marks a class as disabled.
                slice.handleGrayItems();
                // A checkbox is usable if it is checked, belongs to the first class, or follows a
                // checked class. For example, if ends 1 to 3 are nonzero and 4 to 7 are 0, boxes 1
                // to 4 are enabled and 5 to 7 are disabled. The idx == 0 test short-circuits, so
                // lst[-1] is never read.
                int idx = this.lst.IndexOf(slice);
                slice.cbEn.Enabled = slice.cbEn.Checked || (idx == 0) || this.lst[idx - 1].cbEn.Checked;
            }
            // The message is cleared because values loaded here are not order-checked. Ends stored
            // out of order are only flagged after a value next changes.
            this.labelClassErrMsg.Text = string.Empty;
        }

        /// <summary>
        /// First passes the changed end on to the next start box, or to tbClass8end for the last
        /// class. Then it walks the checked classes from the first one, checking that ends never go
        /// down. num holds the previous end and starts at 0.
        /// </summary>
        private void numUpDnClassEnd_ValueChanged(object sender, EventArgs e)
        {
            decimal num = new decimal();
            NumericUpDown ctrl = (NumericUpDown) sender;
            foreach (uislice slice in this.lst)
            {
                // Classes can only be enabled in order, so the checked ones form a leading run.
                // The walk stops at the first unchecked class. If the changed box belongs to an
                // unchecked class, nothing is passed on.
                if (!slice.cbEn.Checked)
                {
                    return;
                }
                // The box is matched to its slice by Name, which InitializeComponent sets to a
                // distinct value for each box.
                if (ctrl.Name == slice.numupdnend.Name)
                {
                    if (this.lst.IndexOf(slice) == (this.lst.Count - 1))
                    {
                        this.tbClass8end.Text = ctrl.Value.ToString(this.lenprecision);
                    }
                    else
                    {
                        uislice local1 = this.lst[this.lst.IndexOf(slice) + 1];
                        // An unchecked next class keeps an empty start box. It gets a start only
                        // when it is turned on.
                        if (local1.cbEn.Checked)
                        {
                            local1.tbstart.Text = ctrl.Value.ToString(this.lenprecision);
                        }
                    }
                }
                // Each enabled end must be at least the end before it, and equal ends pass. An end
                // within 0.01 of zero is exempt and becomes the new previous end. For example,
                // ends 10, 20, 15 mark the third box red.
                if ((slice.numupdnend.Value < num) && !this.isSameDecimalVal(slice.numupdnend.Value, 0M, 0.01M))
                {
                    this.labelClassErrMsg.Text = "Class lengths must be in incrementing order!";
                    slice.numupdnend.BackColor = Color.Red;
                    // Only the first out-of-order box is marked. Later boxes are not checked and
                    // keep whatever color they had.
                    return;
                }
                num = slice.numupdnend.Value;
                // The message is cleared at each passing class, so it stays set only when a later
                // class fails and returns.
                this.labelClassErrMsg.Text = string.Empty;
                // Color.Empty returns the box to its default background.
                slice.numupdnend.BackColor = new Color();
            }
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and applies its layout and text from the resource file, keyed by
        /// control name. The Name values set here are the ones both handlers compare. Handlers are
        /// not attached here; initializeVals attaches them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VehicleClassUserCtrl));
            this.cbClass7En = new CheckBox();
            this.cbClass6En = new CheckBox();
            this.cbClass5En = new CheckBox();
            this.cbClass4En = new CheckBox();
            this.cbClass3En = new CheckBox();
            this.cbClass2En = new CheckBox();
            this.cbClass1En = new CheckBox();
            this.labelClassErrMsg = new Label();
            this.label64 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.labelClassUnits = new Label();
            this.label61 = new Label();
            this.label58 = new Label();
            this.label55 = new Label();
            this.label52 = new Label();
            this.label49 = new Label();
            this.label46 = new Label();
            this.label22 = new Label();
            this.label18 = new Label();
            this.numUpDnClass7End = new NumericUpDown();
            this.numUpDnClass6End = new NumericUpDown();
            this.numUpDnClass5End = new NumericUpDown();
            this.numUpDnClass4End = new NumericUpDown();
            this.numUpDnClass3End = new NumericUpDown();
            this.numUpDnClass2End = new NumericUpDown();
            this.numUpDnClass1End = new NumericUpDown();
            this.tbClass8end = new TextBox();
            this.label60 = new Label();
            this.tbClass7start = new TextBox();
            this.label57 = new Label();
            this.tbClass6start = new TextBox();
            this.label54 = new Label();
            this.tbClass5start = new TextBox();
            this.label51 = new Label();
            this.tbClass4start = new TextBox();
            this.label48 = new Label();
            this.tbClass3start = new TextBox();
            this.label45 = new Label();
            this.tbClass2start = new TextBox();
            this.label21 = new Label();
            this.tbClass1start = new TextBox();
            this.label17 = new Label();
            this.labelRoundToNearestM = new Label();
            this.numUpDnClass7End.BeginInit();
            this.numUpDnClass6End.BeginInit();
            this.numUpDnClass5End.BeginInit();
            this.numUpDnClass4End.BeginInit();
            this.numUpDnClass3End.BeginInit();
            this.numUpDnClass2End.BeginInit();
            this.numUpDnClass1End.BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.cbClass7En, "cbClass7En");
            this.cbClass7En.Name = "cbClass7En";
            this.cbClass7En.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cbClass6En, "cbClass6En");
            this.cbClass6En.Name = "cbClass6En";
            this.cbClass6En.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cbClass5En, "cbClass5En");
            this.cbClass5En.Name = "cbClass5En";
            this.cbClass5En.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cbClass4En, "cbClass4En");
            this.cbClass4En.Name = "cbClass4En";
            this.cbClass4En.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cbClass3En, "cbClass3En");
            this.cbClass3En.Name = "cbClass3En";
            this.cbClass3En.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cbClass2En, "cbClass2En");
            this.cbClass2En.Name = "cbClass2En";
            this.cbClass2En.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.cbClass1En, "cbClass1En");
            this.cbClass1En.Name = "cbClass1En";
            this.cbClass1En.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.labelClassErrMsg, "labelClassErrMsg");
            this.labelClassErrMsg.ForeColor = Color.Red;
            this.labelClassErrMsg.Name = "labelClassErrMsg";
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            resources.ApplyResources(this.labelClassUnits, "labelClassUnits");
            this.labelClassUnits.Name = "labelClassUnits";
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            resources.ApplyResources(this.numUpDnClass7End, "numUpDnClass7End");
            this.numUpDnClass7End.Maximum = new decimal(new int[] { 0x101, 0, 0, 0 });
            this.numUpDnClass7End.Name = "numUpDnClass7End";
            resources.ApplyResources(this.numUpDnClass6End, "numUpDnClass6End");
            this.numUpDnClass6End.Maximum = new decimal(new int[] { 0x101, 0, 0, 0 });
            this.numUpDnClass6End.Name = "numUpDnClass6End";
            resources.ApplyResources(this.numUpDnClass5End, "numUpDnClass5End");
            this.numUpDnClass5End.Maximum = new decimal(new int[] { 0x101, 0, 0, 0 });
            this.numUpDnClass5End.Name = "numUpDnClass5End";
            resources.ApplyResources(this.numUpDnClass4End, "numUpDnClass4End");
            this.numUpDnClass4End.Maximum = new decimal(new int[] { 0x101, 0, 0, 0 });
            this.numUpDnClass4End.Name = "numUpDnClass4End";
            resources.ApplyResources(this.numUpDnClass3End, "numUpDnClass3End");
            this.numUpDnClass3End.Maximum = new decimal(new int[] { 0x101, 0, 0, 0 });
            this.numUpDnClass3End.Name = "numUpDnClass3End";
            resources.ApplyResources(this.numUpDnClass2End, "numUpDnClass2End");
            this.numUpDnClass2End.Maximum = new decimal(new int[] { 0x101, 0, 0, 0 });
            this.numUpDnClass2End.Name = "numUpDnClass2End";
            resources.ApplyResources(this.numUpDnClass1End, "numUpDnClass1End");
            this.numUpDnClass1End.Maximum = new decimal(new int[] { 0x101, 0, 0, 0 });
            this.numUpDnClass1End.Name = "numUpDnClass1End";
            resources.ApplyResources(this.tbClass8end, "tbClass8end");
            this.tbClass8end.Name = "tbClass8end";
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            resources.ApplyResources(this.tbClass7start, "tbClass7start");
            this.tbClass7start.Name = "tbClass7start";
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            resources.ApplyResources(this.tbClass6start, "tbClass6start");
            this.tbClass6start.Name = "tbClass6start";
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            resources.ApplyResources(this.tbClass5start, "tbClass5start");
            this.tbClass5start.Name = "tbClass5start";
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            resources.ApplyResources(this.tbClass4start, "tbClass4start");
            this.tbClass4start.Name = "tbClass4start";
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            resources.ApplyResources(this.tbClass3start, "tbClass3start");
            this.tbClass3start.Name = "tbClass3start";
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            resources.ApplyResources(this.tbClass2start, "tbClass2start");
            this.tbClass2start.Name = "tbClass2start";
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            resources.ApplyResources(this.tbClass1start, "tbClass1start");
            this.tbClass1start.Name = "tbClass1start";
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            resources.ApplyResources(this.labelRoundToNearestM, "labelRoundToNearestM");
            this.labelRoundToNearestM.Name = "labelRoundToNearestM";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.cbClass7En);
            base.Controls.Add(this.cbClass6En);
            base.Controls.Add(this.cbClass5En);
            base.Controls.Add(this.cbClass4En);
            base.Controls.Add(this.cbClass3En);
            base.Controls.Add(this.cbClass2En);
            base.Controls.Add(this.cbClass1En);
            base.Controls.Add(this.labelClassErrMsg);
            base.Controls.Add(this.labelRoundToNearestM);
            base.Controls.Add(this.label64);
            base.Controls.Add(this.label19);
            base.Controls.Add(this.label20);
            base.Controls.Add(this.labelClassUnits);
            base.Controls.Add(this.label61);
            base.Controls.Add(this.label58);
            base.Controls.Add(this.label55);
            base.Controls.Add(this.label52);
            base.Controls.Add(this.label49);
            base.Controls.Add(this.label46);
            base.Controls.Add(this.label22);
            base.Controls.Add(this.label18);
            base.Controls.Add(this.numUpDnClass7End);
            base.Controls.Add(this.numUpDnClass6End);
            base.Controls.Add(this.numUpDnClass5End);
            base.Controls.Add(this.numUpDnClass4End);
            base.Controls.Add(this.numUpDnClass3End);
            base.Controls.Add(this.numUpDnClass2End);
            base.Controls.Add(this.numUpDnClass1End);
            base.Controls.Add(this.tbClass8end);
            base.Controls.Add(this.label60);
            base.Controls.Add(this.tbClass7start);
            base.Controls.Add(this.label57);
            base.Controls.Add(this.tbClass6start);
            base.Controls.Add(this.label54);
            base.Controls.Add(this.tbClass5start);
            base.Controls.Add(this.label51);
            base.Controls.Add(this.tbClass4start);
            base.Controls.Add(this.label48);
            base.Controls.Add(this.tbClass3start);
            base.Controls.Add(this.label45);
            base.Controls.Add(this.tbClass2start);
            base.Controls.Add(this.label21);
            base.Controls.Add(this.tbClass1start);
            base.Controls.Add(this.label17);
            base.Name = "VehicleClassUserCtrl";
            this.numUpDnClass7End.EndInit();
            this.numUpDnClass6End.EndInit();
            this.numUpDnClass5End.EndInit();
            this.numUpDnClass4End.EndInit();
            this.numUpDnClass3End.EndInit();
            this.numUpDnClass2End.EndInit();
            this.numUpDnClass1End.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Groups the three controls that belong to one class.
        /// </summary>
        private class uislice
        {
            /// <summary>
            /// End length of the class. It is editable only while the class is checked.
            /// </summary>
            public NumericUpDown numupdnend { get; set; }

            /// <summary>
            /// Read-only display of the class start. It is empty while the class is disabled.
            /// </summary>
            public TextBox tbstart { get; set; }

            /// <summary>
            /// Enable flag. Its Checked state decides whether applyVals writes the end value or 0.
            /// </summary>
            public CheckBox cbEn { get; set; }

            /// <summary>
            /// Derives the checkbox from the end value: exactly 0 unchecks it and clears the start,
            /// and anything else checks it. The end box is enabled only for a checked class.
            /// </summary>
            public void handleGrayItems()
            {
                // This is an exact comparison with 0, unlike the 0.01 tolerance in the order
                // check. A loaded end of 0.04 rounds to 0.0 in initVals and so counts as disabled.
                if (decimal.Compare(this.numupdnend.Value, 0M) == 0)
                {
                    this.cbEn.Checked = false;
                    this.tbstart.Text = string.Empty;
                    this.numupdnend.Enabled = false;
                }
                else
                {
                    // Any nonzero end, including a negative one, marks the class as enabled.
                    this.cbEn.Checked = true;
                    this.numupdnend.Enabled = true;
                }
            }
        }
    }
}
