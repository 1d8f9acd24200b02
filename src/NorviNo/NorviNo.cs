/*
 * Builds, parses and describes fixed 8-byte frames: STX, a command byte, four data bytes
 * DATA3..DATA0, an XOR checksum and ETX. A GarravelPacket made from received bytes (or a hex
 * string) runs ParsingDataField, which decodes the data bytes into up to two 16-bit values using
 * the layout DataFieldType picks for the command. A packet made from a command plus values runs
 * MakePacket, which range-checks the values and assembles the frame and checksum. A direction flag
 * chooses which command table applies, because send and receive codes overlap. IPC holds the
 * codes, layout indices and value ranges, plus the byte, hex and fixed-point helpers, where floats
 * travel as hundredths in a short.
 */
using System;
using System.Linq;
using UnityEngine;

namespace NorviNo
{
    /// <summary>
    /// Holds one frame and its decoded values. Every query switches on the command code under the
    /// direction flag, so a new command must be added to DataFieldType, getDataParamCount,
    /// getDataParamType, the constructors' switches, MakePacket and the name tables together.
    /// </summary>
    public class GarravelPacket
    {
        /// <summary>
        /// Chooses between the CMD.RECV and CMD.SEND tables. It is fixed by whichever constructor
        /// ran and is never changed afterwards.
        /// </summary>
        private bool _isRecv;
        private byte _cmd;
        /// <summary>
        /// Values are kept in raw 16-bit form. Floats are stored as hundredths, so 1.5 is held as
        /// 150.
        /// </summary>
        private short _dataParam1, _dataParam2;
        /// <summary>
        /// The whole 8-byte frame, or null when an outgoing command was not recognised or its value
        /// failed MakePacket's range check.
        /// </summary>
        private byte[] _packet;
        /// <summary>
        /// Only MakePacket sets this, so it stays false for packets built from received bytes.
        /// </summary>
        private bool _isValid;

        /// <summary>
        /// Keeps the caller's array itself rather than a copy, so later changes to that array show
        /// through. The command byte is read before any length check, so the array needs at least
        /// two bytes. A frame of the wrong size keeps its command but leaves both values at zero.
        /// </summary>
        public GarravelPacket(byte[] packet)
        {
            this._isRecv = true;
            this._cmd = packet[IPC.PACKET.INDEX_CMD];
            this._packet = packet;
            ParsingDataField();
        }

        /// <summary>
        /// Behaves like the byte constructor after turning a string of hex pairs into bytes, e.g.
        /// "0210000000001003" becomes the 8-byte frame for command 0x10.
        /// </summary>
        public GarravelPacket(string hexString)
        {
            byte[] packet = IPC.StringToByteArray(hexString);
            this._isRecv = true;
            this._cmd = packet[IPC.PACKET.INDEX_CMD];
            this._packet = packet;
            ParsingDataField();
        }

        /// <summary>
        /// Only value-less commands build a frame here. Any other code leaves _packet null and
        /// isValid false.
        /// </summary>
        public GarravelPacket(byte cmd)
        {
            this._isRecv = false;
            this._cmd = cmd;
            switch(this._cmd)
            {
                case IPC.CMD.SEND.CHECK_READY:
                case IPC.CMD.SEND.CHECK_SLEEP_MODE:
                    MakePacket();
                    break;
            }
        }

        /// <summary>
        /// The int is narrowed to short before MakePacket checks its range, so only its low 16 bits
        /// are tested and sent.
        /// </summary>
        public GarravelPacket(byte cmd, int param1)
        {
            this._isRecv = false;
            this._cmd = cmd;
            switch(this._cmd)
            {
                case IPC.CMD.SEND.CHANGE_MODE:
                case IPC.CMD.SEND.SEND_TARGET_DISTANCE:
                case IPC.CMD.SEND.SEND_GREEN_SPEED:
                case IPC.CMD.SEND.SEND_SPEED_OFFSET:
                    this._dataParam1 = (short)param1;
                    MakePacket();
                    break;
            }
        }

        /// <summary>
        /// The float is scaled to hundredths before the command is checked, e.g. -0.255 becomes -26
        /// after flooring. Only SEND_CENTER_OFFSET then builds a frame.
        /// </summary>
        public GarravelPacket(byte cmd, float param1)
        {
            this._isRecv = false;
            this._cmd = cmd;
            this._dataParam1 = IPC.ToSignedIntegerWithFloat(param1);
            switch (this._cmd)
            {
                case IPC.CMD.SEND.SEND_CENTER_OFFSET:
                    MakePacket();
                    break;
            }
        }

        /// <summary>
        /// The first value is narrowed to short and the second is scaled to hundredths. Only
        /// SEND_COUNT_AND_SCORE builds a frame, with the count in DATA3..DATA2 and the score in
        /// DATA1..DATA0.
        /// </summary>
        public GarravelPacket(byte cmd, int param1, float param2)
        {
            this._isRecv = false;
            this._cmd = cmd;
            this._dataParam1 = (short)param1;
            this._dataParam2 = IPC.ToSignedIntegerWithFloat(param2);
            switch (this._cmd)
            {
                case IPC.CMD.SEND.SEND_COUNT_AND_SCORE:
                    MakePacket();
                    break;
            }
        }

        public bool isValid()
        {
            return this._isValid;
        }

        public int getCommand()
        {
            return this._cmd;
        }

        /// <summary>
        /// Returns the internal array itself, so edits by the caller change this packet. The result
        /// is null for rejected outgoing commands.
        /// </summary>
        public byte[] getBytePacket()
        {
            return this._packet;
        }

