/*
 * Plays a text animation from the file named by the first argument: a header line of keyword-value
 * pairs sets the console width, height and tick interval, then a timer calls ShowNextFrame every
 * tick until a key is pressed. Frames follow the header in blocks of Height+1 lines, one
 * tick-count line and then Height rows, and the shared static Frame and TicksToNextFrame track
 * playback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Asciimator
{
    public class Program
    {
        public static List<string> Lines { get; set; }
        public static int Frame { get; set; }
        public static int TicksToNextFrame { get; set; }
        public static int Height { get; set; }
        public static int Width { get; set; }

        public static void Main(string[] args)
        {
            Lines = System.IO.File.ReadAllLines(args[0]).ToList();
            var header = Lines[0].Split(' ');
            int tmp;
            int tick = 200;

            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.White;
            Console.Clear();

            if (int.TryParse(header.After(s => s.ToLower() == "width"), out tmp))
                SetWindowWidth(tmp);

            if (int.TryParse(header.After(s => s.ToLower() == "height"), out tmp))
                SetWindowHeight(tmp + 2);

            if (int.TryParse(header.After(s => s.ToLower() == "tick"), out tmp))
                tick = tmp;

            // Two console rows stay outside the frame area, matching the +2 passed to
            // SetWindowHeight, so Height equals the header's height value.
            Height = Console.WindowHeight - 2;
            Width = Console.WindowWidth;
            Frame = 0;
            TicksToNextFrame = 0;

            var timer = new System.Threading.Timer((o) =>
            {
                ShowNextFrame();
            }, null, 0, tick);

            Console.ReadKey(true);
            // Keeps the timer reachable until a key is pressed; otherwise it could be collected
            // and playback would stop.
            GC.KeepAlive(timer);
        }

        public static void SetWindowWidth(int width)
        {
            // A window may not exceed its buffer, so shrinking sets the window first and growing
            // sets the buffer first; the chained assignment runs right to left.
            if (width < Console.WindowWidth)
                Console.BufferWidth = Console.WindowWidth = width;
            else
                Console.WindowWidth = Console.BufferWidth = width;
        }

        public static void SetWindowHeight(int height)
        {
            if (height < Console.WindowHeight)
                Console.BufferHeight = Console.WindowHeight = height;
            else
                Console.WindowHeight = Console.BufferHeight = height;
        }

        // Timer callbacks may overlap when a draw outlasts the tick, so they take turns.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void ShowNextFrame()
        {
            if (TicksToNextFrame == 0)
            {
                // After the last frame playback goes on from the first.
                Frame %= (Lines.Count - 1) / (Height + 1);
                Console.SetCursorPosition(0, 0);
                Console.Write(Lines
                    .GetRange((++Frame - 1) * (Height + 1) + 2, Height)
                    .Aggregate("", (screen, row) => screen + row.PadRight(Width)));
            }

            // The drawn frame's count d is read and then decremented once per tick, so the frame
            // shows for d+1 ticks: with d=2 the ticks go draw, 1, 0, draw.
            TicksToNextFrame += TicksToNextFrame == 0
                ? int.Parse(Lines[(Frame - 1) * (Height + 1) + 1])
                : -1;
        }
    }

    public static class Extensions
    {
        public static T After<T>(this T[] a, Func<T, bool> match)
        {
            var index = a.ToList().FindIndex(x => match(x));
            // Gives the element after the first match, or default (null for strings) when nothing
            // matches or the match is last, so TryParse fails and the defaults stay.
            return index >= 0 && index + 1 < a.Length ? a[index + 1] : default(T);
        }
    }
}
