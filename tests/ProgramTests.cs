/*
 * Checks, through Program's static state and console output captured in a StringWriter, that
 * listed frames are drawn and held in turn, and that After finds the word following a keyword.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Asciimator.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void ShowNextFrameHoldsEachFrameForItsTicksThenStartsOver()
        {
            // After the header, each frame is a tick count then Height rows.
            Program.Lines = new List<string> { "width 2 height 2", "2", "ab", "cd", "0", "e", "gh" };
            Program.SetWindowWidth(2);
            Program.SetWindowHeight(2 + 2);
            // Window height 4 minus 2 leaves the header's 2 frame rows.
            Program.Height = Console.WindowHeight - 2;
            Program.Width = Console.WindowWidth;
            Program.Frame = 0;
            Program.TicksToNextFrame = 0;
            var output = new StringWriter();
            System.Console.SetOut(output);

            var drawn = new List<string>();
            for (var tick = 0; tick < 8; tick++)
            {
                // Clearing per tick makes a held frame show as an empty string.
                output.GetStringBuilder().Clear();
                Program.ShowNextFrame();
                drawn.Add(output.ToString());
            }

            // The first frame holds two extra ticks, "e" is padded to width 2, and count 0 yields
            // at once before starting over.
            Assert.Equal(new[] { "abcd", "", "", "e gh", "abcd", "", "", "e gh" }, drawn);
        }

        [Fact]
        public void AfterGivesTheWordFollowingTheKeyword()
        {
            var header = "width 20 height".Split(' ');

            Assert.Equal("20", header.After(s => s == "width"));
            Assert.Null(header.After(s => s == "tick"));
            // A keyword ending the array has no following word.
            Assert.Null(header.After(s => s == "height"));
        }
    }
}
