/*
 * Runs a request and reply serial protocol with a controller through one CdcConnector. OpenHandle
 * opens the port at 9600 bps, 8 data bits and one stop bit, and it must succeed before any
 * exchange; CloseHandle releases the port. Each exchange method builds 64-byte telegrams through
 * Commands, seals them with CdcConnector.MakeCrc16, writes them and reads the replies, making at
 * most RETRY_NUM attempts. A reply is accepted only when its first three bytes match the expected
 * device number, telegram count and DC1 or ACK marker and its CRC check passes. The user logic,
 * module interface and password writes also require the device to echo the data bytes bit-inverted
 * before a confirming second send. Each exchange first resets ErrorType to Ng and leaves the
 * outcome there; most getters return null instead of parsed data when the exchange fails.
 */
using System;
using System.Text;

namespace SF_C20
{
    public class Communication
    {
        /// <summary>
        /// Outcome of the latest exchange: TimeOut when a write or read throws TimeoutException,
        /// and Ng for any other exception, a rejected reply or exhausted retries.
        /// </summary>
        public enum ErrorTypes
        {
            Ok = 0,
            TimeOut = 1,
            Ng = 2,
        }

        /// <summary>
        /// Value that byte 2 of a reply must hold as the final acknowledgement of the write,
        /// device-code and initialization exchanges.
        /// </summary>
        private const int ACK = 0x06;
        /// <summary>
        /// Value that byte 2 must hold in a data reply, and in the inverted echo that answers the
        /// first step of a two-step write.
        /// </summary>
        private const int DC1 = 0x11;
        /// <summary>
        /// Every accepted reply must carry this value in byte 0.
        /// </summary>
        private const int RCV_DEVICE_NUMBER = 0x21;  //33
        private const int SEND_DEVICE_NUMBER = 0x59; //89
        /// <summary>
        /// Every accepted reply must carry this value in byte 1.
        /// </summary>
        private const int RCV_TELEGRAM_COUNT = 0x01;
        /// <summary>
        /// Maximum number of attempts. The count is incremented before each try and the loop
        /// continues while count &lt; 3, so a reply that keeps failing is tried exactly three
        /// times.
        /// </summary>
        private const int RETRY_NUM = 3;
        
        /// <summary>
        /// Every exchange in this class uses this one connector instance, so OpenHandle must have
        /// opened it before any Write or Read.
        /// </summary>
        private CdcConnector cdc = new CdcConnector(3, 64, 5000);   //64Byteの内部バッファ
        /// <summary>
        /// Telegram builder and reply parser used by every exchange.
        /// </summary>
        private Commands com = new Commands();

