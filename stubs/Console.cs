// Stand-in for the Windows console window, which no runtime here can size: a window of the size the
// program sets (at first the terminal's own) at the terminal's top-left, drawn through System.Console.
// Only the members Program.cs calls. Compiled in by src/Asciimator.csproj where the OS is not Windows.
using System;

namespace Asciimator
{
    public static class Console
    {
        private static int? windowWidth, windowHeight;
        private static int left, top;

        public static ConsoleColor ForegroundColor
        {
            get => System.Console.ForegroundColor;
            set => System.Console.ForegroundColor = value;
        }

        public static ConsoleColor BackgroundColor
        {
            get => System.Console.BackgroundColor;
            set => System.Console.BackgroundColor = value;
        }

        public static int WindowWidth
        {
            get => windowWidth ?? System.Console.WindowWidth;
            set => windowWidth = value;
        }

        public static int WindowHeight
        {
            get => windowHeight ?? System.Console.WindowHeight;
            set => windowHeight = value;
        }

        public static int BufferWidth { get; set; }

        public static int BufferHeight { get; set; }

        public static void Clear() => System.Console.Clear();

        public static void SetCursorPosition(int left, int top)
        {
            Console.left = left;
            Console.top = top;
        }

        /// <summary>
        /// Writes from the cursor on, going on at the start of the next window row when a row is full;
        /// each row is drawn on its own terminal line.
        /// </summary>
        public static void Write(string value)
        {
            while (value.Length > 0)
            {
                var part = value.Substring(0, Math.Min(value.Length, WindowWidth - left));
                System.Console.SetCursorPosition(left, top);
                System.Console.Write(part);
                value = value.Substring(part.Length);
                if ((left += part.Length) >= WindowWidth)
                {
                    left = 0;
                    top++;
                }
            }
        }

        public static ConsoleKeyInfo ReadKey(bool intercept) => System.Console.ReadKey(intercept);
    }
}
