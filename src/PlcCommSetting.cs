/*
 * Holds communication settings for a PLC link: speed, PartyBit, stop bits and address.
 */
namespace SF_C20
{
    public class PlcCommSetting
    {
        /// <summary>
        /// Each speed's number is its index in this list, from 0 for 9600 bps up to 4 for 115200
        /// bps.
        /// </summary>
        public enum PlcSpeeds
        {
            br9600bps = 0,
            br19200bps = 1,
            br38400bps = 2,
            br57600bps = 3,
            br115200bps = 4
        }
        public enum PartyBits
        {
            Invalid = 0,
            Odd = 1,
            Even = 2
        }
        public enum StopBits
        {
            oneBit = 0,
            twoBit = 1
        }

        /// <summary>
        /// Defaults are 9600 bps, PartyBits.Invalid, one stop bit and address 1.
        /// </summary>
        public PlcCommSetting()
        {
            PlcSpeed = PlcSpeeds.br9600bps;
            PartyBit = PartyBits.Invalid;
            StopBit = StopBits.oneBit;
            PlcAddress = 1;
        }

        public PlcSpeeds PlcSpeed { get; set; }
        public PartyBits PartyBit { get; set; }
        public StopBits StopBit { get; set; }
        public long PlcAddress { get; set; }
    }
}
