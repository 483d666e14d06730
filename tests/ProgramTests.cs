/*
 * xUnit tests call Program.Main directly. One test round-trips temp files and checks that only
 * type-00 records change, including records with 0 and 17 data bytes. The other checks the usage
 * error path.
 */
using System;
using System.IO;
using Xunit;

namespace hextrans.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MovesDataRecordsAndKeepsTheRest()
        {
            string input = Path.GetTempFileName();
            string output = Path.GetTempFileName();
            File.WriteAllLines(input, new[]
            {
                ":020000040000FA",
                ":0400100001020304E2",
                //17 个数据字节，多于 16
                ":110020000101010101010101010101010101010101BE",
                //0 个数据字节
                ":00003000D0",
                ":00000001FF",
            });

            // Offset "10" is 0x10. Addresses 0010, 0020 and 0030 are expected to become 1010, 1020
            // and 1030, and each checksum to drop by 0x10, for example E2 to D2.
            Assert.Equal(0, Program.Main(new[] { input, output, "10" }));

            Assert.Equal(new[]
            {
                ":020000040000FA",
                ":0410100001020304D2",
                ":111020000101010101010101010101010101010101AE",
                ":00103000C0",
                ":00000001FF",
            }, File.ReadAllLines(output));
        }

        [Fact]
        public void WrongArgumentCountPrintsUsage()
        {
            StringWriter error = new StringWriter();
            Console.SetError(error);

            Assert.Equal(1, Program.Main(new[] { "in.hex" }));
            Assert.StartsWith("usage:", error.ToString());
        }
    }
}
