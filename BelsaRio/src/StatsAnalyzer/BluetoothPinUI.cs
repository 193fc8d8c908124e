/*
 * A WinForms control that reads and changes a device's Bluetooth PIN through an IBTPinCtrl handed
 * in by InitGUI. Check asks the device whether a PIN is enabled and shows the PIN or the disabled
 * state. It also unlocks the edit controls, which InitGUI had disabled. Update then sends either a
 * new PIN or a disable request, based on the checked radio button. Each outcome restores the
 * cursor and reports success or failure in a message box.
 */
using System;
using System.Windows.Forms;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer
{
    public class BluetoothPinUI : UserControl
    {
        /// <summary>
        /// Stays null until InitGUI runs; the update handler throws if it is still null.
        /// </summary>
        private IBTPinCtrl _radar;
        /// <summary>
        /// Set by InitGUI; when true, the update handler asks for confirmation before touching the
        /// device.
        /// </summary>
        private bool _isCurrentConnectionBT;

        /// <summary>
        /// Holds designer components so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadioButton rbPinDisabled;
        private Button buttonUpdatePin;
        private RadioButton rbPinEnabled;
        private TextBox textBoxNewPin;
        private Label label1;
        private Button buttonCheck;

        public BluetoothPinUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears and disables the edit controls so that Check must run first. The flag decides
        /// whether a warning appears before changes. This must be called before Update.
        /// </summary>
        public void InitGUI(IBTPinCtrl radar, bool isCurrentConnectionBT)
        {
            _radar = radar;
            rbPinDisabled.Checked = false;
            rbPinEnabled.Checked = false;
            textBoxNewPin.Text = String.Empty;
            rbPinDisabled.Enabled = false;
            rbPinEnabled.Enabled = false;
            buttonUpdatePin.Enabled = false;
            textBoxNewPin.Enabled = false;
            _isCurrentConnectionBT = isCurrentConnectionBT;
        }

        private void buttonUpdatePin_Click(object sender, EventArgs e)
        {
            if (_radar == null)
            {
                // Reached only when InitGUI has not been called, since the constructor leaves
                // _radar null.
                throw new Exception("Call InitGUI() method before calling any other method.");
            }

            // Changing the PIN over Bluetooth drops the link. Answering No leaves the device
            // untouched.
            if (_isCurrentConnectionBT)
            {
                if (MessageBox.Show("You are currently connected over Bluetooth. Making changes to the Bluetooth PIN will cause you to lose your connection and you will need to reconnect. We highly recommend making changes when connected via USB. Do you want to proceed anyway?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            // DoEvents lets the wait cursor appear before the blocking device call.
            Application.DoEvents();

            // Check always checks exactly one radio button, so the else branch below is the
            // disable request.
            if (rbPinEnabled.Checked)
            {
                ushort result;
                // UInt16.TryParse rejects signs, letters and values over 65535, and the check
                // below narrows the range to 0–9999. For example, "12345" parses but is refused,
                // and "0042" is sent as 42.
                bool isNumber = UInt16.TryParse(textBoxNewPin.Text, out result);
                if (isNumber)
                {
                    if (result > 9999)
                    {
                        isNumber = false;
                    }
                }

                if (!isNumber)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Pin should be numeric and between 0 and 9999");
                    return;
                }

                else if (_radar.BTpinCtrlNow(true, result))
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Bluetooth PIN changed. If you have connections paired, you will most likely have to un-pair and re-pair before you can connect successfully.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                else
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Failed To change Bluetooth PIN\n");
                    return;
                }
            }

            else
            {
                // Disabling passes 0 as the PIN value alongside the false flag.
                if (!_radar.BTpinCtrlNow(false, 0))
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Failed To disable Bluetooth PIN\n");
                    return;
                }

                this.Cursor = Cursors.Default;
                MessageBox.Show("Bluetooth PIN cleared.\n");
            }
        }

        /// <summary>
        /// Overwrites the radio buttons and PIN text with what isBTpinEn reports, so a later Update
        /// starts from the device's state. A reported PIN of 42 is shown as "42", not "0042",
        /// because ToString adds no padding.
        /// </summary>
        private void buttonCheck_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            ushort result;
            if (_radar.isBTpinEn(out result))
            {
                textBoxNewPin.Text = result.ToString();
                rbPinEnabled.Checked = true;
                rbPinDisabled.Checked = false;
            }

            else
            {
                rbPinEnabled.Checked = false;
                rbPinDisabled.Checked = true;
            }

            // The edit controls are enabled only here, so the radio buttons show the device's
            // reported state before any update can be sent.
            rbPinDisabled.Enabled = true;
            rbPinEnabled.Enabled = true;
            buttonUpdatePin.Enabled = true;
            textBoxNewPin.Enabled = true;

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Releases the designer components before the base control disposes its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, position and size of every control come from the resource file via ApplyResources.
        /// Only the two Click handlers are wired here. SuspendLayout and ResumeLayout batch layout
        /// until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BluetoothPinUI));
            this.rbPinDisabled = new RadioButton();
            this.buttonUpdatePin = new Button();
            this.rbPinEnabled = new RadioButton();
            this.textBoxNewPin = new TextBox();
            this.label1 = new Label();
            this.buttonCheck = new Button();
            this.SuspendLayout();
            // 
            // rbPinDisabled
            // 
            resources.ApplyResources(this.rbPinDisabled, "rbPinDisabled");
            this.rbPinDisabled.Name = "rbPinDisabled";
            this.rbPinDisabled.TabStop = true;
            this.rbPinDisabled.UseVisualStyleBackColor = true;
            // 
            // buttonUpdatePin
            // 
            resources.ApplyResources(this.buttonUpdatePin, "buttonUpdatePin");
            this.buttonUpdatePin.Name = "buttonUpdatePin";
            this.buttonUpdatePin.UseVisualStyleBackColor = true;
            this.buttonUpdatePin.Click += new EventHandler(this.buttonUpdatePin_Click);
            // 
            // rbPinEnabled
            // 
            resources.ApplyResources(this.rbPinEnabled, "rbPinEnabled");
            this.rbPinEnabled.Name = "rbPinEnabled";
            this.rbPinEnabled.TabStop = true;
            this.rbPinEnabled.UseVisualStyleBackColor = true;
            // 
            // textBoxNewPin
            // 
            resources.ApplyResources(this.textBoxNewPin, "textBoxNewPin");
            this.textBoxNewPin.Name = "textBoxNewPin";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonCheck
            // 
            resources.ApplyResources(this.buttonCheck, "buttonCheck");
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Click += new EventHandler(this.buttonCheck_Click);
            // 
            // BluetoothPinUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.rbPinDisabled);
            this.Controls.Add(this.buttonUpdatePin);
            this.Controls.Add(this.rbPinEnabled);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxNewPin);
            this.Name = "BluetoothPinUI";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
