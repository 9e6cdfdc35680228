/*
 * Drives a device over a serial port through PcAdpter. Most operations reapply the port settings,
 * open the port, send one or more framed commands, and close the port in a finally block.
 * MakePacket frames each request with a leading length byte and a trailing checksum. Most replies
 * are rejected with an exception when bit 0x20 or 0x02 is set in byte 2. Parameter reads and
 * writes group attributes by the command byte in their ID and unpack or pack bit fields described
 * by each Meta string. Graphing keeps the port open from BeginGraph until a one-shot timer started
 * by EndGraph closes it.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;

namespace FCTerm2
{
    public class DriverInterface
    {
        /// <summary>
        /// The adapter is null until the first Setup. Setup replaces it whenever the configured
        /// port name differs from the adapter's port.
        /// </summary>
        private PcAdpter adpter;

        public DriverInterface()
        {
            // This is a 200 ms one-shot delay. EndGraph enables the timer, and the first tick
            // disables it again and closes the port.
            dispatcherTimer.Interval      = new TimeSpan(0, 0, 0, 0, 200);
            dispatcherTimer.Tick         += new EventHandler(dispatcherTimer_Tick);
            CommandPositionOffset         = 0;
            EncoderPositionOffset         = 0;
        }

        /// <summary>
        /// Setup must run while the port is closed, because PcAdpter.Setup throws on an open port;
        /// every caller runs it before Open. The string "38400" sets 38400 baud with loopback off.
        /// </summary>
        private void Setup()
        {
            if (adpter == null)
            {
                adpter = new PcAdpter(Properties.Settings.Default.Port);
            }
            else if (Properties.Settings.Default.Port != adpter.Port.PortName)
            {
                adpter = new PcAdpter(Properties.Settings.Default.Port);
            }
            adpter.Setup("38400");
        }

        /// <summary>
        /// Frames a payload as [length, payload..., checksum]. The length counts the whole frame,
        /// and the checksum is the low byte of the sum of all preceding bytes, which matches
        /// PcAdpter.MakeSum. Example: payload {0x00, 0x01} gives length 4 and checksum 4+0+1 = 5,
        /// so the frame is {4, 0, 1, 5}. The payload must stay within 253 bytes so that the length
        /// fits in one byte.
        /// </summary>
        public byte[] MakePacket(byte[] bs)
        {
            byte[] array = new byte[bs.Length + 2];
            byte  sum    = (byte)array.Length;
            array[0]     = (byte)array.Length;

            for (int i = 1; i < array.Length - 1; i++)
            {
                array[i] = bs[i - 1];
                sum     += bs[i - 1];
            }
            array[array.Length - 1] = sum;

            return array;
        }

        /// <summary>
        /// Sends a frame and throws if bit 0x20 or 0x02 is set in reply byte 3.
        /// </summary>
        private void SendCmd(byte[] cmd)
        {
            byte[] rcv = new byte[255];
            SendCmd(cmd, ref rcv);
            if ((rcv[3] & (0x20 | 0x02)) != 0)
            {
                throw new Exception("exec command");
            }
        }

        /// <summary>
        /// On return, rcv holds the reply array that DBSend read, sized by the reply's own length
        /// byte, not the 255-byte buffer that was passed in.
        /// </summary>
        private void SendCmd(byte[] cmd, ref byte[] rcv)
        {
            byte[] packet = MakePacket(cmd);
            adpter.DBSend(packet, ref rcv);
        }

        /// <summary>
        /// Sends [address, cmd] followed by the low keta bytes of value, least significant first.
        /// Example: value 0x1234 with keta 2 sends {address, cmd, 0x34, 0x12}; keta 0 sends only
        /// address and cmd.
        /// </summary>
        private void SendValue(byte address, byte cmd, int value, int keta)
        {
            byte[] rcv = new byte[255];
            byte[] cmd2 = new byte[2 + keta];
            cmd2[0] = address;
            cmd2[1] = cmd;
            for (int i = 0; i < keta; i++)
            {
                cmd2[i + 2] = (byte)(value >> (i * 8));
            }
            SendCmd(cmd2, ref rcv);

            if ((rcv[2] & (0x20 | 0x02)) != 0)
            {
                throw new Exception("exec command");
            }
        }

        /// <summary>
        /// Sends the fixed byte 0x80 followed by cmd, then decodes data from reply byte 3 according
        /// to the reply's length byte. Length 5 yields one unsigned byte. Length 6 yields a
        /// sign-extended 16-bit value, so 0xFF 0xFF gives -1. Any other length yields four bytes,
        /// little-endian.
        /// </summary>
        private int SendGetValue(byte address, byte cmd)
        {
            byte[] rcv  = new byte[255];
            byte[] cmd2 = new byte[3];
            cmd2[0]     = address;
            cmd2[1]     = 0x47 + 0x39;
            cmd2[2]     = cmd;
            SendCmd(cmd2, ref rcv);
            if ((rcv[2] & (0x20 | 0x02)) != 0)
            {
                throw new Exception("exec command");
            }
            int value = rcv[3];
            if (rcv[0] == 5)
            {
                return value;
            }
            value |= rcv[4] << 8;
            if (rcv[0] == 6)
            {
                return (short)value;
            }
            value |= rcv[5] << 16;
            value |= rcv[6] << 24;

            return value;
        }

        /// <summary>
        /// Sends command 10 with the one-byte value 255, then command 1 with no data, pausing one
        /// second after each, and then reads every parameter. The port is closed whether or not any
        /// step throws.
        /// </summary>
        internal void Init(DataSetting.ParameterContext prm)
        {
            Setup();

            adpter.Open();
            if (!adpter.Port.IsOpen)
            {
                throw new Exception(Properties.Resources.ComExceptionMsg0);
            }
            try
            {
                SendValue(0, 10, 255, 1);
                System.Threading.Thread.Sleep(1000);
                SendValue(0, 1, 0, 0);
                System.Threading.Thread.Sleep(1000);
                ReadHelper(prm);
            }
            catch (Exception em)
            {
                throw em;
            }
            finally
            {
                adpter.Close();
            }
        }

        /// <summary>
        /// Performs one read per distinct command byte, in ascending order, and shares the result
        /// among all attributes with that command. An attribute takes the whole value when its Meta
        /// has one field, or (value &amp; mask) &gt;&gt; pos for "size,pos,mask". Example: 53 with
        /// pos 4 and mask 240 gives 48 &gt;&gt; 4 = 3. Any other field count throws.
        /// </summary>
        private void ReadHelper(DataSetting.ParameterContext prm)
        {
            SortedList<byte, ParameterAgent> candidate = new SortedList<byte, ParameterAgent>();
            foreach (var a in prm.Attributes)
            {
                ParameterAgent agent = new ParameterAgent(a);
                if (candidate.IndexOfKey(agent.Command) < 0)
                {
                    candidate.Add(agent.Command, agent);
                }
                else
                {
                    // A later attribute with the same command joins the first agent; the new agent
                    // built for it is dropped.
                    candidate[agent.Command].ParameterAttributes.Add(a);
                }
            }

            foreach (var i in candidate.Values)
            {
                i.Value = SendGetValue(0, i.Command);
                foreach (var j in i.ParameterAttributes)
                {
                    string[] s = j.Meta.Split(',');
                    if (s.Length == 1)
                    {
                        j.Value = i.Value.ToString();
                    }
                    else if (s.Length == 3)
                    {
                        int mask = Convert.ToInt32(s[2]);
                        int pos  = Convert.ToInt32(s[1]);
                        int val  = i.Value;
                        val &= mask;
                        val >>= pos;
                        j.Value = val.ToString();
                    }
                    else
                    {
                        throw new Exception("parameter meta error");
                    }
                }
            }
        }

        internal void Read(DataSetting.ParameterContext prm)
        {
            Setup();

            adpter.Open();
            if (!adpter.Port.IsOpen)
            {
                throw new Exception(Properties.Resources.ComExceptionMsg0);
            }
            try
            {
                ReadHelper(prm);
            }
            catch (Exception em)
            {
                throw em;
            }
            finally
            {
                adpter.Close();
            }
        }

        /// <summary>
        /// Sends command 0x82 and decodes three little-endian 32-bit fields: bytes 7-10, 11-14 and
        /// 15-18. The stored offsets are copied across unchanged; the positions are not adjusted
        /// here.
        /// </summary>
        internal void ValueRead(ValueReadContext val)
        {
            Setup();

            adpter.Open();
            try
            {
                byte[] rcv = new byte[255];
                byte[] cmd = new byte[2];
                cmd[0]     = 0;
                cmd[1]     = 0x82;
                SendCmd(cmd, ref rcv);
                if ((rcv[2] & (0x20 | 0x02)) != 0)
                {
                    throw new Exception("exec command");
                }
                val.CommandPosition = rcv[7] | (rcv[8] << 8) | (rcv[9] << 16) | (rcv[10] << 24);
                val.EncoderPosition = rcv[11] | (rcv[12] << 8) | (rcv[13] << 16) | (rcv[14] << 24);
                val.Diff            = rcv[15] | (rcv[16] << 8) | (rcv[17] << 16) | (rcv[18] << 24);
                val.CommandPositionOffset = CommandPositionOffset;
                val.EncoderPositionOffset = EncoderPositionOffset;

                // Only a reply whose length byte is 34 carries the temperature, at byte 32;
                // otherwise Temperature stays null.
                if (rcv[0] == (0x20 + 0x02))
                {
                    val.Temperature = rcv[32];
                }
                else
                {
                    val.Temperature = null;
                }

                // A second request on the same open port; byte 3 of its reply becomes AlarmBitmap.
                cmd[0] = 0;
                cmd[1] = 0x40 + 0x02;
                SendCmd(cmd, ref rcv);
                val.AlarmBitmap = rcv[3];
            }
            catch (Exception em)
            {
                throw em;
            }
            finally
            {
                adpter.Close();
            }
        }

        /// <summary>
        /// パラメタで取り得る値の候補
        /// した使い部分のビットにだけ値を書けば、ホストとの通信命令が少なくすむ
        /// </summary>
        private class ParameterAgent
        {
            public ParameterAgent()
            {
                ParameterAttributes = new List<DataSetting.ParameterAttribute>();
            }

            /// <summary>
            /// Command is the hex text before the first '-' in ID, and Size is the first Meta field
            /// read as hex. Example: ID "1A-2" with Meta "4,0,15" gives Command 26 and Size 4. Size
            /// is the byte count that WriteHelper sends.
            /// </summary>
            public ParameterAgent(DataSetting.ParameterAttribute p)
            {
                ParameterAttributes = new List<DataSetting.ParameterAttribute>();
                string[] id = p.ID.Split('-');
                Command     = Convert.ToByte(id[0], 16);
                string[] meta = p.Meta.Split(',');
                Size          = Convert.ToByte(meta[0], 16);
                ParameterAttributes.Add(p);
            }

            public List<DataSetting.ParameterAttribute> ParameterAttributes { get; set; }       

            /// 対応するコマンド番号
            public byte Command { get; private set; }
            /// 対応するコマンドサイズ
            public byte Size { get; private set; }

            /// 計算された書き込みするべき値
            public int Value { get; set; }
        }

        /// <summary>
        /// One write per command byte, in ascending order. Every attribute is packed through its
        /// Meta: "size" sets the whole value; "size,pos,mask" is shifted left by pos, masked and
        /// ORed in, e.g. 3 with pos 4 and mask 240 adds 48.
        /// </summary>
        private void WriteHelper(DataSetting.ParameterContext prm)
        {
            SortedList<byte, ParameterAgent> candidate = new SortedList<byte, ParameterAgent>();
            foreach (var a in prm.Attributes)
            {
                ParameterAgent agent    = new ParameterAgent(a);
                string[]       meta_str = a.Meta.Split(',');
                if (candidate.IndexOfKey(agent.Command) < 0)
                {
                    candidate.Add(agent.Command, agent);
                }
                else
                {
                    candidate[agent.Command].ParameterAttributes.Add(a);
                }
                // The group's shared Value accumulates its attributes. A one-field Meta assigns
                // instead of ORing, which replaces bits merged from earlier attributes of the same
                // command. Meta strings with other field counts are skipped here.
                ParameterAgent match = candidate[agent.Command];
                if (meta_str.Length == 1)
                {
                    match.Value = Convert.ToInt32(a.Value);
                }
                else if (meta_str.Length == 3)
                {
                    int mask   = Convert.ToInt32(meta_str[2]);
                    int pos    = Convert.ToInt32(meta_str[1]);
                    int value  = Convert.ToInt32(a.Value); // 設定する内容
                    value     <<= pos;
                    value     &= mask;
                    match.Value |= value;
                }
            }

            foreach (var i in candidate.Values)
            {
                // Size comes from the group's first attribute and decides how many low bytes of
                // Value go out.
                SendValue(0, i.Command, i.Value, i.Size);
            }
            // This runs only after every grouped write has succeeded, since any failure throws
            // first. It sends the single byte 'A' (65) to command 10.
            SendValue(0, 10, 'A', 1);
        }

        internal void Write(DataSetting.ParameterContext prm)
        {
            Setup();

            adpter.Open();
            if (!adpter.Port.IsOpen)
            {
                throw new Exception(Properties.Resources.ComExceptionMsg0);
            }
            try
            {
                WriteHelper(prm);
            }
            catch (Exception em)
            {
                throw em;
            }
            finally
            {
                adpter.Close();
            }
        }

        /// <summary>
        /// These are positions captured by PositionReset; ValueRead passes them on with each
        /// reading.
        /// </summary>
        public int CommandPositionOffset { get; private set; }
        public int EncoderPositionOffset { get; private set; }

        /// <summary>
        /// Leaves the port open for repeated Graph calls until EndGraph.
        /// </summary>
        internal void BeginGraph()
        {
            Setup();

            adpter.Open();
        }

        /// <summary>
        /// Needs BeginGraph first, because it neither opens nor closes the port. It decodes the
        /// same 0x82 reply fields as ValueRead, adds status bytes 3 and 4, and stamps the point
        /// with the caller's t.
        /// </summary>
        internal PointItem Graph(long t)
        {
            byte[] rcv = new byte[255];
            byte[] cmd = new byte[2];

            cmd[0] = 0;
            cmd[1] = 0x82;
            SendCmd(cmd, ref rcv);
            if ((rcv[2] & (0x20 + 0x02)) != 0)
            {
                throw new Exception("exec command");
            }
            return new PointItem()
            {
                time      = t,
                Status0   = rcv[3],
                Status1   = rcv[4],
                CPosition = rcv[7] | (rcv[8] << 8) | (rcv[9] << 16) | (rcv[10] << 24),
                FBPosition = rcv[11] | (rcv[12] << 8) | (rcv[13] << 16) | (rcv[14] << 24),
                Diff = rcv[15] | (rcv[16] << 8) | (rcv[17] << 16) | (rcv[18] << 24)
            };
        }

        internal void EndGraph()
        {
            dispatcherTimer.IsEnabled = true;
        }

        System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Disabling the timer first makes the close happen once per EndGraph.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            dispatcherTimer.IsEnabled = false;
            adpter.Close();
        }

        /// <summary>
        /// Sends command 0 with no data inside the usual setup, open and close steps.
        /// </summary>
        internal void Reset()
        {
            Setup();

            adpter.Open();
            if (!adpter.Port.IsOpen)
            {
                throw new Exception(Properties.Resources.ComExceptionMsg0);
            }
            try
            {
                SendValue(0, 0, 0, 0);
            }
            catch (Exception em)
            {
                throw em;
            }
            finally
            {
                adpter.Close();
            }
        }

        /// <summary>
        /// Only reads from the device. It stores the current command and encoder positions as the
        /// offsets and changes nothing on the device.
        /// </summary>
        internal void PositionReset()
        {
            Setup();

            adpter.Open();
            try
            {
                byte[] rcv = new byte[255];
                byte[] cmd = new byte[2];
                cmd[0]     = 0;
                cmd[1]     = 0x82;
                SendCmd(cmd, ref rcv);
                if ((rcv[2] & (0x20 | 0x02)) != 0)
                {
                    throw new Exception("exec command");
                }
                CommandPositionOffset = rcv[7] | (rcv[8] << 8) | (rcv[9] << 16) | (rcv[10] << 24);
                EncoderPositionOffset = rcv[11] | (rcv[12] << 8) | (rcv[13] << 16) | (rcv[14] << 24);
            }
            catch (Exception em)
            {
                throw em;
            }
            finally
            {
                adpter.Close();
            }            
        }
    }

    /// <summary>
    /// Filled by DriverInterface.ValueRead; Temperature stays null unless the reply carried it.
    /// </summary>
    internal class ValueReadContext
    {
        public ValueReadContext()
        {
            Temperature = null;
        }

        public int CommandPosition { get; set; }
        public int EncoderPosition { get; set; }
        public int AlarmBitmap { get; set; }
        public uint? Temperature { get; set; }
        public int Diff { get; set; }
        public int CommandPositionOffset { get; internal set; }
        public int EncoderPositionOffset { get; internal set; }
    }
}
