/*
 * Drives the settings library's exported C functions through P/Invoke on the installed setting
 * files and checks their results and error codes. The constructor copies both files into saved and
 * then requires DataBase_Init to return 0. Dispose selects file 1 and writes the copies back, so
 * each test starts from the same bytes whatever it wrote. Read wraps DataBase_ReadSettingParam
 * with a 256-character buffer but lets a test declare a smaller length.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace HDVC.Tests.DataBase
{
    /// <summary>
    /// DataBase.dll as 003 calls it: libDataBase.so forwarding to VCORE_SettingDLL's Module1, on the
    /// installed setting files (make install-data). Each test puts both files back as they were.
    /// </summary>
    public sealed class DataBaseTests : IDisposable
    {
        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataBase_Init();

        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void DataBase_UnInit();

        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataBase_ReadSettingParam(string tag, StringBuilder value, uint len);

        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataBase_WriteSettingParam(string tag, string value);

        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DataBase_SelectSettingXML(int settingMode);

        [DllImport("DataBase.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int DataBaseLog_Printf(string format);

        /// <summary>
        /// Both setting files and DataBaseLog.txt are looked up in this folder under the common
        /// application data path.
        /// </summary>
        private static readonly string Dir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin", "HD Visual Communication");
        private static readonly string[] Files = { "VCCoreSetting.xml", "VCCoreSettingSub.xml" };
        /// <summary>
        /// Holds one byte copy per entry of Files, at the same index, taken before any test writes.
        /// </summary>
        private readonly byte[][] saved = new byte[Files.Length][];

        public DataBaseTests()
        {
            for (int i = 0; i < Files.Length; i++)
                saved[i] = File.ReadAllBytes(Path.Combine(Dir, Files[i]));
            Assert.Equal(0, DataBase_Init());
        }

        public void Dispose()
        {
            // A test may leave file 2 selected, so selecting 1 puts the selection back before the
            // files are restored.
            DataBase_SelectSettingXML(1);
            for (int i = 0; i < Files.Length; i++)
                File.WriteAllBytes(Path.Combine(Dir, Files[i]), saved[i]);
        }

        /// <summary>
        /// The buffer always has room for 256 characters, but the library is told len. With len 2,
        /// the read of //GUI/SipPort is expected to return -5 and an empty string.
        /// </summary>
        private static string Read(string tag, out int result, uint len = 256)
        {
            StringBuilder value = new StringBuilder(256);
            result = DataBase_ReadSettingParam(tag, value, len);
            return value.ToString();
        }

        [Fact]
        public void WriteReadsBackFromTheSelectedFile()
        {
            int result;
            Assert.Equal(0, DataBase_SelectSettingXML(1));
            Assert.Equal(0, DataBase_WriteSettingParam("//GUI/Lan/IpAddr", "127.0.0.2"));
            Assert.Equal(0, DataBase_SelectSettingXML(2));
            Assert.Equal(0, DataBase_WriteSettingParam("//GUI/Lan/IpAddr", "127.0.0.3"));
            Assert.Equal("127.0.0.3", Read("//GUI/Lan/IpAddr", out result));
            Assert.Equal(0, result);
            Assert.Equal(0, DataBase_SelectSettingXML(1));
            Assert.Equal("127.0.0.2", Read("//GUI/Lan/IpAddr", out result));
            Assert.Equal(0, result);
        }

        [Fact]
        public void FailedCallsReturnTheirErrorCodes()
        {
            int result;
            // The builder starts as "stale" to show that a failed read empties the output instead
            // of leaving old text.
            StringBuilder value = new StringBuilder("stale", 256);
            Assert.Equal(-5, DataBase_ReadSettingParam("//GUI/NoSuchTag", value, 256));
            Assert.Equal("", value.ToString());
            Assert.Equal(-5, DataBase_WriteSettingParam("//GUI/NoSuchTag", "1"));
            Assert.Equal(-2, DataBase_WriteSettingParam("//GUI/HideMenu", null));
            Assert.Equal("", Read("//GUI/SipPort", out result, 2));
            Assert.Equal(-5, result);

            // After UnInit, a write is expected to return -3. Init is called again so that Dispose
            // and later tests work on an initialized library.
            DataBase_UnInit();
            Assert.Equal(-3, DataBase_WriteSettingParam("//GUI/HideMenu", "1"));
            Assert.Equal(0, DataBase_Init());
        }

        [Fact]
        public void KeyValueWriteIsRefused()
        {
            int result;
            // The value is read first so the test can show that the refused write left it
            // unchanged.
            string before = Read("//KeyValue", out result);
            Assert.Equal(-6, DataBase_WriteSettingParam("//KeyValue", "0123-4567-89AB-CDEF"));
            Assert.Equal(before, Read("//KeyValue", out result));
        }

        [Fact]
        public void LogAppendsOneTimestampedLine()
        {
            // The GUID keeps this line unique in a log that grows from run to run. The pattern
            // requires the text, %s included, to come back unchanged after a date and a
            // millisecond time, and Assert.Single requires exactly one such line.
            string text = "[TEST] " + Guid.NewGuid().ToString("N") + " 100%s";
            Assert.Equal(0, DataBaseLog_Printf(text));
            string pattern = @"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3} " + Regex.Escape(text) + "$";
            Assert.Single(File.ReadAllLines(Path.Combine(Dir, "DataBaseLog.txt")), line => Regex.IsMatch(line, pattern));
        }
    }
}
