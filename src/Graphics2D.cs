using System;
using System.Text;

namespace Game
{
    /// <summary>
    /// The screen buffer: a character, a foreground and a background colour (ConsoleColor
    /// numbers) for each cell. Draws outside the screen are clipped.
    /// </summary>
    static class Graphics2D
    {
        public const byte DEFAULT_FOREGROUND = 7;
        // The letters that DrawText takes, in the order of the bright ConsoleColors from 8.
        private const string COLOUR_LETTERS = "kbgcrmyw";

        public static int width;
        public static int height;
        public static char[,] characters;
        public static byte[,] foregrounds;
        public static byte[,] backgrounds;

        public static void Init(int width, int height)
        {
            Graphics2D.width = width;
            Graphics2D.height = height;
            characters = new char[width, height];
            foregrounds = new byte[width, height];
            backgrounds = new byte[width, height];
            Clear();
        }

        public static void Clear()
        {
            DrawBox(0, 0, 0, width - 1, height - 1);
        }

        /// <summary>
        /// Writes the buffer to the console in one piece, with ANSI colours.
        /// </summary>
        public static void Render()
        {
            StringBuilder screen = new StringBuilder();
            for (int y = 0; y < height; y++)
            {
                screen.Append("\u001b[").Append(y + 1).Append(";1H");
                for (int x = 0; x < width; x++)
                {
                    if (x == 0 || foregrounds[x, y] != foregrounds[x - 1, y] || backgrounds[x, y] != backgrounds[x - 1, y])
                    {
                        screen.Append("\u001b[").Append(AnsiColour(foregrounds[x, y], 30)).Append(';').Append(AnsiColour(backgrounds[x, y], 40)).Append('m');
                    }
                    screen.Append(characters[x, y]);
                }
            }
            screen.Append("\u001b[0m");
            Console.Out.Write(screen.ToString());
            Console.Out.Flush();
        }

        // ConsoleColor keeps blue in bit 0 and red in bit 2, ANSI the other way round; bit 3 is
        // bright, which ANSI puts 60 codes higher.
        private static int AnsiColour(byte colour, int baseCode)
        {
            return baseCode + ((colour & 1) << 2) + (colour & 2) + ((colour & 4) >> 2) + ((colour & 8) != 0 ? 60 : 0);
        }

        private static bool OnScreen(int x, int y)
        {
            return x >= 0 && x < width && y >= 0 && y < height;
        }

        private static void Put(char character, byte foreground, int x, int y)
        {
            if (OnScreen(x, y))
            {
                characters[x, y] = character;
                foregrounds[x, y] = foreground;
            }
        }

        public static void DrawBox(byte colour, int x1, int y1, int x2, int y2)
        {
            for (int y = y1; y <= y2; y++)
            {
                for (int x = x1; x <= x2; x++)
                {
                    Put(' ', DEFAULT_FOREGROUND, x, y);
                    if (OnScreen(x, y))
                    {
                        backgrounds[x, y] = colour;
                    }
                }
            }
        }

        public static void DrawRoundedBox(byte colour, int x1, int y1, int x2, int y2)
        {
            DrawBox(colour, x1, y1, x2, y2);
            for (int x = x1 + 1; x < x2; x++)
            {
                Put('─', DEFAULT_FOREGROUND, x, y1);
                Put('─', DEFAULT_FOREGROUND, x, y2);
            }
            for (int y = y1 + 1; y < y2; y++)
            {
                Put('│', DEFAULT_FOREGROUND, x1, y);
                Put('│', DEFAULT_FOREGROUND, x2, y);
            }
            Put('╭', DEFAULT_FOREGROUND, x1, y1);
            Put('╮', DEFAULT_FOREGROUND, x2, y1);
            Put('╰', DEFAULT_FOREGROUND, x1, y2);
            Put('╯', DEFAULT_FOREGROUND, x2, y2);
        }

        public static void DrawCharacter(byte colour, char character, int x, int y)
        {
            Put(character, colour, x, y);
        }

        public static void DrawText(string text, int x, int y)
        {
            DrawText(text, x, y, ' ');
        }

        /// <summary>
        /// The colour letter names a bright colour: k grey, b blue, g green, c cyan, r red, m
        /// magenta, y yellow, w white. Any other letter draws in the default foreground.
        /// </summary>
        public static void DrawText(string text, int x, int y, char colour)
        {
            int index = COLOUR_LETTERS.IndexOf(colour);
            byte foreground = (index < 0) ? DEFAULT_FOREGROUND : (byte)(8 + index);
            for (int i = 0; i < text.Length; i++)
            {
                Put(text[i], foreground, x + i, y);
            }
        }

        public static void DrawCentreText(string text, int x, int y)
        {
            DrawText(text, x - text.Length / 2, y);
        }

        public static void DrawRightText(string text, int x, int y)
        {
            DrawText(text, x - text.Length + 1, y);
        }

        public static void DrawMultilineText(string text, int x, int y)
        {
            string[] lines = text.Split("<br/>");
            for (int i = 0; i < lines.Length; i++)
            {
                DrawText(lines[i], x, y + i);
            }
        }
    }
}
