/*
 * State shared by every screen: the loaded texts, the current mode, the screen centre and the
 * typing buffer.
 */
namespace Game
{
    static class ProgramState
    {
        public static bool showUi = true;
        public static byte actionInterfaceColour = 1;
        public static Language language;
        public static string typedString = "";
        public static bool flash;
        /// <summary>
        /// A float, which renderers cast to int before drawing.
        /// </summary>
        public static float midScreenX;
        public static int midScreenY;
        public static ProgramMode mode = ProgramMode.MENU;
    }
}
