// Part of the UsbLibrary stand-in: a simulated temperature logger in place of the device. Its
// memory is a plain text file (named by SIMULATED_LOGGER_MEMORY), read for every command and
// written back by 'W' and 'C':
//   high 30.0                      alarm limits, in the logger's unit
//   low -5.0
//   interval 60                    recording interval in seconds
//   unit C                         C or F
//   clock 2026-12-01 08:00:00      the logger's clock, as last set by 'W'
//   group 2026-12-01 08:00:00 60   a recorded group: start time and interval in seconds,
//   25.3 25.1 24.8                 then its readings in ℃, any number to a line
// Lines starting with # are comments. Reports are 65 bytes, byte 0 the report id (0).
// 'R' replies with the whole memory: a header packet ('H', group count, high and low limits in
// signed tenths, interval, clock at 10-15, unit at 16, stop address at 24-27, group heads 0 and 1
// at 33 and 49), head packets with four heads each at 1, 17, 33 and 49 (each head: 'T', a spare
// byte, group index, start clock, interval, start address), then data packets ('D' at byte 1, 62
// bytes of memory from 0x2000 at offsets 3-64, each reading a signed 16-bit count of tenths of a
// degree Celsius, low byte first). 'W' and 'C' are echoed whole.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UsbLibrary
{
    internal class SimulatedLogger
    {
        public const int VendorId = 1046;
        public const int ProductId = 20512;
        public const int ReportLength = 65;

        private const int RecordStart = 0x2000;
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private class Group
        {
            public DateTime Start;
            public int Interval;
            public List<short> Readings = new List<short>();
        }

        private double dHigh;
        private double dLow;
        private int iInterval;
        private bool bFahrenheit;
        private DateTime dtClock;
        private readonly List<Group> groups = new List<Group>();

        public static IEnumerable<byte[]> Answer(string strMemoryFile, byte[] command)
        {
            SimulatedLogger logger = Load(strMemoryFile);
            switch ((char)command[1])
            {
                case 'R':
                    return logger.Dump();

                case 'W':
                    logger.dHigh = BitConverter.ToInt16(command, 2) / 10d;
                    logger.dLow = BitConverter.ToInt16(command, 4) / 10d;
                    logger.iInterval = BitConverter.ToUInt16(command, 6);
                    logger.dtClock = new DateTime(command[8] + 2000, command[9], command[10], command[12], command[13], command[14]);
                    logger.bFahrenheit = command[15] == 1;
                    logger.Save(strMemoryFile);
                    return new[] { (byte[])command.Clone() };

                case 'C':
                    logger.groups.Clear();
                    logger.Save(strMemoryFile);
                    return new[] { (byte[])command.Clone() };
            }
            return new byte[0][];
        }

        private static SimulatedLogger Load(string strMemoryFile)
        {
            SimulatedLogger logger = new SimulatedLogger();
            Group group = null;
            foreach (string strLine in File.ReadAllLines(strMemoryFile))
            {
                string[] fields = strLine.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0 || fields[0].StartsWith("#"))
                {
                    continue;
                }
                switch (fields[0])
                {
                    case "high":
                        logger.dHigh = Number(fields[1]);
                        break;

                    case "low":
                        logger.dLow = Number(fields[1]);
                        break;

                    case "interval":
                        logger.iInterval = (int)Number(fields[1]);
                        break;

                    case "unit":
                        logger.bFahrenheit = fields[1] == "F";
                        break;

                    case "clock":
                        logger.dtClock = Time(fields[1], fields[2]);
                        break;

                    case "group":
                        group = new Group { Start = Time(fields[1], fields[2]), Interval = (int)Number(fields[3]) };
                        logger.groups.Add(group);
                        break;

                    default:
                        foreach (string strReading in fields)
                        {
                            group.Readings.Add((short)Math.Round(Number(strReading) * 10));
                        }
                        break;
                }
            }
            return logger;
        }

        private void Save(string strMemoryFile)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("high " + dHigh.ToString("0.0", CultureInfo.InvariantCulture));
            sb.AppendLine("low " + dLow.ToString("0.0", CultureInfo.InvariantCulture));
            sb.AppendLine("interval " + iInterval);
            sb.AppendLine("unit " + (bFahrenheit ? "F" : "C"));
            sb.AppendLine("clock " + dtClock.ToString(TimeFormat, CultureInfo.InvariantCulture));
            foreach (Group group in groups)
            {
                sb.AppendLine("group " + group.Start.ToString(TimeFormat, CultureInfo.InvariantCulture) + " " + group.Interval);
                for (int i = 0; i < group.Readings.Count; i++)
                {
                    sb.Append((group.Readings[i] / 10d).ToString("0.0", CultureInfo.InvariantCulture));
                    sb.Append(i % 10 == 9 || i == group.Readings.Count - 1 ? Environment.NewLine : " ");
                }
            }
            File.WriteAllText(strMemoryFile, sb.ToString());
        }

        private List<byte[]> Dump()
        {
            List<byte> memory = new List<byte>();
            List<byte[]> heads = new List<byte[]>();
            for (int i = 0; i < groups.Count; i++)
            {
                Group group = groups[i];
                List<byte> head = new List<byte> { (byte)'T', 0 };
                head.AddRange(BitConverter.GetBytes((ushort)i));
                head.AddRange(Clock(group.Start));
                head.AddRange(BitConverter.GetBytes((ushort)group.Interval));
                head.AddRange(BitConverter.GetBytes((uint)(RecordStart + memory.Count)));
                heads.Add(head.ToArray());
                foreach (short sReading in group.Readings)
                {
                    memory.AddRange(BitConverter.GetBytes(sReading));
                }
            }

            List<byte[]> reports = new List<byte[]>();
            byte[] header = new byte[ReportLength];
            header[1] = (byte)'H';
            Put(header, 2, BitConverter.GetBytes((ushort)groups.Count));
            Put(header, 4, BitConverter.GetBytes(Tenths(dHigh)));
            Put(header, 6, BitConverter.GetBytes(Tenths(dLow)));
            Put(header, 8, BitConverter.GetBytes((ushort)iInterval));
            Put(header, 10, Clock(dtClock));
            header[16] = (byte)(bFahrenheit ? 1 : 0);
            Put(header, 24, BitConverter.GetBytes((uint)(RecordStart + memory.Count)));
            reports.Add(header);

            // Heads 0 and 1 ride in the header; the rest go four to a packet.
            for (int i = 0; i < heads.Count; i++)
            {
                int iSlot = i < 2 ? i + 2 : (i - 2) % 4;
                if (i >= 2 && iSlot == 0)
                {
                    reports.Add(new byte[ReportLength]);
                }
                Put(reports[reports.Count - 1], 1 + iSlot * 16, heads[i]);
            }

            for (int iOffset = 0; iOffset < memory.Count; iOffset += 62)
            {
                byte[] packet = new byte[ReportLength];
                packet[1] = (byte)'D';
                memory.CopyTo(iOffset, packet, 3, Math.Min(62, memory.Count - iOffset));
                reports.Add(packet);
            }
            return reports;
        }

        private static void Put(byte[] target, int iOffset, byte[] bytes)
        {
            bytes.CopyTo(target, iOffset);
        }

        private static short Tenths(double dValue)
        {
            return (short)Math.Round(dValue * 10);
        }

        private static byte[] Clock(DateTime dt)
        {
            return new[] { (byte)(dt.Year - 2000), (byte)dt.Month, (byte)dt.Day, (byte)dt.Hour, (byte)dt.Minute, (byte)dt.Second };
        }

        private static double Number(string strValue)
        {
            return double.Parse(strValue, CultureInfo.InvariantCulture);
        }

        private static DateTime Time(string strDate, string strTime)
        {
            return DateTime.ParseExact(strDate + " " + strTime, TimeFormat, CultureInfo.InvariantCulture);
        }
    }
}
