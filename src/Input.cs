using System;
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// The keys read from the console in this frame. The processors and Sdars all read the same
    /// frame's keys from here.
    /// </summary>
    class Input
    {
        public List<ConsoleKeyInfo> keys = new List<ConsoleKeyInfo>();

        public bool upKey { get { return IsPressed(ConsoleKey.UpArrow); } }
        public bool downKey { get { return IsPressed(ConsoleKey.DownArrow); } }
        public bool leftKey { get { return IsPressed(ConsoleKey.LeftArrow); } }
        public bool rightKey { get { return IsPressed(ConsoleKey.RightArrow); } }
        public bool wKey { get { return IsPressed(ConsoleKey.W); } }
        public bool aKey { get { return IsPressed(ConsoleKey.A); } }
        public bool sKey { get { return IsPressed(ConsoleKey.S); } }
        public bool dKey { get { return IsPressed(ConsoleKey.D); } }
        public bool spaceKey { get { return IsPressed(ConsoleKey.Spacebar); } }

        public void Read()
        {
            keys.Clear();
            while (Console.KeyAvailable)
            {
                keys.Add(Console.ReadKey(true));
            }
        }

        public bool GetAnyKey()
        {
            return keys.Count > 0;
        }

        /// <summary>
        /// True when the key was read this frame, held with Ctrl or without it as asked.
        /// </summary>
        public bool IsPressed(ConsoleKey key, bool control = false)
        {
            return keys.Exists(read => read.Key == key && ((read.Modifiers & ConsoleModifiers.Control) != 0) == control);
        }
    }
}
