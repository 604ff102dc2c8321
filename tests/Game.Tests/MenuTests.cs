/*
 * Checks the main menu. It lists the tutorial as option 1, two rows above mid-screen. Keys 1 to 4
 * each switch to their mode, and Escape returns to the menu. At the menu, Q does not quit, while
 * Escape sets Quit.
 */
using System;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        [Fact]
        public void EachNumberOpensItsScreenAndEscapeComesBack()
        {
            TestGame game = new TestGame();
            game.Frame();
            Assert.Contains("1    Play the tutorial", TestGame.Row(ProgramState.midScreenY - 2));

            ConsoleKey[] keys = { ConsoleKey.D1, ConsoleKey.D2, ConsoleKey.D3, ConsoleKey.D4 };
            ProgramMode[] modes = { ProgramMode.TUTORIAL, ProgramMode.CAPTAINS_LOG, ProgramMode.TRANSMISSIONS, ProgramMode.CUTSCENE };
            for (int i = 0; i < keys.Length; i++)
            {
                // The key character is passed along with the ConsoleKey: '1' + i gives '1' to '4'.
                game.Frame(TestGame.Key(keys[i], (char)('1' + i)));
                Assert.Equal(modes[i], ProgramState.mode);
                game.Frame(TestGame.Key(ConsoleKey.Escape));
                Assert.Equal(ProgramMode.MENU, ProgramState.mode);
            }

            game.Frame(TestGame.Key(ConsoleKey.Q, 'q'));
            Assert.Equal(ProgramMode.MENU, ProgramState.mode);
            Assert.False(game.program.Quit);

            game.Frame(TestGame.Key(ConsoleKey.Escape));
            Assert.True(game.program.Quit);
        }
    }
}
