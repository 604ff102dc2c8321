using System;
using System.IO;
using System.Threading;

namespace Game
{
    /// <summary>
    /// The start: sizes the screen, loads the data, creates each processor and renderer once and
    /// runs the main loop until Escape is pressed on the menu.
    /// </summary>
    class Program
    {
        private MenuProcessor menuProcessor;
        // The processor and the renderer of each ProgramMode, in the order of the enum.
        private System.Action[] processors;
        private System.Action[] renderers;

        public Program(Input input)
        {
            Sdars.input = input;
            TutorialProcessor tutorialProcessor = new TutorialProcessor(input, new Beeper());
            CaptainsLogProcessor captainsLogProcessor = new CaptainsLogProcessor(input);
            TransmissionsProcessor transmissionsProcessor = new TransmissionsProcessor(input);
            CutsceneProcessor cutsceneProcessor = new CutsceneProcessor(input);
            menuProcessor = new MenuProcessor(input, captainsLogProcessor, cutsceneProcessor);
            processors = new System.Action[] { menuProcessor.Process, tutorialProcessor.Process, captainsLogProcessor.Process, transmissionsProcessor.Process, cutsceneProcessor.Process };
            renderers = new System.Action[] { new MenuRenderer().Draw, new TutorialRenderer().Draw, new CaptainsLogRenderer().Draw, new TransmissionsRenderer().Draw, new CutsceneRenderer().Draw };
        }

        public bool Quit
        {
            get { return menuProcessor.quit; }
        }

        static void Main()
        {
            Console.CursorVisible = false;
            Size(Console.WindowWidth, Console.WindowHeight);
            Load(Path.Combine(AppContext.BaseDirectory, "data"));
            Input input = new Input();
            Program program = new Program(input);
            long lastFlashTime = ProgramUtil.GetMillis();
            try
            {
                while (!program.Quit)
                {
                    input.Read();
                    long now = ProgramUtil.GetMillis();
                    if (now >= lastFlashTime + ProgramConstant.FLASH_TIMING)
                    {
                        ProgramState.flash = !ProgramState.flash;
                        lastFlashTime = now;
                    }
                    program.Step();
                    Graphics2D.Render();
                    Thread.Sleep(ProgramConstant.FRAME_TIMING);
                }
            }
            finally
            {
                Console.ResetColor();
                Console.Clear();
                Console.CursorVisible = true;
            }
        }

        public static void Size(int width, int height)
        {
            Graphics2D.Init(width, height);
            ProgramState.midScreenX = width / 2;
            ProgramState.midScreenY = height / 2;
        }

        public static void Load(string folder)
        {
            ProgramState.language = new Language(Path.Combine(folder, "language.json"));
            GameState.Load(Path.Combine(folder, "game.json"));
            Resource.Load(Path.Combine(folder, "resources.json"));
        }

        /// <summary>
        /// One frame: the processor of the current mode handles the keys, then the renderer of the
        /// mode it leaves draws into the cleared buffer.
        /// </summary>
        public void Step()
        {
            Graphics2D.Clear();
            processors[(int)ProgramState.mode]();
            renderers[(int)ProgramState.mode]();
        }
    }
}
