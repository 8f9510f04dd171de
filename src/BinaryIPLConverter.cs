namespace IMGManager
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Turns a binary IPL file into the lines of a text IPL and back. The binary form is a
    /// 76-byte header ("bnry", six counts, six offset pairs), then 40-byte instances and 48-byte
    /// parked cars, little-endian. It holds no model name, so the text shows "dummy" there. A
    /// file that does not start with "bnry" is a text IPL and stays text.
    /// </summary>
    public static class BinaryIPLConverter
    {
        private const int HeaderSize = 76;
        private const int InstanceSize = 40;
        private const int CarSize = 48;

        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public static string[] readLines(string filePath)
        {
            byte[] data = File.ReadAllBytes(filePath);

            // The archive pads an entry with zeros to whole 2048-byte blocks.
            if (!isBinary(data))
                return Encoding.Default.GetString(data).TrimEnd('\0').Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);

            List<string> lines = new List<string>();

            // Counts at 4 (instances) and 20 (parked cars); their offsets at 28 and 60.
            int instanceOffset = BitConverter.ToInt32(data, 28);
            int carOffset = BitConverter.ToInt32(data, 60);

            lines.Add("inst");
            for (int i = 0; i < BitConverter.ToInt32(data, 4); i++)
            {
                int p = instanceOffset + i * InstanceSize;
                // ObjectID, dummy, Interior, PosX .. RotW, LOD
                lines.Add(fields(data, p + 28, 1, false) + ", dummy, " + fields(data, p + 32, 1, false) + ", " +
                    fields(data, p, 7, true) + ", " + fields(data, p + 36, 1, false));
            }
            lines.Add("end");

            lines.Add("cars");
            for (int i = 0; i < BitConverter.ToInt32(data, 20); i++)
            {
                int p = carOffset + i * CarSize;
                // PosX, PosY, PosZ, Angle, then eight whole numbers from ObjectID on
                lines.Add(fields(data, p, 4, true) + ", " + fields(data, p + 16, 8, false));
            }
            lines.Add("end");

            return lines.ToArray();
        }

        /// <summary>
        /// Writes the lines over filePath: as binary IPL when the file there is binary, else as
        /// they are. Blank lines and the model name field are ignored.
        /// </summary>
        public static void writeLines(string filePath, string[] lines)
        {
            if (!isBinary(File.ReadAllBytes(filePath)))
            {
                File.WriteAllLines(filePath, lines);
                return;
            }

            List<string[]> instances = new List<string[]>();
            List<string[]> cars = new List<string[]>();
            List<string[]> section = null;

            foreach (string line in lines)
            {
                string tmp_line = line.Trim().ToLower();

                if (tmp_line == "inst")
                    section = instances;
                else if (tmp_line == "cars")
                    section = cars;
                else if (tmp_line == "end")
                    section = null;
                else if (tmp_line != "" && section != null)
                    section.Add(tmp_line.Split(','));
            }

            BinaryWriter bw = new BinaryWriter(new FileStream(filePath, FileMode.Create));

            bw.Write(Encoding.ASCII.GetBytes("bnry"));

            foreach (int count in new int[] { instances.Count, 0, 0, 0, cars.Count, 0 })
                bw.Write(count);

            foreach (int offset in new int[] { HeaderSize, 0, 0, 0, HeaderSize + InstanceSize * instances.Count, 0 })
            {
                bw.Write(offset);
                bw.Write(0);
            }

            foreach (string[] field in instances)
            {
                for (int i = 3; i < 10; i++)
                    bw.Write(float.Parse(field[i], Invariant));

                bw.Write(int.Parse(field[0], Invariant));
                bw.Write(int.Parse(field[2], Invariant));
                bw.Write(int.Parse(field[10], Invariant));
            }

            foreach (string[] field in cars)
            {
                for (int i = 0; i < 4; i++)
                    bw.Write(float.Parse(field[i], Invariant));

                for (int i = 4; i < 12; i++)
                    bw.Write(int.Parse(field[i], Invariant));
            }

            bw.Flush();
            bw.Close();
        }

        private static bool isBinary(byte[] data)
        {
            return data.Length >= 4 && Encoding.ASCII.GetString(data, 0, 4) == "bnry";
        }

        /// <summary>
        /// Joins count 4-byte fields from position with ", ", floats written so that they read
        /// back to the same value.
        /// </summary>
        private static string fields(byte[] data, int position, int count, bool isFloat)
        {
            string[] values = new string[count];

            for (int i = 0; i < count; i++)
                values[i] = isFloat ? BitConverter.ToSingle(data, position + i * 4).ToString("R", Invariant)
                    : BitConverter.ToInt32(data, position + i * 4).ToString(Invariant);

            return string.Join(", ", values);
        }
    }
}
