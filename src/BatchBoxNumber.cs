/*
 * Hands out sequential box numbers from five independent counters, each kept as plain decimal text
 * in its own file under one shared folder. The static path starts at the application data folder,
 * and Initialization(batch) moves it to a per-batch subfolder. Calling Initialization first
 * therefore keeps each batch's counters apart, while calls made before it use the top-level
 * folder. Every GetLevelPureCode method reads its counter, adds one, wraps it, writes it back and
 * returns a fixed prefix plus the number, left-padded with zeros to at least three digits. The
 * counters never touch each other; only the prefix, the file name and the wrap limit differ.
 */
using HandyModule;
using System;
using System.IO;
using System.Text;

namespace MidaRel
{
    internal class BatchBoxNumber
    {
        /// <summary>
        /// Folder holding the BoxNumber*.dat files, shared by all five getters. Each Initialization
        /// call replaces it, so switching batches redirects every counter at once.
        /// </summary>
        private static string path = Helpers.AppDataPath;
        /// <summary>
        /// The folder is created here so a batch folder exists before any number is drawn from it.
        /// Calling again with another batch switches all counters to that batch and leaves the
        /// previous folder's files as they are.
        /// </summary>
        public static void Initialization(string batch)
        {
            path = Path.Combine(Helpers.AppDataPath, batch);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Returns the next number of counter 1 with prefix AT. The file always ends up holding the
        /// number just returned, so the next call continues from it.
        /// </summary>
        internal static string GetLevelPureCode1()
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            int id = 0;
            string filePath = Path.Combine(path, "BoxNumber1.dat");
            if (File.Exists(filePath))
            {
                try
                {
                    // Empty or non-numeric content restarts the counter, so the next number is
                    // 1; a file that cannot be read throws, so no number is handed out again.
                    using (StreamReader Reader = new StreamReader(filePath, Encoding.UTF8))
                    {
                        // Convert.ToInt32 accepts surrounding whitespace, so a trailing newline
                        // still parses. A value beyond the int range raises OverflowException,
                        // which the FormatException handler below does not catch.
                        id = Convert.ToInt32(Reader.ReadToEnd());
                        Reader.Close();
                        Reader.Dispose();
                    }
                }
                catch (FormatException)
                {
                    id = 0;
                }
                // Wrap rule, for example: a stored 999999 becomes 1000000, which has seven digits,
                // so the counter restarts at 1. Counting up, the counter runs from 1 to 999999.
                id++;
                if (id > int.MaxValue)
                    id = 1;
                else if (id.ToString().Length > 6)
                    id = 1;
                // The false argument overwrites rather than appends, so the file holds only the
                // latest number.
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }
            else
            {
                // With no file yet, id is still 0, so the first number issued is 1 and the first
                // code is AT001.
                id++;
                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    writer.Write(id);
                    writer.Close();
                    writer.Dispose();
                }
            }

            // PadLeft only sets a minimum width: 7 gives AT007, while 1234 gives AT1234.
            return "AT" + id.ToString().PadLeft(3, '0');
        }

        /// <summary>
        /// Same rules as counter 1, kept in BoxNumber2.dat with prefix ACT; for example, a stored
        /// 41 yields ACT042.
        /// </summary>
        internal static string GetLevelPureCode2()
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            int id = 0;
            string filePath = Path.Combine(path, "BoxNumber2.dat");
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

            return "ACT" + id.ToString().PadLeft(3, '0');
        }
        /// <summary>
        /// Counter 3 uses BoxNumber3.dat with prefix AU; a stored 999999 wraps and returns AU001.
        /// </summary>
        internal static string GetLevelPureCode3()
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            int id = 0;
            string filePath = Path.Combine(path, "BoxNumber3.dat");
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

            return "AU" + id.ToString().PadLeft(3, '0');
        }

        /// <summary>
        /// Counter 4 uses BoxNumber4.dat with prefix AM; a missing file gives AM001 and writes 1.
        /// </summary>
        internal static string GetLevelPureCode4()
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            int id = 0;
            string filePath = Path.Combine(path, "BoxNumber4.dat");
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

            return "AM" + id.ToString().PadLeft(3, '0');
        }

        /// <summary>
        /// Counter 5 works like the others but wraps after three digits. Counting up from 1, its
        /// codes run from ACYN001 to ACYN999.
        /// </summary>
        internal static string GetLevelPureCode5()
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            int id = 0;
            string filePath = Path.Combine(path, "BoxNumber5.dat");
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
                // For example, a stored 999 becomes 1000, which has four digits, so the counter
                // restarts at 1 and the code is ACYN001.
                id++;
                if (id > int.MaxValue)
                    id = 1;
                else if (id.ToString().Length > 3)
                    id = 1;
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

            // Padding to three always matches this counter's three-digit limit, so codes reached
            // by counting have a fixed length.
            return "ACYN" + id.ToString().PadLeft(3, '0');
        }
    }
}
