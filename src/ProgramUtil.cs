using System;

namespace Game
{
    static class ProgramUtil
    {
        /// <summary>
        /// Milliseconds from a steady clock that does not jump with the time of day.
        /// </summary>
        public static long GetMillis()
        {
            return Environment.TickCount64;
        }
    }
}
