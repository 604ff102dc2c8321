using System;

namespace Game
{
    /// <summary>
    /// Up and Down scroll through the transmissions, stopping at each end; Escape goes back to the
    /// menu.
    /// </summary>
    class TransmissionsProcessor
    {
        private Input input;

        public TransmissionsProcessor(Input input)
        {
            this.input = input;
        }

        public void Process()
        {
            if (input.upKey && GameState.viewingTransmission > 0)
            {
                GameState.viewingTransmission--;
            }
            if (input.downKey && GameState.viewingTransmission < (GameState.transmissions?.Count ?? 0) - 1)
            {
                GameState.viewingTransmission++;
            }
            if (input.IsPressed(ConsoleKey.Escape))
            {
                ProgramState.mode = ProgramMode.MENU;
            }
        }
    }
}
