/*
 * Compares two UserLogic configurations field by field, and checks one configuration's
 * control-unit wiring. Both produce comma-separated code strings. LogicDefferenceCheck walks the
 * input, control, muting, output, interlock, auxiliary and comment settings of the edited and base
 * logic. It turns each pair into a "0," or "1," flag through ComparisonBaseOfEdit and puts an
 * overall change flag in front. LogicErrorCheck counts the selected inputs of each of the first
 * three control units and passes each unit, by its control type, to a private checker that appends
 * two-character codes; a final step adds "9999," when no output unit has any input selected.
 */
using System;
using System.Linq;
using System.Collections;

namespace SF_C20
{
    public class LogicChecker
    {
        /// <summary>
        /// Returns a string in which every entry is "0," (unchanged) or "1," (changed). Entry order
        /// follows the order of the comparisons below, so any caller that reads entries by position
        /// depends on that order. Loop bounds come from editLogic, so baseLogic needs arrays at
        /// least as long.
        /// </summary>
        public string LogicDefferenceCheck(UserLogic editLogic, UserLogic baseLogic)
        {
            string logic = string.Empty;

            // Each input unit gives three flags: its discrepancy time, its input type, and one
            // combined filter flag.
            for (int i = 0; i < editLogic.InputUnit.Length; i++)
            {
                logic += ComparisonBaseOfEdit(baseLogic.InputUnit[i].SafetyInputDiscrepancyTime.ToString(),
                                              editLogic.InputUnit[i].SafetyInputDiscrepancyTime.ToString());
                logic += ComparisonBaseOfEdit(baseLogic.InputUnit[i].Control.ToString(),
                                              editLogic.InputUnit[i].Control.ToString());

                // The filter values of each side are joined into one string, so a change in any
                // filter slot gives a single flag for the unit.
                string base_filter = string.Empty;
                string edit_filter = string.Empty;

                for (int j = 0; j < editLogic.InputUnit[i].FilterData_ONOFF.Length; j++)
                {
                    // Each slot appends its ON-to-OFF and OFF-to-ON values with two decimals and
                    // no separator; for example 1.5 and 2 append "1.502.00".
                    base_filter = base_filter + baseLogic.InputUnit[i].FilterData_ONOFF[j].ToString("0.00") + baseLogic.InputUnit[i].FilterData_OFFON[j].ToString("0.00");
                    edit_filter = edit_filter + editLogic.InputUnit[i].FilterData_ONOFF[j].ToString("0.00") + editLogic.InputUnit[i].FilterData_OFFON[j].ToString("0.00");
                }
                logic += ComparisonBaseOfEdit(base_filter, edit_filter);

            }

            // Each control unit gives one type flag followed by one flag per compared input.
            for (int i = 0; i < editLogic.ControlUnit.Length; i++)
            {
                logic += ComparisonBaseOfEdit(baseLogic.ControlUnit[i].Control.ToString(),
                                              editLogic.ControlUnit[i].Control.ToString());
                // The number of compared inputs grows with the unit index: Input.Length - 2 for
                // unit 0, Length - 1 for unit 1 and the full Length for unit 2. With an
                // eight-entry array the three units give 6, 7 and 8 input flags.
                for (int j = 0; j < editLogic.ControlUnit[i].Input.Length - 2 + i; j++)
                {
                    logic += ComparisonBaseOfEdit(baseLogic.ControlUnit[i].Input[j].ToString(),
                                                  editLogic.ControlUnit[i].Input[j].ToString());
                }
            }

            // Muting settings are collected apart and later merged into one flag, so the result
            // has the same number of entries whatever muting mode is chosen.
            string muting_logic = string.Empty;

            // The muting mode is read only from the edited logic's first control unit; the base
            // logic's mode is not consulted.
            if (editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.ParallelMuting)
            {
                muting_logic += ComparisonBaseOfEdit(baseLogic.ParallelMuting.MutingSensorMaxTimeDiff.ToString(),
                                                     editLogic.ParallelMuting.MutingSensorMaxTimeDiff.ToString());
                muting_logic += ComparisonBaseOfEdit(baseLogic.ParallelMuting.MutingSensorMaxValidTime.ToString(),
                                                     editLogic.ParallelMuting.MutingSensorMaxValidTime.ToString());
                muting_logic += ComparisonBaseOfEdit(baseLogic.ParallelMuting.OverrideMaxValidTime.ToString(),
                                                     editLogic.ParallelMuting.OverrideMaxValidTime.ToString());
                muting_logic += ComparisonBaseOfEdit(baseLogic.ParallelMuting.MutingInputCondition.ToString(),
                                                     editLogic.ParallelMuting.MutingInputCondition.ToString());
                // Exit time is compared as text with one decimal place, so 1.04 and 1.0 both give
                // "1.0" and count as unchanged.
                muting_logic += ComparisonBaseOfEdit(baseLogic.ParallelMuting.MutingExitTime.ToString("0.0"),
                                                     editLogic.ParallelMuting.MutingExitTime.ToString("0.0"));
            }

            else if (editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
            {
                // Sequential muting compares the same fields as parallel muting except the exit
                // time.
                muting_logic += ComparisonBaseOfEdit(baseLogic.SeqMuting.MutingSensorMaxTimeDiff.ToString(),
                                                     editLogic.SeqMuting.MutingSensorMaxTimeDiff.ToString());
                muting_logic += ComparisonBaseOfEdit(baseLogic.SeqMuting.MutingSensorMaxValidTime.ToString(),
                                                     editLogic.SeqMuting.MutingSensorMaxValidTime.ToString());
                muting_logic += ComparisonBaseOfEdit(baseLogic.SeqMuting.OverrideMaxValidTime.ToString(),
                                                     editLogic.SeqMuting.OverrideMaxValidTime.ToString());
                muting_logic += ComparisonBaseOfEdit(baseLogic.SeqMuting.MutingInputCondition.ToString(),
                                                     editLogic.SeqMuting.MutingInputCondition.ToString());
            }

            else { muting_logic = "0"; }

            // With no muting mode the text "0" holds no "1", so the muting flag is "0,". Searching
            // for "1" works because each collected entry is "0," or "1,".
            if (muting_logic.IndexOf("1") != -1)
            {
                logic = logic + "1,";
            }
            else
            {
                logic = logic + "0,";
            }


            // Each output unit gives an off-delay flag and an on-delay flag, then one flag per
            // entry in its Input array.
            for (int i = 0; i < editLogic.OutputUnit.Length; i++)
            {
                logic += ComparisonBaseOfEdit(baseLogic.OutputUnit[i].OffDelayTime.ToString(),
                                              editLogic.OutputUnit[i].OffDelayTime.ToString());
                logic += ComparisonBaseOfEdit(baseLogic.OutputUnit[i].OnDelayTime.ToString(),
                                              editLogic.OutputUnit[i].OnDelayTime.ToString());
                for (int j = 0; j < editLogic.OutputUnit[i].Input.Length; j++)
                {
                    logic += ComparisonBaseOfEdit(baseLogic.OutputUnit[i].Input[j].ToString(),
                                                  editLogic.OutputUnit[i].Input[j].ToString());
                }
            }

            // Interlock and auxiliary output settings each give their own flag.
            logic += ComparisonBaseOfEdit(baseLogic.Interlock1.ToString(),
                                          editLogic.Interlock1.ToString());
            logic += ComparisonBaseOfEdit(baseLogic.Interlock2.ToString(),
                                          editLogic.Interlock2.ToString());

            for (int i = 0; i < editLogic.AuxiliarOutput.Length; i++)
            {
                logic += ComparisonBaseOfEdit(baseLogic.AuxiliarOutput[i].ToString(),
                                              editLogic.AuxiliarOutput[i].ToString());
            }

            // Comment and customer text are compared as whole strings and merged into one flag;
            // two null values count as equal.
            string commentDifference = string.Empty + ComparisonBaseOfEdit(baseLogic.LogicComment, editLogic.LogicComment)
                                                    + ComparisonBaseOfEdit(baseLogic.LogicCustomer, editLogic.LogicCustomer);

            if (commentDifference.IndexOf("1") != -1)
            {
                logic = logic + "1,";
            }
            else
            {
                logic = logic + "0,";
            }

            //　先頭に変更検出フラグを追加
            if (logic.IndexOf("1") != -1)
            {
                // The overall flag goes first: "1," if any entry so far is "1,". For example, a
                // body "0,1,0," becomes "1,0,1,0,".
                logic = logic.Insert(0, "1,");
            }
            else
            {
                logic = logic.Insert(0, "0,");
            }

            return logic;
        }

        /// <summary>
        /// Returns joined error codes, each two characters and a comma. The first character is the
        /// control unit number and the second is the input index, or "9" for a wrong selected-input
        /// count. An empty string means no error was found. Only control units 0 to 2 are examined,
        /// so ControlUnit needs at least three entries.
        /// </summary>
        public string LogicErrorCheck(UserLogic logic)
        {
            string errorcode = string.Empty;
            short logicCnt = 0;

            for (int i = 0; i < 3; i++)
            {
                // logicCnt counts every true entry of the unit's Input array, not only the first
                // four that the type checks inspect. It is reset for each unit.
                logicCnt = 0;
                for (int j = 0; j < logic.ControlUnit[i].Input.Length; j++)
                {
                    if (logic.ControlUnit[i].Input[j]){ logicCnt++; }
                }

                if (logic.ControlUnit[i].Control == ControlUnit.ControlTypes.AND)
                {
                    errorcode += AndLogicErrorCheck(logic, i, logicCnt);
                }
                else if (logic.ControlUnit[i].Control == ControlUnit.ControlTypes.OR)
                {
                    errorcode += OrLogicErrorCheck(logic, i, logicCnt);
                }
                else if (logic.ControlUnit[i].Control == ControlUnit.ControlTypes.BothHands)
                {
                    // The both-hands, muting and input-select checks read ControlUnit[0] and write
                    // codes starting with "0", whatever the current unit index is.
                    errorcode += BothHandsErrorCheck(logic, logicCnt);
                }
                else if (logic.ControlUnit[i].Control == ControlUnit.ControlTypes.ParallelMuting)
                {
                    errorcode += ParallelMutingErrorCheck(logic, logicCnt);
                }
                else if (logic.ControlUnit[i].Control == ControlUnit.ControlTypes.SequentialMuting)
                {
                    errorcode += SequentialMutingErrorCheck(logic, logicCnt);
                }
                else if (logic.ControlUnit[i].Control == ControlUnit.ControlTypes.InputSelect)
                {
                    errorcode += InputSelectErrorCheck(logic, logicCnt);
                }
                else if (logic.ControlUnit[i].Control == ControlUnit.ControlTypes.NoControl)
                {
                    // NoControl units are checked only for test inputs; any other control type
                    // adds nothing.
                    errorcode += NoLogicErrorCheck(logic, i);
                }
            }

            // isOutEnable becomes true if any input of any output unit is selected; "9999," is
            // appended once when none is.
            bool isOutEnable = false;
            for (int j = 0; j < logic.OutputUnit.Length; j++ )
            {
                for (int k = 0; k < logic.OutputUnit[j].Input.Length; k++)
                {
                    if (logic.OutputUnit[j].Input[k])
                    {
                        isOutEnable = true;
                    }
                }
            }

            if (!isOutEnable)
            {
                errorcode += "9999,";
            }



            return errorcode;
        }

        /// <summary>
        /// Compares two texts with ordinal string equality and returns "0," when equal and "1,"
        /// when they differ. Every flag in LogicDefferenceCheck comes from here, which is why the
        /// searches for "1" there hold.
        /// </summary>
        public string ComparisonBaseOfEdit(string ba, string ed)
        {
            string ret = string.Empty;


            if (ba == ed)
            {
                ret += "0,";
            }
            else
            {
                ret += "1,";
            }

            return ret;
        }

        /// <summary>
        /// Checks only inputs 0 to 3 of the given unit. Each selected one whose type is muting,
        /// override, key select or test is reported as unit number plus input index. For example,
        /// unit 1 with input 2 set to Override gives "12,"; if that is its only selected input, cnt
        /// is 1 and "19," follows.
        /// </summary>
        private string AndLogicErrorCheck(UserLogic logic, int cNum, int cnt)
        {
            string ret = string.Empty;

            for (int i = 0; i < 4; i++)
            {
                if (logic.ControlUnit[cNum].Input[i])
                {
                    if (logic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Same ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Deff ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.Override ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.KeySelect ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.Test)
                    {
                        ret = ret + cNum.ToString() + i.ToString() + ",";
                    }
                }
            }
            // An AND unit needs at least two selected inputs; zero or one adds the count code.
            if (cnt <= 1) 
            {
                ret = ret + cNum.ToString() + "9" + ","; 
            }

            return ret;
        }

        /// <summary>
        /// Applies the same type and count rules as the AND check, so an OR unit with the same
        /// inputs gives the same codes.
        /// </summary>
        private string OrLogicErrorCheck(UserLogic logic, int cNum, int cnt)
        {
            string ret = string.Empty;

            for (int i = 0; i < 4; i++)
            {
                if (logic.ControlUnit[cNum].Input[i])
                {
                    if (logic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Same ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Deff ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.Override ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.KeySelect ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.Test)
                    {
                        ret = ret + cNum.ToString() + i.ToString() + ",";
                    }
                }
            }
            if (cnt <= 1) 
            { 
                ret = ret + cNum.ToString() + "9" + ","; 
            }

            return ret;
        }

        /// <summary>
        /// A both-hands unit accepts only the two-contact and PNP input types. Any other selected
        /// input among 0 to 3 is reported as "0" plus its index.
        /// </summary>
        private string BothHandsErrorCheck(UserLogic logic, short cnt)
        {
            string ret = string.Empty;

            for (int i = 0; i < 4; i++)
            {
                if (logic.ControlUnit[0].Input[i])
                {
                    if (logic.InputUnit[i].Control == InputUnit.ControlTypes._2NC ||
                       logic.InputUnit[i].Control == InputUnit.ControlTypes._1NO_1NC ||
                       logic.InputUnit[i].Control == InputUnit.ControlTypes.PNP_Same ||
                       logic.InputUnit[i].Control == InputUnit.ControlTypes.PNP_Deff)
                    {
                        // Empty statement: an accepted type adds no code.
                        ;
                    }
                    else
                    {
                        ret = ret + "0" + i.ToString() + ",";
                    }

                }
            }
            // Exactly two selected inputs are required; three selected, for example, gives "09,".
            if (cnt != 2)
            { 
                ret += "09,"; 
            }

            return ret;
        }

        /// <summary>
        /// Sorts selected inputs 0 to 3 into PNP, muting and override lists and reports any input
        /// of another type. Parallel muting needs exactly one PNP input and exactly one muting
        /// input; otherwise every index in the three lists is reported. An index may appear more
        /// than once when several rules fail.
        /// </summary>
        private string ParallelMutingErrorCheck(UserLogic logic, short cnt)
        {
            string ret = string.Empty;
            ArrayList pnpArray = new ArrayList();
            ArrayList mutingArray = new ArrayList();
            ArrayList overrideArray = new ArrayList();

            for (int i = 0; i < 4; i++)
            {
                if (logic.ControlUnit[0].Input[i])
                {
                    if (logic.InputUnit[i].Control == InputUnit.ControlTypes.PNP_Same ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.PNP_Deff)
                    {
                        pnpArray.Add(i);
                    }
                    else if (logic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Same ||
                             logic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Deff)
                    {
                        mutingArray.Add(i);
                    }
                    else if (logic.InputUnit[i].Control == InputUnit.ControlTypes.Override)
                    {
                        overrideArray.Add(i);
                    }
                    else
                    {
                        ret = ret + "0" + i.ToString() + ",";
                    }
                }
            }

            if ((pnpArray.Count != 1) || (mutingArray.Count != 1))
            {
                for (int i = 0; i < pnpArray.Count; i++) { ret = ret + "0" + pnpArray[i].ToString() + ","; }
                for (int i = 0; i < mutingArray.Count; i++) { ret = ret + "0" + mutingArray[i].ToString() + ","; }
                for (int i = 0; i < overrideArray.Count; i++) { ret = ret + "0" + overrideArray[i].ToString() + ","; }
            }

            // More than one override is reported here again, even if the block above already
            // listed the same indices.
            if (overrideArray.Count > 1)
            {
                for (int i = 0; i < overrideArray.Count; i++) { ret = ret + "0" + overrideArray[i].ToString() + ","; }
            }

            // Two or three selected inputs are accepted. For example, PNP on input 0, muting on 1
            // and override on 2 give cnt 3 and no count code.
            if ((cnt != 2) && (cnt != 3))
            {
                ret += "09,";
            }
            return ret;
        }

        /// <summary>
        /// Works like the parallel check, but keeps PNP_Same apart from PNP_Deff and Muting_Same
        /// apart from Muting_Deff. selectedInput keeps every selected index so they can all be
        /// reported when a whole category is missing.
        /// </summary>
        private string SequentialMutingErrorCheck(UserLogic logic, short cnt)
        {
            string ret = string.Empty;
            ArrayList pnpArray = new ArrayList();
            ArrayList invertPnpArray = new ArrayList();
            ArrayList muting0Array = new ArrayList();
            ArrayList muting1Array = new ArrayList();
            ArrayList overrideArray = new ArrayList();

            ArrayList selectedInput = new ArrayList();

            for (int i = 0; i < 4; i++)
            {
                if (logic.ControlUnit[0].Input[i])
                {
                    if (logic.InputUnit[i].Control == InputUnit.ControlTypes.PNP_Same)
                    {
                        pnpArray.Add(i);
                    }
                    else if (logic.InputUnit[i].Control == InputUnit.ControlTypes.PNP_Deff)
                    {
                        invertPnpArray.Add(i);
                    }
                    else if (logic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Same)
                    {
                        muting0Array.Add(i);
                    }
                    else if (logic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Deff)
                    {
                        muting1Array.Add(i);
                    }
                    else if (logic.InputUnit[i].Control == InputUnit.ControlTypes.Override)
                    {
                        overrideArray.Add(i);
                    }
                    else
                    {
                        ret = ret + "0" + i.ToString() + ",";
                    }

                    selectedInput.Add(i);
                }
            }

            // Mixing same and different PNP types is reported, whatever the counts.
            if ((pnpArray.Count >= 1) && (invertPnpArray.Count >= 1))
            {
                for (int i = 0; i < pnpArray.Count; i++) { ret = ret + "0" + pnpArray[i].ToString() + ","; }
                for (int i = 0; i < invertPnpArray.Count; i++) { ret = ret + "0" + invertPnpArray[i].ToString() + ","; }
            }

            // Since && binds tighter than ||, this is true unless exactly one of the two PNP
            // counts equals 1. Counts 1 and 0 pass, while 0 and 0 or 1 and 1 fail. With no PNP
            // input at all, every selected input is reported instead.
            if ((pnpArray.Count != 1) && (invertPnpArray.Count != 1) ||
                (pnpArray.Count == 1) && (invertPnpArray.Count == 1))
            {
                if ((pnpArray.Count + invertPnpArray.Count) == 0)
                {
                    for (int i = 0; i < selectedInput.Count; i++){ ret = ret + "0" + selectedInput[i].ToString() + ","; }
                }
                else
                {
                    for (int i = 0; i < pnpArray.Count; i++) { ret = ret + "0" + pnpArray[i].ToString() + ","; }
                    for (int i = 0; i < invertPnpArray.Count; i++) { ret = ret + "0" + invertPnpArray[i].ToString() + ","; }
                }
            }

            
            if ((muting0Array.Count >= 1) && (muting1Array.Count >= 1))
            {
                for (int i = 0; i < muting0Array.Count; i++) { ret = ret + "0" + muting0Array[i].ToString() + ","; }
                for (int i = 0; i < muting1Array.Count; i++) { ret = ret + "0" + muting1Array[i].ToString() + ","; }
            }

            // The same rule for muting inputs with the value 2: counts 2 and 0 pass, while 1 and
            // 0, 2 and 2, or 0 and 0 fail. The last case reports every selected input.
            if ((muting0Array.Count != 2) && (muting1Array.Count != 2) ||
                (muting0Array.Count == 2) && (muting1Array.Count == 2))
            {
                if ((muting0Array.Count + muting1Array.Count) == 0)
                {
                    for (int i = 0; i < selectedInput.Count; i++) { ret = ret + "0" + selectedInput[i].ToString() + ","; }
                }
                else
                {
                    for (int i = 0; i < muting0Array.Count; i++) { ret = ret + "0" + muting0Array[i].ToString() + ","; }
                    for (int i = 0; i < muting1Array.Count; i++) { ret = ret + "0" + muting1Array[i].ToString() + ","; }
                }
            }

            if (overrideArray.Count > 1)
            {
                for (int i = 0; i < overrideArray.Count; i++) { ret = ret + "0" + overrideArray[i].ToString() + ","; }
            }

            // Three or four selected inputs are accepted. For example, PNP_Same on input 0 and
            // Muting_Same on inputs 1 and 2, with nothing else selected, give cnt 3 and no code at
            // all.
            if (cnt != 3 && cnt != 4)
            {
                ret += "09,";
            }

            return ret;
        }

        /// <summary>
        /// An input-select unit reports selected muting, override and test inputs, and needs
        /// exactly one selected key-select input among inputs 0 to 3.
        /// </summary>
        private string InputSelectErrorCheck(UserLogic logic, short cnt)
        {
            string ret = string.Empty;
            ArrayList ks = new ArrayList();
            for (int i = 0; i < 4; i++)
            {
                if (logic.ControlUnit[0].Input[i])
                {
                    if (logic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Same ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Deff ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.Override ||
                        logic.InputUnit[i].Control == InputUnit.ControlTypes.Test)
                    {
                        ret = ret + "0" + i.ToString() + ",";
                    }
                    if (logic.InputUnit[i].Control == InputUnit.ControlTypes.KeySelect)
                    {
                        ks.Add(i);
                    }
                }
            }

            if (ks.Count != 1)
            {
                if (ks.Count == 0)
                {
                    // Every selected input is reported by its index. For example, inputs 0 and 2
                    // selected and no key select give "00,02,".
                    for (int i = 0; i < 4; i++)
                    {
                        if (logic.ControlUnit[0].Input[i]) { ret = ret + "0" + i.ToString() + ","; }
                    }
                }
                else
                {
                    // With more than one key select, each key-select index is reported.
                    for (int i = 0; i < ks.Count; i++)
                    {
                        ret = ret + "0" + ks[i].ToString() + ",";
                    }
                }
            }

            // Four or more selected inputs add the count code; fewer, including zero, add none.
            if (cnt >= 4) { ret += "09,"; }

            return ret;

        }

        /// <summary>
        /// Reports selected test inputs among 0 to 3 of a unit with no control type, each prefixed
        /// by that unit's number. For example, unit 2 with input 1 set to Test gives "21,".
        /// </summary>
        private string NoLogicErrorCheck(UserLogic logic, int user_cnt)
        {
            string ret = string.Empty;
            for (int i = 0; i < 4; i++)
            {
                if (logic.ControlUnit[user_cnt].Input[i])
                {
                    if (logic.InputUnit[i].Control == InputUnit.ControlTypes.Test)
                    {
                        ret = ret + user_cnt.ToString() + i.ToString() + ",";
                    }
                }
            }

            return ret;
        }
    }
}
