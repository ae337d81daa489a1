/*
 * Holds the muting timing and input-condition settings that LogicChecker compares, marked for
 * DataContract serialization. Constructors copy or set the values; the four-argument one leaves
 * MutingExitTime at its default of zero, a field the sequential-muting comparison does not read.
 */
using System.Runtime.Serialization;

namespace SF_C20
{
    [DataContract()]
    public class Muting
    {
        public enum MutingInputConditions
        {
            NoPriority = 0x0,
            A_D = 0x1,
            B_C = 0x2,
        }

        [DataMember()]
        public int MutingSensorMaxTimeDiff { get; set; }

        [DataMember()]
        public short MutingSensorMaxValidTime { get; set; }

        [DataMember()]
        public short OverrideMaxValidTime { get; set; }

        [DataMember()]
        public MutingInputConditions MutingInputCondition { get; set; }

        [DataMember()]
        public decimal MutingExitTime { get; set; }

        public Muting()
        {
        }

        /// <summary>
        /// Copy constructor; every field is a value type, so the copy shares no state with its
        /// source.
        /// </summary>
        public Muting(Muting mu)
        {
            this.MutingSensorMaxTimeDiff     = mu.MutingSensorMaxTimeDiff;
            this.MutingSensorMaxValidTime    = mu.MutingSensorMaxValidTime;
            this.OverrideMaxValidTime        = mu.OverrideMaxValidTime;
            this.MutingInputCondition        = mu.MutingInputCondition;
            this.MutingExitTime              = mu.MutingExitTime;
        }

        public Muting(int diff, short maxValid, short overrideTime, MutingInputConditions input, decimal exit)
        {
            this.MutingSensorMaxTimeDiff  = diff;
            this.MutingSensorMaxValidTime  = maxValid;
            this.OverrideMaxValidTime  = overrideTime;
            this.MutingInputCondition  = input;
            this.MutingExitTime        = exit;
        }

        /// <summary>
        /// MutingExitTime is not set and stays 0.
        /// </summary>
        public Muting(int diff, short maxValid, short overrideTime, MutingInputConditions input)
        {
            this.MutingSensorMaxTimeDiff = diff;
            this.MutingSensorMaxValidTime = maxValid;
            this.OverrideMaxValidTime = overrideTime;
            this.MutingInputCondition = input;
        }
    }
}
