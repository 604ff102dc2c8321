/*
 * Reports whether a star system has interference, read from its interference field.
 */
namespace Game
{
    static class SystemUtil
    {
        public static bool HasInterference(StarSystem system)
        {
            return system.interference;
        }
    }
}
