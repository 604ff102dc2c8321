/*
 * Checks the transmissions screen opened with key 3. Down and Up move through the list and stop at
 * its ends, and a counter under the text shows the position. Interference in the current system
 * scrambles the drawn text unless addon 151 is fitted, while ship component 2 scrambles it anyway.
 * An empty or null list shows the noTransmissions text.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    public class TransmissionsTests
    {
        // The panel stands at (1, 10): the text starts at (12, 14), the counter at column 11 on
        // row lineCount + 17.
        private static string Text(int length)
        {
            return TestGame.Row(14).Substring(12, length);
        }

        [Fact]
        public void DownAndUpScrollWithinTheList()
        {
            TestGame game = new TestGame();
            List<Transmission> transmissions = GameState.transmissions;
            int count = transmissions.Count;
            // The scrolling checks need at least two transmissions in the shipped data.
            Assert.True(count >= 2);

            game.Frame(TestGame.Key(ConsoleKey.D3, '3'));
            // Only the part before the first <br/> is compared, because later lines are drawn on
            // later rows.
            string firstLine = transmissions[0].text.Split("<br/>")[0];
            Assert.Equal(firstLine, Text(firstLine.Length));
            // The counter's row follows the shown transmission's lineCount, so it is worked out
            // for each transmission.
            Assert.Contains("Transmission 1 of " + count, TestGame.Row(transmissions[0].lineCount + 17));

            game.Frame(TestGame.Key(ConsoleKey.DownArrow));
            string secondLine = transmissions[1].text.Split("<br/>")[0];
            Assert.Equal(secondLine, Text(secondLine.Length));

            // Pressing Down count more times from index 1 overshoots the end. The index must stop
            // at count - 1 rather than wrap.
            for (int i = 0; i < count; i++)
            {
                game.Frame(TestGame.Key(ConsoleKey.DownArrow));
            }
            Assert.Equal(count - 1, GameState.viewingTransmission);
            Assert.Contains("Transmission " + count + " of " + count, TestGame.Row(transmissions[count - 1].lineCount + 17));

            game.Frame(TestGame.Key(ConsoleKey.UpArrow));
            Assert.Equal(count - 2, GameState.viewingTransmission);
        }

        [Fact]
        public void StaticScramblesTheTextUnlessAddon151IsFitted()
        {
            TestGame game = new TestGame();
            string text = "Static makes seven of ten characters stay and the rest change";
            // A single known line replaces the shipped list, so the drawn text can be compared
            // exactly.
            GameState.transmissions = new List<Transmission> { new Transmission { frame = 1, text = text } };
            game.Frame(TestGame.Key(ConsoleKey.D3, '3'));
            Assert.Equal(text, Text(text.Length));

            GameState.systems[GameState.inSystem].interference = true;
            game.Frame();
            // Only inequality is asserted, not which characters change.
            Assert.NotEqual(text, Text(text.Length));

            // Assigning addons replaces the whole array, leaving 151 as the only fitted addon.
            GameState.addons = new short[] { 151 };
            game.Frame();
            Assert.Equal(text, Text(text.Length));

            // Ship component 2 scrambles the text in any system, addon or not.
            GameState.systems[GameState.inSystem].interference = false;
            GameState.shipComponents[2] = true;
            game.Frame();
            Assert.NotEqual(text, Text(text.Length));

            GameState.transmissions.Clear();
            game.Frame();
            Assert.Contains(ProgramState.language.GetText("noTransmissions"), TestGame.Row(14));

            // A game file without transmissions leaves the list null: the empty box shows.
            GameState.transmissions = null;
            // Down on a null list must not fail, and the screen still shows the empty message.
            game.Frame(TestGame.Key(ConsoleKey.DownArrow));
            Assert.Contains(ProgramState.language.GetText("noTransmissions"), TestGame.Row(14));
        }
    }
}
