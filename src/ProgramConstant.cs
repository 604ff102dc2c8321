/*
 * Timings in milliseconds, sizes and numbered codes shared by the rest of the program.
 */
namespace Game
{
    static class ProgramConstant
    {
        /// <summary>
        /// The main loop sleeps this long after each frame, so it runs at most about 20 frames a
        /// second.
        /// </summary>
        public const int FRAME_TIMING = 50;
        /// <summary>
        /// ProgramState.flash flips every 500 ms, so each on or off phase lasts half a second.
        /// </summary>
        public const int FLASH_TIMING = 500;
        public const int CUTSCENE_FRAME_TIMING = 500;

        /// <summary>
        /// Lines wrap from the last index, 15, back to 0.
        /// </summary>
        public const int NO_CAPTAINS_LOG_LINES = 16;
        public const int CAPTAINS_LOG_LINE_LENGTH = 47;

        public const int LETTERS_IN_ALPHABET = 26;

        /// <summary>
        /// Numbered clockwise from north.
        /// </summary>
        public const int DIRECTION_NORTH = 0;
        public const int DIRECTION_EAST = 1;
        public const int DIRECTION_SOUTH = 2;
        public const int DIRECTION_WEST = 3;

        public const int ORBIT_MINOR_PLANET = 1;
        public const int ORBIT_STATION = 2;

        public const int TUTORIAL_STAGES = 26;
        public const int HIGH_SELL_AMOUNT = 3;
        public const int PROMPT_TIMING = 30;
    }
}
