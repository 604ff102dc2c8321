/*
 * Edits the captain's log one line at a time through the shared buffer ProgramState.typedString.
 * Open copies the current GameState.captainsLog line into that buffer, and Process applies this
 * frame's keys to it. Enter and Escape write the buffer back to the log. The log must already hold
 * NO_CAPTAINS_LOG_LINES strings, as GameState.Load leaves it, before Open is called, or indexing
 * the line fails.
 */
using System;

namespace Game
{
    /// <summary>
    /// Edits the captain's log: typed characters go into the line being edited, Enter keeps it
    /// and moves on, Escape keeps it and goes back to the menu.
    /// </summary>
    class CaptainsLogProcessor
    {
        private Input input;

        public CaptainsLogProcessor(Input input)
        {
            this.input = input;
        }

        /// <summary>
        /// Starts editing from the stored text, so an earlier edit of this line carries on instead
        /// of starting blank.
        /// </summary>
        public void Open()
        {
            ProgramState.typedString = GameState.captainsLog[GameState.captainsLogLine];
        }

        /// <summary>
        /// Keys are handled in the order they were read, so several typed in one frame all land in
        /// the buffer.
        /// </summary>
        public void Process()
        {
            foreach (ConsoleKeyInfo key in input.keys)
            {
                switch (key.Key)
                {
                    case ConsoleKey.Escape:
                        GameState.captainsLog[GameState.captainsLogLine] = ProgramState.typedString;
                        ProgramState.mode = ProgramMode.MENU;
                        // Stops at once, so keys read after Escape in the same frame are not typed
                        // into the log after the menu is shown.
                        return;

                    case ConsoleKey.Enter:
                        GameState.captainsLog[GameState.captainsLogLine] = ProgramState.typedString;
                        GameState.captainsLogLine = (GameState.captainsLogLine + 1) % ProgramConstant.NO_CAPTAINS_LOG_LINES;
                        // Reloads the buffer with the next line's stored text, so editing
                        // continues on that line.
                        Open();
                        break;

                    case ConsoleKey.Backspace:
                        if (ProgramState.typedString.Length > 0)
                        {
                            ProgramState.typedString = ProgramState.typedString.Substring(0, ProgramState.typedString.Length - 1);
                        }
                        break;

                    default:
                        // Control characters such as tab are dropped, and a line stops growing at
                        // 47 characters.
                        if (!char.IsControl(key.KeyChar) && ProgramState.typedString.Length < ProgramConstant.CAPTAINS_LOG_LINE_LENGTH)
                        {
                            ProgramState.typedString += key.KeyChar;
                        }
                        break;
                }
            }
        }
    }
}
