/*
 * Simulates one scan of the logic held in a UserLogic. Each call to simulate evaluates the input
 * units, then the control units, then the reset units, then the output units, and each stage reads
 * the Output values that earlier stages wrote in the same call. Input units turn raw channel pairs
 * into one Output, with latching for the dual-channel types. Control units combine those outputs
 * as AND, OR, two-hand, input-select or muting logic. Muting and override run as state machines
 * whose positions are fields of this class and persist across calls, while the flags they share
 * with the other stages are fields of the UserLogic.
 */
using System.Collections;
using Conet;

namespace SF_C20
{
    /// <summary>
    /// One instance holds a single position for each state machine, so all ParallelMuting control
    /// units in a logic share pallarelMutingStatus, all SequentialMuting units share
    /// sequentialMutingStatus, and both muting kinds share overrideStatus. testOnFlag also persists
    /// between calls: InputSimulate writes it only when some input has type Test, and
    /// InitializeFlag leaves it unchanged.
    /// </summary>
    public class Simulation
    {
        #region プロパティ

        /// <summary>
        /// テストモードのシミュレーション結果を反映するか確認用（テストでfalseのときON、テストでtrueのときOFF）
        /// </summary>
        private bool testOnFlag = false;

        /// <summary>
        /// パラレルミューティング状態
        /// </summary>
        private PallarelMutingStatus pallarelMutingStatus;
        /// <summary>
        /// シーケンシャルミューティング状態
        /// </summary>
        private SequentialMutingStatus sequentialMutingStatus;
        /// <summary>
        /// オーバーライド状態
        /// </summary>
        private OverrideStatus overrideStatus;
        /// <summary>
        /// パラレルミューティング状態
        /// </summary>
        private enum PallarelMutingStatus
        {
            /// <summary>
            /// With the PNP input on and both muting channels low, Neutral advances to 共通過程, then
            /// to AD過程 or BC過程 depending on which channel rises first, then to ON when both are
            /// high; 出口解除待ち is used only when MutingExitTime is above zero.
            /// </summary>
            Neutral = 0,
            共通過程 = 1,
            AD過程 = 2,
            BC過程 = 3,
            ON = 4,
            出口解除待ち = 5,
        }

        /// <summary>
        /// シーケンシャルミューティング状態
        /// </summary>
        private enum SequentialMutingStatus
        {
            /// <summary>
            /// The AD states follow the four channels rising in the order hl1[0], hl1[1], hl2[0],
            /// hl2[1] and then falling in that same order; the BC states follow hl2[1], hl2[0],
            /// hl1[1], hl1[0]. States ending in 待 are wait states, and CalculateMuting keeps them
            /// only while SpecialFlag is set.
            /// </summary>
            Neutral = 0,
            共通過程 = 1,
            AD過程 = 2,
            AD_ON継続1 = 3,
            AD_ON継続2 = 4,
            AD_ON継続3 = 5,
            AD_ON継続4 = 6,
            AD_ON継続5 = 7,
            BC過程 = 8,
            BC_ON継続1 = 9,
            BC_ON継続2 = 10,
            BC_ON継続3 = 11,
            BC_ON継続4 = 12,
            BC_ON継続5 = 13,
            AD_BON待 = 14,
            AD_AON待 = 15,
            AD_BOFF待 = 16,
            AD_終了待 = 17,
            BC_AON待 = 18,
            BC_DON待 = 19,
            BC_CON待 = 20,
            BC_終了待 = 21,
        }

        /// <summary>
        /// オーバーライド状態
        /// </summary>
        private enum OverrideStatus
        {
            /// <summary>
            /// Override reaches 過程1 when a muting channel is active and both override channels read
            /// low, then 過程2 or 過程3 when one override channel rises, then ON when both are high;
            /// only the parallel override uses 出口解除待ち, and only with MutingExitTime above zero.
            /// </summary>
            Neutral = 0,
            過程1 = 1,
            過程2 = 2,
            過程3 = 3,
            ON = 4,
            出口解除待ち = 5,
        }

        #endregion

        #region シミュレーション

        /// <summary>
        /// The stage order is required: ControlSimulate reads InputUnit outputs, ResetCheck reads
        /// input and control outputs, and OutputSimulate reads input, control and reset outputs.
        /// Changing the order would make a stage read values left over from the previous call.
        /// </summary>
        public void simulate(UserLogic editLogic)
        {
            InputSimulate(editLogic);
            ControlSimulate(editLogic);
            ResetSimulate(editLogic);
            OutputSimulate(editLogic);
        }

        /// <summary>
        /// フラグを初期化する
        /// </summary>
        public void InitializeFlag()
        {
            // Only the three state machine positions are reset; UserLogic flags such as
            // MutingOnFlag, OverrideOnFlag, MutingExitFlag and HoldOff, and the testOnFlag field,
            // keep their values.
            pallarelMutingStatus = PallarelMutingStatus.Neutral;
            sequentialMutingStatus = SequentialMutingStatus.Neutral;
            overrideStatus = OverrideStatus.Neutral;
        }

