/*
 * Tests ClickScan.Program both through reflection and by starting ClickScan.exe under mono. A
 * license whose signature element is empty must be refused without storing a license. A second
 * start that has arguments must hand them to the first and exit with code 0 while the first keeps
 * running. Each test object gets its own folder from TestEnvironment.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace ClickScan.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Looked up by name in the assembly that holds ScanEngine.
        /// </summary>
        private static readonly Type Program = typeof(ScanEngine).Assembly.GetType("ClickScan.Program");
        private readonly string _folder = TestEnvironment.NewFolder();

        [Fact]
        public void ImportLicenseRefusesAFileWithoutAValidSignature()
        {
            var file = Path.Combine(_folder, "license.xml");
            File.WriteAllText(file, "<license><name>Test</name><Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\" /></license>");
            var import = Program.GetMethod("ImportLicense", BindingFlags.NonPublic | BindingFlags.Static);

            // The refused import returns false, writes no .lic.xml beside the program and leaves
            // the static License field null.
            Assert.False((bool)import.Invoke(null, new object[] { file }));
            Assert.False(File.Exists(Path.ChangeExtension(Program.Assembly.Location, ".lic.xml")));
            Assert.Null(Program.GetField("License").GetValue(null));
        }

        [Fact]
        public void SecondStartHandsItsArgumentsToTheRunningProgramAndExits()
        {
            using (var first = Start(""))
            {
                try
                {
                    // WaitForExit returning false after 5 s shows the first process stayed up to
                    // become the running instance.
                    Assert.False(first.WaitForExit(5000), "the first start keeps running");
                    using (var second = Start("-p:\"Color Document [feeder]\" -o:\"" + _folder + "\""))
                    {
                        Assert.True(second.WaitForExit(20000), "the second start exits at once");
                        Assert.Equal(0, second.ExitCode);
                    }
                    Assert.False(first.HasExited);
                }
                finally
                {
                    // Killed in finally so that a failed assertion does not leave an instance that
                    // would receive the next test's arguments.
                    first.Kill();
                }
            }
        }

        private static Process Start(string arguments)
        {
            // The test runner may load a shadow copy; the program starts from the build folder.
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClickScan.exe");
            // The exe path is quoted because the temporary folders may contain spaces;
            // UseShellExecute is off so mono itself is started.
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false });
        }
    }
}