        public Communication()
        {
        }
        /// <summary>
        /// Only this class or a subclass sets it. The void senders report success only here, and a
        /// getter's null return does not say whether it came from a timeout or a rejected reply, so
        /// callers read this after each call.
        /// </summary>
        public ErrorTypes ErrorType
        {
            get;
            protected set;
        }
        /// <summary>
        /// 通信ハンドルのオープン
        /// </summary>
        /// <param name="portName"></param>
        public void OpenHandle(string portName)
        {
            // Parity is passed as CdcConnector.PartyBits.Invalid. ComPurge runs only after a
            // successful open, before any telegram is written; a failed open leaves ErrorType at
            // Ng.
            if(cdc.Open(portName, CdcConnector.Baudrates.Br9600bps, 
                                   CdcConnector.DataBits.Bit8,
                                   CdcConnector.PartyBits.Invalid, 
                                   CdcConnector.StopBits.One))
            {
                cdc.ComPurge();
                ErrorType = ErrorTypes.Ok;
            }
            else
            {
                ErrorType = ErrorTypes.Ng;
            }
            return;
        }
        /// <summary>
        /// Exceptions from the connector are not caught here. The exchange methods' catch blocks
        /// catch them and map them to TimeOut or Ng.
        /// </summary>
        public void Write(byte[] sendCommand)
        {
            cdc.Write(sendCommand);
            return;
        }
        /// <summary>
        /// 通信デバイスからの読み込み。
        /// </summary>
        /// <returns></returns>
        public byte[] Read()
        {
            // Exchanges that expect several replies call this once per reply, in order.
            return cdc.Read();
        }
        public void CloseHandle()
        {
            // Later exchanges need OpenHandle again after this.
            cdc.Close();
        }
        /// <summary>
        /// 動作設定（ユーザーロジック）送信コマンド
        /// </summary>
        /// <param name="userLogic"></param>
        public void SendUserLogic(UserLogic userLogic)
        {
            byte[] sendFirstCommand = new byte[64];
            byte[] sendSecondCommand = new byte[64];
            byte[] sendThirdCommand = new byte[64];
            byte[] sendFourthCommand = new byte[64];
            byte[] rcvFirstCommand = new byte[64];
            byte[] rcvSecondCommand = new byte[64];
            byte[] rcvThirdCommand = new byte[64];
            byte[] rcvFourthCommand = new byte[64];
            int count = 0;
            // Becomes true only when the confirming ACK reply is accepted, and that ends the retry
            // loop.
            bool nomalEnd = false;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            //最初のヘッダコマンドのみ作成
            sendFirstCommand = com.MakeHeaderCommand(Commands.TelegramCommand.LogicSetting_Read);
            byte[] allSendData = new byte[256];

            // The result holds four 64-byte telegrams back to back at offsets 0, 64, 128 and 192.
            // If it is shorter than 256 bytes, the Array.Copy calls below throw outside the try,
            // and the exception reaches the caller.
            allSendData = com.MakeSendUserLogicCommand(userLogic);
            //0～5はヘッダー部　4TeregramあるのでAccessNo.0のヘッダはすでに作成しているのでAccessNo.1,2,3はいらない。
            //よって、1～4をヘッダー部とする。
            Array.Copy(allSendData, 6, sendFirstCommand, 6, 56);
            // Only bytes 6–61 of the first telegram are taken, which keeps the LogicSetting_Read
            // header built above; the second, third and fourth telegrams are copied whole.
            Array.Copy(allSendData, 64, sendSecondCommand, 0, 64);
            Array.Copy(allSendData, 128, sendThirdCommand, 0, 64);
            Array.Copy(allSendData, 192, sendFourthCommand, 0, 64);

            // Each packet is sealed once here. The first is resealed inside the loop because its
            // byte 5 changes before every send.
            sendFirstCommand = CdcConnector.MakeCrc16(sendFirstCommand);
            sendSecondCommand = CdcConnector.MakeCrc16(sendSecondCommand);
            sendThirdCommand = CdcConnector.MakeCrc16(sendThirdCommand);
            sendFourthCommand = CdcConnector.MakeCrc16(sendFourthCommand);
            try
            {
                do
                {
                    count++;
                    // For the first send of each attempt, byte 5 is 1. The device must answer each
                    // of the four packets with its bytes 6–61 bit-inverted (see CheckReadData),
                    // and the first reply must carry 0x21, 0x01 and DC1.
                    sendFirstCommand[5] = 1;
                    sendFirstCommand = CdcConnector.MakeCrc16(sendFirstCommand);

                    Write(sendFirstCommand);
                    Write(sendSecondCommand);
                    Write(sendThirdCommand);
                    Write(sendFourthCommand);
                    rcvFirstCommand = Read();
                    rcvSecondCommand = Read();
                    rcvThirdCommand = Read();
                    rcvFourthCommand = Read();
                    // All eleven checks must pass. If any one fails, the confirming send is
                    // skipped and the next attempt starts again with byte 5 set to 1.
                    if (CheckReadData(sendFirstCommand, rcvFirstCommand) &&
                        CheckReadData(sendSecondCommand, rcvSecondCommand) &&
                        CheckReadData(sendThirdCommand, rcvThirdCommand) &&
                        CheckReadData(sendFourthCommand, rcvFourthCommand) &&
                        rcvFirstCommand[0] == RCV_DEVICE_NUMBER &&
                        rcvFirstCommand[1] == RCV_TELEGRAM_COUNT &&
                        rcvFirstCommand[2] == DC1 &&
                        CdcConnector.CheckCrc16(rcvFirstCommand) &&
                        CdcConnector.CheckCrc16(rcvSecondCommand) &&
                        CdcConnector.CheckCrc16(rcvThirdCommand) &&
                        CdcConnector.CheckCrc16(rcvFourthCommand))
                    {
                        // Confirming send: byte 5 becomes 2 and the first packet's CRC is
                        // recomputed. All four packets are written again, but only one reply is
                        // read, and it must carry ACK.
                        sendFirstCommand[5] = 2;
                        sendFirstCommand = CdcConnector.MakeCrc16(sendFirstCommand);
                        Write(sendFirstCommand);
                        Write(sendSecondCommand);
                        Write(sendThirdCommand);
                        Write(sendFourthCommand);
                        rcvFirstCommand = Read();
                        if (rcvFirstCommand[0] == RCV_DEVICE_NUMBER &&
                            rcvFirstCommand[1] == RCV_TELEGRAM_COUNT &&
                            rcvFirstCommand[2] == ACK &&
                            CdcConnector.CheckCrc16(rcvFirstCommand))
                        {
                            nomalEnd = true;
                            ErrorType = ErrorTypes.Ok;
                        }
                    }

                } while (count < RETRY_NUM && !nomalEnd);
            }
            catch(TimeoutException e)
            {
                // A timeout on any write or read ends the call at once, with no further retries.
                ErrorType = ErrorTypes.TimeOut;
                return;
            }
            catch(Exception e)
            {
                // Any other exception also ends the call, for example an IndexOutOfRangeException
                // from a reply shorter than the indices checked.
                ErrorType = ErrorTypes.Ng;
                return;
            }
            
            return;
        }
        /// <summary>
        /// モジュールI/F送信コマンド
        /// </summary>
        /// <param name="pcs"></param>
        public void SetPlcCommSetting(PlcCommSetting pcs)
        {
            byte[] sendCommand = new byte[64];
            byte[] rcvCommand = new byte[64];
            int count = 0;
            bool nomalEnd = false;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            sendCommand = com.MakeHeaderCommand(Commands.TelegramCommand.CommProtocolSetting_Read);
            // The header comes from CommProtocolSetting_Read. Only bytes 6–61 of the payload built
            // by MakeSendPlcCommCommand are copied, so its bytes 0–5 and 62–63 are dropped.
            Array.Copy(com.MakeSendPlcCommCommand(pcs), 6, sendCommand, 6, 56);

            sendCommand = CdcConnector.MakeCrc16(sendCommand);
           
            try
            {
                do
                {
                    count++;
                    // Same two-step handshake as SendUserLogic with a single packet. Byte 5 = 1
                    // expects the inverted echo with DC1, byte 5 = 2 expects ACK, and each new
                    // attempt starts again from 1.
                    sendCommand[5] = 1;
                    sendCommand = CdcConnector.MakeCrc16(sendCommand);
                    Write(sendCommand);
                    rcvCommand = Read();

                    if (CheckReadData(sendCommand, rcvCommand) &&
                        rcvCommand[0] == RCV_DEVICE_NUMBER &&
                        rcvCommand[1] == RCV_TELEGRAM_COUNT &&
                        rcvCommand[2] == DC1 &&
                        CdcConnector.CheckCrc16(rcvCommand))
                    {
                        sendCommand[5] = 2;
                        sendCommand = CdcConnector.MakeCrc16(sendCommand);
                        Write(sendCommand);
                        rcvCommand = Read();

                        if (rcvCommand[0] == RCV_DEVICE_NUMBER &&
                            rcvCommand[1] == RCV_TELEGRAM_COUNT &&
                            rcvCommand[2] == ACK &&
                            CdcConnector.CheckCrc16(rcvCommand))
                        {
                            nomalEnd = true;
                            ErrorType = ErrorTypes.Ok;
                        }
                    }
                } while (count < RETRY_NUM && !nomalEnd);
            }
            catch(TimeoutException e)
            {
                ErrorType = ErrorTypes.TimeOut;
                return;
            }
            catch(Exception e)
            {
                ErrorType = ErrorTypes.Ng;
                return;
            }
            return;
        }
        /// <summary>
        /// パスワード送信コマンド
        /// </summary>
        /// <param name="password"></param>
        public void SetPassword(string password)
        {
            byte[] sendCommand = new byte[64];
            byte[] rcvCommand = new byte[64];
            int count = 0;
            bool nomalEnd = false;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------


            int upper = Int32.Parse(password.Substring(0, 2)); //データ変換上位
            // The password needs at least four decimal digits: characters 0–1 give upper and 2–3
            // give lower, so "1234" gives upper 12 and lower 34. A shorter string or non-digits
            // throw here, before the try, so the exception reaches the caller and ErrorType stays
            // Ng.
            int lower = Int32.Parse(password.Substring(2, 2)); //データ変換下位

            sendCommand = com.MakeHeaderCommand(Commands.TelegramCommand.PasswordSetting_Read);
            // Lower goes into byte 6 and upper into byte 7, so "1234" sends 34 and then 12. A
            // two-digit value from 0 to 99 always fits in a byte.
            sendCommand[6] = (byte)lower; //1-99 上位固定、0000
            sendCommand[7] = (byte)upper;

            sendCommand = CdcConnector.MakeCrc16(sendCommand);
            
            try
            {
                do
                {
                    count++;
                    // Same two-step handshake as SetPlcCommSetting, applied to the password
                    // telegram.
                    sendCommand[5] = 1;
                    sendCommand = CdcConnector.MakeCrc16(sendCommand);
                    Write(sendCommand);
                    rcvCommand = Read();

                    if (CheckReadData(sendCommand, rcvCommand) &&
                        rcvCommand[0] == RCV_DEVICE_NUMBER &&
                        rcvCommand[1] == RCV_TELEGRAM_COUNT &&
                        rcvCommand[2] == DC1 &&
                        CdcConnector.CheckCrc16(rcvCommand))
                    {
                        sendCommand[5] = 2;
                        sendCommand = CdcConnector.MakeCrc16(sendCommand);
                        Write(sendCommand);
                        rcvCommand = Read();

                        if (rcvCommand[0] == RCV_DEVICE_NUMBER &&
                            rcvCommand[1] == RCV_TELEGRAM_COUNT &&
                            rcvCommand[2] == ACK &&
                            CdcConnector.CheckCrc16(rcvCommand))
                        {
                            nomalEnd = true;
                            ErrorType = ErrorTypes.Ok;
                        }
                    }

                } while (count < RETRY_NUM && !nomalEnd);
            }
            catch(TimeoutException e)
            {
                ErrorType = ErrorTypes.TimeOut;
                return;
            }
            catch(Exception e)
            {
                ErrorType = ErrorTypes.Ng;
                return;
            }
            return;
        }
        /// <summary>
        /// 初期化設定コマンド　通常コマンド
        /// </summary>
        public void SetInitialized()
        {
            bool nomalEnd = false;
            // The result is reported only through ErrorType; nothing reads the local flag passed
            // by ref after the call.
            SendInitializeCommFunction(Commands.TelegramCommand.Initialization_Nomal, ref nomalEnd);
            return;
        }
        /// <summary>
        /// 最新状態取得コマンド＋解析
        /// </summary>
        public UserLogic GetControllerStatus()
        {
            byte[] rcvData = new byte[64];
            UserLogic tmpData;
            bool nomalEnd = false;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            rcvData = GetDataCommonFunction(Commands.TelegramCommand.ControllerStatusGetting_Read, ref nomalEnd);

            // nomalEnd is true only if a reply passed the header and CRC checks. Otherwise null is
            // returned and ErrorType tells Ng from TimeOut.
            if (nomalEnd)
            {
                tmpData = com.AnalyzeControllerStatus(rcvData);
            }
            else return null;
            return tmpData;
        }
        /// <summary>
        /// 初期状態コントローラ状態取得コマンド
        /// </summary>
        public UserLogic GetControllerInitialStatus()
        {
            byte[] rcvData = new byte[64];
            UserLogic tmpData;
            bool nomalEnd = false;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            rcvData = GetDataCommonFunction(Commands.TelegramCommand.ControllerInitialStatusGetting_Read, ref nomalEnd);

            // Same single-reply flow as GetControllerStatus, but the reply is parsed with
            // AnalyzeInitialControllerStatus.
            if (nomalEnd)
            {
                tmpData = com.AnalyzeInitialControllerStatus(rcvData);
            }
            else return null;

            return tmpData;
        }
        /// <summary>
        /// ユーザーロジック取得（全履歴取得）
        /// </summary>
        public UserLogic[] GetSettingHistory()
        {
            byte[] rcvData = new byte[256];
            UserLogic[] tmpData = new UserLogic[5];
            ErrorType = ErrorTypes.Ng;

            //1ターンは作成
            //連続したデータなので取得後の処理をここで行う
            bool nomalEnd = false;
            // Index i of the result holds the entry requested by tm[i], starting with the newest.
            Commands.TelegramCommand[] tm = {
                Commands.TelegramCommand.SettingHistoryGetting_New, 
                Commands.TelegramCommand.SettingHistoryGetting_OneTimeAgo, 
                Commands.TelegramCommand.SettingHistoryGetting_TwoTimesAgo, 
                Commands.TelegramCommand.SettingHistoryGetting_ThreeTimesAgo, 
                Commands.TelegramCommand.SettingHistoryGetting_FourTimesAgo};
            
            // Each entry is a separate four-telegram exchange. If any one fails, null is returned,
            // the entries already read are discarded, and ErrorType comes from the failed
            // exchange.
            for (int i = 0; i < 5; i++)
            {
                // Reset for every entry, because the helper only ever sets the flag to true.
                nomalEnd = false;
                rcvData = GetSettingHistoryCommonFunction(tm[i], ref nomalEnd);
                if (nomalEnd)
                {
                    tmpData[i] = com.AnalyzeUserLogicCommand(rcvData);
                }
                else return null;
            }
            return tmpData;
        }
        /// <summary>
        /// ユーザーロジック取得（最新の履歴取得）
        /// </summary>
        public UserLogic GetLatestSettingHistory()
        {
            UserLogic tmpData;
            bool nomalEnd = false;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            byte[] rcvData = new byte[256];
            // One request, answered by four telegrams that GetSettingHistoryCommonFunction merges
            // into 256 bytes; null is returned when that exchange fails.
            rcvData = GetSettingHistoryCommonFunction(Commands.TelegramCommand.SettingHistoryGetting_New, ref nomalEnd);

            if (nomalEnd)
            {
                tmpData = com.AnalyzeUserLogicCommand(rcvData);
            }
            else return null;
            return tmpData;
        }
        /// <summary>
        /// 初期状態の動作設定（ボディー部の動作設定内容）
        /// </summary>
        public UserLogic GetDeviceSettingLogic()
        {
            UserLogic tmpData;
            bool nomalEnd = false;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            byte[] rcvData = new byte[256];
            // Same path as GetLatestSettingHistory, but with the BodySetting request. The reply
            // goes to the same AnalyzeUserLogicCommand parser.
            rcvData = GetSettingHistoryCommonFunction(Commands.TelegramCommand.SettingHistoryGetting_BodySetting, ref nomalEnd);

            if (nomalEnd)
            {
                tmpData = com.AnalyzeUserLogicCommand(rcvData);
            }
            else return null;
            return tmpData;
        }
        /// <summary>
        /// モジュールI/F取得
        /// </summary>
        public PlcCommSetting GetPlcCommSetting()
        {
            PlcCommSetting tmpData;
            bool nomalEnd = false;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            byte[] rcvData = new byte[64];
            // Single-reply request whose 64 bytes are parsed into a PlcCommSetting; null is
            // returned on failure.
            rcvData = GetDataCommonFunction(Commands.TelegramCommand.CommProtocolSettingHistoryGetting_New, ref nomalEnd);

            if (nomalEnd)
            {
                tmpData = com.AnalyzePlcCommCommand(rcvData);

            }
            else return null;
            return tmpData;
        }
        /// <summary>
        /// パスワードを４桁で取得する。
        /// </summary>
        public string GetPassword()
        {
            // Returned unchanged when the exchange fails, so callers get "-1" rather than null.
            // This method does not reset ErrorType itself; the helper does.
            string rcvData = "-1";
            bool nomalEnd = false;

            byte[] rcvData2= new byte[64];
            rcvData2 = GetDataCommonFunction(Commands.TelegramCommand.PasswordHistoryGetting_New, ref nomalEnd);

            if (nomalEnd)
            {
                // Byte 7 holds the upper two digits and byte 6 the lower two, mirroring
                // SetPassword. Bytes 12 and 34 give 1234; bytes 0 and 5 give 5, which the padding
                // below turns into "0005".
                rcvData = (rcvData2[7] * 100 + rcvData2[6]).ToString(); //上位下位

                // If either byte is 0xff, the result is forced to "0000", overriding the value
                // just computed.
                if(rcvData2[6]== 0xff || rcvData2[7]== 0xff)
                {
                    rcvData = "0000";
                }
                // Left-pads the result to four characters. A byte above 99 can produce five
                // digits, for example byte 7 = 100 gives "10000", and such a result is left as it
                // is.
                if (rcvData.Length == 1)
                {
                    rcvData = rcvData.Insert(0, "000");

                }
                else if (rcvData.Length == 2)
                {
                    rcvData = rcvData.Insert(0, "00");
                }
                else if (rcvData.Length == 3)
                {
                    rcvData = rcvData.Insert(0, "0");
                }
            }

            return rcvData;
        }
        /// <summary>
        /// エラー履歴
        /// </summary>
        public string[] GetErrorHistory()
        {
            string[] rcvData = new string[5];
            bool nomalEnd = false;

            byte[] rcvData2 = new byte[64];
            // Five separate single-reply requests, newest first; AnalyzeErrorHistory turns each
            // reply into one string.
            Commands.TelegramCommand[] tm = {
                Commands.TelegramCommand.LockoutInfoHistoryGetting_New, 
                Commands.TelegramCommand.LockoutInfoHistoryGetting_OneTimeAgo, 
                Commands.TelegramCommand.LockoutInfoHistoryGetting_TwoTimesAgo, 
                Commands.TelegramCommand.LockoutInfoHistoryGetting_ThreeTimesAgo, 
                Commands.TelegramCommand.LockoutInfoHistoryGetting_FourTimesAgo};
            
            for(int i=0; i<5;i++)
            {
                // Reset every round, because the helper only sets the flag to true. Any failed
                // request makes the whole method return null.
                nomalEnd = false;
                rcvData2 = GetDataCommonFunction(tm[i], ref nomalEnd);

                if (nomalEnd)
                {
                    rcvData[i] = com.AnalyzeErrorHistory(rcvData2);
                }
                else return null;
            }

            return rcvData;
        }
        /// <summary>
        /// 隠しコマンド
        /// </summary>
        public byte[] CommonHiddenCommand(int memoryType, int sector, ulong startAddress, ulong endAddress, int mode)
        {
            bool nomalEnd = false;
            int count = 0;
            
            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            byte[] rcvData1 = new byte[64];

            byte[] sendData = new byte[64];

            // Mode 0 uses the memory-read header, and modes 1 and 2 both use the memory-write
            // header. Any other mode leaves sendData as the freshly allocated 64-byte array, with
            // no header built.
            switch(mode)
            {
                case 0 :
                    sendData = com.MakeHeaderCommand(Commands.TelegramCommand.MemoryAccess_MemoryRead);
                    break;
                case 1 :
                    sendData = com.MakeHeaderCommand(Commands.TelegramCommand.MemoryAccess_MemoryWrite);
                    break;
                case 2 :
                    sendData = com.MakeHeaderCommand(Commands.TelegramCommand.MemoryAccess_MemoryWrite);
                    break;
            }

            sendData[6] = (byte)memoryType;
            // Byte 7 is the sector plus 4, so sector 0 is sent as 4.
            sendData[7] = (byte)(sector + 4);

            // BitConverter yields eight bytes in machine byte order, and only the first four are
            // copied. On a little-endian machine these are the low 32 bits, least significant
            // first: 0x00012345 becomes 45 23 01 00 in bytes 8–11, and the end address fills bytes
            // 12–15 the same way.
            byte[] startAdd = BitConverter.GetBytes(startAddress);
            byte[] endAdd = BitConverter.GetBytes(endAddress);

            Array.Copy(startAdd, 0, sendData, 8, 4);
            Array.Copy(endAdd, 0, sendData, 12, 4);

            sendData = CdcConnector.MakeCrc16(sendData);
            try
            {
                do
                {
                    count++;

                    // Each attempt is a single send, checked only for the header and the CRC, with
                    // no echo comparison, even in the write modes.
                    Write(sendData);
                    rcvData1 = Read();

                    if (rcvData1[0] == RCV_DEVICE_NUMBER &&
                        rcvData1[1] == RCV_TELEGRAM_COUNT &&
                        rcvData1[2] == DC1)
                    {
                        //大きい期待値の情報をECUに送り返すと、ECUから値が返ってこない問題
                        //プロトコルとして応答がないのはしゃーない。
                        if (CdcConnector.CheckCrc16(rcvData1))
                        {
                            nomalEnd = true;
                            ErrorType = ErrorTypes.Ok;
                        }
                    }
                    else
                    {
                        // A bad header sets Ng. A good header with a failing CRC leaves the Ng set
                        // on entry, and both cases retry.
                        ErrorType = ErrorTypes.Ng;
                    }
                } while (count < RETRY_NUM && !nomalEnd);
            }
            catch (TimeoutException e)
            {
                ErrorType = ErrorTypes.TimeOut;
                return null;
            }
            catch (Exception e)
            {
                ErrorType = ErrorTypes.Ng;
                return null;
            }
            // After exhausted retries the last reply is still returned, so callers must check
            // ErrorType rather than null to detect a failure.
            return rcvData1;
        }

