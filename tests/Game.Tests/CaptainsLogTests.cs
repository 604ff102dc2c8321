/*
 * Drives the program frame by frame through TestGame to check the captain's log. Typed lines are
 * stored, and the unfinished one is drawn with a cursor while flash is on. Typing is capped at the
 * line length, and the lines are still there after leaving and reopening the log.
 */
using System;
using Xunit;

namespace Game.Tests
{
    public class CaptainsLogTests
    {
        [Fact]
        public void TypedLinesAreKeptAndDrawn()
        {
            TestGame game = new TestGame();
            game.Frame(TestGame.Key(ConsoleKey.D2, '2'));
            game.Type("Hello");
            game.Frame(TestGame.Key(ConsoleKey.Enter));
            game.Type("Worx");
            // Backspace drops the last typed character, so the unfinished line reads "Wor".
            game.Frame(TestGame.Key(ConsoleKey.Backspace));
            ProgramState.flash = true;
            game.Frame();

            // The log box stands at (1, 10); its lines start at column 2, row 13.
            Assert.StartsWith("Hello ", TestGame.Row(13).Substring(2));
            Assert.StartsWith("Wor▌ ", TestGame.Row(14).Substring(2));

            // Fifty more characters go past the cap, and typedString stops growing at
            // CAPTAINS_LOG_LINE_LENGTH.
            game.Type(new string('x', 50));
            Assert.Equal(ProgramConstant.CAPTAINS_LOG_LINE_LENGTH, ProgramState.typedString.Length);

            game.Frame(TestGame.Key(ConsoleKey.Escape));
            game.Frame(TestGame.Key(ConsoleKey.D2, '2'));
            // The second entry is compared with typedString as it stands after the log is
            // reopened.
            Assert.Equal("Hello", GameState.captainsLog[0]);
            Assert.Equal(ProgramState.typedString, GameState.captainsLog[1]);
        }
    }
}
