/*
 * The program's screens; each value indexes Program's processor and renderer arrays, so their
 * order matters.
 */
namespace Game
{
    enum ProgramMode
    {
        MENU,
        TUTORIAL,
        CAPTAINS_LOG,
        TRANSMISSIONS,
        CUTSCENE
    }
}
