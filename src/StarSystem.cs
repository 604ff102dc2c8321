/*
 * One star system from the game data, read from the systems array.
 */
namespace Game
{
    class StarSystem
    {
        public bool interference;
    }
}