        /// <summary>
        /// Counts the values the command carries in the current direction. Codes missing from the
        /// table give 0, the same as value-less commands. The table must stay in step with
        /// DataFieldType.
        /// </summary>
        public int getDataParamCount()
        {
            int count = 0;
            // Direction matters because one code can be laid out differently each way: 0x32
            // carries two floats when received but a count and a float when sent.
            if (this._isRecv == true)
            {
                switch (this._cmd)
                {
                    case IPC.CMD.RECV.DEVICE_READY:
                        count = 0;
                        break;
                    case IPC.CMD.RECV.CHANGE_MODE:
                    case IPC.CMD.RECV.BALL_READY:
                    case IPC.CMD.RECV.SEND_SLEEP_MODE_STATUS:
                    case IPC.CMD.RECV.SEND_COUNT:
                    case IPC.CMD.RECV.TARGET_DISTANCE:
                    case IPC.CMD.RECV.GREEN_SPEED:
                    case IPC.CMD.RECV.SENSOR_TEST:
                    case IPC.CMD.RECV.SPEED_OFFSET:
                    case IPC.CMD.RECV.CENTER_OFFSET:
                        count = 1;
                        break;
                    case IPC.CMD.RECV.SEND_SPEED_AND_DISTANCE:
                    case IPC.CMD.RECV.SEND_DISTANCE:
                    case IPC.CMD.RECV.SEND_ANGLE_AND_SCORE:
                        count = 2;
                        break;
                }
            }
            else
            {
                switch (this._cmd)
                {
                    case IPC.CMD.SEND.CHECK_READY:
                    case IPC.CMD.SEND.CHECK_SLEEP_MODE:
                        count = 0;
                        break;
                    case IPC.CMD.SEND.CHANGE_MODE:
                    case IPC.CMD.SEND.SEND_TARGET_DISTANCE:
                    case IPC.CMD.SEND.SEND_GREEN_SPEED:
                    case IPC.CMD.SEND.SEND_SPEED_OFFSET:
                    case IPC.CMD.SEND.SEND_CENTER_OFFSET:
                        count = 1;
                        break;
                    case IPC.CMD.SEND.SEND_COUNT_AND_SCORE:
                        count = 2;
                        break;

                }
            }
            return count;
        }

        /// <summary>
        /// Returns the type of the value at index as an IPC.PARAM_DATA_TYPE code, or NONE (0) for
        /// unknown commands. GetDateParamInt and GetDateParamFloat use it to decide whether to
        /// return the stored value or 0.
        /// </summary>
        public int getDataParamType(int index)
        {
            int type = 0;
            if (this._isRecv == true)
            {
                switch (this._cmd)
                {
                    case IPC.CMD.RECV.DEVICE_READY:
                        type = IPC.PARAM_DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.RECV.CHANGE_MODE:
                    case IPC.CMD.RECV.BALL_READY:
                    case IPC.CMD.RECV.SEND_SLEEP_MODE_STATUS:
                    case IPC.CMD.RECV.TARGET_DISTANCE:
                    case IPC.CMD.RECV.GREEN_SPEED:
                        if (index == 0)
                            type = IPC.PARAM_DATA_TYPE.BYTE;
                        else
                            type = IPC.PARAM_DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.RECV.SEND_COUNT:
                        // The count is a signed 16-bit value taken from DATA1..DATA0.
                        type = (index == 0) ? IPC.PARAM_DATA_TYPE.INT : IPC.PARAM_DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.RECV.SENSOR_TEST:
                    case IPC.CMD.RECV.SPEED_OFFSET:
                        type = (index == 0) ? IPC.PARAM_DATA_TYPE.UBYTE : IPC.PARAM_DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.RECV.CENTER_OFFSET:
                        type = (index == 0) ? IPC.PARAM_DATA_TYPE.FLOAT : IPC.PARAM_DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.RECV.SEND_SPEED_AND_DISTANCE:
                    case IPC.CMD.RECV.SEND_DISTANCE:
                    case IPC.CMD.RECV.SEND_ANGLE_AND_SCORE:
                        // Every index reports FLOAT for these frames, even 2, because the index is
                        // not checked here. The getters bound it to 0..1 themselves.
                        type = IPC.PARAM_DATA_TYPE.FLOAT;
                        break;
                }
            }
            else
            {
                switch (this._cmd)
                {
                    case IPC.CMD.SEND.CHECK_READY:
                    case IPC.CMD.SEND.CHECK_SLEEP_MODE:
                        type = IPC.PARAM_DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.SEND.CHANGE_MODE:
                    case IPC.CMD.SEND.SEND_TARGET_DISTANCE:
                    case IPC.CMD.SEND.SEND_GREEN_SPEED:
                        if (index == 0)
                            type = IPC.PARAM_DATA_TYPE.BYTE;
                        else
                            type = IPC.PARAM_DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.SEND.SEND_SPEED_OFFSET:
                        type = (index == 0) ? IPC.PARAM_DATA_TYPE.UBYTE : IPC.PARAM_DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.SEND.SEND_CENTER_OFFSET:
                        type = (index == 0) ? IPC.PARAM_DATA_TYPE.FLOAT : IPC.PARAM_DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.SEND.SEND_COUNT_AND_SCORE:
                        // Index 0 is the count and index 1 the score. Any index other than 0
                        // reports FLOAT.
                        type = (index == 0) ? IPC.PARAM_DATA_TYPE.INT : IPC.PARAM_DATA_TYPE.FLOAT;
                        break;
                }
            }
            return type;
        }

        /// <summary>
        /// Overwrites one value in place. Index 0 goes to bytes 2..3 (DATA3..DATA2), or to
        /// DATA1..DATA0 for single-value commands, and index 1 goes to bytes 4..5 (DATA1..DATA0),
        /// big-endian. Any index other than 0 or 1 is ignored. Outgoing packets are rebuilt by
        /// MakePacket, so their range checks and CRC are applied again.
        /// </summary>
        public void setDataParamInt(int index, short param)
        {
            if (index < 0 || index > 1)
            {
                return;
            }
            int pos = 0;
            if (index == 0)
            {
                pos = (getDataParamCount() == 1) ? IPC.PACKET.INDEX_DATA1 : 2;
                this._dataParam1 = param;
            }
            else
            {
                pos = 4;
                this._dataParam2 = param;
            }
            if (this._isRecv == false)
            {
                MakePacket();
                return;
            }
            // A received frame is patched in the same array that was passed to the constructor.
            IPC.InsertValueAtBytes(this._packet, param, pos);
        }

        /// <summary>
        /// Float counterpart of setDataParamInt, using the same byte positions. The value is first
        /// floored to hundredths, so 0.129 is stored and written as 12.
        /// </summary>
        public void SetDataParamFloat(int index, float param)
        {
            if (index < 0 || index > 1)
            {
                return;
            }
            short conv = IPC.ToSignedIntegerWithFloat(param);
            int pos = 0;
            if(index == 0)
            {
                pos = (getDataParamCount() == 1) ? IPC.PACKET.INDEX_DATA1 : 2;
                this._dataParam1 = conv;
            }
            else
            {
                pos = 4;
                this._dataParam2 = conv;
            }
            if (this._isRecv == false)
            {
                MakePacket();
                return;
            }
            IPC.InsertValueAtBytes(this._packet, conv, pos);
        }

