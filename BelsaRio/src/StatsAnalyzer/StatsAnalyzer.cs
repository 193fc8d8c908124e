/*
 * Defines a peer record whose equality depends only on its name, and a progress bar whose methods
 * can be called from any thread. Each bar method first checks InvokeRequired and, off the UI
 * thread, re-runs itself on that thread through Invoke, so Value and Maximum are only touched by
 * the control's owner.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Timers;
using System.Media;
using dotnetCHARTING.WinForms;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;

using BelsaRio.Models;
using BelsaRio.GUICore;
using System.Net;
using System.Net.NetworkInformation;

using ChartRecorder;

namespace BelsaRio.StatsAnalyzer
{
    public class PeerData
    {
        public uint InterfaceIndex;
        public string Name;
        public string Type;
        public string Domain;
        public IPAddress Address;
        public UInt16 Port;
        public string Firmware;

        public PeerData(UInt32 _InterfaceIndex, string _Name, string _Type, string _Domain, IPAddress _Address, UInt16 _port, string _Firmware)
        {
            InterfaceIndex = _InterfaceIndex;
            Name = _Name;
            Type = _Type;
            Domain = _Domain;
            Address = _Address;
            Port = _port;
            Firmware = _Firmware;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Two PeerData objects are equal when their Name strings match, whatever their address,
        /// port or firmware; a null or non-PeerData argument gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            bool retval = false;
            if (other != null)
            {
                if (Object.ReferenceEquals(this, other))
                {
                    retval = true;
                }
                else if (other is PeerData)
                {
                    PeerData pd = (PeerData)other;
                    retval = (Name == pd.Name);
                }
            }

            return retval;
        }

        /// <summary>
        /// The hash comes from Name so it agrees with Equals; a null Name throws here, and each
        /// call also writes a line to the console.
        /// </summary>
        public override int GetHashCode()
        {
            Console.WriteLine("GetHashCode:");
            return Name.GetHashCode();
        }
    }

    public class HRProgressBar : System.Windows.Forms.ProgressBar, IHRProgressBar
    {
        private delegate void IntDel(int val);
        private delegate int RetIntDel();

        public void SetProgress(int value)
        {
            // Invoke runs synchronously, so the caller waits until the owning thread has set Value
            // before returning.
            if (this.InvokeRequired)
            {
                this.Invoke(new IntDel(this.SetProgress), new object[] { value });
                return;
            }
            this.Value = value;
        }

        public void IncrementProgress(int value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new IntDel(this.IncrementProgress), new object[] { value });
                return;
            }
            // The sum goes through the Value setter, which throws ArgumentOutOfRangeException
            // outside Minimum..Maximum: Value 95, Maximum 100, increment 10 gives 105 and throws.
            this.Value += value;
        }

        public int GetMaximum()
        {
            if (this.InvokeRequired)
            {
                // Invoke returns the delegate's result as object, so it is unboxed back to int.
                return (int)this.Invoke(new RetIntDel(this.GetMaximum));
            }
            return this.Maximum;
        }

        public void SetMaximum(int value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new IntDel(this.SetMaximum), new object[] { value });
                return;
            }
            this.Maximum = value;
        }
    }
}
