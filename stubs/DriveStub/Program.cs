// Stand-in for the servo drive (a device, not part of the program): answers FCTerm2's requests
// on a serial port, so that DriverInterface and PcAdpter run unchanged without a drive.
// Usage: DriveStub PORT [ALARM [TEMPERATURE]]  (ALARM: the alarm bitmap at start, default 0;
// TEMPERATURE: the heatsink temperature in degrees, default 40)
using System;
using System.IO.Ports;

namespace DriveStub
{
    class Program
    {
        const byte Fail = 0x02;
        const int Step = 100;

        static int[] values = new int[0x40];
        static int[] widths = new int[0x40];
        static int[] savedValues = new int[0x40];
        static int[] savedWidths = new int[0x40];
        static byte alarm;
        static byte temperature = 40;
        static int commandPosition;

        static void Main(string[] args)
        {
            if (args.Length > 1) { alarm = Convert.ToByte(args[1]); }
            if (args.Length > 2) { temperature = Convert.ToByte(args[2]); }

            var port = new SerialPort(args[0], 38400, Parity.Even);
            port.Open();
            while (true)
            {
                byte[] request = new byte[Math.Max(1, port.ReadByte())];
                request[0] = (byte)request.Length;
                for (int n = 1; n < request.Length;)
                {
                    n += port.Read(request, n, request.Length - n);
                }
                byte[] reply = Answer(request);
                port.Write(reply, 0, reply.Length);
            }
        }

        /// <summary>
        /// [len][address][command][data...][sum] -> [len][address][status][data...][sum]
        /// </summary>
        static byte[] Answer(byte[] rq)
        {
            if (rq.Length < 4 || Sum(rq) != rq[rq.Length - 1])
            {
                return Reply(rq, Fail);
            }
            int command = rq[2];
            int dataLength = rq.Length - 4;

            if (command == 0x80 && dataLength == 1 && Held(rq[3]))
            {
                int v = values[rq[3]];
                switch (widths[rq[3]])
                {
                    case 1: return Reply(rq, 0, (byte)v);
                    case 4: return Reply(rq, 0, (byte)v, (byte)(v >> 8), (byte)(v >> 16), (byte)(v >> 24));
                    default: return Reply(rq, 0, (byte)v, (byte)(v >> 8));
                }
            }
            if (Held(command) && (dataLength == 1 || dataLength == 2 || dataLength == 4))
            {
                int v = 0;
                for (int i = 0; i < dataLength; i++)
                {
                    v |= rq[3 + i] << (i * 8);
                }
                values[command] = v;
                widths[command] = dataLength;
                return Reply(rq, 0);
            }
            if (command == 10 && dataLength == 1 && rq[3] == 'A')
            {
                values.CopyTo(savedValues, 0);
                widths.CopyTo(savedWidths, 0);
                return Reply(rq, 0);
            }
            if (command == 10 && dataLength == 1 && rq[3] == 255)
            {
                savedValues.CopyTo(values, 0);
                savedWidths.CopyTo(widths, 0);
                return Reply(rq, 0);
            }
            if (command == 1 && dataLength == 0)
            {
                return Reply(rq, 0);
            }
            if (command == 0 && dataLength == 0)
            {
                alarm = 0;
                return Reply(rq, 0);
            }
            if (command == 0x42 && dataLength == 0)
            {
                return Reply(rq, 0, alarm);
            }
            if (command == 0x82 && dataLength == 0)
            {
                // servo on, alarm signal while an alarm stands / servo ready
                byte[] data = new byte[30];
                data[0] = (byte)(0x01 | (alarm != 0 ? 0x04 : 0));
                data[1] = 0x01;
                commandPosition += Step;
                Put(data, 4, commandPosition);
                Put(data, 8, commandPosition - Step);
                Put(data, 12, Step);
                data[29] = temperature;
                return Reply(rq, 0, data);
            }
            return Reply(rq, Fail);
        }

        static bool Held(int n)
        {
            return n >= 0x10 && n <= 0x3F;
        }

        static void Put(byte[] data, int at, int v)
        {
            for (int i = 0; i < 4; i++)
            {
                data[at + i] = (byte)(v >> (i * 8));
            }
        }

        static byte[] Reply(byte[] rq, byte status, params byte[] data)
        {
            byte[] r = new byte[data.Length + 4];
            r[0] = (byte)r.Length;
            r[1] = rq.Length > 1 ? rq[1] : (byte)0;
            r[2] = status;
            data.CopyTo(r, 3);
            r[r.Length - 1] = Sum(r);
            return r;
        }

        static byte Sum(byte[] frame)
        {
            int sum = 0;
            for (int i = 0; i < frame.Length - 1; i++)
            {
                sum += frame[i];
            }
            return (byte)sum;
        }
    }
}
