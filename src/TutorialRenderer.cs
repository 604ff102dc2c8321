namespace Game
{
    /// <summary>
    /// Draws the tutorial's prompt as far as it is typed, and under it the status line that the
    /// prompts refer to.
    /// </summary>
    class TutorialRenderer
    {
        public void Draw()
        {
            int x = (int)ProgramState.midScreenX / 2;
            string[] lines = TutorialState.promptLines;
            for (int i = 0; i < lines.Length; i++)
            {
                Graphics2D.DrawText(lines[i], x, 1 + i);
            }
            Graphics2D.DrawCentreText(ProgramState.language.GetText("tutorialStatus", TutorialState.bodyPosX, TutorialState.bodyPosZ, TutorialState.systemPosX, TutorialState.systemPosZ, TutorialState.targetEntity, TutorialState.buildMenuChoice, TutorialState.cargoChoice), (int)ProgramState.midScreenX, 2 + lines.Length);
        }
    }
}