        public void SendFullInitialized()
        {
            bool nomalEnd = false;
            SendInitializeCommFunction(Commands.TelegramCommand.Initialization_Full, ref nomalEnd);
            return;
        }
        /// <summary>
        /// デバイスコード・シリアルナンバーの発送
        /// </summary>
        /// <param name="deviceCode"></param>
        /// <param name="serialNumber"></param>
        public void SendDeviceCode(string deviceCode, string serialNumber)
        {
            byte[] sendCommand1 = new byte[64];
            byte[] rcvCommand1 = new byte[64];
            bool nomalEnd = false;
            int count = 0;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            sendCommand1 = com.MakeHeaderCommand(Commands.TelegramCommand.DeviceCodeSetting_Write);

            // The device code needs at least 4 ASCII characters and the serial number at least 6.
            // Otherwise the indexing below throws before the try, and the exception reaches the
            // caller.
            byte[] devicecode = Encoding.ASCII.GetBytes(deviceCode);
            byte[] serialnum = Encoding.ASCII.GetBytes(serialNumber);
            
            //ビックエンディアン
            sendCommand1[6] = devicecode[3];
            sendCommand1[7] = devicecode[2];
            sendCommand1[8] = devicecode[1];
            sendCommand1[9] = devicecode[0];
            
            // Characters are written in reverse order. The serial number "123456" puts '6' in byte
            // 16 and '1' in byte 21, and the device code likewise fills bytes 6–9 starting from
            // its last character.
            sendCommand1[16] = serialnum[5];
            sendCommand1[17] = serialnum[4];
            sendCommand1[18] = serialnum[3];
            sendCommand1[19] = serialnum[2];
            sendCommand1[20] = serialnum[1];
            sendCommand1[21] = serialnum[0];
        
            sendCommand1 = CdcConnector.MakeCrc16(sendCommand1);

            try
            {
                do
                {
                    count++;
                    // A single send that expects ACK directly, with no echo check and no
                    // confirming second send.
                    Write(sendCommand1);
                    rcvCommand1 = Read();

                    if (rcvCommand1[0] == RCV_DEVICE_NUMBER &&
                        rcvCommand1[1] == RCV_TELEGRAM_COUNT &&
                        rcvCommand1[2] == ACK &&
                        CdcConnector.CheckCrc16(rcvCommand1))
                    {
                        nomalEnd = true;
                        ErrorType = ErrorTypes.Ok;

                    }

                } while (count < RETRY_NUM && !nomalEnd);
            }
            catch (TimeoutException e)
            {
                ErrorType = ErrorTypes.TimeOut;
            }
            catch (Exception e)
            {
                ErrorType = ErrorTypes.Ng;
            }
            return;
        }
        //-------------------------------------------------------
        //プライベート関数
        //-------------------------------------------------------
        //通常応答コマンドの共通部分
        //リトライ付
        private byte[] GetDataCommonFunction(Commands.TelegramCommand tc, ref bool nomalEnd)
        {
            // Shared by every single-reply getter. It sends the bare header for tc, sealed once
            // because nothing changes between attempts, and accepts a reply with 0x21, 0x01, DC1
            // and a passing CRC.
            int count = 0;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            byte[] sendData;
            byte[] rcvData1 = new byte[64];

            sendData = com.MakeHeaderCommand(tc);
            sendData = CdcConnector.MakeCrc16(sendData);
            try
            {
                do
                {
                    count++;

                    Write(sendData);
                    rcvData1 = Read();

                    // Only the header check decides whether the Ng branch is taken. A CRC failure
                    // just retries, with ErrorType still Ng.
                    if (rcvData1[0] == RCV_DEVICE_NUMBER &&
                        rcvData1[1] == RCV_TELEGRAM_COUNT &&
                        rcvData1[2] == DC1)
                    {
                        if (CdcConnector.CheckCrc16(rcvData1))
                        {
                            nomalEnd = true;
                            ErrorType = ErrorTypes.Ok;
                        }
                    }
                    else
                    {
                        ErrorType = ErrorTypes.Ng;
                    }
                } while (count < RETRY_NUM && !nomalEnd);
            }
            catch (TimeoutException e)
            {
                ErrorType = ErrorTypes.TimeOut;
                return null;
            }
            catch (Exception e)
            {
                ErrorType = ErrorTypes.Ng;
                return null;
            }
            // Returns the last reply read even when nomalEnd is false, and returns null only after
            // an exception. Callers use nomalEnd, not the array, to decide what to do.
            return rcvData1;
        }
        /// <summary>
        /// ユーザーロジックコマンドの共通部分, 値の返却付
        /// </summary>
        /// <param name="tc"></param>
        /// <param name="nomalEnd"></param>
        private byte[] GetSettingHistoryCommonFunction(Commands.TelegramCommand tc, ref bool nomalEnd)
        {
            byte[] rcvFirstData = new byte[64];
            byte[] rcvSecondData = new byte[64];
            byte[] rcvThirdData = new byte[64];
            byte[] rcvFourthData = new byte[64];
            // Assembled result: the four replies go into 64-byte slots at offsets 0, 64, 128 and
            // 192.
            byte[] rcvData = new byte[256];
            int count = 0;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            byte[] sendData = new byte[64];
            sendData = CdcConnector.MakeCrc16(com.MakeHeaderCommand(tc));
            try
            {
                do
                {
                    count++;

                    Write(sendData);
                    rcvFirstData = Read();
                    rcvSecondData = Read();
                    rcvThirdData = Read();
                    rcvFourthData = Read();

                    // Only the first reply's header is checked; the other three only need to pass
                    // the CRC check.
                    if (rcvFirstData[0] == RCV_DEVICE_NUMBER &&
                        rcvFirstData[1] == RCV_TELEGRAM_COUNT &&
                        rcvFirstData[2] == DC1 &&
                        CdcConnector.CheckCrc16(rcvFirstData) &&
                        CdcConnector.CheckCrc16(rcvSecondData) &&
                        CdcConnector.CheckCrc16(rcvThirdData) &&
                        CdcConnector.CheckCrc16(rcvFourthData))
                    {
                        // On success, the first 63 bytes (0–62) of each reply are copied into its
                        // slot, so byte 63 of every slot, such as rcvData[63] and rcvData[255],
                        // stays 0.
                        nomalEnd = true;
                        ErrorType = ErrorTypes.Ok;

                        //1ターンは作成
                        Array.Copy(rcvFirstData, 0, rcvData, 0, 63);
                        Array.Copy(rcvSecondData, 0, rcvData, 64, 63);
                        Array.Copy(rcvThirdData, 0, rcvData, 128, 63);
                        Array.Copy(rcvFourthData, 0, rcvData, 192, 63);
                    }
                } while (count < RETRY_NUM && !nomalEnd);
            }
            catch (TimeoutException e)
            {
                ErrorType = ErrorTypes.TimeOut;
                return null;
            }
            catch (Exception e)
            {
                ErrorType = ErrorTypes.Ng;
                return null;
            }
            // If every attempt fails, the untouched buffer is returned with nomalEnd false; null
            // is returned only after an exception.
            return rcvData;
        }
        /// <summary>
        /// 送信データと受信データの不一致チェック
        /// </summary>
        /// <param name="sendData"></param>
        /// <param name="readData"></param>
        private bool CheckReadData(byte[] sendData, byte[] readData)
        {
            bool ret = true;
            byte[] tmpData = new byte[64];
            // Works on a 64-byte copy, so sendData itself is not altered. sendData needs at least
            // 64 bytes and readData at least 62, or an exception is thrown.
            Array.Copy(sendData, 0, tmpData, 0, 64);

            //データ部の反転
            for (int i = 6; i < tmpData.Length - 2; i++)
            {
                // XOR with 0xffff, followed by the cast to byte, flips all eight bits, so 0x12
                // becomes 0xED. Only bytes 6–61 are handled; bytes 0–5 and the last two bytes are
                // never compared.
                tmpData[i] = (byte)(tmpData[i] ^ 0xffff);
            }

            //データ部の不一致判定
            for (int i = 6; i < tmpData.Length - 2; i++)
            {
                // Any mismatching byte makes the result false; the loop still runs to the end.
                if (tmpData[i] != readData[i])
                {
                    ret = false;
                }
            }

            return ret;
        }
        /// <summary>
        /// 初期化系のコマンドをまとめる
        /// </summary>
        /// <param name="tc"></param>
        /// <param name="nomalEnd"></param>
        private void SendInitializeCommFunction(Commands.TelegramCommand tc, ref bool nomalEnd)
        {
            byte[] sendCommand = new byte[64];
            byte[] rcvCommand = new byte[64];
            int count = 0;

            //------------------
            ErrorType = ErrorTypes.Ng;
            //------------------

            sendCommand = com.MakeHeaderCommand(tc);
            // A header-only telegram, sealed once. Each attempt resends it unchanged and accepts
            // only a reply with ACK in byte 2 and a passing CRC.
            sendCommand = CdcConnector.MakeCrc16(sendCommand);

            try
            {
                do
                {
                    count++;
                    Write(sendCommand);
                    rcvCommand = Read();
                    if (rcvCommand[0] == RCV_DEVICE_NUMBER &&
                        rcvCommand[1] == RCV_TELEGRAM_COUNT &&
                        rcvCommand[2] == ACK &&
                        CdcConnector.CheckCrc16(rcvCommand))
                    {
                        nomalEnd = true;
                        ErrorType = ErrorTypes.Ok;
                    }
                } while (count < RETRY_NUM && !nomalEnd);
            }
            catch (TimeoutException e)
            {
                // Exceptions end the retry loop. The outcome is visible only in ErrorType, because
                // neither caller reads nomalEnd afterwards.
                ErrorType = ErrorTypes.TimeOut;
            }
            catch (Exception e)
            {
                ErrorType = ErrorTypes.Ng;
            }
            return;
        }
    }
}