        /// <summary>
        /// Returns the stored short as an int when getDataParamType names an integer type. FLOAT,
        /// NONE, or an index outside 0..1 give 0, so a zero result does not by itself show that the
        /// device sent zero.
        /// </summary>
        public int GetDateParamInt(int paramIndex)
        {
            int ret = 0;
            if (paramIndex < 0 || paramIndex > 1)
            {
                return ret;
            }
            int type = getDataParamType(paramIndex);
            // Picks the raw short for the index. The type switch below decides whether it is
            // returned.
            short value = (paramIndex == 0) ? _dataParam1 : _dataParam2;
            switch (type)
            {
                case IPC.PARAM_DATA_TYPE.BYTE:
                case IPC.PARAM_DATA_TYPE.UBYTE:
                case IPC.PARAM_DATA_TYPE.INT:
                    ret = value;
                    break;
                case IPC.PARAM_DATA_TYPE.UINT:
                    ret = IPC.ToUnsignedShort(value);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Converts hundredths back to a float, e.g. a stored 150 gives 1.5. Only values typed
        /// FLOAT are converted; anything else gives 0.
        /// </summary>
        public float GetDateParamFloat(int paramIndex)
        {
            float ret = 0;
            if (paramIndex < 0 || paramIndex > 1)
            {
                return ret;
            }
            int type = getDataParamType(paramIndex);
            short value = (paramIndex == 0) ? _dataParam1 : _dataParam2;
            switch (type)
            {
                case IPC.PARAM_DATA_TYPE.FLOAT:
                    ret = IPC.ToFloatWithSignedInteger(value);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Decodes the data bytes using the layout from DataFieldType. Both values are reset first,
        /// so an empty frame or one that is not exactly 8 bytes yields zeros rather than stale
        /// values.
        /// </summary>
        private void ParsingDataField()
        {
            this._dataParam1 = 0;
            this._dataParam2 = 0;
            if(this._packet == null || this._packet.Length == 0)
            {
                return;
            }
            if(this._packet.Length != IPC.PACKET.SIZE)
            {
                return;
            }

            int dataType = DataFieldType();
            switch (dataType)
            {
                case IPC.PACKET.DATA_TYPE.NONE:
                    break;
                case IPC.PACKET.DATA_TYPE.ONE_BYTE:
                    // A single byte value sits in DATA0 and is widened from byte, so it stays
                    // within 0..255.
                    this._dataParam1 = _packet[IPC.PACKET.INDEX_DATA0];
                    break;
                case IPC.PACKET.DATA_TYPE.ONE_UBYTE:
                    this._dataParam1 = IPC.ToUnsignedByte(_packet[IPC.PACKET.INDEX_DATA0]);
                    break;
                case IPC.PACKET.DATA_TYPE.ONE_FLOAT:
                case IPC.PACKET.DATA_TYPE.ONE_INT:
                    // A single 16-bit value is big-endian in DATA1..DATA0, e.g. 0x01 0x2C reads as
                    // 300 and 0xFF 0x9C as -100.
                    this._dataParam1 = IPC.BytesToShort(_packet, IPC.PACKET.INDEX_DATA1);
                    break;
                case IPC.PACKET.DATA_TYPE.UINT_AND_FLOAT:
                case IPC.PACKET.DATA_TYPE.TWO_FLOAT:
                    // Two-value frames put the first value in DATA3..DATA2 and the second in
                    // DATA1..DATA0, both big-endian.
                    this._dataParam1 = IPC.BytesToShort(_packet, IPC.PACKET.INDEX_DATA3);
                    this._dataParam2 = IPC.BytesToShort(_packet, IPC.PACKET.INDEX_DATA1);
                    break;
            }
        }

        /// <summary>
        /// Maps the command to the layout of its four data bytes, which ParsingDataField reads by.
        /// Unlisted commands give NONE (0). It must agree with getDataParamCount, getDataParamType
        /// and MakePacket for the same command.
        /// </summary>
        public int DataFieldType()
        {
            int type = 0;
            if (this._isRecv == true)
            {
                switch (this._cmd)
                {
                    case IPC.CMD.RECV.DEVICE_READY:
                        type = IPC.PACKET.DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.RECV.CHANGE_MODE:
                    case IPC.CMD.RECV.BALL_READY:
                    case IPC.CMD.RECV.SEND_SLEEP_MODE_STATUS:
                    case IPC.CMD.RECV.TARGET_DISTANCE:
                    case IPC.CMD.RECV.GREEN_SPEED:
                        type = IPC.PACKET.DATA_TYPE.ONE_BYTE;
                        break;
                    case IPC.CMD.RECV.SENSOR_TEST:
                    case IPC.CMD.RECV.SPEED_OFFSET:
                        type = IPC.PACKET.DATA_TYPE.ONE_UBYTE;
                        break;
                    case IPC.CMD.RECV.SEND_COUNT:
                        type = IPC.PACKET.DATA_TYPE.ONE_INT;
                        break;
                    case IPC.CMD.RECV.CENTER_OFFSET:
                        type = IPC.PACKET.DATA_TYPE.ONE_FLOAT;
                        break;
                    case IPC.CMD.RECV.SEND_SPEED_AND_DISTANCE:
                    case IPC.CMD.RECV.SEND_DISTANCE:
                    case IPC.CMD.RECV.SEND_ANGLE_AND_SCORE:
                        type = IPC.PACKET.DATA_TYPE.TWO_FLOAT;
                        break;
                }
            }
            else
            {
                switch (this._cmd)
                {
                    case IPC.CMD.SEND.CHECK_READY:
                    case IPC.CMD.SEND.CHECK_SLEEP_MODE:
                        type = IPC.PACKET.DATA_TYPE.NONE;
                        break;
                    case IPC.CMD.SEND.CHANGE_MODE:
                    case IPC.CMD.SEND.SEND_TARGET_DISTANCE:
                    case IPC.CMD.SEND.SEND_GREEN_SPEED:
                        type = IPC.PACKET.DATA_TYPE.ONE_BYTE;
                        break;
                    case IPC.CMD.SEND.SEND_SPEED_OFFSET:
                        type = IPC.PACKET.DATA_TYPE.ONE_UBYTE;
                        break;
                    case IPC.CMD.SEND.SEND_CENTER_OFFSET:
                        type = IPC.PACKET.DATA_TYPE.ONE_FLOAT;
                        break;
                    case IPC.CMD.SEND.SEND_COUNT_AND_SCORE:
                        type = IPC.PACKET.DATA_TYPE.UINT_AND_FLOAT;
                        break;
                }
            }
            return type;
        }

        /// <summary>
        /// Builds a fresh 8-byte frame from _cmd and the stored values. Data bytes a command does
        /// not use stay 0.
        /// </summary>
        private void MakePacket()
        {
            byte[] buf = new byte[IPC.PACKET.SIZE];
            buf[IPC.PACKET.INDEX_STX] = IPC.PACKET.STX_VALUE;
            buf[IPC.PACKET.INDEX_ETX] = IPC.PACKET.ETX_VALUE;
            buf[IPC.PACKET.INDEX_CMD] = this._cmd;
            // Starts as invalid, so a command not matched below, or a value out of range, ends
            // with _packet set to null.
            this._isValid = false;
            switch (this._cmd)
            {
                case IPC.CMD.SEND.CHECK_READY:
                case IPC.CMD.SEND.CHECK_SLEEP_MODE:
                    this._isValid = true;
                    break;
                case IPC.CMD.SEND.CHANGE_MODE:
                    // Only NORMAL (0) and SENSOR_TEST (1) can be sent. SLEEP (2) and every other
                    // value are rejected.
                    if (this._dataParam1 == IPC.CHANGE_MODE.NORMAL || this._dataParam1 == IPC.CHANGE_MODE.SENSOR_TEST)
                    {
                        buf[IPC.PACKET.INDEX_DATA0] = (byte)this._dataParam1;
                        this._isValid = true;
                    }
                    break;
                case IPC.CMD.SEND.SEND_TARGET_DISTANCE:
                    // Accepts the target distance indices 0..6; for example 7 fails and nulls the
                    // packet.
                    if (this._dataParam1 >= IPC.TARGET_DISTANCE.FREE && this._dataParam1 <= IPC.TARGET_DISTANCE.METER_20)
                    {
                        buf[IPC.PACKET.INDEX_DATA0] = (byte)this._dataParam1;
                        this._isValid = true;
                    }
                    break;
                case IPC.CMD.SEND.SEND_GREEN_SPEED:
                    if (this._dataParam1 >= IPC.GREEN_SPEED.SLOW && this._dataParam1 <= IPC.GREEN_SPEED.FAST)
                    {
                        buf[IPC.PACKET.INDEX_DATA0] = (byte)this._dataParam1;
                        this._isValid = true;
                    }
                    break;
                case IPC.CMD.SEND.SEND_SPEED_OFFSET:
                    // The range 10..250 fits one unsigned byte, e.g. 200 is sent as 0xC8.
                    if (this._dataParam1 >= IPC.SPEED_OFFSET.MIN && this._dataParam1 <= IPC.SPEED_OFFSET.MAX)
                    {
                        buf[IPC.PACKET.INDEX_DATA0] = (byte)this._dataParam1;
                        this._isValid = true;
                    }
                    break;
                case IPC.CMD.SEND.SEND_CENTER_OFFSET:
                    // No range check is applied here. The full signed 16-bit hundredths value goes
                    // big-endian into DATA1..DATA0.
                    IPC.InsertValueAtBytes(buf, this._dataParam1, IPC.PACKET.INDEX_DATA1);
                    this._isValid = true;
                    break;
                case IPC.CMD.SEND.SEND_COUNT_AND_SCORE:
                    IPC.InsertValueAtBytes(buf, this._dataParam1, IPC.PACKET.INDEX_DATA3);
                    IPC.InsertValueAtBytes(buf, this._dataParam2, IPC.PACKET.INDEX_DATA1);
                    this._isValid = true;
                    break;
            }
            if (this._isValid == true)
            {
                // XORs CMD through DATA0 (indices 1..5). For CHANGE_MODE with SENSOR_TEST that is
                // 0x11 ^ 0x01 = 0x10.
                buf[IPC.PACKET.INDEX_CRC] = IPC.Checksum(buf, IPC.PACKET.INDEX_CMD, IPC.PACKET.INDEX_DATA0);
                this._packet = buf;
            }
            else
            {
                // A rejected value also drops any frame built earlier, so a setter can turn a
                // valid outgoing packet invalid.
                this._packet = null;
            }
        }

        /// <summary>
        /// Names receive codes for log output. Any code not listed gives "Unknown".
        /// </summary>
        private string recvCommandString()
        {
            string cmdString = "Unknown";
            switch (this._cmd)
            {
                case IPC.CMD.RECV.DEVICE_READY:
                    cmdString = "(Ack)Device Ready";
                    break;
                case IPC.CMD.RECV.CHANGE_MODE:
                    cmdString = "(Ack)Change Mode";
                    break;
                case IPC.CMD.RECV.BALL_READY:
                    cmdString = "Ball Ready";
                    break;
                case IPC.CMD.RECV.SEND_SLEEP_MODE_STATUS:
                    cmdString = "(Ack)Send Sleep Mode Status";
                    break;
                case IPC.CMD.RECV.TARGET_DISTANCE:
                    cmdString = "(Ack)Target Distance";
                    break;
                case IPC.CMD.RECV.GREEN_SPEED:
                    cmdString = "(Ack)Green Speed";
                    break;
                case IPC.CMD.RECV.SEND_SPEED_AND_DISTANCE:
                    cmdString = "Send Speed/Distance(Normal)";
                    break;
                case IPC.CMD.RECV.SEND_DISTANCE:
                    cmdString = "Send Distance(Slow/Fast)";
                    break;
                case IPC.CMD.RECV.SEND_ANGLE_AND_SCORE:
                    cmdString = "Send Angle/Score";
                    break;
                case IPC.CMD.RECV.SEND_COUNT:
                    cmdString = "Send Count";
                    break;
                case IPC.CMD.RECV.SENSOR_TEST:
                    cmdString = "Sensor Test";
                    break;
                case IPC.CMD.RECV.SPEED_OFFSET:
                    cmdString = "(Ack)Speed Offset";
                    break;
                case IPC.CMD.RECV.CENTER_OFFSET:
                    cmdString = "(Ack)Center Offset";
                    break;
            }
            return cmdString;
        }

        /// <summary>
        /// Send-side names. Only the eight send codes have labels; any other code gives "Unknown".
        /// </summary>
        private string sendCommandString()
        {
            string cmdString = "Unknown";

            switch (this._cmd)
            {
                case IPC.CMD.SEND.CHECK_READY:
                    cmdString = "Check Ready";
                    break;
                case IPC.CMD.SEND.CHANGE_MODE:
                    cmdString = "Change Mode";
                    break;
                case IPC.CMD.SEND.CHECK_SLEEP_MODE:
                    cmdString = "Check Sleep Mode";
                    break;
                case IPC.CMD.SEND.SEND_TARGET_DISTANCE:
                    cmdString = "Send Target Distance";
                    break;
                case IPC.CMD.SEND.SEND_GREEN_SPEED:
                    cmdString = "Send Green Speed";
                    break;
                case IPC.CMD.SEND.SEND_SPEED_OFFSET:
                    cmdString = "Send Speed Offset";
                    break;
                case IPC.CMD.SEND.SEND_CENTER_OFFSET:
                    cmdString = "Send Center Offset";
                    break;
                case IPC.CMD.SEND.SEND_COUNT_AND_SCORE:
                    cmdString = "Send Count/Score";
                    break;
            }
            return cmdString;
        }

        /// <summary>
        /// Builds multi-line log text: the raw frame, the command name and code, DATA3..DATA0 in
        /// hex, both raw stored values, then decoded lines for the command. A null _packet prints
        /// empty hex fields instead of failing.
        /// </summary>
        public string description()
        {
            string desc = string.Empty;
            string tx_or_rx = (this._isRecv == false) ? "Send>" : "Recv>";
            // Prints a direction prefix, then the whole frame as space-separated hex.
            desc += tx_or_rx + IPC.HexStringFromBytes(this._packet, true) + "\n";

            desc += "  Command:" + CommandString() + "(" + IPC.HexStringFromBytes(new byte[1]{ this._cmd }, false) + ")\n" ;
            // DATA3..DATA0 are indices 2..5 and are shown without spaces.
            desc += "  Data3~0:" + IPC.HexStringFromBytes(this._packet, IPC.PACKET.INDEX_DATA3, IPC.PACKET.INDEX_DATA0, false) + "\n";
            desc += "  DataParam1:" + this._dataParam1 + "\n";
            desc += "  DataParam2:" + this._dataParam2 + "\n";

            // The decoded part is chosen by direction, because the same code means different
            // commands each way.
            if (this._isRecv == true)
            {
                switch(this._cmd)
                {
                    case IPC.CMD.RECV.DEVICE_READY:
                        desc += "  => Don't Care";
                        break;
                    case IPC.CMD.RECV.CHANGE_MODE:
                        desc += "  => " + GetChangeModeString(this._dataParam1);
                        break;
                    case IPC.CMD.RECV.BALL_READY:
                        desc += "  => " + GetBallString(this._dataParam1);
                        break;
                    case IPC.CMD.RECV.SEND_SLEEP_MODE_STATUS:
                        desc += "  => " + GetSleepStatusString(this._dataParam1);
                        break;
                    case IPC.CMD.RECV.TARGET_DISTANCE:
                        desc += "  => " + GetTargetDistanceString(this._dataParam1);
                        break;
                    case IPC.CMD.RECV.GREEN_SPEED:
                        desc += "  => " + GetGreenSpeedString(this._dataParam1);
                        break;
                    case IPC.CMD.RECV.SEND_SPEED_AND_DISTANCE:
                        // Floats arrive as hundredths, so a raw 1234 prints as 12.34.
                        desc += "  => Speed:" + IPC.ToFloatWithSignedInteger(this._dataParam1) + "\n";
                        desc += "  => Distance:" + IPC.ToFloatWithSignedInteger(this._dataParam2);
                        break;
                    case IPC.CMD.RECV.SEND_DISTANCE:
                        desc += "  => Slow:" + IPC.ToFloatWithSignedInteger(this._dataParam1) + "\n";
                        desc += "  => Fast:" + IPC.ToFloatWithSignedInteger(this._dataParam2);
                        break;
                    case IPC.CMD.RECV.SEND_ANGLE_AND_SCORE:
                        desc += "  => Angle:" + IPC.ToFloatWithSignedInteger(this._dataParam1) + "\n";
                        desc += "  => Score:" + IPC.ToFloatWithSignedInteger(this._dataParam2);
                        break;
                    case IPC.CMD.RECV.SEND_COUNT:
                        desc += "  => Count:" + this._dataParam1;
                        break;
                    case IPC.CMD.RECV.SENSOR_TEST:
                        // Shows the value as an 8-character binary string. For example, 5 is
                        // left-padded to "00000101", and a wider string, such as the 16 bits of a
                        // negative short, keeps only its last 8 characters.
                        string state = System.Convert.ToString(this._dataParam1, 2);
                        if(state.Length < 8)
                        {
                            string temp = string.Empty;
                            for(int ndx = 0; ndx < (8 - state.Length); ndx++)
                            {
                                temp += "0";
                            }
                            state = temp + state;
                        }
                        else if(state.Length > 8)
                        {
                            int ndx_start = state.Length - 8;
                            state = state.Substring(ndx_start);
                        }

                        desc += "  => Sensor state:" + state;
                        break;
                    case IPC.CMD.RECV.SPEED_OFFSET:
                        desc += "  => Speed offset:" + this._dataParam1 + "%";
                        break;
                    case IPC.CMD.RECV.CENTER_OFFSET:
                        desc += "  => Center offset:" + IPC.ToFloatWithSignedInteger(this._dataParam1);
                        break;
                }
            }
            else
            {
                switch(this._cmd)
                {
                    case IPC.CMD.SEND.CHECK_READY:
                    case IPC.CMD.SEND.CHECK_SLEEP_MODE:
                        desc += "  => Don't Care";
                        break;
                    case IPC.CMD.SEND.CHANGE_MODE:
                        desc += "  => " + GetChangeModeString(this._dataParam1);
                        break;
                    case IPC.CMD.SEND.SEND_TARGET_DISTANCE:
                        desc += "  => " + GetTargetDistanceString(this._dataParam1);
                        break;
                    case IPC.CMD.SEND.SEND_GREEN_SPEED:
                        desc += "  => " + GetGreenSpeedString(this._dataParam1);
                        break;
                    case IPC.CMD.SEND.SEND_SPEED_OFFSET:
                        desc += "  => Speed offset:" + this._dataParam1 + "%";
                        break;
                    case IPC.CMD.SEND.SEND_CENTER_OFFSET:
                        desc += "  => Center offset:" + IPC.ToFloatWithSignedInteger(this._dataParam1);
                        break;
                    case IPC.CMD.SEND.SEND_COUNT_AND_SCORE:
                        // The count is shown unsigned here, so a raw -1 prints as 65535.
                        desc += "  => Count:" + IPC.ToUnsignedShort(this._dataParam1) + "\n";
                        desc += "  => Score:" + IPC.ToFloatWithSignedInteger(this._dataParam2);
                        break;
                }
            }
            desc += "\n";
            return desc;
        }

        /// <summary>
        /// Picks the name table by direction, since codes such as 0x32 name different commands each
        /// way.
        /// </summary>
        public string CommandString()
        {
            return (this._isRecv == false) ? sendCommandString() : recvCommandString();
        }

        /// <summary>
        /// SLEEP gets a different label by direction, matching MakePacket's refusal to send it.
        /// </summary>
        private string GetChangeModeString(int mode)
        {
            string modeString;
            switch (mode)
            {
                case IPC.CHANGE_MODE.NORMAL:
                    modeString = "Normal Mode";
                    break;
                case IPC.CHANGE_MODE.SENSOR_TEST:
                    modeString = "Sensor Test Mode";
                    break;
                case IPC.CHANGE_MODE.SLEEP:
                    if(this._isRecv == true)
                        modeString = "Sleep Mode";
                    else
                        modeString = "Not used mode for Send(Other Device => Garravel)";
                    break;
                default:
                    modeString = "Unknown:" + mode;
                    break;
            }
            return modeString;
        }
        /// <summary>
        /// 0 and 1 are named; any other value is shown as "Unknown:n".
        /// </summary>
        private string GetBallString(int ball)
        {
            string ballString;
            switch (ball)
            {
                case IPC.BALL.OUT:
                    ballString = "Ball Out";
                    break;
                case IPC.BALL.DETECT:
                    ballString = "Ball Detect";
                    break;
                default:
                    ballString = "Unknown:" + ball;
                    break;
            }
            return ballString;
        }
        /// <summary>
        /// ON and OFF are named; any other value is shown as "Unknown:n".
        /// </summary>
        private string GetSleepStatusString(int sleepStatus)
        {
            string sleepString;
            switch (sleepStatus)
            {
                case IPC.SLEEP.ON:
                    sleepString = "Sleep on";
                    break;
                case IPC.SLEEP.OFF:
                    sleepString = "Sleep off";
                    break;
                default:
                    sleepString = "Unknown:" + sleepStatus;
                    break;
            }
            return sleepString;
        }
        /// <summary>
        /// Speeds 0..2 are named; any other value is shown as "Unknown:n".
        /// </summary>
        private string GetGreenSpeedString(int speed)
        {
            string speedString;
            switch (speed)
            {
                case IPC.GREEN_SPEED.SLOW:
                    speedString = "Slow";
                    break;
                case IPC.GREEN_SPEED.NORMAL:
                    speedString = "Normal";
                    break;
                case IPC.GREEN_SPEED.FAST:
                    speedString = "Fast";
                    break;
                default:
                    speedString = "Unknown:" + speed;
                    break;
            }
            return speedString;
        }
        /// <summary>
        /// The code is an index, not metres, e.g. 4 is labelled "5.0 M".
        /// </summary>
        private string GetTargetDistanceString(int distance)
        {
            string distanceString;
            switch (distance)
            {
                case IPC.TARGET_DISTANCE.FREE:
                    distanceString = "Free";
                    break;
                case IPC.TARGET_DISTANCE.METER_1_2:
                    distanceString = "1.2 M";
                    break;
                case IPC.TARGET_DISTANCE.METER_2:
                    distanceString = "2.0 M";
                    break;
                case IPC.TARGET_DISTANCE.METER_3:
                    distanceString = "3.0 M";
                    break;
                case IPC.TARGET_DISTANCE.METER_5:
                    distanceString = "5.0 M";
                    break;
                case IPC.TARGET_DISTANCE.METER_10:
                    distanceString = "10.0 M";
                    break;
                case IPC.TARGET_DISTANCE.METER_20:
                    distanceString = "20.0 M";
                    break;
                default:
                    distanceString = "Unknown:" + distance;
                    break;
            }
            return distanceString;
        }
    }

    /// <summary>
    /// Holds the protocol codes, frame layout and value ranges, plus the byte, hex and fixed-point
    /// helpers that GarravelPacket uses.
    /// </summary>
    public static class IPC
    {
        public static class CMD
        {
            /// <summary>
            /// Every send code also appears among the receive codes, sometimes with another meaning
            /// (0x32), so a code only has meaning together with the direction.
            /// </summary>
            public class RECV
            {
                public const byte DEVICE_READY = 0x10;
                public const byte CHANGE_MODE = 0x11;
                public const byte BALL_READY = 0x12;
                public const byte SEND_SLEEP_MODE_STATUS = 0x13;
                public const byte TARGET_DISTANCE = 0x20;
                public const byte GREEN_SPEED = 0x21;
                public const byte SEND_SPEED_AND_DISTANCE = 0x30;
                public const byte SEND_DISTANCE = 0x31;
                public const byte SEND_ANGLE_AND_SCORE = 0x32;
                public const byte SEND_COUNT = 0x33;
                public const byte SENSOR_TEST = 0x40;
                public const byte SPEED_OFFSET = 0x50;
                public const byte CENTER_OFFSET = 0x51;
            }
            
            public class SEND
            {
                public const byte CHECK_READY = 0x10;
                public const byte CHANGE_MODE = 0x11;
                public const byte CHECK_SLEEP_MODE = 0x13;
                public const byte SEND_TARGET_DISTANCE = 0x20;
                public const byte SEND_GREEN_SPEED = 0x21;
                public const byte SEND_SPEED_OFFSET = 0x50;
                public const byte SEND_CENTER_OFFSET = 0x51;
                public const byte SEND_COUNT_AND_SCORE = 0x32;
            }
        }

        public static class BALL
        {
            public const int DETECT = 1;
            public const int OUT = 0;
        }

        public static class CHANGE_MODE
        {
            public const int NORMAL = 0;
            public const int SENSOR_TEST = 1;
            public const int SLEEP = 2;
        }

        public static class GREEN_SPEED
        {
            public const int SLOW = 0;
            public const int NORMAL = 1;
            public const int FAST = 2;
        }

        public static class PACKET
        {
            /// <summary>
            /// Data bytes are numbered downward, so DATA3 comes first at index 2. 16-bit values are
            /// stored big-endian in DATA3..DATA2 and DATA1..DATA0.
            /// </summary>
            public const int SIZE = 8;
            public const int INDEX_STX = 0;
            public const int INDEX_CMD = 1;
            public const int INDEX_DATA3 = 2;
            public const int INDEX_DATA2 = 3;
            public const int INDEX_DATA1 = 4;
            public const int INDEX_DATA0 = 5;
            public const int INDEX_CRC = 6;
            public const int INDEX_ETX = 7;
            public const byte STX_VALUE = 0x02;
            public const byte ETX_VALUE = 0x03;

            /// <summary>
            /// Layouts of the four data bytes, chosen per command by DataFieldType.
            /// </summary>
            public static class DATA_TYPE
            {
                public const int NONE = 0;
                public const int ONE_BYTE = 1;
                public const int ONE_UBYTE = 2;
                public const int ONE_FLOAT = 3;
                public const int ONE_INT = 4;
                public const int UINT_AND_FLOAT = 5;
                public const int TWO_FLOAT = 6;
            }
        }

        /// <summary>
        /// Per-value types reported by getDataParamType. They are numbered differently from
        /// PACKET.DATA_TYPE (3 is FLOAT there but INT here), so the two sets must not be mixed.
        /// </summary>
        public static class PARAM_DATA_TYPE
        {
            public const int NONE = 0;
            public const int BYTE = 1;
            public const int UBYTE = 2;
            public const int INT = 3;
            public const int UINT = 4;
            public const int FLOAT = 5;
        }

        public static class SLEEP
        {
            public const int OFF = 0;
            public const int ON = 1;
        }

        public static class SPEED_OFFSET
        {
            /// <summary>
            /// Inclusive bounds checked by MakePacket. Both fit in one unsigned byte.
            /// </summary>
            public const short MIN = 10;
            public const short MAX = 250;
        }

        /// <summary>
        /// These are indices, not distances. MakePacket accepts FREE through METER_20.
        /// </summary>
        public static class TARGET_DISTANCE
        {
            public const int FREE = 0;
            public const int METER_1_2 = 1;
            public const int METER_2 = 2;
            public const int METER_3 = 3;
            public const int METER_5 = 4;
            public const int METER_10 = 5;
            public const int METER_20 = 6;
        }

        /// <summary>
        /// XORs every byte from beginIndex to endIndex inclusive. A null array, a negative or
        /// out-of-range index, or a beginIndex that is not below endIndex all give 0, which looks
        /// the same as a real checksum of 0.
        /// </summary>
        public static byte Checksum(byte[] byteArray, int beginIndex, int endIndex)
        {
            if (byteArray == null)
            {
                return 0;
            }
            if (beginIndex < 0 || endIndex < 0)
            {
                return 0;
            }
            if (beginIndex >= byteArray.Length || endIndex >= byteArray.Length || beginIndex >= endIndex)
            {
                return 0;
            }
            // The first two bytes seed the total, so the loop starts two past beginIndex. This is
            // why the range must hold at least two bytes.
            int total = byteArray[beginIndex] ^ byteArray[beginIndex + 1];
            const int start_ndx_for_checksum = 2;
            for (int ndx = beginIndex + start_ndx_for_checksum; ndx <= endIndex; ++ndx)
            {
                total ^= byteArray[ndx];
            }
            byte crc = (byte)(0xFF & total);
            return crc;
        }

        /// <summary>
        /// Fixed point with two decimals: multiplies by 100 and floors toward negative infinity, so
        /// 1.239 gives 123 and -1.231 gives -124. Results fit a short only within about ±327.67.
        /// </summary>
        public static short ToSignedIntegerWithFloat(float src)
        {
            return (short)UnityEngine.Mathf.Floor(src * 100.0f);
        }

        /// <summary>
        /// Inverse scaling, e.g. 123 gives 1.23. Because the forward step floors, a round trip can
        /// lose up to 0.01.
        /// </summary>
        public static float ToFloatWithSignedInteger(int src)
        {
            return src / 100.0f;
        }

        /// <summary>
        /// Formats as 0x plus four hex digits. Masking keeps negatives to 16 bits, so -1 gives
        /// "0xFFFF" and 26 gives "0x001A".
        /// </summary>
        public static string HexString(short val)
        {
            string hexString = string.Empty;

            hexString += "0x";
            string hex = (val & 0xFFFF).ToString("X2");
            if (hex.Length < 4)
            {
                for (int ndx = 0; ndx < 4 - hex.Length; ndx++)
                {
                    hexString += "0";
                }
            }
            hexString += hex;
            return hexString;
        }

        /// <summary>
        /// Eight-digit form. A negative int already prints as eight hex digits, so 255 gives
        /// "0x000000FF" and -1 gives "0xFFFFFFFF".
        /// </summary>
        public static string HexString(int val)
        {
            string hexString = string.Empty;

            hexString += "0x";
            string hex = val.ToString("X2");
            if (hex.Length < 8)
            {
                for (int ndx = 0; ndx < 8 - hex.Length; ndx++)
                {
                    hexString += "0";
                }
            }
            hexString += hex;
            return hexString;
        }

        /// <summary>
        /// Writes two upper-case hex digits per byte, optionally space-separated with the trailing
        /// space trimmed, e.g. {0x02, 0x10} gives "02 10" or "0210". Null or empty input gives an
        /// empty string.
        /// </summary>
        public static string HexStringFromBytes(byte[] buf, bool useSpace)
        {
            if (buf == null || buf.Length == 0)
            {
                return string.Empty;
            }
            string result = string.Empty;
            for (int ndx = 0; ndx < buf.Length; ++ndx)
            {
                byte b = buf[ndx];
                string temp = (b & 0xFF).ToString("X2");
                if (temp.Length == 1)
                {
                    result += "0" + temp;
                    if (useSpace == true)
                    {
                        result += " ";
                    }
                }
                else if (temp.Length == 2)
                {
                    result += temp;
                    if (useSpace == true)
                    {
                        result += " ";
                    }
                }
                else
                {
                    result = string.Empty;
                    break;
                }
            }
            if (useSpace == true && result.Length > 0)
            {
                if (result[result.Length - 1] == ' ')
                {
                    result = result.Substring(0, result.Length - 1);
                }
            }
            return result;
        }

        /// <summary>
        /// Works the same way over the inclusive range beginIndex..endIndex. A negative start or an
        /// end past the array gives an empty string, and so does a start above the end, because the
        /// loop never runs.
        /// </summary>
        public static string HexStringFromBytes(byte[] buf, int beginIndex, int endIndex, bool useSpace)
        {
            if (buf == null || buf.Length == 0)
            {
                return string.Empty;
            }
            if (beginIndex < 0 || endIndex >= buf.Length)
            {
                return string.Empty;
            }
            string result = string.Empty;
            for (int ndx = beginIndex; ndx <= endIndex; ++ndx)
            {
                byte b = buf[ndx];
                string temp = (b & 0xFF).ToString("X2");
                if (temp.Length == 1)
                {
                    result += "0" + temp;
                    if (useSpace == true)
                    {
                        result += " ";
                    }
                }
                else if (temp.Length == 2)
                {
                    result += temp;
                    if (useSpace == true)
                    {
                        result += " ";
                    }
                }
                else
                {
                    result = string.Empty;
                    break;
                }
            }
            if (useSpace == true && result.Length > 0)
            {
                if (result[result.Length - 1] == ' ')
                {
                    result = result.Substring(0, result.Length - 1);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads each pair of characters as one hex byte, e.g. "0A1b" gives {0x0A, 0x1B}.
        /// Separators are not skipped: a non-hex pair makes Convert.ToByte throw, and an odd length
        /// makes Substring throw on the last character.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        /// <summary>
        /// Reads big-endian, with buf[beginIndex] as the high byte. If fewer than two bytes remain
        /// from beginIndex, the result is 0.
        /// </summary>
        public static short BytesToShort(byte[] buf, int beginIndex)
        {
            if (buf == null || buf.Length == 0)
            {
                return 0;
            }
            if (beginIndex < 0 || beginIndex + 1 >= buf.Length)
            {
                return 0;
            }
            short ret = (short)((buf[beginIndex + 0] & 0xFF) << 8 | ((buf[beginIndex + 1]) & 0xFF));
            return ret;
        }

        /// <summary>
        /// Reads four bytes big-endian, e.g. 00 00 01 2C gives 300. beginIndex+3 must lie inside
        /// the array, otherwise the result is 0.
        /// </summary>
        public static int BytesToInt(byte[] buf, int beginIndex)
        {
            if (buf == null || buf.Length == 0)
            {
                return 0;
            }
            if (beginIndex < 0 || beginIndex + 3 >= buf.Length)
            {
                return 0;
            }
            const int size_of_int = 4;
            int ret = 0;
            for (int ndx = 0; ndx < size_of_int; ++ndx)
            {
                int shift_bit = (size_of_int - 1 - ndx) * 8;
                ret |= (buf[beginIndex + ndx] & 0xFF) << shift_bit;
            }
            return ret;
        }

        /// <summary>
        /// Returns {high, low}. The loop writes only the high byte and the next line the low byte,
        /// e.g. 300 gives {0x01, 0x2C}.
        /// </summary>
        public static byte[] ToBytes(short val)
        {
            const int size_of_short = 2;
            byte[] ret = new byte[size_of_short];
            for (int ndx = 0; ndx < ret.Length - 1; ++ndx)
            {
                int shift_bit = (size_of_short - 1 - ndx) * 8;
                ret[ndx] = (byte)((val >> shift_bit) & 0xFF);
            }
            ret[ret.Length - 1] = (byte)(val & 0xFF);
            return ret;
        }

        /// <summary>
        /// Writes four bytes, most significant first, e.g. 300 gives {0, 0, 0x01, 0x2C}.
        /// </summary>
        public static byte[] ToBytes(int val)
        {
            const int size_of_int = 4;
            byte[] ret = new byte[size_of_int];
            for (int ndx = 0; ndx < ret.Length - 1; ++ndx)
            {
                int shift_bit = (size_of_int - 1 - ndx) * 8;
                ret[ndx] = (byte)((val >> shift_bit) & 0xFF);
            }
            ret[ret.Length - 1] = (byte)(val & 0xFF);
            return ret;
        }

        /// <summary>
        /// Writes the short big-endian into buf[beginIndex] and buf[beginIndex+1]. A null array or
        /// an out-of-range position writes nothing.
        /// </summary>
        public static void InsertValueAtBytes(byte[] buf, short val, int beginIndex)
        {
            if (buf == null || buf.Length == 0)
            {
                return;
            }
            if (beginIndex < 0 || beginIndex + 1 >= buf.Length)
            {
                return;
            }
            buf[beginIndex + 0] = (byte)((val >> 8) & 0xFF);
            buf[beginIndex + 1] = (byte)((val >> 0) & 0xFF);
        }

        /// <summary>
        /// Writes the int big-endian over four bytes from beginIndex. If fewer than four bytes fit,
        /// nothing is written.
        /// </summary>
        public static void InsertValueAtBytes(byte[] buf, int val, int beginIndex)
        {
            if (buf == null || buf.Length == 0)
            {
                return;
            }
            if (beginIndex < 0 || beginIndex + 3 >= buf.Length)
            {
                return;
            }
            const int size_of_int = 4;
            for (int ndx = 0; ndx < size_of_int; ++ndx)
            {
                int shift_bit = (size_of_int - 1 - ndx) * 8;
                buf[beginIndex + ndx] = (byte)((val >> shift_bit) & 0xFF);
            }
            buf[beginIndex + 3] = (byte)(val >> 0);
        }

        /// <summary>
        /// Widens a byte to short, keeping it within 0..255.
        /// </summary>
        public static short ToUnsignedByte(byte b)
        {
            return (short)(b & 0xFF);
        }

        /// <summary>
        /// Reinterprets the 16 bits as unsigned, e.g. -1 gives 65535 and -100 gives 65436.
        /// </summary>
        public static int ToUnsignedShort(short s)
        {
            return (s & 0xFFFF);
        }
    }
}
