/*
 * Draws the menu: a rounded box centred on the screen with a title and one text line for each
 * entry.
 */
namespace Game
{
    class MenuRenderer
    {
        private static readonly string[] ENTRIES = { "menuTutorial", "menuCaptainsLog", "menuTransmissions", "menuCutscene", "menuQuit" };

        public void Draw()
        {
            // The box spans x to x + 32, which is 33 columns centred on midScreenX.
            int x = (int)ProgramState.midScreenX - 16;
            int y = ProgramState.midScreenY - 5;
            // With five entries the bottom edge is at y + 9: the title is at y + 1, entries at y +
            // 3 to y + 7, and row y + 8 is left blank.
            Graphics2D.DrawRoundedBox(ProgramState.actionInterfaceColour, x, y, x + 32, y + ENTRIES.Length + 4);
            Graphics2D.DrawCentreText(ProgramState.language.GetText("menuTitle"), x + 16, y + 1);
            for (int i = 0; i < ENTRIES.Length; i++)
            {
                Graphics2D.DrawText(ProgramState.language.GetText(ENTRIES[i]), x + 3, y + 3 + i);
            }
        }
    }
}
