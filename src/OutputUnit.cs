/*
 * Describes one output unit: seven input-selection flags, two output flags and on and off delay
 * times. Only Input and the delays are marked for contract serialization.
 */
using System.Runtime.Serialization;

namespace SF_C20
{
    [DataContract()]
    public class OutputUnit
    {
        public OutputUnit()
        {
            this.Input = new bool[7];
            this.Output = new bool[2];

            for (int i = 0; i < Input.Length; i++)
            {
                this.Input[i] = false;
            }

            for (int i = 0; i < Output.Length; i++)
            {
                this.Output[i] = false;
            }

            OffDelayTime = 0;
            OnDelayTime = 0;
        }

        /// <summary>
        /// The copy gets new arrays, so later changes to it don't reach the source. Input and the
        /// delays are copied but Output is reset to false. The source needs at least seven Input
        /// entries.
        /// </summary>
        public OutputUnit(OutputUnit ou)
        {
            this.Input = new bool[7];
            this.Output = new bool[2];

            for (int i = 0; i < Input.Length; i++)
            {
                this.Input[i] = ou.Input[i];
            }

            for (int i = 0; i < Output.Length; i++)
            {
                this.Output[i] = false;
            }

            OffDelayTime = ou.OffDelayTime;
            OnDelayTime = ou.OnDelayTime;
        }


        [DataMember()]
        public bool[] Input { get; set; }

        [DataMember()]
        public double OffDelayTime { get; set; }

        [DataMember()]
        public double OnDelayTime { get; set; }

        /// <summary>
        /// Not a data member, so it is left out of contract serialization.
        /// </summary>
        public bool[] Output { get; set; }
    }
}
