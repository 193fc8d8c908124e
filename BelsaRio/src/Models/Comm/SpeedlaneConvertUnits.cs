namespace BelsaRio.Models.Comm {
    public class SpeedlaneConvertUnits {
        private const double INCH_PER_FEET = 12;
        private const double MILS_PER_INCH = 1000;

        //range = feet
        public float RangeToFeet(int rangebits, int res) {
            return (float)(rangebits * res / INCH_PER_FEET / MILS_PER_INCH);
        }

        //result is in mph
        public float SpeedToMph(int speedbits, int mph16) {
            //adding half to account for truncation
            return (float)System.Math.Floor(((speedbits * 16) + mph16 / 2.0) / (float)mph16);
        }
    }
}
