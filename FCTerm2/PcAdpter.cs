/*
 * Wraps a serial port for framed request/reply exchanges using even parity and a one-second read
 * timeout. An AutoResetEvent, created signaled, serves as a lock: Setup, Open, Close and DBSend
 * each wait on it and set it again when done. DBSend writes a frame whose first byte is its length
 * and reads a reply framed the same way. It then checks the reply's byte 1 against the request and
 * verifies the trailing checksum. In loopback mode an extra frame is read first and discarded.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace FCTerm2
{
    internal class PcAdpter
    {
        public SerialPort Port { get; private set; }
        public bool Loopback { get; private set; }

        private System.Threading.AutoResetEvent lockEvent;

        public PcAdpter(string nm)
        {
            Port      = new SerialPort(nm);
            lockEvent = new AutoResetEvent(true);
        }

        /// <summary>
        /// Tokens are separated by spaces. "loopback" turns loopback on, an integer sets the baud
        /// rate, and anything else is ignored. Example: "9600 loopback" gives 9600 baud with
        /// loopback on. Throws if the port is already open.
        /// </summary>
        public void Setup(string setting)
        {
            if (Port.IsOpen)
            {
                throw new Exception(Properties.Resources.ComExceptionMsg0);
            }
            try
            {
                lockEvent.WaitOne();
                string[] cmds = setting.Split(' ');

                Loopback = false;

                // http://msdn.microsoft.com/ja-jp/library/system.io.ports.serialport.aspx
                foreach (string cmd in cmds)
                {
                    if (cmd == "loopback")
                    {
                        Loopback = true;
                        continue;
                    }
                    int n;
                    if (Int32.TryParse(cmd, out n))
                    {
                        Port.BaudRate = n;
                    }
                }

                Port.Parity      = Parity.Even;
                Port.ReadTimeout = 1000; //ms
            }
            finally
            {
                lockEvent.Set();
            }
        }

        public void Open()
        {
            lockEvent.WaitOne();
            try
            {
                Port.Open();
            }
            catch (Exception em)
            {
                throw em;
            }
            finally
            {
                lockEvent.Set();
            }
        }

        public void Close()
        {
            lockEvent.WaitOne();
            try
            {
                Port.Close();
            }
            catch (Exception em)
            {
                throw em;
            }
            finally
            {
                lockEvent.Set();
            }
        }

        private bool IsOpen
        {
            get { return Port.IsOpen; }
        }

        /// <summary>
        /// recv is replaced rather than filled: it is set to null and then to the array that
        /// ReadData returns. The lock is released before the checksum check, so a checksum failure
        /// throws without holding it.
        /// </summary>
        public void DBSend(byte[] send, ref byte[] recv)
        {
            lockEvent.WaitOne();
            recv = null;
            if (!Port.IsOpen)
            {
                lockEvent.Set();
                throw new Exception(Properties.Resources.ComExceptionMsg0);
            }
            
            // Stale bytes are dropped so that the next frame read is the reply to this request.
            Port.DiscardInBuffer();
            Port.DiscardOutBuffer();

            try
            {
                // The byte count comes from send[0], so the frame's length byte must equal the
                // frame's size.
                Port.Write(send, 0, send[0]);
            }
            catch (Exception em)
            {
                lockEvent.Set();
                throw em;
            }

            if (Loopback)
            {
                try
                {
                    recv = ReadData();
                }
                catch (Exception em)
                {
                    lockEvent.Set();
                    throw new Exception(String.Format(Properties.Resources.ComExceptionMsgLoopBack, em.Message), em);
                }
                if (recv == null)
                {
                    lockEvent.Set();
                    throw new Exception(Properties.Resources.ComExceptionMsg1);
                }
            }

            try
            {
                recv = ReadData();
            }
            catch (Exception em)
            {
                lockEvent.Set();
                throw new Exception(String.Format(Properties.Resources.ComExceptionMsg1, em.Message), em);
            }
            lockEvent.Set();

            if (recv == null)
            {
                throw new Exception(Properties.Resources.ComExceptionMsg1);
            }

            if (!ChkPacket(send, recv))
            {
                throw new Exception(Properties.Resources.ComExceptionSum + " [" + Convert.ToString(MakeSum(recv), 16) + "] [" + Convert.ToString(recv[recv.Length - 1], 16) + "]");
            }
        }

        /// <summary>
        /// The first byte is the frame length, waited for up to ReadTimeout; a length of 0 yields
        /// null. The remaining length - 1 bytes must arrive within 700 ms, polled with
        /// Thread.Sleep(0), so a length of 5 waits for 4 more bytes. On timeout the bytes already
        /// received are read off and an exception is thrown.
        /// </summary>
        private byte[] ReadData()
        {
            int pktlen;
            try
            {
                pktlen = Port.ReadByte();
                if (pktlen == 0)
                {
                    return null;
                }
            }
            catch (Exception em)
            {
                throw em;
            }

            byte[] recv = new byte[(byte)pktlen];
            recv[0]     = (byte)pktlen;

            DateTime timer = DateTime.Now.AddMilliseconds(700);
            while (true)
            {
                if (Port.BytesToRead >= pktlen - 1)
                {
                    break;
                }
                if (timer < DateTime.Now)
                {
                    int rbytes = Port.BytesToRead;
                    byte[] discard = new byte[1 + rbytes];
                    discard[0] = recv[0];
                    Port.Read(discard, 1, rbytes);
                    throw new Exception();
                }
                Thread.Sleep(0);
            }
            Port.Read(recv, 1, pktlen - 1);

            return recv;
        }

        /// <summary>
        /// Accepts a reply only when its byte 1 equals the request's byte 1 and its last byte
        /// equals MakeSum of the reply.
        /// </summary>
        protected bool ChkPacket(byte[] cmd, byte[] recv)
        {
            if (cmd[1] != recv[1]) return false;
            if (MakeSum(recv) != recv[recv.Length - 1]) return false;

            return true;
        }

        /// <summary>
        /// Returns the low byte of the sum of all bytes except the last. Example: {5, 0x80, 0, 7,
        /// x} sums to 140, which is 0x8C.
        /// </summary>
        private byte MakeSum(byte[] recv)
        {
            // ホストインターフェイスマニュアルではuint32になっているが、よくわからない
            uint sum = 0;
            for (int i = 0; i < recv.Length - 1; i++)
            {
                sum += recv[i];
            }
            return (byte)(sum & 0xFF);
        }

        /// <summary>
        /// Returns the port name, the baud rate, and "Loopback" when loopback is on. Example: "COM3
        /// 38400bps " ends with a space when loopback is off.
        /// </summary>
        public string SettingMessage
        {
            get
            {
                return String.Format("{0} {1}bps {2}", Port.PortName, Port.BaudRate, (Loopback? "Loopback" : ""));
            }
        }
    }
}
