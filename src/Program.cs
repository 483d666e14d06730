/*
 * Shifts the data records of an Intel HEX file by one hex byte. Main reads every line, passes each
 * type-00 record through one reused Class1line (Reload, then Offset), and writes all lines to the
 * output path.
 */
using System;
using System.IO;

namespace hextrans
{
    class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: hextrans <input.hex> <output.hex> <offset>");
                return 1;
            }

            //偏移量，一个十六进制字节
            byte offset = Convert.ToByte(args[2], 16);
            Class1line line = new Class1line();
            string[] lines = File.ReadAllLines(args[0]);

            // Characters 7-8 of a record are its type field.
            for (int i = 0; i < lines.Length; i++)
            {
                //只搬移数据记录，其它记录原样写出
                if (lines[i].Substring(7, 2) == "00")
                {
                    line.Reload(lines[i]);
                    lines[i] = line.Offset(offset);
                }
            }

            File.WriteAllLines(args[1], lines);
            return 0;
        }
    }
}
