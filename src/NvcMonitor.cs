/*
 * Exchanges short ASCII frames with the device over a serial port and turns each reply into fields
 * of a shared data snapshot. Each request method builds a frame ('#', a letter, a four-digit
 * command code, CR) and writes it under the send lock. Replies raise NVC_DataReceived, which reads
 * frames one at a time with GetOneMessage under the receive lock and hands each to ErrorMessage or
 * RCommand. RCommand picks a field parser by command code and passes the parsed value and the
 * current BigAllData to the Recieved event; whatever the subscriber returns becomes the snapshot
 * for the next frame. After the batch the snapshot goes to UIGraph.Instance.LastData, and any
 * field no reply filled keeps the UNCONECTED value from SetOutOfRangeData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>SerialPortクラスを継承したクラス</summary>
    class NvcMonitor : JalvorioSerialPort
    {
        /// <summary>
        /// Frame terminator: appended to every outgoing frame, ends an incoming frame in
        /// GetOneMessage and ends the text in ExtractString.
        /// </summary>
        private const byte CR = 13;

        /// <summary>NvcMonitorクラスのイベントハンドラ型を宣言</summary>
        /// <param name="cmd">受信した応答メッセージのコマンドコード</param>
        /// <param name="data">コマンドとデータ部を除く応答メッセージ</param>
        public delegate BigAllData DataReceivedEventHandler(enumCommand cmd, object data, BigAllData ald);

        /// <summary>外部からのイベント追加用ディスクリプタ</summary>
        public event DataReceivedEventHandler Recieved;
        /// <summary>
        /// Sentinel written into every numeric field of a fresh AllData, so a field still holding
        /// -714 was not filled by any reply in the batch.
        /// </summary>
        public static readonly int UNCONECTED = -714;

        /// <summary>受信スレッドで使用するロック用のインスタンス  </summary>
        private object _obj_lock_rev = new object();

        /// <summary>送信スレッドで使用するロック用のインスタンス</summary>
        private object _obj_lock_snd = new object();

        #region 外部から設定のみ可能なプロパティ

        /// <summary>
        /// Write-only; sends a fixed 9-byte 'W' frame whose state digit is '0' for Stop and '1'
        /// otherwise. Does nothing on a closed port, and a failed write is ignored without a
        /// message.
        /// </summary>
        public enumOperate Operate
        {
            set
            {
                if (!IsOpen) { return; }
                // Layout: index 0 '#', 1 'W', 2-6 a five-digit code, 7 the state digit, 8 CR.
                byte[] bufWrite = new byte[9];

                bufWrite[0] = Convert.ToByte('#');
                bufWrite[1] = Convert.ToByte('W');
                bufWrite[2] = Convert.ToByte('0');
                bufWrite[3] = Convert.ToByte('0');
                bufWrite[4] = Convert.ToByte('1');
                bufWrite[5] = Convert.ToByte('0');
                bufWrite[6] = Convert.ToByte('0');
                // Any value other than Stop, not just one specific value, sends '1'.
                if (value == enumOperate.Stop)
                {
                    bufWrite[7] = Convert.ToByte('0');
                }
                else
                {
                    bufWrite[7] = Convert.ToByte('1');
                }
                bufWrite[8] = CR;
                try
                {
                    Write(bufWrite, 0, bufWrite.Length);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same frame layout as Operate, differing only at index 5; unlike Operate, a failed write
        /// shows an error box.
        /// </summary>
        public enumTrend Trend
        {
            set
            {
                if (!IsOpen) { return; }

                // Layout: index 0 '#', 1 'W', 2-6 a five-digit code, 7 the state digit, 8 CR.
                byte[] bufWrite = new byte[9];

                bufWrite[0] = Convert.ToByte('#');
                bufWrite[1] = Convert.ToByte('W');
                bufWrite[2] = Convert.ToByte('0');
                bufWrite[3] = Convert.ToByte('0');
                bufWrite[4] = Convert.ToByte('1');
                bufWrite[5] = Convert.ToByte('1');
                bufWrite[6] = Convert.ToByte('0');
                if (value == enumTrend.Stop)
                {
                    bufWrite[7] = Convert.ToByte('0');
                }
                else
                {
                    bufWrite[7] = Convert.ToByte('1');
                }
                bufWrite[8] = CR;
                try
                {
                    Write(bufWrite, 0, bufWrite.Length);
                }
                catch (Exception)
                {
                    // The box is the only trace of the failure; the setter returns and sends
                    // nothing again.
                    UIGraph.Instance.ComErrorMessageBox("書き込みに失敗しました。\r\nデータが受信出来ない場合は、\r\nNVC3000を再起動して下さい。");
                    return;
                }
            }
        }
        #endregion

        #region 各命令を送信するメソッド

        /// <summary>
        /// 機種名を取得する命令を送信する
        /// </summary>
        /// <param name="serialno">NVCのシリアルNo</param>
        public void GetModelName(string serialno)
        {
            // The serialno argument does not go into the frame; MakeMessage builds it from the
            // command code alone.
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.ModelName);
            // Holding the send lock around Write keeps frames from different threads from
            // interleaving on the line.
            lock (_obj_lock_snd)
            {
                //送受信
                try
                {
                    Write(bufWrite, 0, bufWrite.Length);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// ソフトウェアバージョンを取得する命令を送信する
        /// </summary>
        /// 
        public void GetVersion()
        {
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.SoftVersion);
            try
            {
                // Here the try is outside the lock, so an exception releases the lock before the
                // empty catch runs.
                lock (_obj_lock_snd)
                {
                    //送信
                    Write(bufWrite, 0, bufWrite.Length);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 機種シリアルNoを取得する命令を送信する
        /// </summary>
        /// 
        public void GetSirialNo()
        {
            byte[] sendBuf;

            //送信バッファの作成
            sendBuf = MakeMessage(enumCommand.SerialNo);
            try
            {
                lock (_obj_lock_snd)
                {
                    //送信
                    Write(sendBuf, 0, sendBuf.Length);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 接続情報を取得する命令を送信する
        /// </summary>
        /// <param name="serialno">NVCのシリアルNo</param>
        /// 
        public void GetConnectedEquipment(string serialno)
        {
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.ConnectEquipment);

            lock (_obj_lock_snd)
            {
                try
                {
                    //送受信
                    Write(bufWrite, 0, bufWrite.Length);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 経過時間を取得する命令を送信する
        /// </summary>
        public void GetTime()
        {
            // This method has no try, so a write timeout (500 ms) or a closed port throws to the
            // caller; the same holds for the other request methods without a catch.
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.ElaspedTime);
            lock (_obj_lock_snd)
            {
                //送受信
                Write(bufWrite, 0, bufWrite.Length);
            }
        }

        /// <summary>
        /// 減圧度を取得する命令を送信する
        /// </summary>
        public void GetPressure()
        {
            byte[] bufWrite;
            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.Pressure);
            lock (_obj_lock_snd)
            {
                //送受信
                Write(bufWrite, 0, bufWrite.Length);
            }
        }

        /// <summary>
        /// 冷媒蒸気温度を取得する命令を送信する
        /// </summary>
        public void GetVaporTemp()
        {
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.VaporTemp);
            lock (_obj_lock_snd)
            {
                //送受信
                Write(bufWrite, 0, bufWrite.Length);
            }
        }

        /// <summary>
        /// 回転数を取得する命令を送信する
        /// </summary>
        public void GetRotation()
        {
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.Rotation);
            lock (_obj_lock_snd)
            {
                //送受信
                Write(bufWrite, 0, bufWrite.Length);
            }
        }

        /// <summary>
        /// ドレン温度を取得する命令を送信する
        /// </summary>
        public void GetBusTemp()
        {
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.BusTemp);
            lock (_obj_lock_snd)
            {
                //送受信
                Write(bufWrite, 0, bufWrite.Length);
            }
        }

        /// <summary>
        /// 冷却水温度を取得する命令を送信する
        /// </summary>
        public void GetCoolantTemp()
        {
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.CoolantTemp);
            lock (_obj_lock_snd)
            {
                //送受信
                Write(bufWrite, 0, bufWrite.Length);
            }
        }

        public void GetMarkPress()
        {
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.MarkPress);
            try
            {
                lock (_obj_lock_snd)
                {
                    //送受信
                    Write(bufWrite, 0, bufWrite.Length);
                }
            }
            catch
            {
            }
        }

        public void GetMarkTemp()
        {
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.MarkTemp);
            lock (_obj_lock_snd)
            {
                //送受信
                Write(bufWrite, 0, bufWrite.Length);
            }
        }

        public void GetAlarm()
        {
            byte[] bufWrite;

            //送信バッファの作成
            bufWrite = MakeMessage(enumCommand.Alarm);
            try
            {
                lock (_obj_lock_snd)
                {
                    //送受信
                    Write(bufWrite, 0, bufWrite.Length);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="port">仮想COM名</param>
        public NvcMonitor(string port)
        {
            // 38400 baud, 8 data bits, one stop bit, no parity, no handshake; these must match the
            // device or no frame will parse.
            PortName = port;
            BaudRate = 38400;
            DataBits = 8;
            StopBits = StopBits.One;
            Handshake = Handshake.None;
            Parity = Parity.None;

            WriteTimeout = 500;
            // ReadTimeout bounds how long each ReadByte in GetOneMessage waits, and so how long a
            // frame missing its CR can stall the receive loop.
            ReadTimeout = 500;

            //SerialPortを開く
            try
            {
                // If Open throws, an error box is shown and the constructor returns before the
                // handler is attached, so this instance never receives data.
                if (IsOpen) Close();
                Open();
            }
            catch
            {
                UIGraph.Instance.ComErrorMessageBox("接続に失敗しました。\r\nデータの受信が出来ない場合は、\r\nNVC3000を再起動して下さい。");
                return;
            }
            //EventHandlerを追加
            DataReceived -= new SerialDataReceivedEventHandler(NVC_DataReceived);
            // Removing before adding keeps the handler attached exactly once.
            DataReceived += new SerialDataReceivedEventHandler(NVC_DataReceived);
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~NvcMonitor()
        {
            // Sends the Stop trend frame while the port is still open; on a closed port the Trend
            // setter returns without writing.
            Trend = enumTrend.Stop;
            if (IsOpen) Close();
        }

        /// <summary>
        /// SerialPortのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NVC_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Counts frames processed so far; a frame at buf[index] not yet parsed keeps the loop
            // going.
            int index = 0;

            //NVCとの通信順序が逆になることへの対処
            List<List<byte>> buf = new List<List<byte>>();
            // The port the event came from; its name tags the snapshot and its IsOpen state
            // decides when the loop stops.
            NvcMonitor data = (NvcMonitor)sender;

            // Waits 20 ms before reading, so bytes arriving shortly after the event are read in
            // this batch rather than triggering a separate one.
            System.Threading.Thread.Sleep(20);

            // One batch at a time: a second event waits here, so two handlers never read frames
            // from the port at once.
            lock (_obj_lock_rev)
            {
                try
                {
                    index = 0;
                    //送られてくる応答メッセージを格納
                    BigAllData ald = new BigAllData();
                    ald.ConnectEquipment = new List<string>();
                    ald.AllDataInBig = SetOutOfRangeData();
                    ald.PortName = data.PortName;

                    ald.AllDataInBig.DateTimeMeasure = DateTime.Now;
                    // One frame per pass. A null result (first byte not '#', input discarded) or
                    // an empty one (no byte arrived) adds nothing, so when the previous frames are
                    // all processed buf.Count equals index and the loop ends. Example: frame A is
                    // read, buf=[A], A is parsed, index becomes 1; if more bytes are waiting the
                    // next pass reads frame B.
                    while (true)
                    {
                        List<byte> retMessage = GetOneMessage();
                        if (retMessage != null)
                        {
                            if (retMessage.Count != 0) { buf.Add(retMessage); }
                        }
                        if (buf.Count <= index) { break; }

                        //コマンドコードの判定を行い, イベントを呼び元にイベントを送る
                        if ('E' == Convert.ToChar(buf[index][1]))
                        {
                            // Byte 1 'E' marks an error reply; it is consumed here and leaves the
                            // snapshot unchanged.
                            ErrorMessage(buf[index]);
                        }
                        else
                        {
                            // The returned snapshot replaces ald, so each subscriber sees what
                            // earlier frames in the batch already filled in.
                            ald = RCommand(buf[index], ald);
                        }
                        index++;
                        // Stops as soon as nothing is left in the input buffer, even if more
                        // frames are still on their way.
                        if (data.IsOpen && BytesToRead == 0)
                        {
                            break;
                        }
                    }
                    // A snapshot with a null PortName is not published. A reply to an unknown or
                    // UnDefine command leaves the snapshot as it was.
                    if (ald.PortName != null) UIGraph.Instance.LastData = ald;
                }
                catch (System.TimeoutException)
                {
                    // A timeout thrown inside the batch skips publishing, so LastData keeps the
                    // previous snapshot.
                    UIGraph.Instance.ComErrorMessageBox("タイムアウト");
                }
                // A short or noisy reply that a parser cannot read drops this batch.
                catch (FormatException) { }
                catch (OverflowException) { }
                catch (ArgumentOutOfRangeException) { }
            }
            // Drops whatever arrived after the loop stopped, including a partial frame, so it
            // cannot become the head of the next batch.
            if (data.IsOpen) DiscardInBuffer();
        }
        #endregion
        #region データを置くメモリを確保するメソッド
        /// <summary>
        /// Public and static, so other code can build an all-UNCONECTED AllData of the same shape;
        /// all nine numeric fields get the sentinel.
        /// </summary>
        public static AllData SetOutOfRangeData()
        {
            AllData aD = new AllData();
            aD.Pressure = UNCONECTED;
            aD.Revolution = UNCONECTED;
            aD.VaperT = UNCONECTED;
            aD.BathT = UNCONECTED;
            aD.CoolerT = UNCONECTED;
            aD.MarkPress = UNCONECTED;
            aD.MarkTemp = UNCONECTED;
            aD.PDataEntity = UNCONECTED;
            aD.TDataEntity = UNCONECTED;

            return aD;
        }
        #endregion

        #region 内部使用のメソッド

        /// ◆◆シリアルポートから入力データを取得する◆◆
        /// <summary>
        /// 通信バッファから応答1メッセージを受信する
        /// </summary>
        /// <returns>1メッセージ分のオブジェクト</returns>
        private List<byte> GetOneMessage()
        {
            // Tracks the position of the last byte added, used to test that byte for CR.
            int index = 0;
            List<byte> rcvBuf = new List<byte>();

            //受信バッファから入力を取得
            try
            {
                // A failed first read (timeout) is ignored; with an empty rcvBuf the '#' check
                // below is skipped and reading continues in the loop.
                rcvBuf.Add(Convert.ToByte(ReadByte()));
            }
            catch
            {
            }
            // A first byte other than '#' means the reader is out of step with the frames, so all
            // pending input is thrown away and null returned.
            if ((rcvBuf.Count != 0) && (rcvBuf[index] != Convert.ToByte('#')))
            {
                DiscardInBuffer();
                return null;
            }

            // Collects bytes until CR or a failed read. Example: '#','A','0','0','0','1','X',CR
            // comes back as all eight bytes, CR included; if every read fails the list is empty.
            while (true)
            {
                //受信バッファから入力を取得
                try
                {
                    rcvBuf.Add(Convert.ToByte(ReadByte()));
                    index++;
                    // index always equals Count - 1 after a successful add, so this break never
                    // happens; a failed read ends the frame in the catch below.
                    if (index >= rcvBuf.Count)
                    {
                        break;
                    }
                    // With index at least 1 here, the leading '#' is never tested as a terminator.
                    if (rcvBuf.Count >= 2)
                    {
                        // イベントの際に２結果が返され、結果が異なることが稀にある
                        // そのため項目判定
                        if (rcvBuf[index] == CR) break;
                    }
                }
                catch (Exception)
                {
                    // A frame without its CR (timeout) or a port closed while reading ends here.
                    break;
                }
            }
            // A frame is returned as read, with no length or content check; the parsers below
            // index fixed positions and throw on a short frame.
            return rcvBuf;

        }

        /// <summary>
        /// 受信した電文中の表示メッセージを取得する
        /// </summary>
        /// <param name="revMessage">受信電文一式</param>
        /// <returns>コマンドとデータ部を除く受信電文</returns>
        private void ErrorMessage(List<byte> revMessage)
        {
            // Reads bytes 2-3 as a two-digit decimal code; non-digit text throws FormatException
            // and a frame shorter than four bytes throws ArgumentOutOfRangeException, both caught
            // by the receive handler.
            string MessageNum = "";

            for (int i = 2; i <= 3; i++)
            {
                MessageNum = MessageNum + Convert.ToChar(revMessage[i]);
            }
            // Each listed code only breaks, so an error frame is consumed without changing the
            // snapshot; an unlisted code does the same.
            switch (Convert.ToByte(MessageNum))
            {
                case (byte)enumErrorCode.OK:
                    break;
                case (byte)enumErrorCode.UnDefine:
                    break;
                case (byte)enumErrorCode.InvalidData:
                    break;
                case (byte)enumErrorCode.Busy:
                    break;
                case (byte)enumErrorCode.OtherError:
                    break;
            }
        }

        /// <summary>
        /// コマンドコードを判定して, 指定されたイベントを発生させる
        /// </summary>
        /// <param name="revMessage">受信電文一式</param>
        /// <returns></returns>
        private BigAllData RCommand(List<byte> revMessage, BigAllData ald)
        {
            // Bytes 2-5 hold the command code as four decimal digits, e.g. "0012" becomes 12. A
            // code over 255 throws OverflowException in Convert.ToByte, which the receive handler
            // catches, dropping the rest of the batch.
            enumCommand cmdCode;
            string commandCode = "";
            // Starts as the incoming snapshot, so a code with no matching case returns it
            // unchanged.
            BigAllData new_ald = ald;

            for (int i = 2; i <= 5; i++)
            {
                commandCode = commandCode + Convert.ToChar(revMessage[i]);
            }

            //戻り値のコマンドコードを下のコマンドコードの列挙型に代入
            cmdCode = (enumCommand)Convert.ToByte(commandCode);
            // Codes differ only in which parser reads the data part from byte 6 on: Pressure and
            // MarkPress share ExtractPressure; VaporTemp, BusTemp, MarkTemp and CoolantTemp share
            // ExtractTemp.
            switch (cmdCode)
            {

                case enumCommand.ModelName:
                    // The subscriber gets the raw parsed value typed as object and must return the
                    // snapshot to carry forward.
                    new_ald = Recieved(cmdCode, ExtractString(revMessage), ald);
                    break;

                case enumCommand.SoftVersion:
                    new_ald = Recieved(cmdCode, ExtractString(revMessage), ald);
                    break;

                case enumCommand.ConnectEquipment:
                    new_ald = Recieved(cmdCode, EnumConectedEquipment(revMessage), ald);
                    break;

                case enumCommand.SerialNo:
                    new_ald = Recieved(cmdCode, ExtractString(revMessage), ald);
                    break;

                case enumCommand.OpeMode:
                    new_ald = Recieved(cmdCode, ExtractOpemode(revMessage), ald);
                    break;

                case enumCommand.ElaspedTime:
                    new_ald = Recieved(cmdCode, ExtractTime(revMessage), ald);
                    break;

                case enumCommand.Pressure:
                    new_ald = Recieved(cmdCode, ExtractPressure(revMessage), ald);
                    break;

                case enumCommand.MarkPress:
                    new_ald = Recieved(cmdCode, ExtractPressure(revMessage), ald);
                    break;

                case enumCommand.VaporTemp:
                    new_ald = Recieved(cmdCode, ExtractTemp(revMessage), ald);
                    break;

                case enumCommand.Rotation:
                    new_ald = Recieved(cmdCode, ExtractRotation(revMessage), ald);
                    break;

                case enumCommand.BusTemp:
                    new_ald = Recieved(cmdCode, ExtractTemp(revMessage), ald);
                    break;

                case enumCommand.MarkTemp:
                    new_ald = Recieved(cmdCode, ExtractTemp(revMessage), ald);
                    break;

                case enumCommand.CoolantTemp:
                    new_ald = Recieved(cmdCode, ExtractTemp(revMessage), ald);
                    break;

                case enumCommand.Alarm:
                    new_ald = Recieved(cmdCode, ExtractAlarm(revMessage), ald);
                    break;

                case enumCommand.UnDefine:
                    break;
            }
            return new_ald;
        }

        /// <summary>
        /// 受信した電文中から表示用文字列データを取得する
        /// </summary>
        /// <param name="revMessage">受信した電文</param>
        /// <returns>ヘッダーとデータ部を除く応答メッセージ</returns>
        private string ExtractString(List<byte> revMessage)
        {
            // Collects every byte from index 6 up to, but not including, the first CR. Example:
            // '#','A','0','0','0','1','X','Y',CR gives "XY"; a frame with no data gives "".
            string recvData="";
            int i = 0;
            foreach (byte b in revMessage)
            {
                if (i >= 6) { 
                    if (b == CR) { 
                        break; 
                    } 
                    recvData += Convert.ToChar(b).ToString(); 
                }
                i++;
            }
            return recvData;
        }

        /// <summary>
        /// 受信した電文中から時刻を取得する
        /// </summary>
        /// <param name="revMessage">修得した時刻</param>
        /// <returns>受信データを時刻（TimeSpan）にキャストしたデータ</returns>
        private TimeSpan ExtractTime(List<byte> revMessage)
        {
            // Bytes 6-15 are read as four hour digits, then two each for minutes, seconds and the
            // last field passed as milliseconds. Example: "0012345607" gives 12 h, 34 min, 56 s, 7
            // ms.
            int hour = 0;
            int minute = 0;
            int second = 0;
            int milisec = 0;
            string time = "";

            for (int i = 6; i <= 15; i++)
            {
                time = time + Convert.ToChar(revMessage[i]);
                // Each time i reaches the end of a field, the digits collected so far are
                // converted and the buffer cleared for the next field.
                if (i == 9)
                {
                    hour = Convert.ToInt32(time);
                    time = "";
                }
                else if (i == 11)
                {
                    minute = Convert.ToInt32(time);
                    time = "";
                }
                else if (i == 13)
                {
                    second = Convert.ToInt32(time);
                    time = "";
                }
                else if (i == 15)
                {
                    milisec = Convert.ToInt32(time);
                    time = "";
                }
            }
            // Days are 0; an hour value above 23 is kept as a span longer than a day.
            return new TimeSpan(0, hour, minute, second, milisec);
        }
        /// <summary>
        /// 受信した電文から単位とデータ部を取得する
        /// </summary>
        /// <param name="revMessage">受信したデータ例）00026.0</param>
        /// <returns>単位と冷媒蒸気温度</returns>
        private TempAndUnit ExtractTemp(List<byte> revMessage)
        {
            // Byte 6 is a one-digit unit code and bytes 7-11 a five-character number. Example:
            // unit '1' and "026.5" give Unit=(enumTempUnit)1 and Temp=26.5.
            TempAndUnit temp = new TempAndUnit();
            string unitDigit = "";

            // 温度単位を取得
            unitDigit = unitDigit + Convert.ToChar(revMessage[6]);
            byte i = Convert.ToByte(unitDigit);
            temp.Unit = (enumTempUnit)i;

            //温度
            string data = "";
            for (int index = 7; index <= 11; index++)
            {
                data = data + Convert.ToChar(revMessage[index]);
            }
            // Convert.ToSingle parses with the current culture's number format.
            temp.Temp = Convert.ToSingle(data);
            return temp;
        }
        /// <summary>
        /// 受信した電文から単位とデータ部を取得する
        /// </summary>
        /// <param name="revMessage">受信したデータ例）00026.0</param>
        /// <returns>単位と減圧度</returns>
        private PressureAndUnit ExtractPressure(List<byte> revMessage)
        {
            // Byte 6 is a one-digit unit code; the unit decides how many following characters form
            // the value and which field receives it.
            PressureAndUnit pressure = new PressureAndUnit();
            string unitDigit = "";

            // 圧力単位を取得
            unitDigit = unitDigit + Convert.ToChar(revMessage[6]);

            byte i = Convert.ToByte(unitDigit);
            pressure.Unit = (enumPressUnit)i;

            //圧力取得開始
            string press = "";
            // kPa: five characters (7-11) parsed as float into floatPressure, e.g. "101.3" gives
            // 101.3. Other units: four characters (7-10) parsed as int into IntPressure, e.g.
            // "0760" gives 760. The field not chosen keeps its default.
            if (pressure.Unit == enumPressUnit.kPa)
            {
                for (int index = 7; index <= 11; index++)
                { // 減圧度だけ桁数が異なるから
                    //圧力をキャラクターに格納
                    press = press + Convert.ToChar(revMessage[index]);
                }
                pressure.floatPressure = Convert.ToSingle(press);    //→圧力の値をfloat型に格納
            }
            else
            {
                for (int index = 7; index <= 10; index++)
                { // 減圧度だけ桁数が異なる
                    press = press + Convert.ToChar(revMessage[index]);
                }
                pressure.IntPressure = Convert.ToInt32(press);    //→圧力の値をint型に格納
            }
            return pressure;
        }
        /// <summary>
        /// 受信した電文からアラームを取得する
        /// </summary>
        /// <param name="revMessage">受信した電文</param>
        /// <returns>アラームコード</returns>
        private AlarmUnit ExtractAlarm(List<byte> revMessage)
        {
            // Bytes 6-7 are a two-digit alarm code cast to enumAlarm, and byte 8 is the set/reset
            // flag.
            AlarmUnit alarm = new AlarmUnit();
            string alarmCode = "";

            // アラーム行を取得
            for (int i = 6; i <= 7; i++)
            {
                alarmCode = alarmCode + Convert.ToChar(revMessage[i]);
            }

            alarm.Alarm = (enumAlarm)Convert.ToByte(alarmCode);
            // Extract alarm set/reset. since there is no 0x31(ascizz-code for character'1')
            // we just need to know whether the ascizz-code is '0' or not;
            if (revMessage[8] == 0x30)
            {
                alarm.Info = enumSetReset.Reset;
            }
            else
            {
                alarm.Info = enumSetReset.Set;
            }

            return alarm;
        }

        private enumOpeMode ExtractOpemode(List<byte> revMessage)
        {
            // Bytes 6-7 are a two-digit mode code, cast to enumOpeMode without a range check.
            string buf = "";
            for (int i = 6; i <= 7; i++)
            {
                buf = buf + Convert.ToChar(revMessage[i]);
            }
            return (enumOpeMode)Convert.ToByte(buf);
        }

        private int ExtractRotation(List<byte> revMessage)
        {
            // Bytes 6-9 are four decimal digits, e.g. "1500" gives 1500.
            string rotation = "";

            // 回転数を取得
            for (int i = 6; i <= 9; i++)
            {
                rotation = rotation + Convert.ToChar(revMessage[i]);
            }
            return Convert.ToInt32(rotation);
        }

        private List<string> EnumConectedEquipment(List<byte> revMessage)
        {
            // Bytes 6-10 are one digit each; subtracting 48 (the '0' code) gives 0-9, cast to a
            // different enum per position. The list always has five names in fixed order:
            // evaporator, bus, chiller, vacuum pump, NVC. A value the enum does not define turns
            // into its number text.
            List<string> list_connEquip = new List<string>();

            // 接続機器一覧を取得
            for (int i = 6; i <= 10; i++)
            {
                switch (i)
                {
                    case 6:
                        list_connEquip.Add(Convert.ToString((enumEvaporator)((revMessage[i]) - 48)));
                        break;
                    case 7:
                        list_connEquip.Add(Convert.ToString((enumBus)((revMessage[i]) - 48)));
                        break;
                    case 8:
                        list_connEquip.Add(Convert.ToString((enumChiller)((revMessage[i]) - 48)));
                        break;
                    case 9:
                        list_connEquip.Add(Convert.ToString((enumVacuumPump)((revMessage[i]) - 48)));
                        break;
                    case 10:
                        list_connEquip.Add(Convert.ToString((enumNVC)((revMessage[i]) - 48)));
                        break;
                }
            }
            return list_connEquip;
        }
        /// <summary>
        /// コマンドコードからメッセージを組み立てる。
        /// </summary>
        /// <param name="cmd">送信するコマンドコード</param>
        /// <returns>送信メッセージ</returns>
        private byte[] MakeMessage(enumCommand cmd)
        {

            //sendListの生成
            List<byte> sendList = new List<byte>();
            // Frame is '#', 'R', the command value as four zero-padded digits, then CR. Example: a
            // command value of 12 gives "#R0012" plus CR, seven bytes in all.
            sendList.Add(Convert.ToByte('#'));
            sendList.Add(Convert.ToByte('R'));

            // 送信コマンドの整形（数値→4桁の文字列）
            string txt = string.Format("{0:0000}", (int)cmd);

            // コマンドを送信用リストに添加
            for (int i = 0; i < txt.Length; i++)
            {
                char c = txt[i];
                sendList.Add(Convert.ToByte(c));
            }
            sendList.Add(CR);
            return sendList.ToArray();
        }
        #endregion
        #region リソースの解放

        /// <summary>
        /// Disposes the component container if one was created, then lets the base class release
        /// the port.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components = null;
        #endregion

    }
}
