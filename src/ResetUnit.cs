/*
 * Holds the serializable state of one reset unit: a select switch, a one-element input array, ON
 * and OFF flags, and an output. A new unit starts with Select and Flag_Off true and everything
 * else false. The copy constructor copies each value into a new object.
 */
namespace SF_C20
{
    [System.Runtime.Serialization.DataContract]
    public class ResetUnit
    {
        public ResetUnit()
        {
            this.Input = new bool[1];
            this.Input[0] = false;
            this.Output  = false;
            this.Flag_ON = false;
            this.Flag_Off = true;
            this.Select = true;
        }
        public ResetUnit(ResetUnit ru)
        {
            // Allocates a fresh array so the copy does not share Input with ru. Only ru.Input[0]
            // is read, so ru.Input must be non-null with at least one element.
            this.Input = new bool[1];
            this.Input[0] = ru.Input[0];
            this.Output = ru.Output;
            this.Flag_ON = ru.Flag_ON;
            this.Flag_Off = ru.Flag_Off;
            this.Select = ru.Select;
        }

        #region プロパティ
        [System.Runtime.Serialization.DataMember]
        public bool Select { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool[] Input { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool Flag_ON { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool Flag_Off { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool Output { get; set; }
        #endregion
    }
}
