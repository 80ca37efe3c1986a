// Stand-in for the HidSharp library and the crimping tool behind it (not the real package).
// The tool's memory is the text file named by the environment variable TOOL_STANDIN; the tool
// is plugged while that file exists. Each command written is answered from that file, which is
// written back when the memory changes. See the README and the protocol in MemoryReadClass.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace HidSharp
{
    public class HidDeviceLoader
    {
        public IEnumerable<HidDevice> GetDevices(int? vendorID = null, int? productID = null, int? productVersion = null, string serialNumber = null)
        {
            string path = Environment.GetEnvironmentVariable("TOOL_STANDIN");
            bool idsMatch = (vendorID == null || vendorID == 0x03EB) && (productID == null || productID == 0x0003);
            if (idsMatch && !string.IsNullOrEmpty(path) && File.Exists(path))
            {
                yield return new HidDevice(path);
            }
        }
    }

    public class HidDevice
    {
        private readonly string path;

        internal HidDevice(string path)
        {
            this.path = path;
        }

        public bool TryOpen(out HidStream stream)
        {
            stream = File.Exists(path) ? new HidStream(path) : null;
            return stream != null;
        }
    }

    public class HidStream
    {
        private readonly string path;
        private byte[] answer;

        internal HidStream(string path)
        {
            this.path = path;
        }

        /// <summary>Report id in byte 0, then the command and its arguments.</summary>
        public void Write(byte[] buffer)
        {
            List<string> lines = Load();
            List<string> cycles = lines.Where(l => !l.Contains("=")).ToList();
            byte[] reply = new byte[64];
            switch (buffer[1])
            {
                case 0x01:
                    Encoding.ASCII.GetBytes(Value(lines, "name") + ";" + Value(lines, "version") + ";" + Value(lines, "serial") + ";" + Value(lines, "cycles")).CopyTo(reply, 0);
                    break;
                case 0x10:
                    reply[0] = (byte)(cycles.Count & 0xFF);
                    reply[1] = (byte)(cycles.Count >> 8);
                    break;
                case 0x11:
                    int index = buffer[2] | (buffer[3] << 8);
                    if (index < cycles.Count)
                    {
                        Encoding.ASCII.GetBytes(cycles[index]).CopyTo(reply, 0);
                    }
                    break;
                case 0x20:
                    File.WriteAllLines(path, lines.Where(l => l.Contains("=")).ToArray());
                    reply[0] = 1;
                    break;
                case 0x30:
                    reply[0] = byte.Parse(Value(lines, "worksites"));
                    break;
                case 0x31:
                    File.WriteAllLines(path, lines.Select(l => l.StartsWith("worksites=") ? "worksites=" + buffer[2] : l).ToArray());
                    reply[0] = 1;
                    break;
                default:
                    throw new IOException("Unknown command " + buffer[1]);
            }
            answer = reply;
        }

        /// <summary>Report id 0 in byte 0, then the 64 bytes of the last answer.</summary>
        public int Read(byte[] buffer)
        {
            Load();
            if (answer == null)
            {
                throw new TimeoutException();
            }
            buffer[0] = 0;
            answer.CopyTo(buffer, 1);
            answer = null;
            return 65;
        }

        private List<string> Load()
        {
            if (!File.Exists(path))
            {
                throw new IOException("Device unplugged");
            }
            return File.ReadAllLines(path).Where(l => l.Trim().Length > 0).ToList();
        }

        private static string Value(List<string> lines, string key)
        {
            string line = lines.FirstOrDefault(l => l.StartsWith(key + "="));
            return line == null ? "" : line.Substring(key.Length + 1).Trim();
        }
    }
}
