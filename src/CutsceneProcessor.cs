using System;

namespace Game
{
    /// <summary>
    /// Plays a cutscene: Space or Enter shows the next slide and leaves after the last; Escape
    /// leaves at once. The frame counter, which animates the slides, counts up every 500 ms.
    /// </summary>
    class CutsceneProcessor
    {
        private Input input;
        private long lastFrameTime;

        public CutsceneProcessor(Input input)
        {
            this.input = input;
        }

        public void Open()
        {
            GameState.cutsceneIndex = 0;
            GameState.cutsceneSlide = 0;
            GameState.cutsceneFrame = 0;
            lastFrameTime = ProgramUtil.GetMillis();
        }

        public void Process()
        {
            if (input.IsPressed(ConsoleKey.Escape))
            {
                ProgramState.mode = ProgramMode.MENU;
                return;
            }
            if (input.spaceKey || input.IsPressed(ConsoleKey.Enter))
            {
                GameState.cutsceneSlide++;
                if (GameState.cutsceneSlide >= Resource.cutscenes[GameState.cutsceneIndex].slides.Length)
                {
                    ProgramState.mode = ProgramMode.MENU;
                }
            }

            long now = ProgramUtil.GetMillis();
            if (now >= lastFrameTime + ProgramConstant.CUTSCENE_FRAME_TIMING)
            {
                GameState.cutsceneFrame++;
                lastFrameTime = now;
            }
        }
    }
}
