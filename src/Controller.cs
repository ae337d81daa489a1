/*
 * Holds the serializable configuration of logic elements. ControlUnit has six boolean inputs, a
 * control type and an output level. InputUnit describes a two-channel input with its type,
 * discrepancy time and two-element filter settings. Both classes are marked DataContract, so only
 * properties tagged DataMember are serialized. Each has a default constructor and a copy
 * constructor that allocates fresh arrays.
 */
using System.Runtime.Serialization;

namespace SF_C20
{
    /// <summary>
    /// DataContractSerializer does not run constructors, so on deserialization Output, OutFlagOn
    /// and OutFlagOff, which lack DataMember, are left false, even though the constructor sets
    /// OutFlagOff to true.
    /// </summary>
    [DataContract]
    public class ControlUnit
    {
        public enum ControlTypes
        {
            AND = 0,
            OR = 1,
            BothHands = 2,
            ParallelMuting = 3,
            SequentialMuting = 4,
            InputSelect = 5,
            NoControl = 6
        }
        //コンストラクタ
        public ControlUnit()
        {
            // Default state: all six inputs off, NoControl, output low, OutFlagOn false and
            // OutFlagOff true.
            Input = new bool[6];
            for (int i = 0; i < 6; i++)
            {
                Input[i] = false;
            }
            Control = ControlTypes.NoControl;
            Output = false;
            OutFlagOn = false;
            OutFlagOff = true;
        }
        //コピーコンストラクタ
        public ControlUnit(ControlUnit cu)
        {
            // Allocates a new array instead of sharing cu.Input, so changes to the copy do not
            // reach the source. cu.Input must be non-null with at least six entries.
            Input = new bool[6];
            for (int i = 0; i < 6; i++)
            {
                Input[i] = cu.Input[i];
            }
            Control = cu.Control;
            Output = cu.Output;
            OutFlagOn = cu.OutFlagOn;
            OutFlagOff = cu.OutFlagOff;
        }
        [DataMember]
        public bool[] Input { get; set; } //制御入力６つ
        [DataMember]
        public ControlTypes Control { get; set; }       //制御部分の論理素子0:AND, 1:OR, 2:双手
        public bool Output { get; set; }               //True:Hレベル, False:Lレベル
        public bool OutFlagOn { get; set; }
        public bool OutFlagOff { get; set; }
    }

    [DataContract]
    public class InputUnit
    {
        public enum ControlTypes
        {
            _2NC = 0,
            _1NO_1NC 
                 = 1,
            _1NC = 2,
            PNP_Same = 3,
            PNP_Deff = 4,
            PNP_One = 5,
            Muting_Same = 6,
            Muting_Deff = 7,
            Override = 8,
            KeySelect = 9,
            Test = 10,
            NoInput = 11
        }
        //コンストラクタ
        public InputUnit()
        {
            Input = new bool[2];
            //入力部分の初期化
            for (int i = 0; i < 2; i++)
            {
                Input[i] = false;
            }
            // The discrepancy time defaults to 1.0, and both filter arrays below start as two
            // zeros.
            SafetyInputDiscrepancyTime = 1.0;
            Control = ControlTypes.NoInput;
            Output = false;
            OutFlagOn = false;
            OutFlagOff = true;

            FilterData_ONOFF = new decimal[2];
            for (int i = 0; i < FilterData_ONOFF.Length; i++)
            {
                FilterData_ONOFF[i] = 0;
            }
            FilterData_OFFON = new decimal[2];
            for (int i = 0; i < FilterData_OFFON.Length; i++)
            {
                FilterData_OFFON[i] = 0;
            }
        }
        //コピーコンストラクタ
        public InputUnit(InputUnit iu)
        {
            // Input is copied element by element into a new two-slot array, so iu.Input must hold
            // at least two entries.
            Input = new bool[2];
            //入力部分のコピー
            for (int i = 0; i < 2; i++)
            {
                Input[i] = iu.Input[i];
            }
            SafetyInputDiscrepancyTime = iu.SafetyInputDiscrepancyTime;
            Control = iu.Control;
            Output = iu.Output;
            OutFlagOn = iu.OutFlagOn;
            OutFlagOff = iu.OutFlagOff;

            FilterData_ONOFF = new decimal[2];
            // Unlike Input, a null filter array in the source is tolerated and gives two zeros.
            // Otherwise the first two entries are copied into a new array.
            if (iu.FilterData_ONOFF == null)
            {
                for (int i = 0; i < FilterData_ONOFF.Length; i++)
                {
                    FilterData_ONOFF[i] = 0;
                }
            }
            else
            {
                for (int i = 0; i < FilterData_ONOFF.Length; i++)
                {
                    FilterData_ONOFF[i] = iu.FilterData_ONOFF[i];
                }
            }
            FilterData_OFFON = new decimal[2];
            if (iu.FilterData_OFFON == null)
            {
                for (int i = 0; i < FilterData_OFFON.Length; i++)
                {
                    FilterData_OFFON[i] = 0;
                }
            }
            else
            {
                for (int i = 0; i < FilterData_OFFON.Length; i++)
                {
                    FilterData_OFFON[i] = iu.FilterData_OFFON[i];
                }
            }
        }
        [DataMember]
        public bool[] Input { get; set; }
        [DataMember]
        public double SafetyInputDiscrepancyTime { get; set; }             //入力部分判定遅延時間
        [DataMember]
        public ControlTypes Control { get; set; }            //入力部分の種別
        public bool Output { get; set; }                    //True:Hレベル, False:Lレベル
        public bool OutFlagOn { get; set; }
        public bool OutFlagOff { get; set; }

        [DataMember]
        public decimal[] FilterData_ONOFF { get; set; }
        [DataMember]
        public decimal[] FilterData_OFFON { get; set; }
    }
}
