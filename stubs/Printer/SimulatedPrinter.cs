// Stand-in for the thermal foil printer itself, the device that Module1 (beside this file) puts on
// the cable. It speaks the byte protocol of PrinterBackend (003) and answers each command from its
// own state: version and unique id, status bits, parameters, head position, statistics, error buffer
// and logs. It prints a graphics job line by line from a buffer filled in chunks, pushes a status
// packet with its queue count while it prints, and ends each job with a log packet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace SolnoLix
{
    public class SimulatedPrinter
    {
        internal readonly object Sync = new object();
        internal readonly Queue<byte[]> Replies = new Queue<byte[]>();

        private const int BytesPerLine = 96;
        private const ushort MaxX = 8500, MaxY = 4370, HomeX = 8326, HomeY = 4192, EdgeStep = 118;
        private const ushort SurfaceDepth = 400;
        private const byte MajorVersion = 3, MinorVersion = 15, HeadSizeMm = 65, HeadTemperature = 25;

        private readonly byte[] uniqueId = Guid.NewGuid().ToByteArray();
        private readonly ushort[] parameters = new ushort[256];
        private readonly ushort[] stepSizes = { 1000, 1000, 1000 };
        private readonly uint[] errorWords = new uint[10];
        private readonly byte[] deadDots = new byte[BytesPerLine];
        private readonly List<byte[]> logs = new List<byte[]>();

        private bool attached = true;
        private ushort x = HomeX, y = HomeY, z;
        private byte torque, maxSpeed = 25, measuredTorque;
        private bool calibrated = true, torqueSensorCalibrated = true, commandError, edgeUnderHead;
        private uint powerUps = 1, sessions, sessionsSuccess, headDownErrors, lengthPrintedMm;
        private TimeSpan onlineBefore;
        private DateTime onlineSince = DateTime.Now;
        private int firmwareLines = -1;

        // The graphics job: lines announced, received, printed and waiting in the buffer.
        private int jobLines, jobReceived, jobPrinted, queued;
        private bool jobFailed;
        private ushort jobStartX, jobStartY;
        private Thread jobThread;

        public SimulatedPrinter()
        {
            parameters[32] = 2980;
        }

        /// <summary>
        /// The printer is on and its USB cable plugged in. Plugging it in powers it up.
        /// </summary>
        public bool Attached
        {
            get { return attached; }
            set
            {
                lock (Sync)
                {
                    if (value == attached)
                        return;
                    attached = value;
                    jobThread = null;
                    jobLines = jobReceived = queued = 0;
                    Replies.Clear();
                    firmwareLines = -1;
                    if (value)
                    {
                        powerUps++;
                        onlineSince = DateTime.Now;
                        x = HomeX; y = HomeY; z = 0; torque = 0;
                    }
                    else
                        onlineBefore += DateTime.Now - onlineSince;
                    Monitor.PulseAll(Sync);
                }
            }
        }

        public bool PaperPresent { get; set; } = true;
        public bool HeadError { get; set; }
        public bool Online { get; set; } = true;
        /// <summary>
        /// The two print buttons, bits 0 and 1, as long as they are held.
        /// </summary>
        public int PressedButtons { get; set; }

        /// <summary>
        /// The buttons that the person running the program holds: the number in the file
        /// PrintButtons beside the program (2 the print button, 3 both), read at each request.
        /// </summary>
        private static int ButtonsHeldByHand()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintButtons");
            int held;
            return File.Exists(path) && int.TryParse(File.ReadAllText(path).Trim(), out held) ? held : 0;
        }

        /// <summary>
        /// One transfer from the host (Module1 holds the lock). While a job still waits for lines,
        /// a transfer of whole lines is image data; every command is shorter than a line.
        /// </summary>
        internal void Receive(byte[] d)
        {
            if (firmwareLines >= 0)
                ReceiveFirmware(d);
            else if (jobReceived < jobLines && d.Length % BytesPerLine == 0)
                ReceiveLines(d.Length / BytesPerLine);
            else if (d[0] == 0x10 && d.Length > 1 && d[1] == 0x04)
            {
                PushStatus();
                commandError = false;
            }
            else if (d[0] == 0x17)
                Reply(0x17, MajorVersion, MinorVersion, HeadSizeMm);
            else if (d[0] == 0x1D && d.Length > 1 && d[1] == 0x45)
            {
                byte[] buffer = new byte[40];
                for (int word = 0; word < 10; word++)
                    BitConverter.GetBytes(errorWords[word] | (word == 6 && HeadError ? 1u << 9 : 0)).CopyTo(buffer, word * 4);
                Array.Clear(errorWords, 0, errorWords.Length);
                Reply(Join(new byte[] { 0x1D, 0x45 }, buffer));
            }
            else if (d[0] == 0x1D && d.Length > 1 && d[1] == 0x49)
                Reply(Join(new byte[] { 0x1D, 0x49 }, uniqueId));
            else if (d[0] == 0x1B && d.Length > 1)
                Escape(d);
            else
                commandError = true;
        }

        private void Escape(byte[] d)
        {
            bool ok;
            switch ((char)d[1])
            {
                case '=': // select: nothing to answer
                    break;
                case '@':
                    jobThread = null;
                    jobLines = jobReceived = queued = 0;
                    Array.Clear(errorWords, 0, errorWords.Length);
                    break;
                case '$':
                    ushort toX = Word(d, 2), toY = Word(d, 4);
                    if (toX > MaxX || toY > MaxY)
                        errorWords[8] |= 1 << 4;
                    x = Math.Min(toX, MaxX);
                    y = Math.Min(toY, MaxY);
                    edgeUnderHead = false;
                    Reply(0x1B, 0x24, (byte)(x >> 8), (byte)x, (byte)(y >> 8), (byte)y);
                    break;
                case 'Q':
                    torque = d[2];
                    z = torque == 0 ? (ushort)0 : (ushort)(SurfaceDepth + 2 * torque);
                    Reply(0x1B, 0x51, (byte)(z >> 8), (byte)z, torque);
                    break;
                case 'S':
                    byte[] stats = new byte[28];
                    uint[] values = { powerUps, OnlineHours(), sessions, sessionsSuccess, headDownErrors, lengthPrintedMm, 0 };
                    for (int i = 0; i < values.Length; i++)
                        BitConverter.GetBytes(values[i]).CopyTo(stats, i * 4);
                    Reply(Join(new byte[] { 0x1B, 0x53, 28 }, stats));
                    break;
                case 'l':
                    if (logs.Count == 0)
                        Reply(0x1B, 0x6C, 47, 0, 0, 0, 0);
                    for (int i = 0; i < logs.Count; i++)
                        Reply(Join(Join(new byte[] { 0x1B, 0x6C, 47 }, BigEndian((uint)logs.Count)), Join(BigEndian((uint)i + 1), logs[i])));
                    break;
                case 'P':
                    ushort value = Parameter(d[2]);
                    Reply(0x1B, 0x50, d[2], (byte)(value >> 8), (byte)value);
                    break;
                case 'W':
                    ok = d[2] > 8;
                    if (ok)
                        parameters[d[2]] = Word(d, 3);
                    Reply(0x1B, 0x57, Flag(ok));
                    break;
                case 'b':
                    ok = Word(d, 2) >= 300 && Word(d, 2) <= 2500;
                    if (ok)
                        parameters[5] = Word(d, 2);
                    Reply(0x1B, 0x62, Flag(ok));
                    break;
                case 's':
                    ok = d[2] >= 5 && d[2] <= 25;
                    if (ok)
                        maxSpeed = d[2];
                    Reply(0x1B, 0x73, Flag(ok));
                    break;
                case '*':
                    if (d.Length < 5 || d[2] != 0x21 || (d.Length - 5) % BytesPerLine != 0)
                    {
                        errorWords[8] |= 1 << 2;
                        break;
                    }
                    jobLines = Word(d, 3);
                    jobReceived = jobPrinted = queued = 0;
                    jobFailed = false;
                    jobStartX = x;
                    jobStartY = y;
                    jobThread = new Thread(PrintLines);
                    jobThread.IsBackground = true;
                    jobThread.Start();
                    ReceiveLines((d.Length - 5) / BytesPerLine);
                    break;
                case 'd':
                    Reply(Join(new byte[] { 0x1B, 0x64 }, deadDots));
                    break;
                case 'M':
                    Reply(0x1B, 0x4D, (byte)stepSizes[0], (byte)(stepSizes[0] >> 8), (byte)stepSizes[1], (byte)(stepSizes[1] >> 8), (byte)stepSizes[2], (byte)(stepSizes[2] >> 8));
                    break;
                case 'm':
                    ok = d[2] <= 2;
                    if (ok)
                        stepSizes[d[2]] = (ushort)(d[3] | d[4] << 8);
                    Reply(0x1B, 0x6D, Flag(ok));
                    break;
                case 'C': // torque offset calibration: the sensor's reading at rest becomes its zero
                    parameters[19] = 0;
                    torqueSensorCalibrated = true;
                    Reply(0x1B, 0x43);
                    break;
                case 'c':
                    ok = Word(d, 6) != 0 && Word(d, 8) != 0;
                    if (ok)
                    {
                        parameters[7] = Word(d, 6);
                        parameters[6] = Word(d, 8);
                        calibrated = true;
                    }
                    Reply(0x1B, 0x63, Flag(ok));
                    break;
                case 'T':
                    ok = d[2] > 0 && !HeadError;
                    measuredTorque = ok ? d[2] : (byte)0;
                    Reply(0x1B, 0x54, Flag(ok));
                    break;
                case 't':
                    ok = measuredTorque != 0 && (d[2] != d[4] || d[3] != d[5]);
                    Reply(0x1B, 0x74, Flag(ok));
                    break;
                case 'E':
                    ok = y + EdgeStep <= MaxY;
                    if (ok)
                        y += EdgeStep;
                    edgeUnderHead = ok;
                    Reply(0x1B, 0x45, Flag(ok));
                    break;
                case 'F':
                    Reply(0x1B, 0x46, Flag(d[2] >= 10 && d[2] <= 90));
                    break;
                case 'p':
                    if (!PaperPresent)
                        errorWords[8] |= 1 << 7;
                    break;
                case 'Z':
                    firmwareLines = Word(d, 2);
                    break;
                default:
                    commandError = true;
                    break;
            }
        }

        private ushort Parameter(byte p)
        {
            switch (p)
            {
                case 0: return x;
                case 1: return y;
                case 2: return z;
                case 3: return torque;
                case 4: return parameters[19];
                case 29: return (ushort)(((PressedButtons | ButtonsHeldByHand()) & 3) | (edgeUnderHead ? 4 : 0));
                default: return parameters[p];
            }
        }

        /// <summary>
        /// A firmware file follows its header as one transfer: it takes when it holds the
        /// announced number of lines, each a hex record.
        /// </summary>
        private void ReceiveFirmware(byte[] d)
        {
            int lines = 0;
            bool hex = true;
            StringReader reader = new StringReader(Encoding.ASCII.GetString(d));
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine(), lines++)
                hex &= line.StartsWith(":");
            bool ok = hex && lines == firmwareLines;
            if (!ok)
                errorWords[9] |= 1 << 1;
            firmwareLines = -1;
            Reply(0x1B, 0x5A, Flag(ok));
        }

        private void ReceiveLines(int lines)
        {
            jobReceived += lines;
            if (!jobFailed)
                queued += lines;
            PushStatus();
        }

        /// <summary>
        /// The job's own thread prints one line a tick (1 ms at the top speed, 25, and slower as
        /// the speed set goes down) and pushes a status every fifth line and
        /// whenever its buffer runs empty. Foil out, a head error or a buffer left empty for a
        /// second while lines are still due ends the job.
        /// </summary>
        private void PrintLines()
        {
            DateTime emptySince = DateTime.Now;
            while (true)
            {
                Thread.Sleep(25 / maxSpeed);
                lock (Sync)
                {
                    if (jobThread != Thread.CurrentThread)
                        return;
                    bool starved = queued == 0 && DateTime.Now - emptySince > TimeSpan.FromSeconds(1);
                    if (starved)
                        errorWords[8] |= 1 << 14;
                    if (!PaperPresent || HeadError || starved)
                    {
                        EndJob(false);
                        return;
                    }
                    if (queued == 0)
                        continue;
                    emptySince = DateTime.Now;
                    queued--;
                    jobPrinted++;
                    y = Math.Min((ushort)(y + 1), MaxY);
                    if (jobPrinted == jobLines)
                    {
                        PushStatus();
                        EndJob(true);
                        return;
                    }
                    if (jobPrinted % 5 == 0 || queued == 0)
                        PushStatus();
                }
            }
        }

        /// <summary>
        /// Counts the session and sends its log: a success log, or an error log that is also kept
        /// in the printer's logs. Lines that still come for a failed job are dropped.
        /// </summary>
        private void EndJob(bool success)
        {
            jobThread = null;
            queued = 0;
            ushort mm = (ushort)Math.Round(jobPrinted * 25.4 / 300);
            sessions++;
            lengthPrintedMm += mm;
            if (success)
            {
                sessionsSuccess++;
                byte[] log = new byte[16];
                PutWords(log, 0, mm, jobStartX, jobStartY, z, HeadTemperature, HeadTemperature, HeadTemperature);
                log[14] = torque;
                log[15] = torque;
                Reply(Join(new byte[] { 0x1B, 0x2A, 16, 0 }, log));
                return;
            }
            jobFailed = true;
            if (HeadError)
            {
                headDownErrors++;
                errorWords[6] |= 1 << 9;
            }
            else if (!PaperPresent)
                errorWords[6] |= 1 << 6;
            byte[] record = new byte[47];
            BitConverter.GetBytes(powerUps).CopyTo(record, 0);
            BitConverter.GetBytes(OnlineHours()).CopyTo(record, 4);
            BitConverter.GetBytes(sessionsSuccess).CopyTo(record, 8);
            PutWords(record, 12, mm, jobStartX, jobStartY, z, HeadTemperature, HeadTemperature, HeadTemperature);
            record[26] = torque;
            record[27] = torque;
            record[28] = StatusByte1();
            record[29] = StatusByte2();
            uniqueId.CopyTo(record, 30);
            for (int i = 0; i < 46; i++)
                record[46] ^= record[i];
            logs.Add(record);
            PushStatus();
            byte[] errorLog = new byte[61];
            errorLog[0] = 0x1B;
            errorLog[1] = 0x2A;
            errorLog[2] = 47;
            errorLog[3] = 1;
            Array.Copy(record, 0, errorLog, 4, 46);
            errorLog[60] = record[46];
            Reply(errorLog);
        }

        private void PushStatus()
        {
            byte as3 = (byte)(0x04 | (torqueSensorCalibrated ? 0x10 : 0));
            Reply(0x10, 0x04, StatusByte1(), StatusByte2(), as3, 0, (byte)queued);
        }

        private byte StatusByte1()
        {
            return (byte)((Array.Exists(deadDots, b => b != 0) ? 0x01 : 0) | (PaperPresent ? 0 : 0x02) | (HeadError ? 0x08 : 0)
                | (Online ? 0x10 : 0) | (torque > 0 ? 0x20 : 0x40));
        }

        private byte StatusByte2()
        {
            return (byte)((calibrated ? 0x01 : 0) | (commandError ? 0x08 : 0));
        }

        private uint OnlineHours()
        {
            return (uint)(onlineBefore + (attached ? DateTime.Now - onlineSince : TimeSpan.Zero)).TotalHours;
        }

        /// <summary>
        /// Queues one packet for the host: 02 80, the packet's length high byte first, then body.
        /// </summary>
        private void Reply(params byte[] body)
        {
            byte[] packet = new byte[body.Length + 4];
            packet[0] = 0x02;
            packet[1] = 0x80;
            packet[2] = (byte)(packet.Length >> 8);
            packet[3] = (byte)packet.Length;
            body.CopyTo(packet, 4);
            Replies.Enqueue(packet);
            Monitor.PulseAll(Sync);
        }

        private static byte Flag(bool ok)
        {
            return ok ? (byte)1 : (byte)0;
        }

        private static ushort Word(byte[] d, int index)
        {
            return (ushort)(d[index] << 8 | d[index + 1]);
        }

        private static void PutWords(byte[] target, int index, params ushort[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                target[index + 2 * i] = (byte)values[i];
                target[index + 2 * i + 1] = (byte)(values[i] >> 8);
            }
        }

        private static byte[] BigEndian(uint value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static byte[] Join(byte[] first, byte[] second)
        {
            byte[] joined = new byte[first.Length + second.Length];
            first.CopyTo(joined, 0);
            second.CopyTo(joined, first.Length);
            return joined;
        }
    }
}
