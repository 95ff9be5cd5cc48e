// Stand-in for the impact sensor itself, a device these machines lack. Its memory is the text
// file named by IMPACT_SENSOR (see sensor.txt): it answers each report from that state and writes
// back what the program sends. Reports are 65 bytes: [0] report ID, [1] command, [2..] payload;
// answers repeat the command in [1], put 1 (done) or 0 (refused) in [2] and the payload from [3].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace usbGenericHidCommunications
{
    internal class ImpactSensor
    {
        private static readonly ushort[] frequencies = { 100, 500, 1000, 2000, 4000, 5000, 10000 };
        private const int SampleSize = 12;
        private readonly string path;
        private readonly Dictionary<string, string> state = new Dictionary<string, string>();
        // One entry a sample: impact, tick, raw x, y, z.
        private readonly List<uint[]> samples = new List<uint[]>();
        private int nextSample;

        public ImpactSensor(string path)
        {
            this.path = path;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (line.StartsWith("#") || eq < 0)
                    continue;
                string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                if (key != "sample")
                {
                    state[key] = value;
                    continue;
                }
                samples.Add(value.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(uint.Parse).ToArray());
            }
        }

        public byte[] Answer(byte[] request, out bool droppedOff)
        {
            byte[] reply = new byte[65];
            var payload = new BinaryWriter(new MemoryStream(reply, 3, 62));
            var args = new BinaryReader(new MemoryStream(request, 2, request.Length - 2));
            reply[1] = request[1];
            droppedOff = request[1] == 0x1B;
            bool done = true;
            switch (request[1])
            {
                case 0x10: // sensor information
                    payload.Write(Fixed(state["model"], 12));
                    payload.Write(Fixed(state["serial"], 12));
                    payload.Write(Fixed(state["name"], 20));
                    payload.Write(state["firmware"].Split('.').Select(byte.Parse).ToArray());
                    payload.Write(state["hardware"].Split('.').Select(byte.Parse).ToArray());
                    payload.Write(ushort.Parse(state["max_frequency"]));
                    payload.Write(ushort.Parse(state["max_acceleration"]));
                    break;
                case 0x11: // record setting
                    string[] start = state["start"].Split(' ');
                    payload.Write((uint)samples.Select(s => s[0]).Distinct().Count());
                    payload.Write(uint.Parse(start[0]));
                    payload.Write(uint.Parse(start[1]));
                    payload.Write(ushort.Parse(state["frequency"]));
                    payload.Write(ushort.Parse(state["threshold"]));
                    break;
                case 0x12: // battery voltage in mV
                    payload.Write((ushort)Math.Round(double.Parse(state["battery"], CultureInfo.InvariantCulture) * 1000));
                    break;
                case 0x13: // threshold
                    done = Store("threshold", args.ReadUInt16(), ushort.Parse(state["max_acceleration"]));
                    break;
                case 0x14: // frequency by its index in the frequency list
                    byte index = args.ReadByte();
                    done = index < frequencies.Length && Store("frequency", frequencies[index], ushort.Parse(state["max_frequency"]));
                    break;
                case 0x15: // start recording: frequency, threshold, start time; earlier data is erased
                    ushort frequency = args.ReadUInt16(), threshold = args.ReadUInt16();
                    done = frequencies.Contains(frequency) && frequency <= ushort.Parse(state["max_frequency"])
                        && threshold <= ushort.Parse(state["max_acceleration"]);
                    if (done)
                    {
                        state["frequency"] = frequency.ToString();
                        state["threshold"] = threshold.ToString();
                        state["start"] = args.ReadUInt32() + " " + args.ReadUInt32();
                        samples.Clear();
                        Save();
                    }
                    break;
                case 0x16: // erase memory
                    samples.Clear();
                    Save();
                    break;
                case 0x17: // sensor name
                    byte length = args.ReadByte();
                    done = length <= 20 && Store("name", Encoding.ASCII.GetString(args.ReadBytes(length)));
                    break;
                case 0x18: // 1 = light, 2 = auto sleep, then on or off
                    byte which = args.ReadByte();
                    done = (which == 1 || which == 2) && Store(which == 1 ? "light" : "auto_sleep", args.ReadByte() != 0 ? "1" : "0");
                    break;
                case 0x19: // read calibration
                    foreach (string number in state["calibration"].Split(' '))
                        payload.Write(float.Parse(number, CultureInfo.InvariantCulture));
                    break;
                case 0x1A: // write calibration
                    done = Store("calibration", string.Join(" ", Enumerable.Range(0, 6).Select(i => args.ReadSingle().ToString("R", CultureInfo.InvariantCulture))));
                    break;
                case 0x1B: // firmware update mode: the sensor leaves the bus
                    break;
                case 0x1C: // data header: sample count, frequency, bytes per sample; downloads restart
                    nextSample = 0;
                    payload.Write((uint)samples.Count);
                    payload.Write(ushort.Parse(state["frequency"]));
                    payload.Write((ushort)SampleSize);
                    break;
                case 0x1D: // next data packet: count, then impact, tick, x, y, z per sample
                    int count = Math.Min(61 / SampleSize, samples.Count - nextSample);
                    payload.Write((byte)count);
                    for (int i = nextSample; i < nextSample + count; i++)
                    {
                        payload.Write((ushort)samples[i][0]);
                        payload.Write(samples[i][1]);
                        payload.Write((ushort)samples[i][2]);
                        payload.Write((ushort)samples[i][3]);
                        payload.Write((ushort)samples[i][4]);
                    }
                    nextSample += count;
                    break;
                default:
                    done = false;
                    break;
            }
            reply[2] = done ? (byte)1 : (byte)0;
            return reply;
        }

        private static byte[] Fixed(string text, int length)
        {
            byte[] bytes = new byte[length];
            Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, length), bytes, 0);
            return bytes;
        }

        private bool Store(string key, ushort value, ushort maximum)
        {
            return value <= maximum && Store(key, value.ToString());
        }

        private bool Store(string key, string value)
        {
            state[key] = value;
            Save();
            return true;
        }

        private void Save()
        {
            var lines = new List<string> { "# Impact sensor stand-in's memory (see README.md): key=value, then sample=impact tick x y z" };
            lines.AddRange(state.Select(pair => pair.Key + "=" + pair.Value));
            lines.AddRange(samples.Select(sample => "sample=" + string.Join(" ", sample)));
            File.WriteAllLines(path, lines);
        }
    }
}
