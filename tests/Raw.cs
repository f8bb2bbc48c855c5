using System;
using System.Collections.Generic;
using System.Linq;

namespace TemperatureRecorder.Tests
{
    /// <summary>
    /// Builds saved downloads byte by byte in the logger's layout, to open them as files: the
    /// header packet with heads 0 and 1 at 33 and 49, head packets with four heads each, then data
    /// packets with 62 bytes of memory from 0x2000 at offsets 3-64.
    /// </summary>
    internal static class Raw
    {
        public class Head
        {
            public int Index;
            public DateTime Start;
            public int Period;
            public short[] Readings;
        }

        public static Head Group(int index, DateTime start, int period, params short[] readings)
        {
            return new Head { Index = index, Start = start, Period = period, Readings = readings };
        }

        /// <summary>
        /// Limits 30.0 and -5.0 ℃, interval 60; the groups lie one after another in memory after
        /// skip unused bytes.
        /// </summary>
        public static byte[] Download(params Head[] groups)
        {
            return Download(0, groups);
        }

        public static byte[] Download(int skip, params Head[] groups)
        {
            List<byte> memory = new List<byte>(new byte[skip]);
            List<byte[]> heads = new List<byte[]>();
            foreach (Head g in groups)
            {
                heads.Add(new byte[] { (byte)'T', 0 }.Concat(BitConverter.GetBytes((ushort)g.Index))
                    .Concat(new[] { (byte)(g.Start.Year - 2000), (byte)g.Start.Month, (byte)g.Start.Day, (byte)g.Start.Hour, (byte)g.Start.Minute, (byte)g.Start.Second })
                    .Concat(BitConverter.GetBytes((ushort)g.Period)).Concat(BitConverter.GetBytes(0x2000 + memory.Count)).ToArray());
                memory.AddRange(g.Readings.SelectMany(BitConverter.GetBytes));
            }
            byte[] header = new byte[65];
            header[1] = (byte)'H';
            BitConverter.GetBytes((ushort)groups.Length).CopyTo(header, 2);
            BitConverter.GetBytes((short)300).CopyTo(header, 4);
            BitConverter.GetBytes((short)-50).CopyTo(header, 6);
            BitConverter.GetBytes((ushort)60).CopyTo(header, 8);
            BitConverter.GetBytes(0x2000 + memory.Count).CopyTo(header, 24);
            List<byte[]> packets = new List<byte[]> { header };
            for (int i = 0; i < heads.Count; i++)
            {
                int slot = i < 2 ? i + 2 : (i - 2) % 4;
                if (i >= 2 && slot == 0)
                {
                    packets.Add(new byte[65]);
                }
                heads[i].CopyTo(packets.Last(), 1 + slot * 16);
            }
            for (int offset = 0; offset < memory.Count; offset += 62)
            {
                byte[] packet = new byte[65];
                memory.CopyTo(offset, packet, 3, Math.Min(62, memory.Count - offset));
                packets.Add(packet);
            }
            return packets.SelectMany(p => p).ToArray();
        }
    }
}
