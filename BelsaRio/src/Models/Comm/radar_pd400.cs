/*
 * Adds PD400 behaviour on top of the PD300 radar class: it registers a "DM" config variable and
 * supports a second packing of speed-lane distances. Each lane's start and stop share one 16-bit
 * config variable, found through TranslateLaneNoToVariable. In the plain format the low byte holds
 * the start and the high byte holds the stop. In the incremental format, chosen by
 * EnableLaneInIncrementalFormat, the low 9 bits hold the start and the top 7 bits hold the length
 * from start to stop. All four accessors scale by 0.3048 when the low nibble of "UN" is 1, and
 * they do nothing for lanes with no variable.
 */
using System;

namespace BelsaRio.Models.Comm {
    public class radar_pd400 : radar_pd300 {
        public const ushort LANEINC_FLAG = 0x400;
        public const Int32 CAP_LNINCFMT = (0x00020000);

        public radar_pd400(radarTypeEnum radartype) : base(radartype) {
            _radar_pd400();
        }

        public radar_pd400(IRadarCommClassThd radarobjthd) : base(radarobjthd) {
            _radar_pd400();
        }

        /// <summary>
        /// Both constructors call this, so either one registers "DM" with the initial value 1.
        /// </summary>
        private void _radar_pd400() {
            // Add vars that are unique and initial value to PD400
            this.radarConfig.Add("DM", (Int16)(1), true, false);
        }

        /// <summary>
        /// This is true only when every bit of CAP_LNINCFMT is set in captag.
        /// </summary>
        public Boolean IsLaneInIncrementalFormatSupported {
            get {
                if ((this.captag & CAP_LNINCFMT) == CAP_LNINCFMT)
                    return true;
                else
                    return false;
            }
        }

        public override Boolean EnableLaneInIncrementalFormat {
            get {
                // Incremental decoding is used only when the capability tag allows it and "MD" has
                // the lane-increment flag set.
                if ((this.IsLaneInIncrementalFormatSupported) && (this.radarConfig.isExist("MD")) && (this.radarConfig["MD"].Data & LANEINC_FLAG) == LANEINC_FLAG)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// The start uses 9 bits (0 to 511) in incremental format but only 8 bits (0 to 255)
        /// otherwise.
        /// </summary>
        public override Double GetLaneStartDist(int laneNo) {
            String vname = TranslateLaneNoToVariable(laneNo);

            // If Speed Lane not exist, report 0.0
            if (!this.radarConfig.isExist(vname))
                return 0.0;

            double uf = 1.0;// in feet
            if (this.radarConfig.isExist("UN") && ((this.radarConfig["UN"].Data & 0x0f) == 1)) // meter
                uf = 0.3048;

            if (EnableLaneInIncrementalFormat) // Lane in Incremental format
                return (this.radarConfig[vname].Data & 0x1ff) * uf;
            else
                return (this.radarConfig[vname].Data & 0x0ff) * uf;
        }
        public override Double GetLaneStopDist(int laneNo) {
            String vname = TranslateLaneNoToVariable(laneNo);

            // If Speed Lane not exist, report 0.0
            if (!this.radarConfig.isExist(vname))
                return 0.0;

            double uf = 1.0; // in feet
            if (radarConfig.isExist("UN") && ((this.radarConfig["UN"].Data & 0x0f) == 1)) // meter
                uf = 0.3048;

            // For example, Data 25700 is a start of 100 plus a length of 50 shifted left by 9, so
            // the stop is 150, or 45.72 with the 0.3048 factor.
            if (EnableLaneInIncrementalFormat) // Lane in Incremental format
                return ((this.radarConfig[vname].Data & 0x1ff) + ((this.radarConfig[vname].Data >> 9) & 0x07f)) * uf;
            else
                return ((this.radarConfig[vname].Data >> 8) & 0x0ff) * uf;
        }
        public override void SetLaneStartDist(int laneNo, Double dist) {
            String vname = TranslateLaneNoToVariable(laneNo);

            // If Speed Lane not exist, do nothing
            if (!this.radarConfig.isExist(vname))
                return;

            double uf = 1.0;//in feet
            if (this.radarConfig.isExist("UN") && ((this.radarConfig["UN"].Data & 0x0f) == 1)) // meter
                uf = 0.3048;

            // Dividing by the factor reverses the getters' scaling, and rounding gives the nearest
            // whole stored unit.
            UInt16 dd = (UInt16)Math.Round(dist / uf);

            // The mask keeps the stop or length bits as they are while the start bits are
            // replaced.
            if (EnableLaneInIncrementalFormat) // Lane in Incremental format
                this.radarConfig[vname].Data = (Int16)((this.radarConfig[vname].Data & 0xfe00) | dd);
            else
                this.radarConfig[vname].Data = (Int16)((this.radarConfig[vname].Data & 0xff00) | dd);
        }
        public override void SetLaneStopDist(int laneNo, Double dist) {
            String vname = TranslateLaneNoToVariable(laneNo);

            // If Speed Lane not exist, do nothing
            if (!this.radarConfig.isExist(vname))
                return;

            double uf = 1.0; // in feet
            if (this.radarConfig.isExist("UN") && ((this.radarConfig["UN"].Data & 0x0f) == 1)) // meter
                uf = 0.3048;

            UInt16 dd = (UInt16)Math.Round(dist / uf);
            // The length is worked out from the start already stored, so the start has to be set
            // before the stop for the pair to come out right.
            if (EnableLaneInIncrementalFormat) { // Lane in Incremental format
                UInt16 startdd;
                UInt16 seglen;

                startdd = (UInt16)(this.radarConfig[vname].Data & 0x1ff);
                seglen = (UInt16)(dd - startdd);

                // Masking with 0x1ff keeps the start and drops the old length before the new
                // length is shifted in.
                this.radarConfig[vname].Data = (Int16)((this.radarConfig[vname].Data & 0x1ff) | (seglen << 9));
            }
            else
                this.radarConfig[vname].Data = (Int16)((this.radarConfig[vname].Data & 0x0ff) | (dd << 8));
        }
    }
}
