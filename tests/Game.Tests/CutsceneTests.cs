/*
 * Checks cutscene playback and the run-length helpers in ArrayUtil. One test opens cutscene 0 with
 * key 4 and presses Space through each slide, expecting the slide's three lines centred below
 * mid-screen and the menu after the last slide. Another swaps in a one-slide cutscene to see which
 * image a display mode draws on a given frame. The last tests check run-length text both ways and
 * the first-match array search.
 */
using System;
using Xunit;

namespace Game.Tests
{
    public class CutsceneTests
    {
        /// <summary>
        /// Text of length n is expected to start at midScreenX minus n/2 with integer division: for
        /// example, 5 characters at a midScreenX of 50 start at column 48.
        /// </summary>
        private static void AssertCentred(string text, int y)
        {
            Assert.Equal(text, TestGame.Row(y).Substring((int)ProgramState.midScreenX - text.Length / 2, text.Length));
        }

        [Fact]
        public void SpaceWalksThroughTheSlidesAndBackToTheMenu()
        {
            TestGame game = new TestGame();
            CutsceneSlide[] slides = Resource.cutscenes[0].slides;
            game.Frame(TestGame.Key(ConsoleKey.D4, '4'));
            for (int i = 0; i < slides.Length; i++)
            {
                Assert.Equal(ProgramMode.CUTSCENE, ProgramState.mode);
                AssertCentred(slides[i].topLine, ProgramState.midScreenY + 8);
                AssertCentred(slides[i].middleLine, ProgramState.midScreenY + 9);
                AssertCentred(slides[i].bottomLine, ProgramState.midScreenY + 10);
                game.Frame(TestGame.Key(ConsoleKey.Spacebar, ' '));
            }
            Assert.Equal(ProgramMode.MENU, ProgramState.mode);
        }

        /// <summary>
        /// Replaces the loaded cutscenes with one holding only this slide and draws it at the given
        /// frame. It then returns the cell at (midScreenX - 16, midScreenY - 6), where the test
        /// expects the image's only cell.
        /// </summary>
        private static char DrawSlide(CutsceneSlide slide, int frame)
        {
            Resource.cutscenes = new[] { new Cutscene { slides = new[] { slide } } };
            GameState.cutsceneIndex = 0;
            GameState.cutsceneSlide = 0;
            GameState.cutsceneFrame = frame;
            Graphics2D.Clear();
            new CutsceneRenderer().Draw();
            return Graphics2D.characters[(int)ProgramState.midScreenX - 16, ProgramState.midScreenY - 6];
        }

        [Fact]
        public void AnimatedModesDrawTheirFramesOnlyWhenAllArePresent()
        {
            new TestGame();
            // Each image is one cell, given as run-length text of value and count pairs: the first
            // string sets the character and the second its foreground colour, as the assertions on
            // 'A' and colour 12 show.
            Image a = new Image(1, 1, "65,1,", "12,1,");
            Image b = new Image(1, 1, "66,1,", "10,1,");

            CutsceneSlide alternating = new CutsceneSlide { mode = 1, image1 = a, image2 = b, topLine = "", middleLine = "", bottomLine = "" };
            // Mode 1 alternates: frame 0 shows image1 and frame 1 shows image2.
            Assert.Equal('A', DrawSlide(alternating, 0));
            Assert.Equal(12, Graphics2D.foregrounds[(int)ProgramState.midScreenX - 16, ProgramState.midScreenY - 6]);
            Assert.Equal('B', DrawSlide(alternating, 1));

            CutsceneSlide cycling = new CutsceneSlide { mode = 2, image1 = a, image2 = b, topLine = "", middleLine = "", bottomLine = "" };
            // Mode 2 draws nothing when only image1 and image2 are set, so the cell stays blank.
            Assert.Equal(' ', DrawSlide(cycling, 0));
        }

        [Fact]
        public void RunLengthTextRoundTrips()
        {
            // Even an empty array encodes to a leading "0,0,", and runs follow as value,count
            // pairs: 1,1,2 becomes "1,2,2,1,".
            Assert.Equal("0,0,", ArrayUtil.ConvertToRles(new byte[0, 0], 0, 0));

            byte[,] bytes = { { 1 }, { 1 }, { 2 } };
            Assert.Equal("0,0,1,2,2,1,", ArrayUtil.ConvertToRles(bytes, 3, 1));
            Assert.Equal(bytes, ArrayUtil.ConvertRlesToBytes("0,0,1,2,2,1,", 3, 1));

            short[,] shorts = { { 300, 7 }, { 300, 0 } };
            string rles = ArrayUtil.ConvertToRles(shorts, 2, 2);
            // The run 300,2 shows that the first index varies fastest: [0,0] and [1,0] are both
            // 300 before [0,1] is 7.
            Assert.Equal("0,0,300,2,7,1,0,1,", rles);
            Assert.Equal(shorts, ArrayUtil.ConvertRlesToShorts(rles, 2, 2));
        }

        [Fact]
        public void PositionInArrayIsTheFirstMatch()
        {
            Assert.Equal(1, ArrayUtil.GetPositionInArray(new short[] { 4, 9, 9 }, 9));
            Assert.Equal(-1, ArrayUtil.GetPositionInArray(new short[] { 4, 9 }, 5));
        }
    }
}
