/*
 * Opens the tutorial with key 1, sets TutorialState.stage directly, and checks what keys do at
 * that stage. The tests cover typing out and advancing prompts, capped movement, travel to the
 * minor planet, wrapping build and cargo choices, jettison, building only on the right cell, and
 * going back to the menu after the last prompt.
 */
using System;
using Xunit;

namespace Game.Tests
{
    public class TutorialTests
    {
        private static readonly ConsoleKeyInfo SPACE = TestGame.Key(ConsoleKey.Spacebar, ' ');

        /// <summary>
        /// The stage is set after the key 1 frame, so the tutorial's start, which resets
        /// TutorialState, cannot overwrite it.
        /// </summary>
        private static TestGame StartAtStage(byte stage)
        {
            TestGame game = new TestGame();
            game.Frame(TestGame.Key(ConsoleKey.D1, '1'));
            TutorialState.stage = stage;
            return game;
        }

        [Fact]
        public void SpaceTypesThePromptOutThenAdvancesAStage()
        {
            TestGame game = StartAtStage(0);
            Assert.Equal(ProgramMode.TUTORIAL, ProgramState.mode);

            // The first Space only finishes the typing; the prompt is drawn in lines of at most
            // midScreenX columns from row 1, with the status line under it.
            game.Frame(SPACE);
            Assert.Equal(0, TutorialState.stage);
            string[] lines = TutorialState.promptLines;
            // Joining with single spaces gives back the prompt exactly, because TickPrompt breaks
            // a line only by turning one space into a newline.
            Assert.Equal(TutorialState.prompt, string.Join(" ", lines));
            Assert.All(lines, line => Assert.InRange(line.Length, 1, 50));
            Assert.Equal(lines[0], TestGame.Row(1).Substring(25, lines[0].Length));
            // The status line sits one row below the last prompt line, so its row depends on how
            // many lines the prompt took.
            Assert.Contains("X 0 Z 0 | System X 0 Z 0", TestGame.Row(2 + lines.Length));

            game.Frame();
            game.Frame(SPACE);
            Assert.Equal(1, TutorialState.stage);
            Assert.Equal(ProgramState.language.GetText("tutorialPrompt1"), TutorialState.prompt);
            // The Space that advanced the stage does not also type out the next prompt.
            Assert.InRange(TutorialState.promptCharacters, 0, 1);
        }

        [Fact]
        public void EachDirectionCountsTenPressesAtMost()
        {
            TestGame game = StartAtStage(2);
            // Eleven presses test the cap: after the eleventh, bodyPosZ is still -10 and gridY is
            // still 10.
            for (int i = 0; i < 11; i++)
            {
                game.Frame(TestGame.Key(ConsoleKey.UpArrow));
            }
            Assert.Equal(-10, TutorialState.bodyPosZ);
            Assert.Equal(10, TutorialState.gridY);

            // Ten presses each of S, Left and D follow. S brings bodyPosZ from -10 back to 0, Left
            // and then D leave bodyPosX at 0, and with these the stage reaches 3.
            foreach (ConsoleKey key in new[] { ConsoleKey.S, ConsoleKey.LeftArrow, ConsoleKey.D })
            {
                for (int i = 0; i < 10; i++)
                {
                    game.Frame(TestGame.Key(key));
                }
            }
            Assert.Equal(3, TutorialState.stage);
            Assert.Equal(0, TutorialState.bodyPosX);
            Assert.Equal(0, TutorialState.bodyPosZ);
        }

        [Fact]
        public void TravelStartsOnlyForTheMinorPlanetAndWalksXFirst()
        {
            TestGame game = StartAtStage(4);
            ConsoleKeyInfo travel = TestGame.Key(ConsoleKey.T, 't');

            // Up from target 0 wraps to 2, the station: travel there does nothing at this stage.
            game.Frame(TestGame.Key(ConsoleKey.UpArrow));
            Assert.Equal(2, TutorialState.targetEntity);
            game.Frame(travel);
            game.Frame(SPACE);
            Assert.Equal(0, TutorialState.inEntity);
            Assert.Equal(0, TutorialState.systemPosX);

            // Two Downs from target 2 wrap through 0 to target 1, where travel is accepted.
            game.Frame(TestGame.Key(ConsoleKey.DownArrow));
            game.Frame(TestGame.Key(ConsoleKey.DownArrow));
            game.Frame(travel);
            Assert.Equal(ProgramConstant.ORBIT_MINOR_PLANET, TutorialState.inEntity);
            // The travel frame makes the first step, so 31 more frames give 32 steps along X.
            // systemPosX reaches -32 before Z changes at all.
            for (int i = 1; i < 32; i++)
            {
                game.Frame();
            }
            Assert.Equal(-32, TutorialState.systemPosX);
            Assert.Equal(0, TutorialState.systemPosZ);
            for (int i = 0; i < 12; i++)
            {
                game.Frame();
            }
            Assert.Equal(-12, TutorialState.systemPosZ);
            Assert.Equal(4, TutorialState.stage);
            // The stage moves to 5 only on the frame after the last Z step.
            game.Frame();
            Assert.Equal(5, TutorialState.stage);
        }