        /// <summary>
        /// リセット接続チェック
        /// </summary>
        /// <param name="editLogic">使用するロジックデータ</param>
        public bool ResetCheck(UserLogic editLogic, int no, bool all)
        {
            // Returns true only after the reset input has gone off, on, off over successive calls
            // while the watched source is on. Example with the source on: call 1, Input[0] off,
            // sets Flag_Off; call 2, on, sets Flag_ON; call 3, off, returns true, and later off
            // calls keep returning true until the input comes on again and clears both flags. If
            // Input[0] is still on at call 3, both flags are cleared instead and the sequence
            // starts over.
            bool result = false;
            bool bT = false;
            int i = 0;
            //inは1つのみ
            if (all)
            {
                // With all set, the loop runs from output no up to output 1, so a call with no 0
                // checks outputs 0 and 1; without it, only output no is checked.
                i = 2;
            }
            else
            {
                i = no + 1;
            }
            for (int j = no; j < i; j++)
            {
                bool bF = false;
                //ステータスの取得
                for (int k = 0; k < editLogic.OutputUnit[j].Input.Length; k++)
                {
                    // bF ends as the Output of the highest-index connected source, because each
                    // connected entry overwrites it, and stays false when nothing is connected.
                    // Indices below 4 select InputUnit[k]; indices 4 and up select ControlUnit[k -
                    // 4].
                    if (editLogic.OutputUnit[j].Input[k])
                    {
                        if (k < 4)
                        {
                            bF = editLogic.InputUnit[k].Output;
                        }
                        else
                        {
                            bF = editLogic.ControlUnit[k - 4].Output;
                        }
                    }
                }
                // For one output, bT is simply that output's source state; with all set, bT
                // accumulates an OR, so one active source among the checked outputs is enough.
                if (!all)
                {
                    bT = bF;
                }
                else if (all && !bF && !bT)
                {
                    bT = false;
                }
                else
                {
                    bT = true;
                }
            }
            //入力がない場合の処理
            if (!bT)
            {
                // When no source is active, the edge sequence is dropped, so a reset pulse counts
                // only if the source stays on through all three steps.
                editLogic.ResetUnit[no].Flag_Off = false;
                editLogic.ResetUnit[no].Flag_ON = false;
                return result;
            }
            else
            {
                //入力がある場合のシミュレーション
                if (editLogic.ResetUnit[no].Flag_Off && editLogic.ResetUnit[no].Flag_ON
                    && editLogic.ResetUnit[no].Input[0])
                {
                    // Both flags set with the input on means the input stayed on for a second call
                    // after the on step; clearing them makes the operator start again from off.
                    editLogic.ResetUnit[no].Flag_Off = false;
                    editLogic.ResetUnit[no].Flag_ON = false;
                }
                else if (!editLogic.ResetUnit[no].Flag_ON && !editLogic.ResetUnit[no].Input[0])
                {
                    // Flag_Off records that the input was seen off; it is set on every off call
                    // while Flag_ON is still false.
                    editLogic.ResetUnit[no].Flag_Off = true;
                }
                else if (editLogic.ResetUnit[no].Flag_Off && editLogic.ResetUnit[no].Input[0])
                {
                    // Flag_ON is set only after Flag_Off, so an input that is on from the first
                    // call never advances the sequence.
                    editLogic.ResetUnit[no].Flag_ON = true;
                }
                else if (editLogic.ResetUnit[no].Flag_Off && editLogic.ResetUnit[no].Flag_ON
                    && !editLogic.ResetUnit[no].Input[0])
                {
                    // This is reached on an off call after the on step; every other path returns
                    // false.
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Inputsシミュレーション
        /// </summary>
        private void InputSimulate(UserLogic editLogic)
        {

            // testFlag counts the Test-type units seen in this call, so the first one sets
            // testOnFlag outright and later ones can only turn it true.
            int testFlag = 0;
            for (int i = 0; i < editLogic.InputUnit.Length; i++)
            {
                // PNP_Same and _2NC need two agreeing channels. OutFlagOff is set when both are
                // low, OutFlagOn when both are high after that, and Output is true only while both
                // flags are set. Example from cleared flags: (L,L) arms OutFlagOff and Output is
                // false; (H,H) sets OutFlagOn and Output is true; (H,L) clears both flags and
                // Output is false; after that, (H,H) alone does nothing until (L,L) is seen again.
                if (editLogic.InputUnit[i].Control == InputUnit.ControlTypes.PNP_Same
                   || editLogic.InputUnit[i].Control == InputUnit.ControlTypes._2NC)
                {
                    // Once the flags are latched, only a disagreement between the two channels
                    // clears them; (L,L) and (H,H) both leave the latch and Output as they are.
                    if (editLogic.InputUnit[i].OutFlagOff == true && editLogic.InputUnit[i].OutFlagOn == true)
                    {
                        if ((editLogic.InputUnit[i].Input[0] == true && editLogic.InputUnit[i].Input[1] == false)
                            || (editLogic.InputUnit[i].Input[0] == false && editLogic.InputUnit[i].Input[1] == true))
                        {
                            editLogic.InputUnit[i].OutFlagOn = false;
                            editLogic.InputUnit[i].OutFlagOff = false;
                        }
                    }
                    else if (editLogic.InputUnit[i].Input[0] && editLogic.InputUnit[i].Input[1]
                        && editLogic.InputUnit[i].OutFlagOff)
                    {
                        editLogic.InputUnit[i].OutFlagOn = true;
                    }
                    else if (!editLogic.InputUnit[i].Input[0] && !editLogic.InputUnit[i].Input[1])
                    {
                        editLogic.InputUnit[i].OutFlagOff = true;
                    }
                    // Output is recomputed from the flags on every call, so a latch cleared above
                    // turns Output off in the same call.
                    if (editLogic.InputUnit[i].OutFlagOff && editLogic.InputUnit[i].OutFlagOn)
                    {
                        editLogic.InputUnit[i].Output = true;
                    }
                    else
                    {
                        editLogic.InputUnit[i].Output = false;
                    }
                }
                else if (editLogic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Same)
                {
                    // Muting_Same has no latch; Output is just the AND of the two raw channels.
                    if (editLogic.InputUnit[i].Input[0] && editLogic.InputUnit[i].Input[1])
                    {
                        editLogic.InputUnit[i].Output = true;
                    }
                    else
                    {
                        editLogic.InputUnit[i].Output = false;
                    }
                }
                else if (editLogic.InputUnit[i].Control == InputUnit.ControlTypes._1NO_1NC
                        || editLogic.InputUnit[i].Control == InputUnit.ControlTypes.PNP_Deff)
                {
                    // _1NO_1NC and PNP_Deff use the same latch with complementary channels: (L,H)
                    // arms OutFlagOff, (H,L) afterwards sets OutFlagOn, and once latched (L,L) or
                    // (H,H) clears it.
                    if (editLogic.InputUnit[i].OutFlagOff == true && editLogic.InputUnit[i].OutFlagOn == true)
                    {
                        if ((editLogic.InputUnit[i].Input[0] == false && editLogic.InputUnit[i].Input[1] == false)
                            || (editLogic.InputUnit[i].Input[0] == true && editLogic.InputUnit[i].Input[1] == true))
                        {
                            editLogic.InputUnit[i].OutFlagOn = false;
                            editLogic.InputUnit[i].OutFlagOff = false;
                        }
                    }
                    else if (editLogic.InputUnit[i].Input[0] && !editLogic.InputUnit[i].Input[1]
                        && editLogic.InputUnit[i].OutFlagOff)
                    {
                        editLogic.InputUnit[i].OutFlagOn = true;
                    }
                    else if (!editLogic.InputUnit[i].Input[0] && editLogic.InputUnit[i].Input[1])
                    {
                        editLogic.InputUnit[i].OutFlagOff = true;
                    }
                    if (editLogic.InputUnit[i].OutFlagOff && editLogic.InputUnit[i].OutFlagOn)
                    {
                        editLogic.InputUnit[i].Output = true;
                    }
                    else
                    {
                        editLogic.InputUnit[i].Output = false;
                    }
                }
                else if (editLogic.InputUnit[i].Control == InputUnit.ControlTypes.Muting_Deff
                        || editLogic.InputUnit[i].Control == InputUnit.ControlTypes.KeySelect
                        || editLogic.InputUnit[i].Control == InputUnit.ControlTypes.Override)
                {
                    //２入力で「Input0=H」Input1=L」の場合、入力Hとする
                    if (editLogic.InputUnit[i].Input[0] == true && editLogic.InputUnit[i].Input[1] == false)
                    {
                        // For KeySelect this gives Output true for raw (H,L) and false for (L,H);
                        // ControlSimulate_InputSelect relies on this to choose between its two
                        // inputs.
                        editLogic.InputUnit[i].Output = true;
                    }
                    else
                    {
                        editLogic.InputUnit[i].Output = false;
                    }
                }
                else if (editLogic.InputUnit[i].Control == InputUnit.ControlTypes._1NC
                        || editLogic.InputUnit[i].Control == InputUnit.ControlTypes.PNP_One)
                {
                    // Single-channel types copy channel 0 directly, with no latch.
                    editLogic.InputUnit[i].Output = editLogic.InputUnit[i].Input[0];
                }
                else if (editLogic.InputUnit[i].Control == InputUnit.ControlTypes.NoInput)
                {
                    editLogic.InputUnit[i].Output = false;
                }
                else if (editLogic.InputUnit[i].Control == InputUnit.ControlTypes.Test)
                {
                    // Output follows channel 0. testOnFlag, which OutputSimulate reads, ends true
                    // when channel 0 of any Test unit is low in this call. Example with two Test
                    // units reading H and then L: the first sets testOnFlag false and the second
                    // sets it true.
                    editLogic.InputUnit[i].Output = editLogic.InputUnit[i].Input[0];

                    //OFFシミュレーション
                    if (testFlag == 0)
                    {
                        ////OFFポイント(HL)
                        if (editLogic.InputUnit[i].Input[0])
                        {
                            testOnFlag = false;
                        }
                        else
                        {
                            testOnFlag = true;
                        }
                    }
                    //ONポイント
                    else if (editLogic.InputUnit[i].Input[0] && !testOnFlag)
                    {
                        // Here testOnFlag is already false and this unit reads high, so the
                        // earlier result stands; a low channel, or a true flag from an earlier
                        // unit, takes the else branch.
                        testOnFlag = false;
                    }
                    else
                    {
                        testOnFlag = true;
                    }
                    testFlag++;
                }
            }
        }

        /// <summary>
        /// Controlsシミュレーション
        /// </summary>
        private void ControlSimulate(UserLogic editLogic)
        {
            // connectingCount counts only connections to input units, not to other control units;
            // the muting helpers use it to decide whether an override input is wired.
            int connectingCount = 0;

            for (int i = 0; i < editLogic.ControlUnit.Length; i++)
            {
                connectingCount = 0;
                //接続数取得
                for (int k = 0; k < editLogic.InputUnit.Length; k++)
                {
                    if (editLogic.ControlUnit[i].Input[k])
                    {
                        connectingCount++;
                    }
                }
                // Units are evaluated in index order, so a later unit that uses ControlUnit[0] or
                // [1] as a source sees the value computed earlier in this call.
                if (editLogic.ControlUnit[i].Control == ControlUnit.ControlTypes.AND)
                {
                    editLogic.ControlUnit[i].Output = ControlSimulate_And(editLogic, i);
                }
                else if (editLogic.ControlUnit[i].Control == ControlUnit.ControlTypes.BothHands)
                {
                    // j and m become the first two connected input indices; if fewer than two are
                    // connected, the missing index stays 0.
                    int j = 0; int m = 0;
                    bool flag = false;
                    for (int k = 0; k < editLogic.InputUnit.Length; k++)
                    {
                        if (!flag && editLogic.ControlUnit[i].Input[k])
                        {
                            j = k;
                            flag = true;
                        }
                        else if (flag && editLogic.ControlUnit[i].Input[k])
                        {
                            m = k;
                            break;
                        }
                    }

                    // Two-hand latch on the two input outputs: both off arms OutFlagOff, both on
                    // afterwards sets OutFlagOn, and a mismatch while latched clears both flags.
                    // Example: (off,off) and then (on,on) latches; if one hand then releases, both
                    // flags clear and both hands must go off again before the latch can set. A
                    // single hand pressed before the latch sets does not disarm it.
                    if (editLogic.ControlUnit[i].OutFlagOff && editLogic.ControlUnit[i].OutFlagOn)
                    {
                        if ((editLogic.InputUnit[j].Output && !editLogic.InputUnit[m].Output)
                           || (!editLogic.InputUnit[j].Output && editLogic.InputUnit[m].Output))
                        {
                            editLogic.ControlUnit[i].OutFlagOff = false;
                            editLogic.ControlUnit[i].OutFlagOn = false;
                        }
                    }
                    else if (editLogic.InputUnit[j].Output && editLogic.InputUnit[m].Output
                        && editLogic.ControlUnit[i].OutFlagOff)
                    {
                        editLogic.ControlUnit[i].OutFlagOn = true;
                    }
                    else if (!editLogic.InputUnit[j].Output && !editLogic.InputUnit[m].Output)
                    {
                        editLogic.ControlUnit[i].OutFlagOff = true;
                    }
                    // While latched, Output is the AND over every connected source, not just the
                    // two hands, so any extra connected inputs also gate it.
                    if (editLogic.ControlUnit[i].OutFlagOff && editLogic.ControlUnit[i].OutFlagOn)
                    {
                        editLogic.ControlUnit[i].Output = ControlSimulate_And(editLogic, i);
                    }
                    else
                    {
                        editLogic.ControlUnit[i].Output = false;
                    }
                }
                else if (editLogic.ControlUnit[i].Control == ControlUnit.ControlTypes.OR)
                {
                    editLogic.ControlUnit[i].Output = ControlSimulate_Or(editLogic, i);
                }
                else if (editLogic.ControlUnit[i].Control == ControlUnit.ControlTypes.ParallelMuting)
                {
                    editLogic.ControlUnit[i].Output = ControlSimulate_ParallelMuting(editLogic, i, connectingCount);
                }
                else if (editLogic.ControlUnit[i].Control == ControlUnit.ControlTypes.SequentialMuting)
                {
                    bool flag = ControlSimulate_Sequential(editLogic, i, connectingCount);

                    // HoldOff can be set by the sequential CalculateMuting during the call just
                    // made, so this check sees this call's value; with SpecialFlag also set, the
                    // output is forced off whatever the muting result.
                    if (editLogic.HoldOff && editLogic.SpecialFlag)
                    {
                        editLogic.ControlUnit[i].Output = false;
                    }
                    else
                    {
                        editLogic.ControlUnit[i].Output = flag;
                    }
                }
                else if (editLogic.ControlUnit[i].Control == ControlUnit.ControlTypes.InputSelect)
                {
                    editLogic.ControlUnit[i].Output = ControlSimulate_InputSelect(editLogic, i, connectingCount);
                }
                else if (editLogic.ControlUnit[i].Control == ControlUnit.ControlTypes.NoControl)
                {
                    // A control type that none of these branches matches keeps its Output from the
                    // previous call.
                    editLogic.ControlUnit[i].Output = false;
                }
            }

        }

        /// <summary>
        /// Resetシミュレーション
        /// </summary>
        private void ResetSimulate(UserLogic editLogic)
        {

            //リセット1
            if (editLogic.Interlock1 == UserLogic.InterLocks1.AllReset_Manual
                && editLogic.ResetUnit[0].Select)
            {
                // AllReset_Manual on interlock 1 checks the sources of both outputs and gives the one
                // result to both reset units.
                editLogic.ResetUnit[0].Output = ResetCheck(editLogic, 0, true);
                editLogic.ResetUnit[1].Output = editLogic.ResetUnit[0].Output;
            }
            else if (editLogic.Interlock1 == UserLogic.InterLocks1.PartialReset_Auto)
            {
                // PartialReset_Auto passes the reset input straight through, so no edge is needed.
                // When AllReset_Manual is set but ResetUnit[0].Select is false, none of these
                // branches runs and both reset outputs keep their previous values.
                editLogic.ResetUnit[0].Output = editLogic.ResetUnit[0].Input[0];
            }
            else if (editLogic.Interlock1 == UserLogic.InterLocks1.PartialReset_Manual)
            {
                // PartialReset_Manual runs the off-on-off check against the source of output 0
                // only.
                editLogic.ResetUnit[0].Output = ResetCheck(editLogic, 0, false);
            }
            //リセット2
            if (editLogic.Interlock2 == UserLogic.InterLocks2.AllReset_Auto
                && editLogic.ResetUnit[1].Select)
            {
                // Interlock 2 is evaluated after interlock 1. When AllReset_Auto is selected, it
                // overwrites both reset outputs, including what interlock 1 wrote in this call.
                editLogic.ResetUnit[0].Output = editLogic.ResetUnit[1].Input[0];
                editLogic.ResetUnit[1].Output = editLogic.ResetUnit[1].Input[0];
            }
            else if (editLogic.Interlock2 == UserLogic.InterLocks2.PartialReset_Auto)
            {
                // Without Select, AllReset_Auto falls through and reset unit 1 keeps its value;
                // PartialReset_Auto passes only this unit's input through.
                editLogic.ResetUnit[1].Output = editLogic.ResetUnit[1].Input[0];
            }
            else if (editLogic.Interlock2 == UserLogic.InterLocks2.PartialReset_Manual)
            {
                // The manual partial reset for output 1 uses its own flags in ResetUnit[1], so the
                // two outputs run independent reset sequences.
                editLogic.ResetUnit[1].Output = ResetCheck(editLogic, 1, false);
            }

        }

        /// <summary>
        /// Outputsシミュレーション
        /// </summary>
        private void OutputSimulate(UserLogic editLogic)
        {
            // bCheck has one entry for each of output units 0 and 1; an entry is set when a source
            // is on but its output is held off waiting for a reset, and it feeds ResetFlag.
            bool[] bCheck = { false, false };

            //テストモードのデバイス反映を抑える
            if (testOnFlag)
            {
                // While testOnFlag is set, every output channel is forced off and the method
                // returns before ResetFlag is written, so ResetFlag keeps its previous value.
                editLogic.OutputUnit[0].Output[0] = false;
                editLogic.OutputUnit[0].Output[1] = false;
                editLogic.OutputUnit[1].Output[0] = false;
                editLogic.OutputUnit[1].Output[1] = false;
                return;
            }

            // ResetUnit[i] gates OutputUnit[i]. When a connected source is on and the reset output
            // is off, the output keeps its current value and, if still off, is flagged in bCheck;
            // otherwise both channels copy the source. So an output turns on only in a call where
            // its reset output is true, and once on it stays on while its source stays on. With
            // several sources, each writes in index order, and the last one that takes the copy
            // branch decides the value.
            for (int i = 0; i < editLogic.OutputUnit.Length; i++)
            {
                for (int j = 0; j < editLogic.OutputUnit[i].Input.Length; j++)
                {
                    if (editLogic.OutputUnit[i].Input[j])
                    {
                        if (j < 4)//Inputブロックの処理
                        {
                            //リセットステータスが１のときＯＦＦコントロール
                            if (editLogic.InputUnit[j].Output && !editLogic.ResetUnit[i].Output)
                            {
                                if (!editLogic.OutputUnit[i].Output[0])
                                {
                                    bCheck[i] = true;
                                }
                            }
                            else
                            {
                                editLogic.OutputUnit[i].Output[0] = editLogic.InputUnit[j].Output;
                                editLogic.OutputUnit[i].Output[1] = editLogic.InputUnit[j].Output;
                            }
                        }
                        else//Controlブロックの処理
                        {
                            //ミューティング出力中のOFFコントロール
                            if (editLogic.ControlUnit[j - 4].Output && !editLogic.ResetUnit[i].Output)
                            {
                                if (!editLogic.OutputUnit[i].Output[0])
                                {
                                    //出力OFFを許可しない
                                    bCheck[i] = true;
                                }
                            }
                            else
                            {
                                editLogic.OutputUnit[i].Output[0] = editLogic.ControlUnit[j - 4].Output;
                                editLogic.OutputUnit[i].Output[1] = editLogic.ControlUnit[j - 4].Output;
                            }
                        }
                    }
                }
            }
            //リセット制御①②
            if (!bCheck[0] && !bCheck[1])
            {
                // ResetFlag is true when either output is waiting for a reset in this call.
                editLogic.ResetFlag = false;
            }
            else
            {
                editLogic.ResetFlag = true;
            }
        }
        #endregion

        #region Contorolsシミュレ

        /// <summary>
        /// ANDシミュレーション
        /// </summary>
        /// <param name="editLogic">シミュレーションデータ</param>
        /// <param name="i">処理するControlユニット</param>
        /// <returns>ANDの実行フラグ</returns>
        private bool ControlSimulate_And(UserLogic editLogic, int i)
        {
            //ANDで使うArrayListの設定
            ArrayList arrayList = new ArrayList();
            // CheckConecting returns each source as bool.ToString() text, so entries are compared
            // with "False"; an empty list leaves flag true, which makes an AND with no connections
            // read on.
            arrayList = CheckConecting(editLogic, i);
            bool flag = true;
            //Andで使うフラグ設定
            for (int j = 0; j < arrayList.Count; j++)
            {
                if (arrayList[j] as string == false.ToString())
                {
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// ORシミュレーション
        /// </summary>
        /// <param name="editLogic">シミュレーションデータ</param>
        /// <param name="blockNum">処理するControlユニット</param>
        /// <returns>ORの実行フラグ</returns>
        private bool ControlSimulate_Or(UserLogic editLogic, int blockNum)
        {
            //ArrayListの設定
            ArrayList arrayList = new ArrayList();
            arrayList = CheckConecting(editLogic, blockNum);

            //Andで使うフラグ設定
            bool result = false;
            // Any "True" entry makes the OR true; with no connections the result is false.
            for (int i = 0; i < arrayList.Count; i++)
            {
                if (arrayList[i] as string == true.ToString())
                {
                    result = true;
                }
            }
            return result;

        }

        /// <summary>
        ///  接続を確認する処理
        /// </summary>
        /// <param name="editLogic">シミュレーションデータ</param>
        /// <param name="blockNum">処理するControlユニット</param>
        /// <returns>処理で使うArrayList</returns>
        private ArrayList CheckConecting(UserLogic editLogic, int blockNum)
        {
            // Collects the Output of each connected input unit, then adds ControlUnit[0] and
            // ControlUnit[1] when Input[4] and Input[5] are set. Those two are read only for units
            // with a higher index (blockNum at least 1 or 2), so a unit never reads itself or a
            // unit that ControlSimulate evaluates later.
            ArrayList arrayList = new ArrayList();

            for (int i = 0; i < editLogic.InputUnit.Length; i++)
            {
                if (editLogic.ControlUnit[blockNum].Input[i])
                {
                    arrayList.Add(editLogic.InputUnit[i].Output.ToString());
                }
            }
            if (blockNum >= 1 && editLogic.ControlUnit[blockNum].Input[4])
            {
                arrayList.Add(editLogic.ControlUnit[0].Output.ToString());
            }
            if (blockNum >= 2 && editLogic.ControlUnit[blockNum].Input[5])
            {
                arrayList.Add(editLogic.ControlUnit[1].Output.ToString());
            }
            return arrayList;
        }

        /// <summary>
        /// パラレルミューティングシミュレーション
        /// </summary>
        /// <param name="editLogic">シミュレーションデータ</param>
        /// <param name="blockNum">処理するControlユニット</param>
        /// <returns>パラレルミューティングの実行フラグ</returns>
        private bool ControlSimulate_ParallelMuting(UserLogic editLogic, int blockNum, int connectingCount)
        {

            // bReadyON starts from the PNP input's Output and is forced true while muting or
            // override is active, which keeps the control output on while the PNP input is off.
            bool bReadyON = false;

            int pnpLocation = 0;
            int mutingLocation = 0;
            int overrideLocation = 0;

            // For each type, only the last connected input of that type is kept; a type with no
            // connection leaves its location at 0, which points at InputUnit[0].
            for (int i = 0; i < editLogic.InputUnit.Length; i++)
            {
                if (editLogic.ControlUnit[blockNum].Input[i])
                {
                    switch (editLogic.InputUnit[i].Control)
                    {
                        case InputUnit.ControlTypes.PNP_Same:
                        case InputUnit.ControlTypes.PNP_Deff:
                            pnpLocation = i;
                            break;

                        case InputUnit.ControlTypes.Muting_Same:
                        case InputUnit.ControlTypes.Muting_Deff:
                            mutingLocation = i;
                            break;

                        case InputUnit.ControlTypes.Override:
                            overrideLocation = i;
                            break;
                    }
                }
            }

            if (editLogic.InputUnit[pnpLocation].Output)
            {
                bReadyON = true;
            }

            CalculateMuting(editLogic, pnpLocation, mutingLocation);

            // The override machine runs only when exactly three inputs are connected, as with one
            // PNP, one muting and one override input; with fewer, overrideStatus is not advanced
            // here.
            if (connectingCount == 3)
            {
                CalculateOverride(editLogic, mutingLocation, overrideLocation);
            }

            // Active muting resets the override machine, and active override resets the parallel
            // muting machine, so the next activation of either starts from Neutral. Both flags are
            // UserLogic fields and keep their values between calls.
            if (editLogic.MutingOnFlag)
            {
                bReadyON = true;
                overrideStatus = OverrideStatus.Neutral;
            }
            if (editLogic.OverrideOnFlag)
            {
                bReadyON = true;
                pallarelMutingStatus = PallarelMutingStatus.Neutral;
            }

            return bReadyON;
        }

        /// <summary>
        /// シーケンシャルミューティングシミュレーション
        /// </summary>
        /// <param name="editLogic">シミュレーションデータ</param>
        /// <param name="blockNum">処理するControlユニット</param>
        /// <returns>シーケンシャルミューティングの実行フラグ</returns>
        private bool ControlSimulate_Sequential(UserLogic editLogic, int blockNum, int connectingCount)
        {

            // Same flow as the parallel version, but with two muting inputs, an override check
            // that needs four connections, and a muting machine that honours HoldOff.
            bool bReadyON = false;

            int pnpLocation = 0;
            // The first muting-type input goes to slot 0 and the second to slot 1; they become hl1
            // and hl2 in CalculateMuting, so changing which one is wired first changes whether a
            // pass follows the AD or the BC sequence. Unfilled slots stay 0.
            int[] mutingLocation = new int[2];
            int mCounter = 0;
            int overrideLocation = 0;

            //入力位置の認識
            for (int i = 0; i < editLogic.InputUnit.Length; i++)
            {
                if (editLogic.ControlUnit[blockNum].Input[i])
                {
                    switch (editLogic.InputUnit[i].Control)
                    {
                        case InputUnit.ControlTypes.PNP_Same:
                        case InputUnit.ControlTypes.PNP_Deff:
                            pnpLocation = i;
                            break;

                        case InputUnit.ControlTypes.Muting_Same:
                        case InputUnit.ControlTypes.Muting_Deff:
                            mutingLocation[mCounter++] = i;
                            break;

                        case InputUnit.ControlTypes.Override:
                            overrideLocation = i;
                            break;
                    }
                }
            }

            if (editLogic.InputUnit[pnpLocation].Output)
            {
                bReadyON = true;
            }

            CalculateMuting(editLogic, pnpLocation, mutingLocation[0], mutingLocation[1]);

            // Four connections, such as PNP, two muting and override, are needed before the
            // override machine runs.
            if (connectingCount == 4)
            {
                CalculateOverride(editLogic, mutingLocation[0], mutingLocation[1], overrideLocation);
            }

            if (editLogic.MutingOnFlag)
            {
                bReadyON = true;
                overrideStatus = OverrideStatus.Neutral;
            }
            if (editLogic.OverrideOnFlag)
            {
                bReadyON = true;
                // Active override resets sequentialMutingStatus to Neutral; the override machine
                // itself is reset above whenever MutingOnFlag is true.
                sequentialMutingStatus = SequentialMutingStatus.Neutral;
            }

            return bReadyON;
        }

        /// <summary>
        /// インプットセレクトの影響を受けるインプットが取得（最大３接続）
        /// </summary>
        /// <param name="editLogic">シミュレーションロジック</param>
        /// <param name="blockNum">Controlユニットの識別番号</param>
        /// <returns>インプットセレクトの反映を受けるフラグ</returns>
        private bool ControlSimulate_InputSelect(UserLogic editLogic, int blockNum, int connectingCount)
        {
            // Only connections to input units count. With zero connections, or more than three,
            // none of the branches below runs and the result is false.
            bool bIpsFlag = false;
            ArrayList connectedUnits = new ArrayList();

            //接続識別
            for (int i = 0; i < editLogic.InputUnit.Length; i++)
            {
                if (editLogic.ControlUnit[blockNum].Input[i])
                {
                    connectedUnits.Add(editLogic.InputUnit[i]);
                }
            }

            //一接続・・・一接続ではインプットの影響を受けないためfalseを返す
            if (connectedUnits.Count == 1)
            {
                bIpsFlag = false;
            }
            //二接続・・・セレクトキーが左の場合
            else if (connectedUnits.Count == 2)
            {
                // The pair is reordered so that u0 is the KeySelect unit; if the first unit is not
                // KeySelect the two are swapped, even when neither is. The result is true when the
                // key's raw channels read (L,H) and the other unit's Output is on.
                InputUnit u0 = connectedUnits[0] as InputUnit;
                InputUnit u1 = connectedUnits[1] as InputUnit;
                if (!(u0.Control == InputUnit.ControlTypes.KeySelect))
                {
                    InputUnit tmp;
                    tmp = u0;
                    u0 = u1;
                    u1 = tmp;
                }
                if (!u0.Input[0] && u0.Input[1] && u1.Output)
                {
                    bIpsFlag = true;
                }
                else
                {
                    bIpsFlag = false;
                }
            }
            else if (connectedUnits.Count == 3)
            {
                bool bKey1 = false;
                bool bKey2 = false;

                // The loop below moves any KeySelect unit into slot 1, so u[0] and u[2] become the
                // two selectable inputs. A key whose channels agree, (H,H) or (L,L), makes the
                // whole selection false at once.
                InputUnit[] u = new InputUnit[3];
                //左摸から通常入力、KEY1、KEY2にあてる
                for (int j = 0; j < connectedUnits.Count; j++)
                {
                    InputUnit u0 = connectedUnits[j] as InputUnit;
                    if (u0.Control == InputUnit.ControlTypes.KeySelect)
                    {
                        switch (j)
                        {
                            case 0:
                            case 2:
                                connectedUnits[j] = connectedUnits[1];
                                connectedUnits[1] = u0;
                                break;
                            default:
                                break;
                        }
                        if ((u0.Input[0] && u0.Input[1]) || (!u0.Input[0] && !u0.Input[1]))
                        {
                            return false;
                        }
                    }
                }
                for (int j = 0; j < u.Length; j++)
                {
                    u[j] = connectedUnits[j] as InputUnit;
                }

                // KeySelect Output is true only for raw (H,L), so a key at (L,H) selects u[0]
                // through bKey1, and a key at (H,L) selects u[2] through bKey2. Example: with the
                // key at (L,H) and u[0].Output on, bKey1 is true and the result is true whatever
                // u[2] reads.
                if (u[0].Output && !u[1].Output)
                {
                    bKey1 = true;
                }
                if (u[1].Output && u[2].Output)
                {
                    bKey2 = true;
                }
                if (bKey1 || bKey2)
                {
                    bIpsFlag = true;
                }
                else
                {
                    bIpsFlag = false;
                }
            }
            return bIpsFlag;
        }

        #endregion

        #region ミューティングシミュレーション

        /// <summary>
        /// パラレルミューティングシミュレーション計算
        /// </summary>
        /// <param name="editLogic">ロジックデータ</param>
        /// <param name="pnpLocation">ミューティングに影響を与えるPNPの場所</param>
        /// <param name="mutingLocation">チミューティングセンサーの場所</param>
        private void CalculateMuting(UserLogic editLogic, int pnpLocation, int mutingLocation)
        {
            //チミューティングセンサーの計算
            bool[] hl = CalculateInputHighLow(editLogic, mutingLocation);
            // The do-while repeats the switch until a pass leaves the state unchanged, so several
            // transitions can happen in one call with the same inputs. Example: in ON with
            // MutingExitTime 0, (L,L) with the PNP input on goes to Neutral and then to 共通過程
            // within the same call.
            PallarelMutingStatus beforeState;
            do
            {
                beforeState = pallarelMutingStatus;
                switch (pallarelMutingStatus)
                {
                    // Example with MutingInputCondition NoPriority and the PNP output on, one call per
                    // (hl[0], hl[1]): (L,L) gives 共通過程, (H,L) gives AD過程, and (H,H) gives ON with
                    // MutingOnFlag set. Starting from (H,L) without a prior (L,L) stays Neutral.
                    case PallarelMutingStatus.Neutral:
                        if (editLogic.InputUnit[pnpLocation].Output)
                        {
                            if (!hl[0] && !hl[1])
                            {
                                pallarelMutingStatus = PallarelMutingStatus.共通過程;
                            }
                        }
                        break;
                    case PallarelMutingStatus.共通過程:
                        if (editLogic.InputUnit[pnpLocation].Output)
                        {
                            if (hl[0] && !hl[1])
                            {
                                // With condition B_C, (H,L) is not accepted here and falls through
                                // to the check below, which returns to Neutral because a channel
                                // is high.
                                if (editLogic.ParallelMuting.MutingInputCondition == Muting.MutingInputConditions.NoPriority ||
                                    editLogic.ParallelMuting.MutingInputCondition == Muting.MutingInputConditions.A_D)
                                {
                                    pallarelMutingStatus = PallarelMutingStatus.AD過程;
                                    break;
                                }
                            }
                        }
                        if (editLogic.InputUnit[pnpLocation].Output)
                        {
                            if (!hl[0] && hl[1])
                            {
                                if (editLogic.ParallelMuting.MutingInputCondition == Muting.MutingInputConditions.NoPriority ||
                                    editLogic.ParallelMuting.MutingInputCondition == Muting.MutingInputConditions.B_C)
                                {
                                    pallarelMutingStatus = PallarelMutingStatus.BC過程;
                                    break;
                                }
                            }
                        }
                        // A high channel that did not match an allowed direction, or the PNP input
                        // going off, drops the start and returns to Neutral.
                        if (!editLogic.InputUnit[pnpLocation].Output || hl[0] || hl[1])
                        {
                            pallarelMutingStatus = PallarelMutingStatus.Neutral;
                        }
                        break;
                    case PallarelMutingStatus.AD過程:
                        // AD過程 holds while the PNP input is on and the pair reads (H,L); (H,H)
                        // with the PNP input on turns muting on, and any other combination returns
                        // to Neutral.
                        if (editLogic.InputUnit[pnpLocation].Output && hl[0] && hl[1])
                        {
                            pallarelMutingStatus = PallarelMutingStatus.ON;
                            editLogic.MutingOnFlag = true;
                        }
                        else if (!editLogic.InputUnit[pnpLocation].Output || !hl[0] || hl[1])
                        {
                            pallarelMutingStatus = PallarelMutingStatus.Neutral;
                        }
                        break;
                    case PallarelMutingStatus.BC過程:
                        // BC過程 is the mirror case: it holds on (L,H) with the PNP input on, turns
                        // muting on at (H,H), and returns to Neutral otherwise.
                        if (editLogic.InputUnit[pnpLocation].Output && hl[0] && hl[1])
                        {
                            pallarelMutingStatus = PallarelMutingStatus.ON;
                            editLogic.MutingOnFlag = true;
                        }
                        else if (!editLogic.InputUnit[pnpLocation].Output || hl[0] || !hl[1])
                        {
                            pallarelMutingStatus = PallarelMutingStatus.Neutral;
                        }
                        break;
                    case PallarelMutingStatus.ON:
                        // With no exit time, losing either channel ends muting at once and clears
                        // MutingExitFlag; with an exit time, muting stays on and MutingExitFlag is
                        // raised while the machine waits in 出口解除待ち.
                        if (editLogic.ParallelMuting.MutingExitTime == 0)
                        {
                            if (!hl[0] || !hl[1])
                            {
                                pallarelMutingStatus = PallarelMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                                editLogic.MutingExitFlag = false;
                            }
                        }
                        if (editLogic.ParallelMuting.MutingExitTime > 0)
                        {
                            if (!hl[0] || !hl[1])
                            {
                                pallarelMutingStatus = PallarelMutingStatus.出口解除待ち;
                                editLogic.MutingOnFlag = true;
                                editLogic.MutingExitFlag = true;
                            }
                        }
                        break;
                    case PallarelMutingStatus.出口解除待ち:
                        // The wait ends when the PNP input comes back on or when MutingExitFlag is
                        // found false; MutingOnFlag stays true until then.
                        if (editLogic.InputUnit[pnpLocation].Output || !editLogic.MutingExitFlag)
                        {
                            pallarelMutingStatus = PallarelMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                            editLogic.MutingExitFlag = false;
                        }
                        break;
                    default:
                        // An unknown state only logs an error; the state is unchanged, so the loop
                        // stops after this pass.
                        ConetLog.Print(ConetLog.Level.ERR, "[CalculationMuting] this.mutingStateの値が不正です。");
                        break;
                }
            } while (!(beforeState == pallarelMutingStatus));
        }

        /// <summary>
        /// パラレルミューティングオーバーライドシミュレーション
        /// </summary>
        /// <param name="editLogic">ロジックデータ</param>
        /// <param name="mutingLocation">ミューティングセンサーの場所</param>
        /// <param name="overrideLocation">オーバーライドセンサーの場所</param>
        private void CalculateOverride(UserLogic editLogic, int mutingLocation, int overrideLocation)
        {

            //チミューティングセンサーの計算
            bool[] hl = CalculateInputHighLow(editLogic, mutingLocation);

            //オーバーライドセンサーの計算
            bool[] ohl = CalculateInputHighLow(editLogic, overrideLocation);

            // ohl is the override pair after CalculateInputHighLow, which inverts channel 1 for
            // Override: raw (L,H) reads (L,L), raw (H,H) reads (H,L), raw (L,L) reads (L,H), and
            // raw (H,L) reads (H,H). Example with a muting channel active: raw (L,H) gives 過程1,
            // then raw (H,H) gives 過程2, then raw (H,L) gives ON with OverrideOnFlag set.
            OverrideStatus beforeState;
            do
            {
                beforeState = overrideStatus;
                switch (overrideStatus)
                {
                    case OverrideStatus.Neutral:
                        // Override can start only while at least one muting channel is active and
                        // both override channels read low.
                        if (hl[0] || hl[1])
                        {
                            if (!ohl[0] && !ohl[1])
                            {
                                overrideStatus = OverrideStatus.過程1;
                            }
                        }
                        break;

                    case OverrideStatus.過程1:
                        if (hl[0] || hl[1])
                        {
                            if (ohl[0] && !ohl[1])
                            {
                                overrideStatus = OverrideStatus.過程2;
                                break;
                            }
                        }

                        if (hl[0] || hl[1])
                        {
                            if (!ohl[0] && ohl[1])
                            {
                                overrideStatus = OverrideStatus.過程3;
                                break;
                            }
                        }
                        // && binds tighter than ||, so this reads as: no muting channel active, or
                        // any override channel high.
                        if (!hl[0] && !hl[1] || ohl[0] || ohl[1])
                        {
                            overrideStatus = OverrideStatus.Neutral;
                        }
                        break;
                    case OverrideStatus.過程2:
                        if (hl[0] || hl[1])
                        {
                            if (ohl[0] && ohl[1])
                            {
                                overrideStatus = OverrideStatus.ON;
                                editLogic.OverrideOnFlag = true;
                                break;
                            }
                        }
                        // 過程2 holds on (H,L); it returns to Neutral when muting is gone or the
                        // override pair is anything else, unless (H,H) was already taken above.
                        if ((!hl[0] && !hl[1]) || (!ohl[0] || ohl[1]))
                        {
                            overrideStatus = OverrideStatus.Neutral;
                        }
                        break;
                    case OverrideStatus.過程3:
                        if (hl[0] || hl[1])
                        {
                            if (ohl[0] && ohl[1])
                            {
                                overrideStatus = OverrideStatus.ON;
                                editLogic.OverrideOnFlag = true;
                                break;
                            }
                        }
                        // From 過程3, both override channels dropping back to low returns to 過程1
                        // rather than Neutral while muting is active; (L,H) holds 過程3.
                        if (hl[0] || hl[1])
                        {
                            if (!ohl[0] && !ohl[1])
                            {
                                overrideStatus = OverrideStatus.過程1;
                                break;
                            }
                        }
                        // Again && binds first: no muting channel active, or ohl[0] high, or
                        // ohl[1] low, returns to Neutral.
                        if (!hl[0] && !hl[1] || ohl[0] || !ohl[1])
                        {
                            overrideStatus = OverrideStatus.Neutral;
                        }
                        break;
                    case OverrideStatus.ON:
                        // Override ends at once when its pair leaves (H,H), or when both muting
                        // channels are low and there is no exit time. With an exit time and both
                        // muting channels low, it moves to 出口解除待ち and keeps OverrideOnFlag true.
                        if (!ohl[0] || !ohl[1] || (editLogic.ParallelMuting.MutingExitTime == 0 && !hl[0] && !hl[1]))
                        {
                            overrideStatus = OverrideStatus.Neutral;
                            editLogic.OverrideOnFlag = false;
                            editLogic.MutingExitFlag = false;
                        }
                        else if ((editLogic.ParallelMuting.MutingExitTime > 0 && !hl[0]) && !hl[1])
                        {
                            overrideStatus = OverrideStatus.出口解除待ち;
                            editLogic.OverrideOnFlag = true;
                            editLogic.MutingExitFlag = true;
                        }
                        break;
                    case OverrideStatus.出口解除待ち:
                        // MutingExitFlag is shared with the parallel CalculateMuting, so a clear
                        // made there also ends this wait.
                        if (!ohl[0] || !ohl[1] || !editLogic.MutingExitFlag)
                        {
                            overrideStatus = OverrideStatus.Neutral;
                            editLogic.OverrideOnFlag = false;
                            editLogic.MutingExitFlag = false;
                        }
                        break;
                }
            } while (!(beforeState == overrideStatus));
        }

        /// <summary>
        /// シーケンシャルミューティングシミュレーション計算
        /// </summary>
        /// <param name="editLogic">ロジックデータ</param>
        /// <param name="pnpLocation">ミューティングに影響を与えるPNPの場所</param>
        /// <param name="mutingLocation1">チミューティングセンサー1の場所</param>
        /// <param name="mutingLocation2">チミューティングセンサー2の場所</param>
        private void CalculateMuting(UserLogic editLogic, int pnpLocation, int mutingLocation1, int mutingLocation2)
        {

            //チミューティングセンサーの計算
            bool[] hl1 = CalculateInputHighLow(editLogic, mutingLocation1);
            bool[] hl2 = CalculateInputHighLow(editLogic, mutingLocation2);

            // HoldOff blocks the sequential machine. While any of the four channels is high, the
            // state is forced to Neutral and MutingOnFlag is cleared. Once all four are low,
            // HoldOff clears and the machine runs in this same call, reaching 共通過程 if the PNP
            // input is on.
            if (editLogic.HoldOff)
            {
                if (!(hl1[0] || hl1[1] || hl2[0] || hl2[1]))
                {
                    editLogic.HoldOff = false;
                }
                else
                {
                    sequentialMutingStatus = SequentialMutingStatus.Neutral;
                    editLogic.MutingOnFlag = false;
                    return;
                }
            }

            // As in the parallel version, the switch repeats until a pass makes no change. AD
            // example, one call per step, with the PNP input on, NoPriority, and pairs written
            // (hl1)(hl2): (LL)(LL) gives 共通過程, (HL)(LL) gives AD過程, (HH)(LL) gives AD_ON継続1 with
            // MutingOnFlag set, (HH)(HL) gives 継続2, (HH)(HH) gives 継続3, (LH)(HH) gives 継続4, and
            // (LL)(HH) gives 継続5.
            SequentialMutingStatus beforeState;
            do
            {
                beforeState = sequentialMutingStatus;
                switch (sequentialMutingStatus)
                {
                    case SequentialMutingStatus.Neutral:
                        if (editLogic.InputUnit[pnpLocation].Output)
                        {
                            // All four channels must be low before either sequence can start.
                            if (!hl1[0] && !hl1[1] && !hl2[0] && !hl2[1])
                            {
                                sequentialMutingStatus = SequentialMutingStatus.共通過程;
                            }
                        }
                        break;

                    case SequentialMutingStatus.共通過程:
                        if (editLogic.InputUnit[pnpLocation].Output)
                        {
                            // AD starts with only hl1[0] high and BC with only hl2[1] high;
                            // SeqMuting.MutingInputCondition decides which directions are allowed.
                            if (hl1[0] && !hl1[1] && !hl2[0] && !hl2[1])
                            {
                                if (editLogic.SeqMuting.MutingInputCondition == Muting.MutingInputConditions.NoPriority ||
                                    editLogic.SeqMuting.MutingInputCondition == Muting.MutingInputConditions.A_D)
                                {
                                    sequentialMutingStatus = SequentialMutingStatus.AD過程;
                                    break;
                                }
                            }
                        }
                        if (editLogic.InputUnit[pnpLocation].Output)
                        {
                            if (!hl1[0] && !hl1[1] && !hl2[0] && hl2[1])
                            {
                                if (editLogic.SeqMuting.MutingInputCondition == Muting.MutingInputConditions.NoPriority ||
                                    editLogic.SeqMuting.MutingInputCondition == Muting.MutingInputConditions.B_C)
                                {
                                    sequentialMutingStatus = SequentialMutingStatus.BC過程;
                                    break;
                                }
                            }
                        }
                        if (!editLogic.InputUnit[pnpLocation].Output || hl1[0] || hl1[1] ||
                            hl2[0] || hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                        }
                        break;

                    case SequentialMutingStatus.AD過程:
                        // The PNP input is checked only up to this step; from AD_ON継続1 on,
                        // transitions read only the sensor channels.
                        if (editLogic.InputUnit[pnpLocation].Output && hl1[0] && hl1[1] && !hl2[0] && !hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.AD_ON継続1;
                            editLogic.MutingOnFlag = true;
                        }
                        else if (!editLogic.InputUnit[pnpLocation].Output || !hl1[0] || hl1[1] ||
                            hl2[0] || hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                        }
                        break;

                    case SequentialMutingStatus.AD_ON継続1:
                        if (hl1[0] && hl1[1] && hl2[0] && !hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.AD_ON継続2;
                        }
                        else if (!hl1[0] || !hl1[1] || hl2[0] || hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        break;

                    case SequentialMutingStatus.AD_ON継続2:
                        // Without SpecialFlag, (LH)(HL) is also accepted as the step into 継続3.
                        // Losing hl1[1] or hl2[0] while hl1[0] stays high and hl2[1] stays low
                        // parks the machine in AD_BON待; the break leaves the switch, and without
                        // SpecialFlag the next pass turns that into Neutral in the same call.
                        if ((hl1[0] && hl1[1] && hl2[0] && hl2[1]) || (!hl1[0] && hl1[1] && hl2[0] && !hl2[1] && !editLogic.SpecialFlag))
                        {
                            sequentialMutingStatus = SequentialMutingStatus.AD_ON継続3;
                        }
                        else if (!hl1[0] || !hl1[1] || !hl2[0] || hl2[1])
                        {
                            if (hl1[0] && (hl1[1] || hl2[0]) && !hl2[1])
                            {
                                sequentialMutingStatus = SequentialMutingStatus.AD_BON待;
                                break;
                            }
                            else
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                            }
                        }
                        break;

                    case SequentialMutingStatus.AD_ON継続3:
                        // (LH)(HL) keeps 継続3 unchanged because no branch acts on it; other
                        // deviations with hl1[0] still high and another channel high go to
                        // AD_AON待, and the rest end muting.
                        if (!hl1[0] && hl1[1] && hl2[0] && hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.AD_ON継続4;
                        }
                        else if (!hl1[0] || !hl1[1] || !hl2[0] || !hl2[1])
                        {
                            if (hl1[0] || !hl1[1] || !hl2[0] || hl2[1])
                            {
                                if (hl1[0] && (hl1[1] || hl2[0] || hl2[1]))
                                {
                                    sequentialMutingStatus = SequentialMutingStatus.AD_AON待;
                                    break;
                                }
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                            }
                        }
                        break;

                    case SequentialMutingStatus.AD_ON継続4:
                        // (LH) on hl1 with hl2 not both high, or all four high, moves to AD_BOFF待;
                        // anything else except the holding pattern (LH)(HH) ends muting.
                        if (!hl1[0] && !hl1[1] && hl2[0] && hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.AD_ON継続5;
                        }
                        else if (hl1[0] || !hl1[1] || !hl2[0] || !hl2[1])
                        {
                            if (!hl1[0] && hl1[1] && (!hl2[0] || !hl2[1]))
                            {
                                sequentialMutingStatus = SequentialMutingStatus.AD_BOFF待;
                                break;
                            }
                            else if (hl1[0] && hl1[1] && hl2[0] && hl2[1])
                            {
                                sequentialMutingStatus = SequentialMutingStatus.AD_BOFF待;
                            }
                            else
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                            }
                        }
                        break;

                    case SequentialMutingStatus.AD_ON継続5:
                        // 継続5 holds while (LL)(HH) persists and clears any TimeOutFlag left from
                        // AD_終了待; (LH)(HH) or (LL)(LH) moves to AD_終了待, and anything else ends
                        // muting.
                        if (!hl1[0] && !hl1[1] && hl2[0] && hl2[1])
                        {
                            if (editLogic.TimeOutFlag)
                            {
                                editLogic.TimeOutFlag = false;
                            }
                        }
                        else if ((!hl1[0] && hl1[1] && hl2[0] && hl2[1]) || (!hl1[0] && !hl1[1] && !hl2[0] && hl2[1]))
                        {
                            sequentialMutingStatus = SequentialMutingStatus.AD_終了待;
                        }
                        else
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        break;

                    case SequentialMutingStatus.AD_BON待:
                        // Each 待 state checks SpecialFlag first; without it the machine returns to
                        // Neutral and muting ends, in the same call that entered the state,
                        // because the state change makes the loop run again.
                        if (!editLogic.SpecialFlag)
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        else if (hl1[0] && hl1[1] && hl2[0] && !hl2[1])
                        {
                            // Restoring (HH)(HL) resumes the sequence at 継続2; the state holds
                            // while the pattern stays one that none of these branches rejects.
                            sequentialMutingStatus = SequentialMutingStatus.AD_ON継続2;
                        }
                        else if (!hl1[0] || (!hl1[1] && !hl2[0]) || hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        break;
                    case SequentialMutingStatus.AD_AON待:
                        if (!editLogic.SpecialFlag)
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        else if (hl1[0] && hl1[1] && hl2[0] && hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.AD_ON継続3;
                        }
                        else if (!hl1[1] && !hl2[0])
                        {
                            // Losing both hl1[1] and hl2[0] sets HoldOff, which blocks this
                            // machine until all four channels are low and, with SpecialFlag,
                            // forces the control output off in ControlSimulate.
                            editLogic.HoldOff = true;
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        else if (!hl1[0] || (!hl1[1] && !hl2[1]) || (!hl2[0] && !hl2[1]))
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        break;
                    case SequentialMutingStatus.AD_BOFF待:
                        if (!editLogic.SpecialFlag)
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        else if (!hl1[0] && hl1[1] && hl2[0] && hl2[1])
                        {
                            // (LH)(HH) resumes 継続4; all four high keeps AD_BOFF待 waiting.
                            sequentialMutingStatus = SequentialMutingStatus.AD_ON継続4;
                        }
                        else if (hl1[0] || !hl1[1] || (!hl2[0] && !hl2[1]))
                        {
                            if (!hl1[0] || !hl1[1] || !hl2[0] || !hl2[1])
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                            }
                        }
                        break;
                    case SequentialMutingStatus.AD_終了待:
                        if (!editLogic.SpecialFlag)
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        else if (!hl1[0] && !hl1[1] && hl2[0] && hl2[1])
                        {
                            editLogic.TimeOutFlag = false;
                            sequentialMutingStatus = SequentialMutingStatus.AD_ON継続5;
                        }
                        else if (hl1[0] || !hl1[1] || !hl2[0] || !hl2[1])
                        {
                            // (LL)(LH) is tolerated for one call. Example with SpecialFlag: from
                            // 継続5, (LL)(LH) enters 終了待 and sets TimeOutFlag in the same call; a
                            // second (LL)(LH) call goes to Neutral and ends muting; a return to
                            // (LL)(HH) in between goes back to 継続5 and clears the flag.
                            if (!hl1[0] && !hl1[1] && !hl2[0] && hl2[1] && !editLogic.TimeOutFlag)
                            {
                                editLogic.TimeOutFlag = true;
                            }
                            else if (!hl1[0] && !hl1[1] && !hl2[0] && hl2[1] && editLogic.TimeOutFlag)
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                                editLogic.TimeOutFlag = false;
                            }
                            else
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                                editLogic.TimeOutFlag = false;
                            }
                        }
                        break;

                    case SequentialMutingStatus.BC過程:
                        // The BC sequence mirrors AD from the other sensor: (LL)(LH) gives BC過程,
                        // (LL)(HH) gives BC_ON継続1 with MutingOnFlag set, (LH)(HH) gives 継続2,
                        // (HH)(HH) gives 継続3, (HH)(HL) gives 継続4, and (HH)(LL) gives 継続5.
                        if (editLogic.InputUnit[pnpLocation].Output && !hl1[0] && !hl1[1] && hl2[0] && hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.BC_ON継続1;
                            editLogic.MutingOnFlag = true;
                        }
                        else if (!editLogic.InputUnit[pnpLocation].Output || hl1[0] || hl1[1] ||
                            hl2[0] || !hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                        }
                        break;
                    case SequentialMutingStatus.BC_ON継続1:
                        if (!hl1[0] && hl1[1] && hl2[0] && hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.BC_ON継続2;
                            editLogic.MutingOnFlag = true;
                        }
                        else if (hl1[0] || hl1[1] || !hl2[0] || !hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        break;
                    case SequentialMutingStatus.BC_ON継続2:
                        // Without SpecialFlag, (LH)(HL) also advances to 継続3. Deviations with
                        // hl1[1] or hl2[0] low go to BC_AON待, and other deviations end muting.
                        if ((hl1[0] && hl1[1] && hl2[0] && hl2[1]) || (!hl1[0] && hl1[1] && hl2[0] && !hl2[1] && !editLogic.SpecialFlag))
                        {
                            sequentialMutingStatus = SequentialMutingStatus.BC_ON継続3;
                            editLogic.MutingOnFlag = true;
                        }
                        else if (hl1[0] || !hl1[1] || !hl2[0] || !hl2[1])
                        {
                            if (!hl1[1] || !hl2[0])
                            {
                                sequentialMutingStatus = SequentialMutingStatus.BC_AON待;
                            }
                            else
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                            }
                        }
                        break;
                    case SequentialMutingStatus.BC_ON継続3:
                        if (hl1[0] && hl1[1] && hl2[0] && !hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.BC_ON継続4;
                            editLogic.MutingOnFlag = true;
                        }
                        else if (!hl1[0] || !hl1[1] || !hl2[0] || !hl2[1])
                        {
                            if (hl1[0] || !hl1[1] || !hl2[0] || hl2[1])
                            {
                                // (LH)(HL) keeps 継続3; other deviations with hl1[0], hl1[1] or
                                // hl2[0] low go to BC_DON待.
                                if (!hl1[0] || !hl1[1] || !hl2[0])
                                {
                                    sequentialMutingStatus = SequentialMutingStatus.BC_DON待;
                                }
                                else
                                {
                                    sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                    editLogic.MutingOnFlag = false;
                                }
                            }
                        }
                        break;
                    case SequentialMutingStatus.BC_ON継続4:
                        if (hl1[0] && hl1[1] && !hl2[0] && !hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.BC_ON継続5;
                            editLogic.MutingOnFlag = true;
                        }
                        else if (!hl1[0] || !hl1[1] || !hl2[0] || hl2[1])
                        {
                            // Deviations with hl1[0] or hl1[1] low, or with hl2[1] back on, go to
                            // BC_CON待.
                            if (!hl1[0] || !hl1[1] || hl2[1])
                            {
                                sequentialMutingStatus = SequentialMutingStatus.BC_CON待;
                            }
                            else
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                            }
                        }
                        break;
                    case SequentialMutingStatus.BC_ON継続5:
                        // 継続5 holds while (HH)(LL) persists and clears TimeOutFlag; (HH)(HL) or
                        // (HL)(LL) moves to BC_終了待, and anything else ends muting.
                        if (hl1[0] && hl1[1] && !hl2[0] && !hl2[1])
                        {
                            if (editLogic.TimeOutFlag)
                            {
                                editLogic.TimeOutFlag = false;
                            }
                        }
                        else if (hl1[0] && hl1[1] && hl2[0] && !hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.BC_終了待;
                        }
                        else if (hl1[0] && !hl1[1] && !hl2[0] && !hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.BC_終了待;
                        }
                        else
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        break;
                    case SequentialMutingStatus.BC_AON待:
                        if (!editLogic.SpecialFlag)
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        else if (hl1[0] || !hl1[1] || !hl2[0] || !hl2[1])
                        {
                            // BC_AON待 holds while hl2[1] stays high with hl1[1] or hl2[0] also
                            // high, and returns to Neutral otherwise; none of its branches leads
                            // back into the BC sequence.
                            if (!hl2[1] || (!hl1[1] && !hl2[0]))
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                            }
                        }
                        break;
                    case SequentialMutingStatus.BC_DON待:
                        if (!editLogic.SpecialFlag)
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        else if (hl1[0] && hl1[1] && hl2[0] && hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.BC_ON継続3;
                        }
                        else if (!hl1[1] && !hl2[0])
                        {
                            // As in AD_AON待, losing both hl1[1] and hl2[0] sets HoldOff and ends
                            // muting.
                            editLogic.HoldOff = true;
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        else if (!hl2[1] || (!hl1[0] && !hl1[1]) || (!hl1[0] && !hl2[0]))
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        break;
                    case SequentialMutingStatus.BC_CON待:
                        if (!editLogic.SpecialFlag)
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        else if (hl1[0] && hl1[1] && hl2[0] && !hl2[1])
                        {
                            // (HH)(HL) resumes 継続4. Among other patterns, hl1 both low, hl2[0] low
                            // or hl2[1] high ends muting; all four high is not tested here and so
                            // holds the state.
                            sequentialMutingStatus = SequentialMutingStatus.BC_ON継続4;
                        }
                        else if (!hl1[0] || !hl1[1] || !hl2[0] || !hl2[1])
                        {
                            if ((!hl1[0] && !hl1[1]) || (!hl2[0] || hl2[1]))
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                            }
                        }
                        break;
                    case SequentialMutingStatus.BC_終了待:
                        if (!editLogic.SpecialFlag)
                        {
                            sequentialMutingStatus = SequentialMutingStatus.Neutral;
                            editLogic.MutingOnFlag = false;
                        }
                        else if (hl1[0] && hl1[1] && !hl2[0] && !hl2[1])
                        {
                            sequentialMutingStatus = SequentialMutingStatus.BC_ON継続5;
                        }
                        else if (!hl1[0] || !hl1[1] || !hl2[0] || hl2[1])
                        {
                            // Same one-call tolerance as AD_終了待, for the pattern (HL)(LL): the
                            // first sighting sets TimeOutFlag, and the next call ends muting.
                            if (hl1[0] && !hl1[1] && !hl2[0] && !hl2[1] && !editLogic.TimeOutFlag)
                            {
                                editLogic.TimeOutFlag = true;
                            }
                            else if (hl1[0] && !hl1[1] && !hl2[0] && !hl2[1] && editLogic.TimeOutFlag)
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                                editLogic.TimeOutFlag = false;
                            }
                            else
                            {
                                sequentialMutingStatus = SequentialMutingStatus.Neutral;
                                editLogic.MutingOnFlag = false;
                                editLogic.TimeOutFlag = false;
                            }
                        }
                        break;
                    default:
                        ConetLog.Print(ConetLog.Level.ERR, "[CalculationMuting] this.sequentialMutingStatsの値が不正です。");
                        break;
                }
            } while (!(beforeState == sequentialMutingStatus));
        }

        /// <summary>
        /// シーケンシャルミューティングシミュレーションオーバーライド計算
        /// </summary>
        /// <param name="editLogic">ロジックデータ</param>
        /// <param name="mutingLocation1">チミューティングセンサー1の場所</param>
        /// <param name="mutingLocation2">チミューティングセンサー2の場所</param>
        /// <param name="overrideLocation">オーバーライドセンサーの場所</param>
        private void CalculateOverride(UserLogic editLogic, int mutingLocation1, int mutingLocation2, int overrideLocation)
        {

            //チミューティングセンサーの計算
            bool[] hl1 = CalculateInputHighLow(editLogic, mutingLocation1);
            bool[] hl2 = CalculateInputHighLow(editLogic, mutingLocation2);
            //オーバーライドセンサーの計算
            bool[] ohl = CalculateInputHighLow(editLogic, overrideLocation);

            // Same start sequence as the parallel override, with muting active meaning any of the
            // four sensor channels high. ON ends as soon as all four are low or the override pair
            // leaves (H,H); there is no exit wait, MutingExitFlag is not touched, and 過程3 returns
            // to Neutral rather than 過程1 when both override channels drop.
            OverrideStatus beforeState;
            do
            {
                beforeState = overrideStatus;
                switch (overrideStatus)
                {
                    case OverrideStatus.Neutral:
                        if (hl1[0] || hl1[1] || hl2[0] || hl2[1])
                        {
                            if (!ohl[0] && !ohl[1])
                            {
                                overrideStatus = OverrideStatus.過程1;
                            }
                        }
                        break;
                    case OverrideStatus.過程1:
                        if (hl1[0] || hl1[1] || hl2[0] || hl2[1])
                        {
                            if (ohl[0] && !ohl[1])
                            {
                                overrideStatus = OverrideStatus.過程2;
                                break;
                            }
                        }
                        if (hl1[0] || hl1[1] || hl2[0] || hl2[1])
                        {
                            if (!ohl[0] && ohl[1])
                            {
                                overrideStatus = OverrideStatus.過程3;
                                break;
                            }
                        }
                        if ((!hl1[0] && !hl1[1] && !hl2[0] && !hl2[1]) || (ohl[0] || ohl[1]))
                        {
                            overrideStatus = OverrideStatus.Neutral;
                        }
                        break;
                    case OverrideStatus.過程2:
                        if (hl1[0] || hl1[1] || hl2[0] || hl2[1])
                        {
                            if (ohl[0] && ohl[1])
                            {
                                overrideStatus = OverrideStatus.ON;
                                editLogic.OverrideOnFlag = true;
                                break;
                            }
                        }
                        if ((!hl1[0] && !hl1[1] && !hl2[0] && !hl2[1]) || (!ohl[0] || ohl[1]))
                        {
                            overrideStatus = OverrideStatus.Neutral;
                        }
                        break;
                    case OverrideStatus.過程3:
                        if (hl1[0] || hl1[1] || hl2[0] || hl2[1])
                        {
                            if (ohl[0] && ohl[1])
                            {
                                overrideStatus = OverrideStatus.ON;
                                editLogic.OverrideOnFlag = true;
                                break;
                            }
                        }
                        if ((!hl1[0] && !hl1[1] && !hl2[0] && !hl2[1]) || (ohl[0] || !ohl[1]))
                        {
                            overrideStatus = OverrideStatus.Neutral;
                        }
                        break;
                    case OverrideStatus.ON:
                        if ((!hl1[0] && !hl1[1] && !hl2[0] && !hl2[1]) || (!ohl[0] || !ohl[1]))
                        {
                            overrideStatus = OverrideStatus.Neutral;
                            editLogic.OverrideOnFlag = false;
                        }
                        break;
                }
            } while (!(overrideStatus == beforeState));
        }

        /// <summary>
        /// ミューティングセンサーHLシミュレーション計算
        /// </summary>
        /// <param name="editLogic">ロジックデータ</param>
        /// <param name="location">Controlsブロック場所</param>
        /// <returns>得られたHlLow</returns>
        private bool[] CalculateInputHighLow(UserLogic editLogic, int location)
        {
            // Normalizes a channel pair so that Muting_Same raw (H,H) and Muting_Deff or Override
            // raw (H,L) both read (H,H): the first passes both channels through, the others invert
            // channel 1. Any other input type logs an error and returns (false, false), which also
            // happens when a location was left at 0 and InputUnit[0] has another type.
            bool[] bHL1 = new bool[2];
            switch (editLogic.InputUnit[location].Control)
            {
                case InputUnit.ControlTypes.Muting_Same:
                    bHL1[0] = editLogic.InputUnit[location].Input[0];
                    bHL1[1] = editLogic.InputUnit[location].Input[1];
                    break;
                case InputUnit.ControlTypes.Muting_Deff:
                    bHL1[0] = editLogic.InputUnit[location].Input[0];
                    bHL1[1] = !editLogic.InputUnit[location].Input[1];
                    break;
                case InputUnit.ControlTypes.Override:
                    bHL1[0] = editLogic.InputUnit[location].Input[0];
                    bHL1[1] = !editLogic.InputUnit[location].Input[1];
                    break;
                default:
                    ConetLog.Print(ConetLog.Level.ERR, "[CalculationMuting] editLogic.InputUnit[location].Controlの値が不正です。");
                    break;
            }
            return bHL1;
        }
        #endregion
    }
}
