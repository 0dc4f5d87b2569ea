/*
 * Issues year-stamped codes from five persistent counters, each stored as decimal text in its own
 * GenerationCode*.dat file directly in the application data folder. Each GetLevelPureCode method
 * reads its counter, adds one, wraps it, optionally replaces it with a caller-given index, writes
 * it back and returns a string. That string is a prefix, the current local year, and the number
 * zero-padded to six digits, or to three for the fifth counter. The year appears only in the text,
 * so the stored counter keeps counting across a change of year. The index override applies only
 * when the counter file already exists.
 */
using HandyModule;
using System;
using System.IO;
using System.Text;

namespace MidaRel
{
    internal class CodeGeneration
    {
        /// <summary>
        /// An index above -1 forces the number that is returned and stored, so the next plain call
        /// continues from index + 1. For example, index 500 returns the year followed by 000500,
        /// and a later call gives 000501.
        /// </summary>
        internal static string GetLevelPureCode1(int index = -1)
        {
            // Read once, and only its local-time year is used, placed between the prefix and the
            // number.
            var now = System.DateTime.Now;
            if (!Directory.Exists(Helpers.AppDataPath))
            {
                Directory.CreateDirectory(Helpers.AppDataPath);
            }
            int id = 0;
            // Unlike the BatchBoxNumber counters, this path never includes a batch folder, so
            // these counters are the same for every batch.
            string filePath = Path.Combine(Helpers.AppDataPath, "GenerationCode1.dat");
            if (File.Exists(filePath))
            {
                try
                {
                    using (StreamReader Reader = new StreamReader(filePath, Encoding.UTF8))
                    {
                        // An empty or non-numeric file restarts the counter at 1; a file that
                        // cannot be read throws, so no issued code is handed out again.
                        id = Convert.ToInt32(Reader.ReadToEnd());
                        Reader.Close();
                        Reader.Dispose();
                    }
                }
                catch (FormatException)
                {
                    id = 0;
                }
                // A stored 999999 becomes 1000000, which has seven digits, so the counter restarts
                // at 1 before the index override is considered.
                id++;
                if (id > int.MaxValue)
                    id = 1;
                else if (id.ToString().Length > 6)
                    id = 1;
                // The override comes after wrapping, so it is not held to six digits. Index
                // 5000000 is stored and returned as is; the next plain call reads it, gets 5000001
                // and wraps to 1. Index 0 returns 000000.
                if (index > -1)
                    id = index;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }
            else
            {
                // When no file exists, index is ignored, so the first call returns and stores 1
                // even if an index is passed.
                id++;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }

            // The id is padded to at least six digits: id 42 gives AT, the year, then 000042. An
            // id longer than six digits, reachable only through index, is printed in full.
            return string.Format("AT{0}{1}", now.Year, id.ToString().PadLeft(6, '0'));
        }

        /// <summary>
        /// Same rules as GetLevelPureCode1, using GenerationCode2.dat and prefix ACT.
        /// </summary>
        internal static string GetLevelPureCode2(int index = -1)
        {
            var now = System.DateTime.Now;
            if (!Directory.Exists(Helpers.AppDataPath))
            {
                Directory.CreateDirectory(Helpers.AppDataPath);
            }
            int id = 0;
            string filePath = Path.Combine(Helpers.AppDataPath, "GenerationCode2.dat");
            if (File.Exists(filePath))
            {
                try
                {
                    using (StreamReader Reader = new StreamReader(filePath, Encoding.UTF8))
                    {
                        id = Convert.ToInt32(Reader.ReadToEnd());
                        Reader.Close();
                        Reader.Dispose();
                    }
                }
                catch (FormatException)
                {
                    id = 0;
                }
                id++;
                if (id > int.MaxValue)
                    id = 1;
                else if (id.ToString().Length > 6)
                    id = 1;
                if (index > -1)
                    id = index;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }
            else
            {
                id++;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }

            return string.Format("ACT{0}{1}", now.Year, id.ToString().PadLeft(6, '0'));
        }

