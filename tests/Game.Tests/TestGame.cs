using System;
using System.IO;
using Xunit;

// The tests share the program's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The program as its start joins it: a 100 by 40 screen, the shipped data, and an Input whose
    /// keys each frame are set by the test.
    /// </summary>
    class TestGame
    {
        public Input input = new Input();
        public Program program;

        public TestGame()
        {
            Program.Size(100, 40);
            Program.Load(Path.Combine(AppContext.BaseDirectory, "data"));
            ProgramState.mode = ProgramMode.MENU;
            ProgramState.flash = false;
            program = new Program(input);
        }

        public static ConsoleKeyInfo Key(ConsoleKey key, char character = '\0', bool control = false)
        {
            return new ConsoleKeyInfo(character, key, false, false, control);
        }

        /// <summary>
        /// One frame of the main loop in which these keys were read.
        /// </summary>
        public void Frame(params ConsoleKeyInfo[] keys)
        {
            input.keys.Clear();
            input.keys.AddRange(keys);
            program.Step();
        }

        public void Type(string text)
        {
            foreach (char character in text)
            {
                Frame(Key(default(ConsoleKey), character));
            }
        }

        public static string Row(int y)
        {
            char[] row = new char[Graphics2D.width];
            for (int x = 0; x < row.Length; x++)
            {
                row[x] = Graphics2D.characters[x, y];
            }
            return new string(row);
        }
    }
}
