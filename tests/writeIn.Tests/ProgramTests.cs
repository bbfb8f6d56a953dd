/*
 * Runs the built writeIn program in a child process and checks its output, where each word appears
 * after the ANSI colour escape selected by the bracketed argument before it. Each test calls Run
 * afresh, so no state is shared between tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace writeIn.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// ANSI foreground-colour sequences that the output is matched against.
        /// </summary>
        private const string Red = "\u001b[31m";
        private const string Blue = "\u001b[34m";
        private const string Gray = "\u001b[37m";

        // Runs the built program as a user does, with the colour escapes kept in the redirected
        // output.
        private static string Run(params string[] args)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "writeIn.dll"));
            foreach (var arg in args) start.ArgumentList.Add(arg);
            // These variables keep the colour escapes in redirected output; without them the
            // colour assertions would fail.
            start.Environment["TERM"] = "xterm";
            start.Environment["DOTNET_SYSTEM_CONSOLE_ALLOW_ANSI_COLOR_REDIRECTION"] = "1";
            using var process = Process.Start(start);
            // Reading everything before WaitForExit keeps a full pipe from blocking the child.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        [Fact]
        public void WritesEachWordInTheColourOfTheBracketBeforeIt()
        {
            // A short and a full, capitalised colour name both select colours. Each word is
            // followed by a space.
            var output = Run("[r]", "hello", "[Blue]", "world");
            Assert.Contains(Red + "hello ", output);
            Assert.Contains(Blue + "world ", output);
            Assert.EndsWith("\n", output);
        }

        [Fact]
        public void EmptyBracketsResetToTheStartUpColour()
        {
            var output = Run("[r]", "a", "[]", "b");
            Assert.Contains(Red + "a ", output);
            Assert.Contains(Gray + "b ", output);
        }

        [Fact]
        public void ZeroOrOneArgumentPrintsHelp()
        {
            Assert.Contains("Usage: writeIn", Run());
            var output = Run("hello");
            Assert.Contains("Usage: writeIn", output);
            Assert.DoesNotContain("hello", output);
        }

        [Fact]
        public void UnknownColourFallsBackToGray()
        {
            // "[rde]" names no colour, so the word still comes out in gray.
            Assert.Contains(Gray + "x ", Run("[rde]", "x"));
        }
    }
}