        [Fact]
        public void BuildChoiceAndCargoSlotWrap()
        {
            TestGame game = StartAtStage(10);
            TutorialState.buildMenuChoice = 3;
            // Control with the arrows moves the build choice and wraps it, 3 to 0 and back.
            // bodyPosZ staying 0 shows that the body does not move.
            game.Frame(TestGame.Key(ConsoleKey.DownArrow, '\0', true));
            Assert.Equal(0, TutorialState.buildMenuChoice);
            game.Frame(TestGame.Key(ConsoleKey.UpArrow, '\0', true));
            Assert.Equal(3, TutorialState.buildMenuChoice);
            Assert.Equal(0, TutorialState.bodyPosZ);

            TutorialState.stage = 15;
            TutorialState.cargoChoice = 2;
            // Up and Down move the cargo choice by 5 with wrapping (2 to 7 and back). Left and
            // Right wrap within a row of five (5 to 9 and back).
            game.Frame(TestGame.Key(ConsoleKey.UpArrow));
            Assert.Equal(7, TutorialState.cargoChoice);
            game.Frame(TestGame.Key(ConsoleKey.DownArrow));
            Assert.Equal(2, TutorialState.cargoChoice);
            TutorialState.cargoChoice = 5;
            game.Frame(TestGame.Key(ConsoleKey.LeftArrow));
            Assert.Equal(9, TutorialState.cargoChoice);
            game.Frame(TestGame.Key(ConsoleKey.RightArrow));
            Assert.Equal(5, TutorialState.cargoChoice);
        }

        [Fact]
        public void JettisonWorksOnlyFromTheOreSlot()
        {
            TestGame game = StartAtStage(15);
            ConsoleKeyInfo jettison = TestGame.Key(ConsoleKey.J, 'j');
            // With the default cargo choice, J leaves the stage at 15. Only with cargoChoice at
            // ItemConstant.ORE does J move it to 16.
            game.Frame(jettison);
            Assert.Equal(15, TutorialState.stage);

            TutorialState.cargoChoice = ItemConstant.ORE;
            game.Frame(jettison);
            Assert.Equal(16, TutorialState.stage);
        }

        [Fact]
        public void BuildOnAWrongCellOrWithAWrongChoiceChangesNothing()
        {
            TestGame game = StartAtStage(10);
            // Only the cell at x -15, z 2 with build choice 2 starts the build. The cell -15 with
            // choice 1 and the cell -14 with choice 2 both leave subStage at 0.
            TutorialState.bodyPosZ = 2;

            TutorialState.bodyPosX = -15;
            TutorialState.buildMenuChoice = 1;
            game.Frame(SPACE);
            Assert.Equal(0, TutorialState.subStage);

            TutorialState.bodyPosX = -14;
            TutorialState.buildMenuChoice = 2;
            game.Frame(SPACE);
            Assert.Equal(0, TutorialState.subStage);

            TutorialState.bodyPosX = -15;
            game.Frame(SPACE);
            Assert.Equal(1, TutorialState.subStage);
        }

        [Fact]
        public void TheLastPromptReturnsToTheMenuAndTheTutorialStartsAgain()
        {
            TestGame game = StartAtStage(26);
            // Space finishes typing the last prompt, and after one more frame Q returns to the
            // menu.
            game.Frame(SPACE);
            game.Frame();
            game.Frame(TestGame.Key(ConsoleKey.Q, 'q'));
            Assert.Equal(ProgramMode.MENU, ProgramState.mode);

            // Reopening runs the tutorial's start again, so the stage and prompt begin from 0
            // instead of resuming at 26.
            game.Frame(TestGame.Key(ConsoleKey.D1, '1'));
            Assert.Equal(0, TutorialState.stage);
            Assert.Equal(ProgramState.language.GetText("tutorialPrompt0"), TutorialState.prompt);
        }
    }
}