        /// <summary>
        /// Counter 3 uses GenerationCode3.dat with prefix AU, with the same seven-digit wrap and
        /// the same index override.
        /// </summary>
        internal static string GetLevelPureCode3(int index = -1)
        {
            var now = System.DateTime.Now;
            if (!Directory.Exists(Helpers.AppDataPath))
            {
                Directory.CreateDirectory(Helpers.AppDataPath);
            }
            int id = 0;
            string filePath = Path.Combine(Helpers.AppDataPath, "GenerationCode3.dat");
            if (File.Exists(filePath))
            {
                try
                {
                    using (StreamReader Reader = new StreamReader(filePath, Encoding.UTF8))
                    {
                        id = Convert.ToInt32(Reader.ReadToEnd());
                        Reader.Close();
                        Reader.Dispose();
                    }
                }
                catch (FormatException)
                {
                    id = 0;
                }
                id++;
                if (id > int.MaxValue)
                    id = 1;
                else if (id.ToString().Length > 6)
                    id = 1;
                if (index > -1)
                    id = index;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }
            else
            {
                id++;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }

            return string.Format("AU{0}{1}", now.Year, id.ToString().PadLeft(6, '0'));
        }

        /// <summary>
        /// Counter 4 uses GenerationCode4.dat with prefix AM and otherwise follows
        /// GetLevelPureCode1 step for step.
        /// </summary>
        internal static string GetLevelPureCode4(int index = -1)
        {
            var now = System.DateTime.Now;
            if (!Directory.Exists(Helpers.AppDataPath))
            {
                Directory.CreateDirectory(Helpers.AppDataPath);
            }
            int id = 0;
            string filePath = Path.Combine(Helpers.AppDataPath, "GenerationCode4.dat");
            if (File.Exists(filePath))
            {
                try
                {
                    using (StreamReader Reader = new StreamReader(filePath, Encoding.UTF8))
                    {
                        id = Convert.ToInt32(Reader.ReadToEnd());
                        Reader.Close();
                        Reader.Dispose();
                    }
                }
                catch (FormatException)
                {
                    id = 0;
                }
                id++;
                if (id > int.MaxValue)
                    id = 1;
                else if (id.ToString().Length > 6)
                    id = 1;
                if (index > -1)
                    id = index;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }
            else
            {
                id++;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }

            return string.Format("AM{0}{1}", now.Year, id.ToString().PadLeft(6, '0'));
        }

        /// <summary>
        /// Counter 5 wraps after three digits and pads to three. Counting up, it yields ACYN, the
        /// year, then 001 to 999; a stored 999 becomes 1000 and wraps to 1.
        /// </summary>
        internal static string GetLevelPureCode5(int index = -1)
        {
            var now = System.DateTime.Now;
            if (!Directory.Exists(Helpers.AppDataPath))
            {
                Directory.CreateDirectory(Helpers.AppDataPath);
            }
            int id = 0;
            string filePath = Path.Combine(Helpers.AppDataPath, "GenerationCode5.dat");
            if (File.Exists(filePath))
            {
                try
                {
                    using (StreamReader Reader = new StreamReader(filePath, Encoding.UTF8))
                    {
                        id = Convert.ToInt32(Reader.ReadToEnd());
                        Reader.Close();
                        Reader.Dispose();
                    }
                }
                catch (FormatException)
                {
                    id = 0;
                }
                id++;
                if (id > int.MaxValue)
                    id = 1;
                else if (id.ToString().Length > 3)
                    id = 1;
                // index still bypasses the three-digit limit. Index 1234 returns ACYN, the year
                // and 1234, and the next plain call reads 1234, gets 1235 and wraps to 1.
                if (index > -1)
                    id = index;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }
            else
            {
                id++;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }

            return string.Format("ACYN{0}{1}", now.Year, id.ToString().PadLeft(3, '0'));
        }
    }
}
