namespace Game
{
    static class TutorialUtil
    {
        public static void Start()
        {
            TutorialState.Reset();
            Sdars.Reset();
            Prompt(ProgramState.language.GetText("tutorialPrompt0"));
        }

        /// <summary>
        /// Sets a new prompt and starts typing it out from nothing.
        /// </summary>
        public static void Prompt(string text)
        {
            TutorialState.prompt = text;
            TutorialState.promptCharacters = 0;
            TutorialState.promptLines = new string[0];
        }

        /// <summary>
        /// Shows one more character of the prompt while any is left. The whole prompt is laid out
        /// in lines no wider than midScreenX, broken at spaces, so a word being typed does not
        /// jump to the next line; the shown part is cut from that layout.
        /// </summary>
        public static void TickPrompt(float midScreenX)
        {
            if (TutorialState.promptCharacters >= TutorialState.prompt.Length)
            {
                return;
            }
            TutorialState.promptCharacters++;

            int lineWidth = (int)midScreenX;
            char[] text = TutorialState.prompt.ToCharArray();
            int lineStart = 0;
            int lastSpace = -1;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == ' ')
                {
                    lastSpace = i;
                }
                if (i - lineStart >= lineWidth && lastSpace >= lineStart)
                {
                    text[lastSpace] = '\n';
                    lineStart = lastSpace + 1;
                }
            }
            TutorialState.promptLines = new string(text, 0, TutorialState.promptCharacters).Split('\n');
        }
    }
}
