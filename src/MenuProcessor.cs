/*
 * Reads this frame's keys on the menu and either sets quit or switches ProgramState.mode to
 * another screen. For the captain's log and the cutscene it calls that processor's Open first, so
 * the new screen starts from prepared state on the next processing step.
 */
using System;

namespace Game
{
    /// <summary>
    /// The menu: 1 to 4 open the jobs, Escape ends the program. Other keys do nothing.
    /// </summary>
    class MenuProcessor
    {
        /// <summary>
        /// Read through Program.Quit; once true, the main loop ends.
        /// </summary>
        public bool quit;

        private Input input;
        private CaptainsLogProcessor captainsLogProcessor;
        private CutsceneProcessor cutsceneProcessor;

        public MenuProcessor(Input input, CaptainsLogProcessor captainsLogProcessor, CutsceneProcessor cutsceneProcessor)
        {
            this.input = input;
            this.captainsLogProcessor = captainsLogProcessor;
            this.cutsceneProcessor = cutsceneProcessor;
        }

        public void Process()
        {
            // The checks form one chain, so only the first matching key in the order Escape, 1, 2,
            // 3, 4 acts in a frame.
            if (input.IsPressed(ConsoleKey.Escape))
            {
                quit = true;
            }
            else if (input.IsPressed(ConsoleKey.D1))
            {
                TutorialUtil.Start();
                ProgramState.mode = ProgramMode.TUTORIAL;
            }
            else if (input.IsPressed(ConsoleKey.D2))
            {
                // Loads the current log line into the shared buffer; without this the editor would
                // start from leftover typed text.
                captainsLogProcessor.Open();
                ProgramState.mode = ProgramMode.CAPTAINS_LOG;
            }
            else if (input.IsPressed(ConsoleKey.D3))
            {
                // Nothing is reset here, so the viewer shows the transmission that was open last
                // time.
                ProgramState.mode = ProgramMode.TRANSMISSIONS;
            }
            else if (input.IsPressed(ConsoleKey.D4))
            {
                // Starts from the first slide of the first cutscene, with the frame count and its
                // timer reset.
                cutsceneProcessor.Open();
                ProgramState.mode = ProgramMode.CUTSCENE;
            }
        }
    }
}
