/*
 * Holds the slides of one cutscene in the order they are shown.
 */
namespace Game
{
    class Cutscene
    {
        public CutsceneSlide[] slides;
    }
}
