/*
 * Writes its command-line words to the console in colors chosen inline. Main walks the arguments
 * in order: a bracketed word switches the color, and every other word goes through Print, which
 * resolves the name with GetColor and restores the previous foreground color after each write. The
 * console color found at start is the shared default. It seeds the current color, empty brackets
 * return to it, and it is put back when Main ends. Help prints the usage text and the table of
 * color codes that GetColor accepts.
 */
using System;

namespace writeIn
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            // Captured before anything is written, so the finally block can restore it and empty
            // brackets can reset to it.
            var c = Console.ForegroundColor;
            try
            {
                // Bracket tokens count toward this minimum, so "[red] hi" passes, while a single
                // word shows the help instead.
                if (args.Length < 2)
                {
                    Help();
                    return;
                }

                // ConsoleColor names, once lowercased, match GetColor's long names (DarkYellow
                // becomes darkyellow), so the starting color resolves back to itself.
                var color = c.ToString().ToLower();

                foreach (var a in args)
                {
                    var arg = a.Trim();
                    if (arg.StartsWith("["))
                    {
                        // Every bracket is stripped, so "[Red]" gives "red". A name GetColor does
                        // not know falls back to gray rather than failing.
                        color = arg.Replace("[", "").Replace("]", "").ToLower();
                        if (color == "")
                            color = c.ToString().ToLower();
                    }
                    else
                    {
                        // Each word gets one trailing space and no newline, so the words rejoin on
                        // one line with spaces between them.
                        Print(color, arg + " ", false);
                    }
                }

                return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Help();
            }
            finally
            {
                // Runs after the early returns and after errors alike, leaving the console in its
                // starting color and ending the output line.
                Console.ForegroundColor = c;
                Console.WriteLine();
            }

        }

        private static void Help()
        {
            Print("w", "writeIn - ConsoleWriter ©2018 Contoso Labs", true);
            Print("gr", "Usage: writeIn [color] write your text [color] switch [color] switch back", true);
            Print("y", "[color]   ", false); Print("gr", " - Use a word in square brackets to set one of the colors", true);
            Print("y", "[]   ", false); Print("gr", " - Use empty brackets to reset to the default color", true);
            // Each pair of source lines builds one table row: a yellow code and name, a dark gray
            // bar, then the second code and name, which ends the row.
            Print("y", "bl  ", false); Print("gr", "or ", false); Print("y", "black      ", false); Print("dgr", " | ", false);
            Print("y", "dr  ", false); Print("gr", "or ", false); Print("y", "darkred    ", true);
            Print("y", "b   ", false); Print("gr", "or ", false); Print("y", "blue       ", false); Print("dgr", " | ", false);
            Print("y", "dy  ", false); Print("gr", "or ", false); Print("y", "darkyellow ", true);
            Print("y", "c   ", false); Print("gr", "or ", false); Print("y", "cyan       ", false); Print("dgr", " | ", false);
            Print("y", "gr  ", false); Print("gr", "or ", false); Print("y", "gray       ", true);
            Print("y", "db  ", false); Print("gr", "or ", false); Print("y", "darkblue   ", false); Print("dgr", " | ", false);
            Print("y", "g   ", false); Print("gr", "or ", false); Print("y", "green      ", true);
            Print("y", "dc  ", false); Print("gr", "or ", false); Print("y", "darkcyan   ", false); Print("dgr", " | ", false);
            Print("y", "m   ", false); Print("gr", "or ", false); Print("y", "magenta    ", true);
            Print("y", "dgr ", false); Print("gr", "or ", false); Print("y", "darkgray   ", false); Print("dgr", " | ", false);
            Print("y", "r   ", false); Print("gr", "or ", false); Print("y", "red        ", true);
            Print("y", "dg  ", false); Print("gr", "or ", false); Print("y", "darkgreen  ", false); Print("dgr", " | ", false);
            Print("y", "w   ", false); Print("gr", "or ", false); Print("y", "white      ", true);
            Print("y", "dm  ", false); Print("gr", "or ", false); Print("y", "darkmagenta", false); Print("dgr", " | ", false);
            Print("y", "y   ", false); Print("gr", "or ", false); Print("y", "yellow     ", true);
        }

        private static void Print(string color, string text, bool line = true)
        {
            try
            {
                // The color is set for this call and put back afterward, so the caller's current
                // color is unchanged after a successful write.
                var c = Console.ForegroundColor;
                Console.ForegroundColor = GetColor(color);
                if (line) Console.WriteLine(text);
                else Console.Write(text);
                Console.ForegroundColor = c;
            }
            catch (Exception e)
            {
                // Errors are written out rather than rethrown, so one failed write does not stop
                // Main's loop.
                Console.WriteLine(e.Message);
            }
        }

        private static ConsoleColor GetColor(string color)
        {
            // Matching is case-insensitive through ToLower, and each short code is matched whole,
            // so "DG" gives DarkGreen and "DGR" gives DarkGray.
            switch (color.ToLower())
            {
                case "bl":
                case "black":
                    return ConsoleColor.Black;
                case "b":
                case "blue":
                    return ConsoleColor.Blue;
                case "c":
                case "cyan":
                    return ConsoleColor.Cyan;
                case "db":
                case "darkblue":
                    return ConsoleColor.DarkBlue;
                case "dc":
                case "darkcyan":
                    return ConsoleColor.DarkCyan;
                case "dgr":
                case "darkgray":
                    return ConsoleColor.DarkGray;
                case "dg":
                case "darkgreen":
                    return ConsoleColor.DarkGreen;
                case "dm":
                case "darkmagenta":
                    return ConsoleColor.DarkMagenta;
                case "dr":
                case "darkred":
                    return ConsoleColor.DarkRed;
                case "dy":
                case "darkyellow":
                    return ConsoleColor.DarkYellow;
                case "gr":
                case "gray":
                    return ConsoleColor.Gray;
                case "g":
                case "green":
                    return ConsoleColor.Green;
                case "m":
                case "magenta":
                    return ConsoleColor.Magenta;
                case "r":
                case "red":
                    return ConsoleColor.Red;
                case "w":
                case "white":
                    return ConsoleColor.White;
                case "y":
                case "yellow":
                    return ConsoleColor.Yellow;
                // Unknown names, including empty text, map to gray instead of throwing.
                default:
                    return ConsoleColor.Gray;
            }
        }
    }
}
