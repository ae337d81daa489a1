/*
 * Converts between the controller's byte telegrams and the application's setting objects.
 * MakeHeaderCommand builds a 64-byte request header from a TelegramCommand. MakeSendPlcCommCommand
 * and MakeSendUserLogicCommand write PlcCommSetting and UserLogic values into fixed-size buffers
 * at fixed offsets. The Analyze methods read received buffers at those same offsets back into new
 * objects, using ChangeControlStatus for one-byte on/off states. Multi-byte fields go through
 * BitConverter, so byte order follows the machine, low byte first on little-endian hardware.
 * Encoding and decoding of the user logic both test Settings.Default.ProgramVersion, which decides
 * the layout of the muting fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using SF_C20.Properties;

namespace SF_C20
{
    /// <summary>
    /// Holds no per-instance state, only constants, so one instance can serve any number of encode
    /// and decode calls in any order.
    /// </summary>
    public class Commands
    {
        #region 定数宣言
        // ACKとDC1の送信データを定義
        private const Int32 ACK = 0x06;
        /// <summary>
        /// Written to byte 2 of every header built by MakeHeaderCommand.
        /// </summary>
        private const Int32 DC1 = 0x11;

        // Byte2, Byte3 デバイス番号
        private const Int32 RCV_DEVICE_NUMBER = 0x21;
        /// <summary>
        /// Written to byte 0 of every header built by MakeHeaderCommand.
        /// </summary>
        private const Int32 SEND_DEVICE_NUMBER = 0x59;

        // Byte5 ステップ番号
        private const Int32 RCV_TELEGRAM_COUNT = 0x01;

        private const Int32 RETRY = 3;
        #endregion

        #region 列挙型定義
        /// <summary>
        /// Each member selects a group byte and a sub-code byte in MakeHeaderCommand; history
        /// members of the same group differ only in the sub-code, counting from 0x10 for the newest
        /// entry up to 0x14 for four times ago.
        /// </summary>
        public enum TelegramCommand
        {
            LogicSetting_Read,
            CommProtocolSetting_Read,
            PasswordSetting_Read,
            ControllerStatusGetting_Read,
            ControllerInitialStatusGetting_Read,
            /// <summary>
            /// Shares group 0x10 with the other setting-history members but uses sub-code 0x0F, one
            /// below the newest entry.
            /// </summary>
            SettingHistoryGetting_BodySetting,
            SettingHistoryGetting_New,
            SettingHistoryGetting_OneTimeAgo,
            SettingHistoryGetting_TwoTimesAgo,
            SettingHistoryGetting_ThreeTimesAgo,
            SettingHistoryGetting_FourTimesAgo,
            CommProtocolSettingHistoryGetting_New,
            PasswordHistoryGetting_New,
            LockoutInfoHistoryGetting_New,
            LockoutInfoHistoryGetting_OneTimeAgo,
            LockoutInfoHistoryGetting_TwoTimesAgo,
            LockoutInfoHistoryGetting_ThreeTimesAgo,
            LockoutInfoHistoryGetting_FourTimesAgo,
            Initialization_Nomal,
            Initialization_Full,
            MemoryAccess_MemoryRead,
            MemoryAccess_MemoryWrite,
            DeviceCodeSetting_Write
        }
        #endregion
        #region コンストラクタ
        // コンストラクタ
        public Commands()
        {
        }
        #endregion

        #region パブリック メソッド
        /// <summary>
        /// 指定したテレグラム操作に対応した配列を生成する
        /// </summary>
        /// <param name="tc">テレグラムコマンド</param>
        public byte[] MakeHeaderCommand(TelegramCommand tc)
        {
            // The header is always 64 bytes; bytes 0 to 2 and 4 to 5 are set here, while byte 3
            // and bytes 6 to 63 keep their zero default.
            byte[] commands = new byte[64];

            commands[0] = SEND_DEVICE_NUMBER;
            commands[1] = 0x00;
            commands[2] = DC1;
            // Byte 4 is the command group and byte 5 the sub-code; for example
            // LockoutInfoHistoryGetting_TwoTimesAgo yields 0x13 followed by 0x12.
            switch (tc)
            {
                case TelegramCommand.LogicSetting_Read:
                    commands[4] = 0x20;
                    commands[5] = 0x01;
                    break;
                case TelegramCommand.CommProtocolSetting_Read:
                    commands[4] = 0x21;
                    commands[5] = 0x01;
                    break;
                case TelegramCommand.PasswordSetting_Read:
                    commands[4] = 0x22;
                    commands[5] = 0x01;
                    break;
                case TelegramCommand.ControllerStatusGetting_Read:
                    commands[4] = 0x01;
                    commands[5] = 0x01;
                    break;
                case TelegramCommand.ControllerInitialStatusGetting_Read:
                    commands[4] = 0x02;
                    commands[5] = 0x01;
                    break;
                // Setting history counts back from 0x10 (newest) to 0x14 (four times ago) under
                // group 0x10; lockout history uses the same sub-codes under group 0x13.
                case TelegramCommand.SettingHistoryGetting_New:
                    commands[4] = 0x10;
                    commands[5] = 0x10;
                    break;
                case TelegramCommand.SettingHistoryGetting_OneTimeAgo:
                    commands[4] = 0x10;
                    commands[5] = 0x11;
                    break;
                case TelegramCommand.SettingHistoryGetting_TwoTimesAgo:
                    commands[4] = 0x10;
                    commands[5] = 0x12;
                    break;
                case TelegramCommand.SettingHistoryGetting_ThreeTimesAgo:
                    commands[4] = 0x10;
                    commands[5] = 0x13;
                    break;
                case TelegramCommand.SettingHistoryGetting_FourTimesAgo:
                    commands[4] = 0x10;
                    commands[5] = 0x14;
                    break;
                case TelegramCommand.SettingHistoryGetting_BodySetting:
                    commands[4] = 0x10;
                    commands[5] = 0x0F;
                    break;
                case TelegramCommand.CommProtocolSettingHistoryGetting_New:
                    commands[4] = 0x11;
                    commands[5] = 0x10;
                    break;
                case TelegramCommand.PasswordHistoryGetting_New:
                    commands[4] = 0x12;
                    commands[5] = 0x10;
                    break;
                case TelegramCommand.LockoutInfoHistoryGetting_New:
                    commands[4] = 0x13;
                    commands[5] = 0x10;
                    break;
                case TelegramCommand.LockoutInfoHistoryGetting_OneTimeAgo:
                    commands[4] = 0x13;
                    commands[5] = 0x11;
                    break;
                case TelegramCommand.LockoutInfoHistoryGetting_TwoTimesAgo:
                    commands[4] = 0x13;
                    commands[5] = 0x12;
                    break;
                case TelegramCommand.LockoutInfoHistoryGetting_ThreeTimesAgo:
                    commands[4] = 0x13;
                    commands[5] = 0x13;
                    break;
                case TelegramCommand.LockoutInfoHistoryGetting_FourTimesAgo:
                    commands[4] = 0x13;
                    commands[5] = 0x14;
                    break;
                // Both initializations share group 0x30 and differ only in the sub-code, 0x20 for
                // normal and 0x21 for full.
                case TelegramCommand.Initialization_Nomal:
                    commands[4] = 0x30;
                    commands[5] = 0x20;
                    break;
                case TelegramCommand.Initialization_Full:
                    commands[4] = 0x30;
                    commands[5] = 0x21;
                    break;
                case TelegramCommand.MemoryAccess_MemoryRead:
                    commands[4] = 0x40;
                    commands[5] = 0x30;
                    break;
                case TelegramCommand.MemoryAccess_MemoryWrite:
                    commands[4] = 0x40;
                    commands[5] = 0x31;
                    break;
                case TelegramCommand.DeviceCodeSetting_Write:
                    commands[4] = 0x50;
                    commands[5] = 0x02;
                    break;
                default:
                    // Every declared member has a case, so this is reached only by an integer cast
                    // to TelegramCommand outside the declared values.
                    throw new Exception("存在しないTelegramCommandが指定されました。");
            }
            return commands;
        }

        /// <summary>
        /// 指定したPLC通信設定操作に対応した配列を生成する
        /// </summary>
        /// <param name="pcs">PLC通信設定設定情報</param>
        public byte[] MakeSendPlcCommCommand(PlcCommSetting pcs)
        {
            // Bytes 0 to 5 stay zero; the settings occupy bytes 6, 7 and 8 only.
            byte[] commands = new byte[64];
            // BitArray.CopyTo packs these eight flags into one byte with flag 0 in the least
            // significant bit and flag 7 in the most significant.
            BitArray ba = new BitArray(8);
            int byteCounter = 6;

            // Bits 7 and 6 carry parity as 00 for Odd, 01 for Even and 10 for Invalid;
            // AnalyzePlcCommCommand reads the same two bits back.
            switch (pcs.PartyBit)
            {
                case PlcCommSetting.PartyBits.Odd:
                    ba.Set(7, false);
                    ba.Set(6, false);
                    break;
                case PlcCommSetting.PartyBits.Even:
                    ba.Set(7, false);
                    ba.Set(6, true);
                    break;
                case PlcCommSetting.PartyBits.Invalid:
                    ba.Set(7, true);
                    ba.Set(6, false);
                    break;
            }
            // Bit 0 is the stop-bit flag and bits 1 to 5 are never set; for example Even parity
            // with two stop bits packs to 0x41.
            switch (pcs.StopBit)
            {
                case PlcCommSetting.StopBits.oneBit:
                    ba.Set(0, false);
                    break;
                case PlcCommSetting.StopBits.twoBit:
                    ba.Set(0, true);
                    break;
            }
            // The post-increment writes byte 6 and leaves byteCounter at 7 for the speed index.
            ba.CopyTo(commands, byteCounter++);
            // Speed is stored as an index, 0 for 9600 bps up to 4 for 115200 bps, and each case
            // advances byteCounter to 8.
            switch (pcs.PlcSpeed)
            {
                case PlcCommSetting.PlcSpeeds.br9600bps:
                    commands[byteCounter++] = 0;
                    break;
                case PlcCommSetting.PlcSpeeds.br19200bps:
                    commands[byteCounter++] = 1;
                    break;
                case PlcCommSetting.PlcSpeeds.br38400bps:
                    commands[byteCounter++] = 2;
                    break;
                case PlcCommSetting.PlcSpeeds.br57600bps:
                    commands[byteCounter++] = 3;
                    break;
                case PlcCommSetting.PlcSpeeds.br115200bps:
                    commands[byteCounter++] = 4;
                    break;
            }
            // The byte cast keeps only the low eight bits of the address, so 300 would be stored
            // as 44.
            commands[byteCounter] = (byte)pcs.PlcAddress;

            return commands;
        }


        /// <summary>
        /// 指定したロジック設定書き込み操作に対応した配列を生成する
        /// </summary>
        /// <param name="ul">制御論理設定</param>
        public byte[] MakeSendUserLogicCommand(UserLogic ul)
        {
            // Fixed 256-byte image of the control logic; each cursor below starts at its field's
            // offset and advances by a fixed stride per unit.
            byte[] commands = new byte[256];
            // Input unit control codes sit at 22, 26, 30 and so on; the variable is reused at the
            // end for the customer number at 222.
            short byteCountControl = 22;
            // Two-byte safety discrepancy times sit at 24, 28, 32 and so on, interleaved with the
            // control codes; reused at the end for the logic name at 224.
            short byteCountSafety = 24;
            // Filter data takes four consecutive bytes per input unit from 38.
            short byteCountSafetyInputFilterData = 38;
            // Control unit mode bytes sit at 54 and 58 for the first two units and at 70 and 74
            // for the next two.
            short byteCountInputData = 54;
            // Control unit input and muting masks sit at 56-57 and 60-61, then 72-73 and 76-77.
            short byteCountMutingOverrideData = 56;
            // Each output unit owns an 8-byte block starting here, at 94, 102 and so on, with its
            // primary input code in the first byte.
            short byteCountPrimaryData = 94;
            // Off delay takes offset 2 of each output block (96, 104, ...).
            short byteCountOffDelayTime = 96;
            // On delay takes offsets 4 to 7 of each output block (98, 106, ...).
            short byteCountOnDelayTime = 98;
            // Start of the common muting block; the sequential muting block is written separately
            // from 206.
            short byteCountMutingCondition = 182;
           
            byte[] cd = new byte[2];
            byte[] ld = new byte[8];

            // Reused for every control unit; each pass overwrites bits 0 to InputUnit.Length - 1,
            // so InputUnit.Length must not exceed 8.
            BitArray inputs = new BitArray(8);
            // Starts all false, so control unit 0, which sets no muting bits, sends a zero muting
            // byte; unit n sets bits 0 to n - 1, which covers every bit set by earlier units.
            BitArray mutings = new BitArray(8);
            long dt;//ディレイカウンタ

            //startタイム
            Array.Copy(BitConverter.GetBytes(DateTime.Now.Ticks), 0, commands, 8, 8);
            //InputUnit入力設定
            for (int cAddsum = 0; cAddsum < ul.InputUnit.Length; cAddsum++)//
            {
                //入力設定
                switch (ul.InputUnit[cAddsum].Control)
				{
					// Control codes run from 0x00 to 0x0B and are decoded by the matching switch
					// in AnalyzeUserLogicCommand; an undeclared value throws before any later
					// field is written.
					case InputUnit.ControlTypes.NoInput:
                        commands[byteCountControl] = 0x00;
                        break;
					case InputUnit.ControlTypes._2NC:
                        commands[byteCountControl] = 0x01;
                        break;
					case InputUnit.ControlTypes._1NO_1NC:
                        commands[byteCountControl] = 0x02;
                        break;
					case InputUnit.ControlTypes._1NC:
                        commands[byteCountControl] = 0x03;
                        break;
					case InputUnit.ControlTypes.PNP_Same:
                        commands[byteCountControl] = 0x04;
                        break;
					case InputUnit.ControlTypes.PNP_Deff:
                        commands[byteCountControl] = 0x05;
                        break;
					case InputUnit.ControlTypes.Muting_Same:
                        commands[byteCountControl] = 0x06;
                        break;
					case InputUnit.ControlTypes.Muting_Deff:
                        commands[byteCountControl] = 0x07;
                        break;
					case InputUnit.ControlTypes.Override:
                        commands[byteCountControl] = 0x08;
                        break;
					case InputUnit.ControlTypes.KeySelect:
                        commands[byteCountControl] = 0x09;
                        break;
					case InputUnit.ControlTypes.Test:
                        commands[byteCountControl] = 0x0A;
                        break;
					case InputUnit.ControlTypes.PNP_One:
                        commands[byteCountControl] = 0x0B;
                        break;
					default:
						throw new Exception("InputUnit.ControlTypesの値が不正です。");
                }
                // Moves to the next unit's control byte, stepping over the two bytes that hold
                // this unit's safety time.
                byteCountControl += 4;

                //安全入力の不一致時間
                dt = (long)((ul.InputUnit[cAddsum].SafetyInputDiscrepancyTime + 0.0001) * 1000);

                // Seconds become milliseconds: (0.5 + 0.0001) * 1000 = 500.1, truncated to 500 and
                // written as 0xF4, 0x01. The small addition lifts products such as 499.9999 above
                // the whole number before truncation. A result of 0, which any time below about
                // 0.0009 s gives, is sent as 0xFFFF, and the decoder turns that back into 0.
                if (dt == 0)
                {
                    commands[byteCountSafety++] = 0xFF;
                    commands[byteCountSafety++] = 0xFF;
                }
                else
                {
                    // Only the two low bytes are sent, so 65.536 s or more wraps around.
                    byte[] t = BitConverter.GetBytes(dt);
                    commands[byteCountSafety++] = t[0];
                    commands[byteCountSafety++] = t[1];
                }
                // Skips the next unit's control code, keeping safety times at a 4-byte stride.
                byteCountSafety += 2;
            }

            // フィルタ入力
            for (int cAddsum = 0; cAddsum < ul.InputUnit.Length; cAddsum++)//
            {
                // Writes ON-OFF then OFF-ON for index 0, then the same pair for index 1, giving
                // four consecutive bytes per input unit.
                for (int dCounter = 0; dCounter < 2; dCounter++)
                {
                    // Values are sent in hundredths, low byte only: 0.05 becomes 5, and 2.56 or
                    // more wraps because only temp[0] is kept.
                    byte[] temp = BitConverter.GetBytes((int)(ul.InputUnit[cAddsum].FilterData_ONOFF[dCounter] * 100));
                    commands[byteCountSafetyInputFilterData++] = temp[0];
                    byte[] temp2 = BitConverter.GetBytes((int)(ul.InputUnit[cAddsum].FilterData_OFFON[dCounter] * 100));
                    commands[byteCountSafetyInputFilterData++] = temp2[0];
                }
            }
            //InputData入力設定
            for (int control = 0; control < ul.ControlUnit.Length; control++)
            {
                // Units 2 and up continue from 70 and 72 instead of 62 and 64, so bytes 62 to 69
                // stay zero.
                if (control == 2)
                {
                    byteCountInputData = 70;   //70バイト目から
                    byteCountMutingOverrideData = 72;
                }
                //モード
                ControlUnit.ControlTypes cWay = ul.ControlUnit[control].Control;
                // Mode codes run from 0x01 to 0x06, with NoControl as 0x00; an undeclared value
                // throws.
                switch (cWay)
                {
                    case ControlUnit.ControlTypes.AND:
                        commands[byteCountInputData] = 0x01;
                        break;
                    case ControlUnit.ControlTypes.OR:
                        commands[byteCountInputData] = 0x02;
                        break;
                    case ControlUnit.ControlTypes.ParallelMuting:
                        commands[byteCountInputData] = 0x03;
                        break;
                    case ControlUnit.ControlTypes.SequentialMuting:
                        commands[byteCountInputData] = 0x04;
                        break;
                    case ControlUnit.ControlTypes.BothHands:
                        commands[byteCountInputData] = 0x05;
                        break;
                    case ControlUnit.ControlTypes.InputSelect:
                        commands[byteCountInputData] = 0x06;
                        break;
                    case ControlUnit.ControlTypes.NoControl:
                        commands[byteCountInputData] = 0x00;
                        break;
                    default:
                        throw new Exception("ControlUnit.ControlTypesの値が不正です。");
                }
                // A 4-byte stride: after the mode byte come the two mask bytes and one byte left
                // zero.
                byteCountInputData += 4;


                //Input
                for (int cAddsum = 0; cAddsum < ul.InputUnit.Length; cAddsum++)//入力設定配下の接点数
                {
                    // Input flag i becomes bit i of the first mask byte, bit 0 for input 0.
                    if (ul.ControlUnit[control].Input[cAddsum] == true)
                    {
                        inputs.Set(cAddsum, true);
                    }
                    else
                    {
                        inputs.Set(cAddsum, false);
                    }
                }
                // Unit n also sends n flags taken from Input[4] onward: unit 1 reads Input[4],
                // unit 2 Input[4] and Input[5], unit 3 Input[4] to Input[6].
                if (control >= 1)
                {
                    for (int cAddsum = 0; cAddsum < control; cAddsum++)//入力設定配下の接点数
                    {
                        if (ul.ControlUnit[control].Input[cAddsum + 4] == true)
                        {
                            mutings.Set(cAddsum, true);
                        }
                        else
                        {
                            mutings.Set(cAddsum, false);
                        }
                    }
                }
                // Input mask first, muting mask second; the extra +2 brings the cursor to the next
                // unit's masks at a 4-byte stride.
                inputs.CopyTo(commands, byteCountMutingOverrideData++);
                mutings.CopyTo(commands, byteCountMutingOverrideData++);
                byteCountMutingOverrideData += 2;
            }

            //制御1入力設定
            for (int cAddsum = 0; cAddsum < ul.OutputUnit.Length; cAddsum++)
            {
                //入力
                for (int dCounter = 0; dCounter < ul.OutputUnit[cAddsum].Input.Length; dCounter++)
                {
                    // Every true flag writes its code into the same byte, so when several are true
                    // only the highest index remains. Indices 0 to 3 give codes 1 to 4 and index 4
                    // onward gives 11 onward, so index 5 gives 0x0C; with no flag set the byte
                    // stays 0.
                    if (ul.OutputUnit[cAddsum].Input[dCounter] == true)
                    {
                        if (dCounter < 4)
                        {
                            commands[byteCountPrimaryData] = (byte)(dCounter + 1);
                        }
                        else
                        {
                            commands[byteCountPrimaryData] = (byte)(dCounter + 7);
                        }
                    }
                }
                // Moves to the primary byte of the next output unit's 8-byte block.
                byteCountPrimaryData += 8;

                // オフディレイ時間
                dt = (long)((ul.OutputUnit[cAddsum].OffDelayTime + 0.001) * 1000);
                // 上位1桁で切る
                dt = dt / 10 * 10;

                // Both delays become milliseconds rounded down to a multiple of 10: 0.125 s gives
                // 126 and then 120. The added 0.001 s can also carry a value up, as 0.129 s gives
                // 130.
                long dt2 = (long)((ul.OutputUnit[cAddsum].OnDelayTime + 0.001) * 1000);
                dt2 = dt2 / 10 * 10;

                byte[] t = BitConverter.GetBytes(dt);
                byte[] t2 = BitConverter.GetBytes(dt2);
                // Off delay keeps only the two low bytes, wrapping at 65536 ms, while the on delay
                // below keeps all four.
                commands[byteCountOffDelayTime++] = t[0];
                commands[byteCountOffDelayTime++] = t[1];

                // オンディレイ時間
                commands[byteCountOnDelayTime++] = t2[0];
                commands[byteCountOnDelayTime++] = t2[1];
                commands[byteCountOnDelayTime++] = t2[2];
                commands[byteCountOnDelayTime++] = t2[3];

                // Inside this pass the off cursor moved 2 and the on cursor 4, so +6 and +4 keep
                // both on the 8-byte block stride.
                byteCountOffDelayTime += 6;
                byteCountOnDelayTime += 4;
            }
            //インタロック設定
            byteCountPrimaryData = 95;
            // Interlock 1 goes to 95, the byte after the first output block's primary code, and
            // interlock 2 to 103 in the second block; the output loop writes neither of these
            // bytes.
            switch (ul.Interlock1)
			{
				case UserLogic.InterLocks1.AllReset_Manual:
                    commands[byteCountPrimaryData] = 0x00;
                    break;
				case UserLogic.InterLocks1.PartialReset_Manual:
                    commands[byteCountPrimaryData] = 0x02;
                    break;
                case UserLogic.InterLocks1.PartialReset_Auto:
                    commands[byteCountPrimaryData] = 0x03;
                    break;
				default:
					throw new Exception("UserLogic.InterLocks1の値が不正です。");
            }
			// 95 + 8 = 103, the matching position in the second output block.
			byteCountPrimaryData += 8;

			// Uses the same codes as interlock 1 except that code 0 stands for the automatic
			// all-reset.
			switch (ul.Interlock2)
			{
				case UserLogic.InterLocks2.AllReset_Auto:
                    commands[byteCountPrimaryData] = 0x00;
                    break;
				case UserLogic.InterLocks2.PartialReset_Manual:
                    commands[byteCountPrimaryData] = 0x02;
                    break;
                case UserLogic.InterLocks2.PartialReset_Auto:
                    commands[byteCountPrimaryData] = 0x03;
                    break;
				default:
					throw new Exception("UserLogic.InterLocks2の値が不正です。");
            }
            //補助出力設定
            byteCountPrimaryData = 166;
            // Each listed value writes one code byte and advances, starting at 166.
            for (int cAddsum = 0; cAddsum < ul.AuxiliarOutput.Length; cAddsum++)
            {
                switch (ul.AuxiliarOutput[cAddsum])
				{
					case UserLogic.AuxiliaryOutputs.NoOutput:
                        commands[byteCountPrimaryData++] = 0x00;
                        break;
					case UserLogic.AuxiliaryOutputs.Out1PositiveLogic:
                        commands[byteCountPrimaryData++] = 0x01;
                        break;
					case UserLogic.AuxiliaryOutputs.Out1NegativeLogic:
                        commands[byteCountPrimaryData++] = 0x02;
                        break;
					case UserLogic.AuxiliaryOutputs.Out2PositiveLogic:
                        commands[byteCountPrimaryData++] = 0x03;
                        break;
					case UserLogic.AuxiliaryOutputs.Out2NegativeLogic:
                        commands[byteCountPrimaryData++] = 0x04;
                        break;
					case UserLogic.AuxiliaryOutputs.A:
                        commands[byteCountPrimaryData++] = 0x0B;
                        break;
					case UserLogic.AuxiliaryOutputs.B:
                        commands[byteCountPrimaryData++] = 0x0C;
                        break;
					case UserLogic.AuxiliaryOutputs.C:
                        commands[byteCountPrimaryData++] = 0x0D;
                        break;
					case UserLogic.AuxiliaryOutputs.D:
                        commands[byteCountPrimaryData++] = 0x0E;
                        break;
					case UserLogic.AuxiliaryOutputs.E:
                        commands[byteCountPrimaryData++] = 0x15;
                        break;
					case UserLogic.AuxiliaryOutputs.F:
                        commands[byteCountPrimaryData++] = 0x16;
                        break;
					case UserLogic.AuxiliaryOutputs.G:
                        commands[byteCountPrimaryData++] = 0x17;
                        break;
                    case UserLogic.AuxiliaryOutputs.ResetTrigger:
                        commands[byteCountPrimaryData++] = 0x1F;
                        break;
					case UserLogic.AuxiliaryOutputs.Lockout:
                        commands[byteCountPrimaryData++] = 0x20;
                        break;
					case UserLogic.AuxiliaryOutputs.MutingOutput:
                        commands[byteCountPrimaryData++] = 0x21;
                        break;
					case UserLogic.AuxiliaryOutputs.IN1:
                        commands[byteCountPrimaryData++] = 0x29;
                        break;
					case UserLogic.AuxiliaryOutputs.IN2:
                        commands[byteCountPrimaryData++] = 0x2A;
                        break;
					case UserLogic.AuxiliaryOutputs.IN3:
                        commands[byteCountPrimaryData++] = 0x2B;
                        break;
					case UserLogic.AuxiliaryOutputs.IN4:
                        commands[byteCountPrimaryData++] = 0x2C;
                        break;
					case UserLogic.AuxiliaryOutputs.IN5:
                        commands[byteCountPrimaryData++] = 0x2D;
                        break;
					case UserLogic.AuxiliaryOutputs.IN6:
                        commands[byteCountPrimaryData++] = 0x2E;
                        break;
					case UserLogic.AuxiliaryOutputs.IN7:
                        commands[byteCountPrimaryData++] = 0x2F;
                        break;
					case UserLogic.AuxiliaryOutputs.IN8:
                        commands[byteCountPrimaryData++] = 0x30;
                        break;
                }
            }

            //Muting条件---------------------
            byteCountPrimaryData = 182;
            long mutLstMaxDiffTime;
            long mutingExitTime;
            long mutSensorMaxValidTime;
            long overrideMaxValidTime;

            // Both parts start at zero and are combined into byte 182 below.
            byte mutInputConditionByte = 0;
            byte mutExitTimeByte = 0;

            Muting.MutingInputConditions mutInputCondition;
            // String.Compare orders the configured version text, so "1.09" sorts before "1.10".
            // Below 1.10 with control unit 0 in sequential muting, the common muting fields come
            // from SeqMuting; otherwise they come from ParallelMuting. The same test picks the
            // source for each field below.
            if (String.Compare(Settings.Default.ProgramVersion, "1.10") < 0 &&
                ul.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
                mutInputCondition = ul.SeqMuting.MutingInputCondition;
            else
                mutInputCondition = ul.ParallelMuting.MutingInputCondition;

            // Input condition codes 0 to 2 fill the low bits of byte 182.
            switch (mutInputCondition)
            {
                case Muting.MutingInputConditions.NoPriority:
                    mutInputConditionByte = 0x00;
                    break;
                case Muting.MutingInputConditions.A_D:
                    mutInputConditionByte = 0x01;
                    break;
                case Muting.MutingInputConditions.B_C:
                    mutInputConditionByte = 0x02;
                    break;
            }

            // Exit time in milliseconds; only whether it is above zero feeds byte 182, while its
            // two low bytes go to 186 and 187.
            if (String.Compare(Settings.Default.ProgramVersion,"1.10") < 0 &&
                ul.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
                mutingExitTime = (long)(ul.SeqMuting.MutingExitTime * 1000);
            else
                mutingExitTime = (long)(ul.ParallelMuting.MutingExitTime * 1000);

            if (mutingExitTime > 0)
            {
                mutExitTimeByte = 0x01;
            }

            // In the legacy sequential case byte 182 holds only the condition; otherwise bit 7 is
            // the exit flag, so an exit time of 0.5 s with A_D gives 0x81.
            if (String.Compare(Settings.Default.ProgramVersion, "1.10") < 0 &&
                ul.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
                commands[byteCountMutingCondition++] = (byte)((mutInputConditionByte & 0xFF));
            else
                commands[byteCountMutingCondition++] = (byte)((mutExitTimeByte & 0xFF) << 7 |
                                                              (mutInputConditionByte & 0xFF));

            if (String.Compare(Settings.Default.ProgramVersion, "1.10") < 0 &&
                ul.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
            {
                // In the legacy sequential case the time difference is kept within 1 to 10: 0 or
                // anything above 10 becomes 10, so 15 gives 10 and 7 stays 7. The parallel value
                // is taken as it is.
                if (ul.SeqMuting.MutingSensorMaxTimeDiff > 0x0a || ul.SeqMuting.MutingSensorMaxTimeDiff == 0x00)
                    mutLstMaxDiffTime = 0x0a;
                else
                    mutLstMaxDiffTime = ul.SeqMuting.MutingSensorMaxTimeDiff;
            }
            else
                mutLstMaxDiffTime = ul.ParallelMuting.MutingSensorMaxTimeDiff;

            Int16 mutSensorMaxValidTime2 = 0;
            if (String.Compare(Settings.Default.ProgramVersion, "1.10") < 0 &&
                ul.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
                mutSensorMaxValidTime2 = ul.SeqMuting.MutingSensorMaxValidTime;
            else
                mutSensorMaxValidTime2 = ul.ParallelMuting.MutingSensorMaxValidTime;
            // A valid time of 0 is sent as the 0xFFFF sentinel, which the decoder maps back to 0.
            if (mutSensorMaxValidTime2 == 0)
            {
                mutSensorMaxValidTime = 0xFFFF;
            }
            else
            {
                mutSensorMaxValidTime = mutSensorMaxValidTime2;
            }

            if (String.Compare(Settings.Default.ProgramVersion, "1.10") < 0 &&
                ul.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
                overrideMaxValidTime = ul.SeqMuting.OverrideMaxValidTime;
            else
                overrideMaxValidTime = ul.ParallelMuting.OverrideMaxValidTime;

            // Byte 183 takes the low byte of the time difference; 184-185 the valid time, 186-187
            // the exit time and 188-189 the override time, each low byte first.
            byte[] lst = BitConverter.GetBytes(mutLstMaxDiffTime);
            byte[] msvt = BitConverter.GetBytes(mutSensorMaxValidTime);
            byte[] mtexit = BitConverter.GetBytes(mutingExitTime);    //4バイト
            byte[] ovt = BitConverter.GetBytes(overrideMaxValidTime);

            commands[byteCountMutingCondition++] = lst[0];
            commands[byteCountMutingCondition++] = msvt[0];
            commands[byteCountMutingCondition++] = msvt[1];
            commands[byteCountMutingCondition++] = mtexit[0];
            commands[byteCountMutingCondition++] = mtexit[1];
            commands[byteCountMutingCondition++] = ovt[0];
            commands[byteCountMutingCondition++] = ovt[1];
            //---------------------

            byteCountMutingCondition = 206;
            // The sequential block from 206 is written on every call whatever the version: the
            // condition at 206, with 207 left zero.
            switch (ul.SeqMuting.MutingInputCondition)
            {
                case Muting.MutingInputConditions.NoPriority:
                    commands[byteCountMutingCondition++] = 0x00;
                    break;
                case Muting.MutingInputConditions.A_D:
                    commands[byteCountMutingCondition++] = 0x01;
                    break;
                case Muting.MutingInputConditions.B_C:
                    commands[byteCountMutingCondition++] = 0x02;
                    break;
            }
            byteCountMutingCondition++;

            // A time difference of 0 becomes the 0xFFFFFFFF sentinel, written in full at 214 to
            // 217.
            if (ul.SeqMuting.MutingSensorMaxTimeDiff == 0)
                mutLstMaxDiffTime = 0xFFFFFFFF;
            else
                mutLstMaxDiffTime = ul.SeqMuting.MutingSensorMaxTimeDiff;

            overrideMaxValidTime = ul.SeqMuting.OverrideMaxValidTime;

            // A valid time of 0 again becomes 0xFFFF, stored at 208 and 209.
            mutSensorMaxValidTime = 0;
            if (ul.SeqMuting.MutingSensorMaxValidTime == 0)
            {
                mutSensorMaxValidTime = 0xFFFF;
            }
            else
            {
                mutSensorMaxValidTime = ul.SeqMuting.MutingSensorMaxValidTime;
            }
            lst = BitConverter.GetBytes(mutLstMaxDiffTime);
            msvt = BitConverter.GetBytes(mutSensorMaxValidTime);
            ovt = BitConverter.GetBytes(overrideMaxValidTime);

            // Layout: 208-209 valid time, 210-211 left zero, 212-213 override time, 214-217 time
            // difference.
            commands[byteCountMutingCondition++] = msvt[0];
            commands[byteCountMutingCondition++] = msvt[1];
            byteCountMutingCondition += 2;
            commands[byteCountMutingCondition++] = ovt[0];
            commands[byteCountMutingCondition++] = ovt[1];
            commands[byteCountMutingCondition++] = lst[0];
            commands[byteCountMutingCondition++] = lst[1];
            commands[byteCountMutingCondition++] = lst[2];
            commands[byteCountMutingCondition++] = lst[3];

            // 顧客番号の位置
            byteCountControl = 222;
            // 制御論理名の位置
            byteCountSafety = 224;
            // 顧客番号の設定
            cd = Encoding.ASCII.GetBytes(ul.LogicCustomer);
            // 制御論理名の設定
            ld = Encoding.GetEncoding(932).GetBytes(ul.LogicComment);
            // The customer characters are stored in reverse, second character at 222 and first at
            // 223; a LogicCustomer shorter than two characters makes the cd[1] read throw.
            commands[byteCountControl++] = cd[1];
            commands[byteCountControl++] = cd[0];
            // The logic name is written in code page 932 from 224; the buffer ends at 255, so more
            // than 32 encoded bytes throws, and the decoder reads back 20 bytes. An empty name
            // writes nothing.
            for (int i = 0; i < ld.Length; i++)
            {
                commands[byteCountSafety++] = ld[i];
            }
            return commands;
        }


        /// <summary>
        /// 制御設定のステータスを解析する
        /// </summary>
        /// <param name="bytes">制御設定のステータス</param>
        public UserLogic AnalyzeControllerStatus(byte[] bytes)
        {
            // Starts from a default UserLogic and fills only the status members, so every other
            // member keeps its default.
            UserLogic ul = new UserLogic();

            int byteCounter = 10;


            // ソフトウェアバージョン番号
            byte[] tmp = new byte[4];
            // Bytes 6 to 9 hold the version as four ASCII characters.
            Array.Copy(bytes, 6, tmp, 0, 4);
            ul.ProgramVersion = Encoding.ASCII.GetString(tmp);

            // 制御論理番号
            ul.ControlLogicNumber = bytes[byteCounter++];

            // Byte 11 is skipped.
            byteCounter += 1;
            // デバイスコード番号
            byte[] dCdBytes = new byte[2];
            // Byte 12 selects the suffix and byte 13 is the model number; byte 12 = 2 with byte 13
            // = 20 gives "SF-C20-A2". Both zero gives an empty code, and a suffix other than 0, 1,
            // 2 or 5 leaves DeviceCode at its default.
            dCdBytes[1] = bytes[byteCounter++];
            dCdBytes[0] = bytes[byteCounter++];
            if (dCdBytes[0] == 0 && dCdBytes[1] == 0) //SFC-以降が設定されていない場合、空白
                ul.DeviceCode = string.Empty;
            else if (dCdBytes[1] == 0)
                ul.DeviceCode = "SF-C" + dCdBytes[0].ToString();
            else if (dCdBytes[1] == 1) //SFC-A3
                ul.DeviceCode = "SF-C" + dCdBytes[0].ToString() + "-A3";
            else if (dCdBytes[1] == 2) //SFC-A2
                ul.DeviceCode = "SF-C" + dCdBytes[0].ToString() + "-A2";
            else if (dCdBytes[1] == 5) //SFC-T1
                ul.DeviceCode = "SF-C" + dCdBytes[0].ToString() + "-T1";

            // InputUnitControls状態

            byteCounter = 14;
            // Contact states from 14, one byte per contact, grouped by input unit; only 0x01
            // counts as on.
            for (int iul = 0; iul < ul.InputUnit.Length; iul++)
            {
                for (int ic = 0; ic < ul.InputUnit[iul].Input.Length; ic++)
                {
                    ul.InputUnit[iul].Input[ic] = ChangeControlStatus(bytes[byteCounter++]);
                }
            }

            // ControlUnit入力状態
            byteCounter = 30;
            // One status byte per control unit from 30.
            for (int cul = 0; cul < ul.ControlUnit.Length; cul++)
            {
                ul.ControlUnit[cul].Output = ChangeControlStatus(bytes[byteCounter++]);
            }


            // Unit出力状態

            byteCounter = 38;       //37バイト目から
            // Output unit contact states from 38, one byte each, unit by unit.
            for (int u1 = 0; u1 < ul.OutputUnit.Length; u1++)
            {
                for (int u2 = 0; u2 < ul.OutputUnit[u1].Output.Length; u2++)
                {
                    ul.OutputUnit[u1].Output[u2] = ChangeControlStatus(bytes[byteCounter++]);
                }
            }

            // 補助出力状態
            byteCounter = 46;   //45バイト目から
            // Auxiliary output states from 46, one byte each.
            for (int cul = 0; cul < ul.AuxiliaryOutputState.Length; cul++)
            {
                ul.AuxiliaryOutputState[cul] = ChangeControlStatus(bytes[byteCounter++]);
            }
            // 制御設定状態
            byteCounter = 54;   //53バイト目から
            // Interlock states from 54, one byte each.
            for (int cul = 0; cul < ul.InterlockState.Length; cul++)
            {
                ul.InterlockState[cul] = ChangeControlStatus(bytes[byteCounter++]);
            }
            return ul;
        }

        /// <summary>
        /// 初期制御設定状態データを解析する
        /// </summary>
        /// <param name="bytes">状態配列</param>
        /// <returns>解析済み制御設定</returns>
        public UserLogic AnalyzeInitialControllerStatus(byte[] bytes)
        {
            // Decodes version, logic number and device code exactly like AnalyzeControllerStatus,
            // then adds the serial number.
            UserLogic ul = new UserLogic();
            int byteCounter = 10;

            // ソフトウェアバージョン番号
            byte[] tmp = new byte[4];
            Array.Copy(bytes, 6, tmp, 0, 4);
            ul.ProgramVersion = Encoding.ASCII.GetString(tmp);

            // 制御論理番号
            ul.ControlLogicNumber = bytes[byteCounter++];

            byteCounter += 1;
            // デバイスコード種別
            byte[] dCdBytes = new byte[2];
            // Byte 12 is the suffix selector and byte 13 the model number.
            dCdBytes[1] = bytes[byteCounter++];
            dCdBytes[0] = bytes[byteCounter++];
            if (dCdBytes[0] == 0 && dCdBytes[1] == 0) //SFC-以降が設定されていない場合、空白
                ul.DeviceCode = string.Empty;
            else if (dCdBytes[1] == 0)
                ul.DeviceCode = "SF-C" + dCdBytes[0].ToString();
            else if (dCdBytes[1] == 1) //SFC-A3
                ul.DeviceCode = "SF-C" + dCdBytes[0].ToString() + "-A3";
            else if (dCdBytes[1] == 2) //SFC-A2
                ul.DeviceCode = "SF-C" + dCdBytes[0].ToString() + "-A2";
            else if (dCdBytes[1] == 5) //SFC-T1
                ul.DeviceCode = "SF-C" + dCdBytes[0].ToString() + "-T1";

            // シリアルナンバー
            byteCounter = 21;   //20バイト目から
            // The serial number is stored in reverse: bytes 21 down to 16 become characters 0 to
            // 5, so byte 21 is the first character.
            byte[] sByte = new byte[6];
            for (int s = 0; s < sByte.Length; s++)
            {
                sByte[s] = bytes[byteCounter--];
            }

            ul.SerialNumber = Encoding.ASCII.GetString(sByte);

            return ul;
        }

        /// <summary>
        /// エラー履歴を解析する
        /// </summary>
        /// <param name="bytes">エラー履歴</param>
        /// <returns>エラー履歴名</returns>
        public string AnalyzeErrorHistory(byte[] bytes)
        {
            int byteCounter = 6;
            // Returns byte 6 as a decimal string, so 0x1F gives "31"; the rest of the telegram is
            // not read.
            string str = bytes[byteCounter].ToString();
            return str;
        }

        /// <summary>
        /// 制御設定書き込みデータを解析する
        /// </summary>
        /// <param name="bytes">受信配列</param>
        /// <returns>解析済み制御設定</returns>
        public UserLogic AnalyzeUserLogicCommand(byte[] bytes)
        {
            // Reads the layout written by MakeSendUserLogicCommand back into a new UserLogic. An
            // unknown input control code throws, while most other unknown codes leave the member
            // at its default.
            UserLogic ul = new UserLogic();
            //startタイム
            short byteCounter = 8;
            byte[] dt = new byte[8];
            // Copies bytes 8 to 15, a length of 8 here, into a 64-bit value. Ticks from
            // DateTime.Now leave the two top bits clear, so FromBinary gives a DateTime with those
            // ticks and unspecified kind.
            Array.Copy(bytes, byteCounter, dt, 0, byteCounter);
            ul.DateTimes = DateTime.FromBinary(BitConverter.ToInt64(dt, 0));

            byteCounter = 22;
            short safetyCounter = 24;
            //InputUnit入力設定
            for (int iul = 0; iul < ul.InputUnit.Length; iul++)
            {
                //主入力設定
                switch (bytes[byteCounter])
				{
					// Codes 0 to 11 map back to InputUnit.ControlTypes and any other byte throws.
					case 0:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes.NoInput;
                        break;
					case 1:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes._2NC;
                        break;
					case 2:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes._1NO_1NC;
                        break;
					case 3:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes._1NC;
                        break;
					case 4:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes.PNP_Same;
                        break;
					case 5:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes.PNP_Deff;
                        break;
					case 6:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes.Muting_Same;
                        break;
					case 7:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes.Muting_Deff;
                        break;
					case 8:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes.Override;
                        break;
					case 9:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes.KeySelect;
                        break;
					case 10:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes.Test;
                        break;
					case 11:
                        ul.InputUnit[iul].Control = InputUnit.ControlTypes.PNP_One;
                        break;
					default:
						throw new Exception("bytes[inputControl]の値が不正です。");
                }
                byteCounter = (short)(byteCounter + 4);

                //安全入力の不一致時間
                byte[] siSb = new byte[4];
                // Two bytes in a zeroed 4-byte buffer give a value from 0 to 65535. 0xFFFF means
                // 0; otherwise milliseconds are divided by 1000, so 0xF4, 0x01 gives 500 and then
                // 0.5.
                siSb[0] = bytes[safetyCounter++];
                siSb[1] = bytes[safetyCounter++];

                if (siSb[0] == 0xFF && siSb[1] == 0xFF)
                    ul.InputUnit[iul].SafetyInputDiscrepancyTime = 0;
                else
                    ul.InputUnit[iul].SafetyInputDiscrepancyTime = ((double)BitConverter.ToInt32(siSb, 0) / 1000);
                // Steps over the next unit's control code to its safety time.
                safetyCounter = (short)(safetyCounter + 2);
            }

            //On/Off, Off/onフィルタ設定
            byteCounter = 38;
            for (int iul = 0; iul < ul.InputUnit.Length; iul++)
            {
                // Each byte is one filter value in hundredths, so 5 gives 0.05; bytes alternate
                // ON-OFF and OFF-ON for index 0, then index 1.
                for (int counter = 0; counter < 2; counter++)   // 0:接点チェックタイ、1：接点不一致チェック時間
                {
                    byte[] siSb = new byte[4];
                    // ON-Off中継フィルタ
                    siSb[0] = bytes[byteCounter++];
                    ul.InputUnit[iul].FilterData_ONOFF[counter] = (decimal)BitConverter.ToInt32(siSb, 0) / 100;
                    // Off-On中継フィルタ
                    siSb = new byte[4];
                    siSb[0] = bytes[byteCounter++];
                    ul.InputUnit[iul].FilterData_OFFON[counter] = (decimal)BitConverter.ToInt32(siSb, 0) / 100;
                }
            }

            //InputData入力設定
            byteCounter = 54;   //53バイト目から
            // The masks sit two bytes after each mode byte, as the encoder writes them; units 2
            // and up jump to 70 and 72.
            short inBreakCount = 56;   //55バイト目から
            for (int control = 0; control < ul.ControlUnit.Length; control++)
            {
                if (control == 2)
                {
                    byteCounter = 70;   //70バイト目から
                    inBreakCount = 72;
                }

                //モード
                switch (bytes[byteCounter])
				{
					// A mode byte above 6 matches no case and leaves Control at its default.
					case 0:
                        ul.ControlUnit[control].Control = ControlUnit.ControlTypes.NoControl;
                        break;
					case 1:
                        ul.ControlUnit[control].Control = ControlUnit.ControlTypes.AND;
                        break;
					case 2:
                        ul.ControlUnit[control].Control = ControlUnit.ControlTypes.OR;
                        break;
					case 3:
                        ul.ControlUnit[control].Control = ControlUnit.ControlTypes.ParallelMuting;
                        break;
					case 4:
                        ul.ControlUnit[control].Control = ControlUnit.ControlTypes.SequentialMuting;
                        break;
					case 5:
                        ul.ControlUnit[control].Control = ControlUnit.ControlTypes.BothHands;
                        break;
					case 6:
                        ul.ControlUnit[control].Control = ControlUnit.ControlTypes.InputSelect;
                        break;
                }
                byte[] hairetu = new byte[1];
                byteCounter = (short)(byteCounter + 4);

                // The first mask byte gives Input[i] from bit i, least significant bit first as
                // BitArray reads a byte; InputUnit.Length must stay within 8.
                Array.Copy(bytes, inBreakCount++, hairetu, 0, 1);
                BitArray ba = new BitArray(hairetu);
                for (int input = 0; input < ul.InputUnit.Length; input++)  //制御入力設定配下の接点数
                {
                    ul.ControlUnit[control].Input[input] = ba[input];
                }
                // Unit n reads n muting bits from the next byte into Input[4] onward, mirroring
                // the encoder.
                if (control >= 1)
                {
                    Array.Copy(bytes, inBreakCount, hairetu, 0, 1);
                    BitArray rba = new BitArray(hairetu);
                    for (int input = 0; input < control; input++)  //制御入力設定配下の接点数
                    {
                        ul.ControlUnit[control].Input[input + 4] = rba[input];
                    }
                }
                // After the post-increment, +3 moves to the next unit's input mask at a 4-byte
                // stride.
                inBreakCount = (short)(inBreakCount + 3);
            }


            //制御1入力設定
            byteCounter = 94;
            // Off and on delay cursors start at offsets 2 and 4 of the first 8-byte output block.
            short breakCount = 96;
            short breakCount2 = 98;

            for (int cAddsum = 0; cAddsum < ul.OutputUnit.Length; cAddsum++)
            {
                // Every pass reads the same byte, so it sets one Input flag, or none for 0 or an
                // unlisted code: 1 to 4 set Input[0] to Input[3] and 0x0B to 0x0D set Input[4] to
                // Input[6].
                for (int inBreakCount2 = 0; inBreakCount2 < ul.OutputUnit[cAddsum].Input.Length; inBreakCount2++)
                {
                    switch (bytes[byteCounter])
					{
						case 0x01:
                            ul.OutputUnit[cAddsum].Input[0] = true;
                            break;
						case 0x02:
                            ul.OutputUnit[cAddsum].Input[1] = true;
                            break;
						case 0x03:
                            ul.OutputUnit[cAddsum].Input[2] = true;
                            break;
						case 0x04:
                            ul.OutputUnit[cAddsum].Input[3] = true;
                            break;
						case 0x0B:
                            ul.OutputUnit[cAddsum].Input[4] = true;
                            break;
						case 0x0C:
                            ul.OutputUnit[cAddsum].Input[5] = true;
                            break;
						case 0x0D:
                            ul.OutputUnit[cAddsum].Input[6] = true;
                            break;
                    }
                }
                byteCounter = (short)(byteCounter + 8);   //格納位置のみ何度かずれる

                // Delays are rebuilt in zeroed 4-byte buffers, two bytes for the off delay and
                // four for the on delay, then divided by 1000, so 120 gives 0.12 s.
                byte[] offDelaySb = new byte[4];
                byte[] onDelaySb = new byte[4];
                
                // オフディレイ時間
                offDelaySb[0] = bytes[breakCount++];
                offDelaySb[1] = bytes[breakCount++];
                
                // オンディレイ時間
                onDelaySb[0] = bytes[breakCount2++];
                onDelaySb[1] = bytes[breakCount2++];
                onDelaySb[2] = bytes[breakCount2++];
                onDelaySb[3] = bytes[breakCount2++];

                ul.OutputUnit[cAddsum].OffDelayTime = BitConverter.ToInt32(offDelaySb, 0) / 1000d;
                ul.OutputUnit[cAddsum].OnDelayTime = BitConverter.ToInt32(onDelaySb, 0) / 1000d;

                // +6 after two reads and +4 after four reads keep both cursors on the 8-byte block
                // stride.
                breakCount = (short)(breakCount + 6);   //96*4
                breakCount2 = (short)(breakCount2 + 4); //98*4
            }
            //インタロック設定
            byteCounter = 95;
            // Interlock 1 is read from 95; codes other than 0, 2 or 3 leave the default.
            if (bytes[byteCounter] == 0)
				ul.Interlock1 = UserLogic.InterLocks1.AllReset_Manual;
            else if (bytes[byteCounter] == 2)
				ul.Interlock1 = UserLogic.InterLocks1.PartialReset_Manual;
			else if (bytes[byteCounter] == 3)
				ul.Interlock1 = UserLogic.InterLocks1.PartialReset_Auto;
            byteCounter += 8;

            // Interlock 2 is read from 103, eight bytes on; codes other than 0, 2 or 3 leave the
            // default.
            if (bytes[byteCounter] == 0)
				ul.Interlock2 = UserLogic.InterLocks2.AllReset_Auto;
            else if (bytes[byteCounter] == 2)
				ul.Interlock2 = UserLogic.InterLocks2.PartialReset_Manual;
			else if (bytes[byteCounter] == 3)
				ul.Interlock2 = UserLogic.InterLocks2.PartialReset_Auto;

            //補助出力設定
            byteCounter = 166;
            for (int ic = 0; ic < ul.AuxiliarOutput.Length; ic++)
            {
                // One byte per auxiliary output from 166; 0x05 to 0x0A, 0x22 to 0x28 and codes
                // without a case leave the entry at its default.
                switch (bytes[byteCounter++])
				{
					case 0x05:
						break;
                    case 0x06:
                        break;
                    case 0x07:
                        break;
                    case 0x08:
                        break;
					case 0x09:
						break;
                    case 0x0A:
						break;
                    case 0x22:
						break;
					case 0x23:
						break;
					case 0x24:
						break;
					case 0x25:
						break;
                    case 0x26:
                        break;
                    case 0x27:
                        break;
                    case 0x28:
                        break;
					case 0x00:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.NoOutput;
                        break;
					case 0x01:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.Out1PositiveLogic;
                        break;
					case 0x02:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.Out1NegativeLogic;
                        break;
					case 0x03:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.Out2PositiveLogic;
                        break;
					case 0x04:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.Out2NegativeLogic;
                        break;
					case 0x0B:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.A;
                        break;
					case 0x0C:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.B;
                        break;
					case 0x0D:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.C;
                        break;
					case 0x0E:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.D;
                        break;
					case 0x15:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.E;
                        break;
					case 0x16:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.F;
                        break;
					case 0x17:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.G;
                        break;
                    case 0x1F:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.ResetTrigger;
                        break;
					case 0x20:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.Lockout;
                        break;
					case 0x21:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.MutingOutput;
                        break;
					case 0x29:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.IN1;
                        break;
					case 0x2A:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.IN2;
                        break;
					case 0x2B:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.IN3;
                        break;
					case 0x2C:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.IN4;
                        break;
					case 0x2D:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.IN5;
                        break;
					case 0x2E:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.IN6;
                        break;
					case 0x2F:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.IN7;
                        break;
					case 0x30:
                        ul.AuxiliarOutput[ic] = UserLogic.AuxiliaryOutputs.IN8;
                        break;
                }
            }

            //---------------------Muting
            byteCounter = 182;
            Muting.MutingInputConditions mic = Muting.MutingInputConditions.NoPriority;
            // Only the two low bits hold the input condition; the exit flag in bit 7 is masked
            // off.
            byte mutingInputConditionByte = (byte)(bytes[byteCounter++] & 0x03);
            switch (mutingInputConditionByte)
            {
                case 0x00:
                    mic = Muting.MutingInputConditions.NoPriority;
                    break;
                case 0x01:
                    mic = Muting.MutingInputConditions.A_D;
                    break;
                case 0x02:
                    mic = Muting.MutingInputConditions.B_C;
                    break;
            }
            // The configured version, not the ProgramVersion carried in the telegram, picks the
            // layout: from 1.10 only ParallelMuting takes the common fields, and below it both
            // muting objects get them.
            if (String.Compare(Settings.Default.ProgramVersion,"1.10") >= 0)
                ul.ParallelMuting.MutingInputCondition = mic;
            else
            {
                ul.SeqMuting.MutingInputCondition = mic;
                ul.ParallelMuting.MutingInputCondition = mic;
            }
            //---------------------
            byte[] buffer = new byte[4];
            byte[] buffer2 = new byte[4];
            byte[] buffer3 = new byte[4];
            byte[] buffer4 = new byte[4];
            // Byte 183 is the time difference and 184-185 the valid time; from 1.10 bytes 186-187
            // are the exit time, otherwise they are skipped; 188-189 are the override time.
            buffer[0] = bytes[byteCounter++];
            buffer2[0] = bytes[byteCounter++];
            buffer2[1] = bytes[byteCounter++];
            if (String.Compare(Settings.Default.ProgramVersion, "1.10") < 0)
                byteCounter = (short)(byteCounter + 2);
            else
            {
                buffer3[0] = bytes[byteCounter++];
                buffer3[1] = bytes[byteCounter++];
            }
            buffer4[0] = bytes[byteCounter++];
            buffer4[1] = bytes[byteCounter++];

            if (String.Compare(Settings.Default.ProgramVersion, "1.10") >= 0)
                ul.ParallelMuting.MutingSensorMaxTimeDiff = (Int16)BitConverter.ToInt32(buffer, 0);
            else
            {
                ul.SeqMuting.MutingSensorMaxTimeDiff = (Int16)BitConverter.ToInt32(buffer, 0);
                ul.ParallelMuting.MutingSensorMaxTimeDiff = (Int16)BitConverter.ToInt32(buffer, 0);
            }

            int uuTemp = 0;
            // The valid time is treated as 0 only for the encoder's 0xFFFF sentinel.
            if (buffer2[0] != 0xff || buffer2[1] != 0xff)
                uuTemp = BitConverter.ToInt32(buffer2, 0);
            else uuTemp = 0;
            if (String.Compare(Settings.Default.ProgramVersion, "1.10") >= 0)
                ul.ParallelMuting.MutingSensorMaxValidTime = (Int16)uuTemp;
            else
            {
                ul.SeqMuting.MutingSensorMaxValidTime = (Int16)uuTemp;
                ul.ParallelMuting.MutingSensorMaxValidTime = (Int16)uuTemp;
            }

            // The exit time is milliseconds divided by 1000 as a decimal, so 500 gives 0.5.
            if (String.Compare(Settings.Default.ProgramVersion, "1.10") >= 0)
                ul.ParallelMuting.MutingExitTime = (decimal)BitConverter.ToInt32(buffer3, 0) / 1000;
            else
            {
                //  1.09以前にはExit Timeのsequence Mutingアイテムがないのでゼロに設定する。
                //  これは無限のExit Timeと等しい。
                ul.ParallelMuting.MutingExitTime = 0;
            }

            if (String.Compare(Settings.Default.ProgramVersion, "1.10") >= 0)
                ul.ParallelMuting.OverrideMaxValidTime = (Int16)BitConverter.ToInt32(buffer4, 0);
            else
            {
                ul.SeqMuting.OverrideMaxValidTime = (Int16)BitConverter.ToInt32(buffer4, 0);
                ul.ParallelMuting.OverrideMaxValidTime = (Int16)BitConverter.ToInt32(buffer4, 0);
            }

            // The sequential block from 206 is read only from 1.10 on, at the offsets the encoder
            // writes: condition at 206, valid time at 208-209, override time at 212-213, time
            // difference at 214-217.
            if (String.Compare(Settings.Default.ProgramVersion, "1.10") >= 0)
            {

                byteCounter = 206;
                // Condition codes 0 to 2; any other value leaves the default.
                byte seqMutingInputConditionByte = bytes[byteCounter++];
                switch (seqMutingInputConditionByte)
                {
                    case 0:
                        ul.SeqMuting.MutingInputCondition = Muting.MutingInputConditions.NoPriority;
                        break;
                    case 1:
                        ul.SeqMuting.MutingInputCondition = Muting.MutingInputConditions.A_D;
                        break;
                    case 2:
                        ul.SeqMuting.MutingInputCondition = Muting.MutingInputConditions.B_C;
                        break;
                }

                // Skips 207; the +2 after the valid time skips 210 and 211.
                byteCounter++;

                buffer2[0] = bytes[byteCounter++];
                buffer2[1] = bytes[byteCounter++];

                byteCounter = (short)(byteCounter + 2);

                buffer4[0] = bytes[byteCounter++];
                buffer4[1] = bytes[byteCounter++];

                buffer[0] = bytes[byteCounter++];
                buffer[1] = bytes[byteCounter++];
                buffer[2] = bytes[byteCounter++];
                buffer[3] = bytes[byteCounter++];

                // 0xFFFF decodes as 0 here as well.
                if (buffer2[0] != 0xff || buffer2[1] != 0xff)
                    ul.SeqMuting.MutingSensorMaxValidTime = (Int16)BitConverter.ToInt32(buffer2, 0);
                else
                    ul.SeqMuting.MutingSensorMaxValidTime = 0x0000;

                ul.SeqMuting.OverrideMaxValidTime = (Int16)BitConverter.ToInt32(buffer4, 0);

                // Only the 0xFFFFFFFF sentinel decodes as a time difference of 0.
                if (buffer[0] != 0xff || buffer[1] != 0xff || buffer[2] != 0xff || buffer[3] != 0xff)
                    ul.SeqMuting.MutingSensorMaxTimeDiff = BitConverter.ToInt32(buffer, 0);
                else
                    ul.SeqMuting.MutingSensorMaxTimeDiff = 0x0000;
            }
            //---------------------
            byteCounter = 222;
            // 顧客
            short commentByteCounter = 224;
            // Customer bytes come from 222 and 223, and 20 logic-name bytes from 224.
            byte[] cd = new byte[2];
            byte[] ld = new byte[20];
            cd[0] = bytes[byteCounter++];
            cd[1] = bytes[byteCounter++];
            //制御論理名の設定
            for (int i = 0; i < ld.Length; i++)
            {
                ld[i] = bytes[commentByteCounter++];
            }
            // When byte 223 is 0 or 0xFF the customer becomes "0 ", a zero then a space; otherwise
            // it is the character in byte 223 followed by '0', so 0x41 gives "A0".
            if (cd[1] == 0x00 || cd[1] == 0xff)
            {
                cd[1] = 0x20;
                cd[0] = 0x30;
                ul.LogicCustomer = Encoding.ASCII.GetString(cd);
            }
            else
            {
                byte[] temp=new byte[2];
                temp[0] = cd[1];
                temp[1] = 0x30;
                ul.LogicCustomer = Encoding.ASCII.GetString(temp);
            }

            //条件確認
            bool flag = true;
            // The name counts as absent only when all 20 bytes are 0x00 or 0xFF; otherwise it is
            // decoded with code page 932 and trailing NUL characters are trimmed.
            for (int i = 0; i < ld.Length; i++)
            {
                if (ld[i] != 0x00 && ld[i] != 0xFF)
                {
                    flag = false;
                    break;
                }
            }

            //存在
            if (flag)
                ul.LogicComment = string.Empty;
            else
                ul.LogicComment = Encoding.GetEncoding(932).GetString(ld).TrimEnd('\0');

            return ul;
        }

        /// <summary>
        /// 読み込まれたPLC通信情報を解析する
        /// </summary>
        /// <param name="bytes">受信したデータ</param>
        public PlcCommSetting AnalyzePlcCommCommand(byte[] bytes)
        {
            PlcCommSetting pct = new PlcCommSetting();
            int byteCounter = 6;

            // Byte 6 becomes an 8-character binary string, most significant bit first, so index 0
            // is bit 7, index 1 bit 6 and index 7 bit 0; 0x41 gives "01000001", which reads as
            // Even parity with two stop bits.
            string res = Convert.ToString(bytes[byteCounter++], 2).PadLeft(8, '0');

            // Pattern 10, written for Invalid, and pattern 11 both fall through to Invalid.
            if (res.Substring(0, 1) == "0" && res.Substring(1, 1) == "0")
                pct.PartyBit = PlcCommSetting.PartyBits.Odd;
            else if (res.Substring(0, 1) == "0" && res.Substring(1, 1) == "1")
                pct.PartyBit = PlcCommSetting.PartyBits.Even;
            else
                pct.PartyBit = PlcCommSetting.PartyBits.Invalid;

            if (res.Substring(7, 1) == "0")
                pct.StopBit = PlcCommSetting.StopBits.oneBit;
            else
                pct.StopBit = PlcCommSetting.StopBits.twoBit;
            // Byte 7 is the speed index 0 to 4; any other value leaves PlcSpeed at its default.
            switch (bytes[byteCounter++])
            {
                case 0:
                    pct.PlcSpeed = PlcCommSetting.PlcSpeeds.br9600bps;
                    break;
                case 1:
                    pct.PlcSpeed = PlcCommSetting.PlcSpeeds.br19200bps;
                    break;
                case 2:
                    pct.PlcSpeed = PlcCommSetting.PlcSpeeds.br38400bps;
                    break;
                case 3:
                    pct.PlcSpeed = PlcCommSetting.PlcSpeeds.br57600bps;
                    break;
                case 4:
                    pct.PlcSpeed = PlcCommSetting.PlcSpeeds.br115200bps;
                    break;
            }

            // Byte 8 is the address.
            pct.PlcAddress = bytes[byteCounter];

            return pct;
        }

        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 1ビットデータから制御設定のステータスを取り出す
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ChangeControlStatus(byte data)
        {
            // Only exactly 0x01 counts as on; 0x00, 0xFF and every other value give false.
            bool outputStatus = false;
            if (data == 0x01)
            {
                outputStatus = true;
            }
            return outputStatus;
        }
        #endregion
    }
}
