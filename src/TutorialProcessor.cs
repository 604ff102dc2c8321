/*
 * Runs the tutorial one call at a time. It follows a numbered stage in TutorialState, and each
 * stage's handler allows only the actions that step teaches. When that handler's goal is met it
 * calls NextStage, which bumps the stage and queues the next prompt. Each Process call runs three
 * steps in order: general input, then the stage handler, then the prompt timer. Handlers set
 * spaceLock when they consume a space press, so the timer step sees the lock and does not also
 * fast-forward the new prompt with the same press. Position goals are tested on the shared
 * TutorialState coordinates, which the movement handlers change one unit per call.
 */
using System;

namespace Game
{
    class TutorialProcessor
    {
        /// <summary>
        /// Set when space has already been consumed this press. It is cleared only once space is
        /// released, so one held press can't skip the next prompt.
        /// </summary>
        private bool spaceLock;

        /// <summary>
        /// Starts at 0, so the first timer check ticks the prompt as soon as the clock passes
        /// PROMPT_TIMING.
        /// </summary>
        private long lastPromptTime;

        private Beeper beeper;
        private Input input;

        public TutorialProcessor(Input input, Beeper beeper)
        {
            this.beeper = beeper;
            this.input = input;
        }

        /// <summary>
        /// Order matters. General input clears some action flags first, so a stage handler that
        /// re-enables one, such as OPEN_CARGO_BAY or UNDOCK, wins. The prompt timer runs last so it
        /// sees any spaceLock set by the stage.
        /// </summary>
        public void Process()
        {
            ProcessGeneralInput();
            ProcessStageInput(TutorialState.stage);
            ProcessTimers();
        }

        /// Processes input not specific to any stage of the tutorial.
        private void ProcessGeneralInput()
        {
            // These four actions are turned off on every call. Only the stage handlers that set
            // them back to true let the player use them.
            Sdars.availableActions[Action.OPEN_CARGO_BAY] = false;
            Sdars.availableActions[Action.COMMUNICATE] = false;
            Sdars.availableActions[Action.UNDOCK] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;
            // Switching to the menu does not stop this call: the stage handler and timers still
            // run afterward.
            if (Sdars.GetAction(Sdars.TUTORIAL_GENERAL_MENU) == Action.OPEN_MENU)
            {
                ProgramState.mode = ProgramMode.MENU;
            }
        }

        private void ProcessStageInput(byte stage)
        {
            // Stages that share a handler behave the same. 0, 17 and 26 just wait for the prompt,
            // 3 and 19 both zoom out, and 5 and 21 both zoom in. A stage above 26 matches no case.
            switch (stage)
            {
                case 0:
                case 17:
                case 26:
                    ProcessGeneralPromptInput();
                    break;

                case 1:
                    ProcessActionsInput();
                    break;

                case 2:
                    ProcessInitialBodyMovement();
                    break;

                case 3:
                case 19:
                    ProcessZoomOut();
                    break;
                case 4:
                    ProcessGoToPlanet();
                    break;
                case 5:
                case 21:
                    ProcessZoomIn();
                    break;

                // Movement runs before the goal check, so the step that lands on the target cell
                // advances the stage in the same call.
                case 6:
                    ProcessEntityMovement();
                    ProcessGoToMineral();
                    break;

                case 7:
                    ProcessOpenBuildMenu();
                    break;
                case 8:
                    ProcessBuildMenu();
                    // This stage ends as soon as the highlighted build choice reaches 3. No build
                    // action is needed.
                    if (TutorialState.buildMenuChoice == 3) // Mine
                    {
                        NextStage();
                    }
                    break;
                case 9:
                    ProcessBuildMine();
                    break;

                // Stages 10, 11, 12 and 16 combine free movement, build-menu scrolling and a
                // placement goal. The goal handler runs last, so it sees this call's position and
                // choice.
                case 10:
                    ProcessEntityMovement();
                    ProcessBuildMenu();
                    ProcessBuildConduit();
                    break;

                case 11:
                    ProcessEntityMovement();
                    ProcessBuildMenu();
                    ProcessDestroyMineral();
                    break;

                case 12:
                    ProcessEntityMovement();
                    ProcessBuildMenu();
                    ProcessBuildRoad();
                    break;

                case 13:
                    ProcessEntityMovement();
                    ProcessGoToDwelling();
                    break;

                case 14:
                    ProcessOpenCargoBay();
                    break;
                case 15:
                    ProcessCargoBay();
                    break;

                case 16:
                    ProcessEntityMovement();
                    ProcessBuildMenu();
                    ProcessBuildYard();
                    break;

                case 18:
                    ProcessCollectOre();
                    break;

                case 20:
                    ProcessGoToStation();
                    break;

                case 22:
                    ProcessEntityMovement();
                    ProcessDockMenu();
                    break;

                case 23:
                    ProcessGoToScrapyard();
                    break;

                case 24:
                    ProcessScrapyard();
                    break;

                case 25:
                    ProcessLeaveStation();
                    break;
            }

            // This check uses the stage after any NextStage in this call. Passing TUTORIAL_STAGES
            // ends the tutorial by returning to the menu.
            if (TutorialState.stage > ProgramConstant.TUTORIAL_STAGES)
            {
                ProgramState.mode = ProgramMode.MENU;
            }
        }

        /// <summary>
        /// These stages teach nothing interactive, so the building and help actions are turned off
        /// while the prompt is read.
        /// </summary>
        private void ProcessGeneralPromptInput()
        {
            Sdars.availableActions[Action.TOGGLE_HELP] = false;
            Sdars.availableActions[Action.COLLECT] = false;
            Sdars.availableActions[Action.DESTROY] = false;
            Sdars.availableActions[Action.BUILD] = false;
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;

            // Any key advances the stage, but only once every prompt character has been revealed.
            // A key pressed mid-prompt is ignored here, while space fast-forwards it in the timer
            // step.
            if (TutorialState.promptCharacters >= TutorialState.prompt.Length && input.GetAnyKey())
            {
                spaceLock = true;
                NextStage();
            }
        }

        private void ProcessActionsInput()
        {
            if (Sdars.GetAction(Sdars.TUTORIAL_CONTINUE_MENU) == Action.ACKNOWLEDGE)
            {
                spaceLock = true;
                NextStage();
            }
        }

        /// <summary>
        /// Each direction moves the body one unit per call while its key is held, up to 10 moves
        /// each. The grid scrolls the opposite way. For example, up lowers bodyPosZ and raises
        /// gridY.
        /// </summary>
        private void ProcessInitialBodyMovement()
        {
            // Only one direction is taken per call, in the order up, down, left, right. Holding up
            // and left together moves only up.
            if (input.upKey || input.wKey)
            {
                if (TutorialState.upPresses < 10)
                {
                    TutorialState.bodyPosZ -= 1;
                    TutorialState.gridY += 1;
                    TutorialState.upPresses++;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_NORTH;
                }
            }
            else if (input.downKey || input.sKey)
            {
                if (TutorialState.downPresses < 10)
                {
                    TutorialState.bodyPosZ += 1;
                    TutorialState.gridY -= 1;
                    TutorialState.downPresses++;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_SOUTH;
                }
            }
            else if (input.leftKey || input.aKey)
            {
                if (TutorialState.leftPresses < 10)
                {
                    TutorialState.bodyPosX -= 1;
                    TutorialState.gridX += 1;
                    TutorialState.leftPresses++;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_WEST;
                }
            }
            else if (input.rightKey || input.dKey)
            {
                if (TutorialState.rightPresses < 10)
                {
                    TutorialState.bodyPosX += 1;
                    TutorialState.gridX -= 1;
                    TutorialState.rightPresses++;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_EAST;
                }
            }

            // The stage ends only after all four counters reach 10. Extra presses beyond 10 in one
            // direction do nothing.
            if (TutorialState.upPresses >= 10 && TutorialState.downPresses >= 10 && TutorialState.leftPresses >= 10 && TutorialState.rightPresses >= 10)
            {
                NextStage();
            }
        }

        /// <summary>
        /// CLOSE_VIEW is the only action enabled here, since closing the view is the goal.
        /// </summary>
        private void ProcessZoomOut()
        {
            Sdars.availableActions[Action.TOGGLE_HELP] = false;
            Sdars.availableActions[Action.COLLECT] = false;
            Sdars.availableActions[Action.DESTROY] = false;
            Sdars.availableActions[Action.BUILD] = false;
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = true;

            if (Sdars.GetAction(Sdars.TUTORIAL_MINOR_PLANET_MENU) == Action.CLOSE_VIEW)
            {
                NextStage();
            }
        }

        /// <summary>
        /// The player picks among three targets, 0 to 2, and travels. Only the minor planet is
        /// accepted, and choosing another target just beeps.
        /// </summary>
        private void ProcessGoToPlanet()
        {
            Sdars.availableActions[Action.UP] = true;
            Sdars.availableActions[Action.DOWN] = true;

            // The selection wraps around. Up from 0 gives -1, which becomes 2, and down from 2
            // becomes 0.
            switch (Sdars.GetAction(Sdars.VERTICAL_MENU))
            {
                case Action.UP:
                    TutorialState.targetEntity--;
                    if (TutorialState.targetEntity < 0)
                    {
                        TutorialState.targetEntity = 2;
                    }
                    break;

                case Action.DOWN:
                    TutorialState.targetEntity++;
                    if (TutorialState.targetEntity > 2)
                    {
                        TutorialState.targetEntity = 0;
                    }
                    break;
            }

            if (Sdars.GetAction(Sdars.TUTORIAL_GO_TO_ENTITY_MENU) == Action.TRAVEL)
            {
                beeper.BeepAcknowledge();
                if (TutorialState.targetEntity == ProgramConstant.ORBIT_MINOR_PLANET)
                {
                    TutorialState.inEntity = TutorialState.targetEntity;
                }
            }

            // The raw space key does the same as TRAVEL and sets spaceLock, so the press does not
            // also complete the prompt.
            if (input.spaceKey)
            {
                spaceLock = true;
                beeper.BeepAcknowledge();
                if (TutorialState.targetEntity == ProgramConstant.ORBIT_MINOR_PLANET)
                {
                    TutorialState.inEntity = TutorialState.targetEntity;
                }
            }

            // Once travel is accepted, the ship steps one unit per call toward (-32, -12): first X
            // westward while above -32, then Z northward while above -12, then back east or south
            // if below. For example, from (0, 0) it takes 32 calls west and then 12 north, and the
            // next call advances the stage.
            if (TutorialState.inEntity == ProgramConstant.ORBIT_MINOR_PLANET)
            {
                if (TutorialState.systemPosX > -32)
                {
                    TutorialState.systemPosX -= 1;
                    TutorialState.gridX += 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_WEST;
                }
                else if (TutorialState.systemPosZ > -12)
                {
                    TutorialState.systemPosZ -= 1;
                    TutorialState.gridY += 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_NORTH;
                }
                else if (TutorialState.systemPosX < -32)
                {
                    TutorialState.systemPosX += 1;
                    TutorialState.gridX -= 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_EAST;
                }
                else if (TutorialState.systemPosZ < -12)
                {
                    TutorialState.systemPosZ += 1;
                    TutorialState.gridY -= 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_SOUTH;
                }
                else
                {
                    NextStage();
                }
            }
        }

        private void ProcessZoomIn()
        {
            // TRAVEL is turned off so the zoom-in stage can only be finished by OPEN_MAP.
            Sdars.availableActions[Action.TRAVEL] = false;
            if (Sdars.GetAction(Sdars.TUTORIAL_ZOOM_IN_MENU) == Action.OPEN_MAP)
            {
                NextStage();
            }
        }

        private void ProcessGoToMineral()
        {
            // The mineral is at body position (-12, 2). Stage 6 moves freely until the body lands
            // exactly there.
            if (TutorialState.bodyPosX == -12 && TutorialState.bodyPosZ == 2)
            {
                NextStage();
            }
        }

        /// <summary>
        /// Body movement is bounded to X from -24 to 24 and Z from -12 to 12. A key at a bound does
        /// nothing, including not changing the ship's facing.
        /// </summary>
        private void ProcessEntityMovement()
        {
            if (input.upKey || input.wKey)
            {
                if (TutorialState.bodyPosZ > -12)
                {
                    TutorialState.bodyPosZ -= 1;
                    TutorialState.gridY += 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_NORTH;
                }
            }
            else if (input.downKey || input.sKey)
            {
                if (TutorialState.bodyPosZ < 12)
                {
                    TutorialState.bodyPosZ += 1;
                    TutorialState.gridY -= 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_SOUTH;
                }
            }
            else if (input.leftKey || input.aKey)
            {
                if (TutorialState.bodyPosX > -24)
                {
                    TutorialState.bodyPosX -= 1;
                    TutorialState.gridX += 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_WEST;
                }
            }
            else if (input.rightKey || input.dKey)
            {
                if (TutorialState.bodyPosX < 24)
                {
                    TutorialState.bodyPosX += 1;
                    TutorialState.gridX -= 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_EAST;
                }
            }
        }

        private void ProcessOpenBuildMenu()
        {
            Sdars.availableActions[Action.CLOSE_VIEW] = false;
            if (Sdars.GetAction(Sdars.TUTORIAL_OPEN_BUILD_MENU_MENU) == Action.OPEN_BUILD_WINDOW)
            {
                NextStage();
            }
        }

        /// <summary>
        /// The build menu has four choices, 0 to 3, and CONTROL_UP and CONTROL_DOWN wrap around: up
        /// from 0 gives 3, and down from 3 gives 0. Each scroll beeps.
        /// </summary>
        private void ProcessBuildMenu()
        {
            Sdars.availableActions[Action.BUILD] = false;
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;
            Sdars.availableActions[Action.CONTROL_UP] = true;
            Sdars.availableActions[Action.CONTROL_DOWN] = true;

            switch (Sdars.GetAction(Sdars.CTRL_VERTICAL_MENU))
            {
                case Action.CONTROL_UP:
                    beeper.BeepAcknowledge();
                    TutorialState.buildMenuChoice--;
                    if (TutorialState.buildMenuChoice < 0)
                    {
                        TutorialState.buildMenuChoice = 3;
                    }
                    break;

                case Action.CONTROL_DOWN:
                    beeper.BeepAcknowledge();
                    TutorialState.buildMenuChoice++;
                    if (TutorialState.buildMenuChoice > 3)
                    {
                        TutorialState.buildMenuChoice = 0;
                    }

                    break;
            }
        }

        private void ProcessBuildMine()
        {
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;
            // The build only counts with choice 3 highlighted. Building with another choice is
            // ignored.
            if (Sdars.GetAction(Sdars.TUTORIAL_BUILD_MENU) == Action.BUILD && TutorialState.buildMenuChoice == 3)
            {
                spaceLock = true;
                NextStage();
            }
        }

        /// <summary>
        /// Three conduit pieces must be built with choice 2, in order, at X -15, -14 and then -13
        /// on row Z 2. subStage tracks how many are placed, so a build on the right cell but out of
        /// order is ignored.
        /// </summary>
        private void ProcessBuildConduit()
        {
            Sdars.availableActions[Action.BUILD] = true;
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;

            if (Sdars.GetAction(Sdars.TUTORIAL_BUILD_MENU) == Action.BUILD)
            {
                switch (TutorialState.subStage)
                {
                    case 0:
                        if (TutorialState.buildMenuChoice == 2 && TutorialState.bodyPosX == -15 && TutorialState.bodyPosZ == 2)
                        {
                            spaceLock = true;
                            beeper.BeepAcknowledge();
                            TutorialState.subStage++;
                        }
                        break;
                    case 1:
                        if (TutorialState.buildMenuChoice == 2 && TutorialState.bodyPosX == -14 && TutorialState.bodyPosZ == 2)
                        {
                            spaceLock = true;
                            beeper.BeepAcknowledge();
                            TutorialState.subStage++;
                        }
                        break;
                    // The third piece calls NextStage, which beeps and resets subStage to 0 for
                    // the next stage's own count.
                    case 2:
                        if (TutorialState.buildMenuChoice == 2 && TutorialState.bodyPosX == -13 && TutorialState.bodyPosZ == 2)
                        {
                            spaceLock = true;
                            NextStage();
                        }
                        break;
                }
            }
        }

        private void ProcessDestroyMineral()
        {
            Sdars.availableActions[Action.DESTROY] = true;
            Sdars.availableActions[Action.BUILD] = false;
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;

            // Destroying only counts at (-11, 2), the cell just east of the last conduit.
            if (Sdars.GetAction(Sdars.TUTORIAL_DESTROY_MENU) == Action.DESTROY && TutorialState.bodyPosX == -11 && TutorialState.bodyPosZ == 2)
            {
                NextStage();
            }
        }

        /// <summary>
        /// Roads use choice 1 and go at X -11, -10 and then -9 on row Z 2, in order. The build
        /// action is read from TUTORIAL_DESTROY_MENU here, as it is for the yard.
        /// </summary>
        private void ProcessBuildRoad()
        {
            Sdars.availableActions[Action.DESTROY] = false;
            Sdars.availableActions[Action.BUILD] = true;
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;

            if (Sdars.GetAction(Sdars.TUTORIAL_DESTROY_MENU) == Action.BUILD)
            {
                switch (TutorialState.subStage)
                {
                    case 0:
                        if (TutorialState.buildMenuChoice == 1 && TutorialState.bodyPosX == -11 && TutorialState.bodyPosZ == 2)
                        {
                            spaceLock = true;
                            beeper.BeepAcknowledge();
                            TutorialState.subStage++;
                        }
                        break;

                    case 1:
                        if (TutorialState.buildMenuChoice == 1 && TutorialState.bodyPosX == -10 && TutorialState.bodyPosZ == 2)
                        {
                            spaceLock = true;
                            beeper.BeepAcknowledge();
                            TutorialState.subStage++;
                        }
                        break;

                    case 2:
                        if (TutorialState.buildMenuChoice == 1 && TutorialState.bodyPosX == -9 && TutorialState.bodyPosZ == 2)
                        {
                            spaceLock = true;
                            NextStage();
                        }
                        break;
                }
            }
        }

        private void ProcessGoToDwelling()
        {
            Sdars.availableActions[Action.DESTROY] = false;
            Sdars.availableActions[Action.BUILD] = false;
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;
            // The dwelling target is (-9, 3), one row below the last road piece.
            if (TutorialState.bodyPosX == -9 && TutorialState.bodyPosZ == 3)
            {
                NextStage();
            }
        }

        private void ProcessOpenCargoBay()
        {
            Sdars.availableActions[Action.DESTROY] = false;
            Sdars.availableActions[Action.BUILD] = false;
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;
            Sdars.availableActions[Action.OPEN_CARGO_BAY] = true;
            if (Sdars.GetAction(Sdars.TUTORIAL_GENERAL_CARGO_BAY_MENU) == Action.OPEN_CARGO_BAY)
            {
                NextStage();
            }
        }

        /// <summary>
        /// The selector moves on a grid of CARGO_BAY_ROW_SIZE columns over CARGO_BAY_SIZE cells and
        /// wraps on every edge. Every move beeps, even if it wraps.
        /// </summary>
        private void ProcessCargoBay()
        {
            Sdars.availableActions[Action.UP] = true;
            Sdars.availableActions[Action.DOWN] = true;
            Sdars.availableActions[Action.LEFT] = true;
            Sdars.availableActions[Action.RIGHT] = true;

            switch (Sdars.GetAction(Sdars.CARDINAL_MOVEMENT_MENU))
            {
                case Action.UP:
                    MoveCargoBaySelectorUp();
                    break;
                case Action.DOWN:
                    MoveCargoBaySelectorDown();
                    break;
                case Action.LEFT:
                    MoveCargoBaySelectorLeft();
                    break;
                case Action.RIGHT:
                    MoveCargoBaySelectorRight();
                    break;
            }

            // JETTISON is offered only while cargoChoice equals ItemConstant.ORE, so jettisoning
            // from any other cell cannot end the stage.
            Sdars.availableActions[Action.JETTISON] = (TutorialState.cargoChoice == ItemConstant.ORE);

            if (Sdars.GetAction(Sdars.TUTORIAL_CARGO_BAY_MENU) == Action.JETTISON)
            {
                NextStage();
            }
        }

        /// <summary>
        /// If the row size were 5 and the bay 20, choice 2 on the top row would wrap to 2 + 15 = 17
        /// in the bottom row. Choice 7 would simply move to 2.
        /// </summary>
        private void MoveCargoBaySelectorUp()
        {
            beeper.BeepAcknowledge();
            if (TutorialState.cargoChoice < ItemConstant.CARGO_BAY_ROW_SIZE)
            {
                TutorialState.cargoChoice += ItemConstant.CARGO_BAY_SIZE - ItemConstant.CARGO_BAY_ROW_SIZE;
            }
            else
            {
                TutorialState.cargoChoice -= ItemConstant.CARGO_BAY_ROW_SIZE;
            }
        }

        private void MoveCargoBaySelectorDown()
        {
            beeper.BeepAcknowledge();
            // With the same 5 by 4 example, choice 17 in the bottom row wraps to 17 - 15 = 2, and
            // choice 7 moves to 12.
            if (TutorialState.cargoChoice >= ItemConstant.CARGO_BAY_SIZE - ItemConstant.CARGO_BAY_ROW_SIZE)
            {
                TutorialState.cargoChoice -= ItemConstant.CARGO_BAY_SIZE - ItemConstant.CARGO_BAY_ROW_SIZE;
            }
            else
            {
                TutorialState.cargoChoice += ItemConstant.CARGO_BAY_ROW_SIZE;
            }
        }

        private void MoveCargoBaySelectorLeft()
        {
            beeper.BeepAcknowledge();
            // A cell in the first column wraps to the end of its row. With a row size of 5, choice
            // 5 becomes 9.
            if (TutorialState.cargoChoice % ItemConstant.CARGO_BAY_ROW_SIZE == 0)
            {
                TutorialState.cargoChoice += ItemConstant.CARGO_BAY_ROW_SIZE - 1;
            }
            else
            {
                TutorialState.cargoChoice -= 1;
            }
        }

        private void MoveCargoBaySelectorRight()
        {
            beeper.BeepAcknowledge();
            // A cell in the last column wraps to the start of its row. With a row size of 5,
            // choice 9 becomes 5.
            if (TutorialState.cargoChoice % ItemConstant.CARGO_BAY_ROW_SIZE == ItemConstant.CARGO_BAY_ROW_SIZE - 1)
            {
                TutorialState.cargoChoice -= ItemConstant.CARGO_BAY_ROW_SIZE - 1;
            }
            else
            {
                TutorialState.cargoChoice += 1;
            }
        }

        /// <summary>
        /// Six yard pieces with choice 0 must be placed in this order: (-12, 1), (-13, 1), (-13,
        /// 0), (-12, 0), (-11, 0) and then (-11, 1). subStage selects which cell the next build
        /// must be on.
        /// </summary>
        private void ProcessBuildYard()
        {
            Sdars.availableActions[Action.DESTROY] = false;
            Sdars.availableActions[Action.BUILD] = true;
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;

            if (Sdars.GetAction(Sdars.TUTORIAL_DESTROY_MENU) == Action.BUILD)
            {
                switch (TutorialState.subStage)
                {
                    case 0:
                        if (TutorialState.buildMenuChoice == 0 && TutorialState.bodyPosX == -12 && TutorialState.bodyPosZ == 1)
                        {
                            spaceLock = true;
                            beeper.BeepAcknowledge();
                            TutorialState.subStage++;
                        }
                        break;

                    case 1:
                        if (TutorialState.buildMenuChoice == 0 && TutorialState.bodyPosX == -13 && TutorialState.bodyPosZ == 1)
                        {
                            spaceLock = true;
                            beeper.BeepAcknowledge();
                            TutorialState.subStage++;
                        }
                        break;
                    case 2:
                        if (TutorialState.buildMenuChoice == 0 && TutorialState.bodyPosX == -13 && TutorialState.bodyPosZ == 0)
                        {
                            spaceLock = true;
                            beeper.BeepAcknowledge();
                            TutorialState.subStage++;
                        }
                        break;

                    case 3:
                        if (TutorialState.buildMenuChoice == 0 && TutorialState.bodyPosX == -12 && TutorialState.bodyPosZ == 0)
                        {
                            spaceLock = true;
                            beeper.BeepAcknowledge();
                            TutorialState.subStage++;
                        }
                        break;

                    case 4:
                        if (TutorialState.buildMenuChoice == 0 && TutorialState.bodyPosX == -11 && TutorialState.bodyPosZ == 0)
                        {
                            spaceLock = true;
                            beeper.BeepAcknowledge();
                            TutorialState.subStage++;
                        }
                        break;

                    case 5:
                        if (TutorialState.buildMenuChoice == 0 && TutorialState.bodyPosX == -11 && TutorialState.bodyPosZ == 1)
                        {
                            spaceLock = true;
                            NextStage();
                        }
                        break;
                }
            }
        }

        private void ProcessCollectOre()
        {
            Sdars.availableActions[Action.TOGGLE_HELP] = false;
            // COLLECT is the only building action left on, so it is the only way out of this
            // stage.
            Sdars.availableActions[Action.COLLECT] = true;
            Sdars.availableActions[Action.DESTROY] = false;
            Sdars.availableActions[Action.BUILD] = false;
            Sdars.availableActions[Action.OPEN_BUILD_WINDOW] = false;
            Sdars.availableActions[Action.CLOSE_VIEW] = false;
            if (Sdars.GetAction(Sdars.TUTORIAL_COLLECT_ORE_MENU) == Action.COLLECT)
            {
                NextStage();
            }
        }

        /// <summary>
        /// This works like the planet approach, but accepts only ORBIT_STATION and steers toward
        /// (32, 16).
        /// </summary>
        private void ProcessGoToStation()
        {
            Sdars.availableActions[Action.UP] = true;
            Sdars.availableActions[Action.DOWN] = true;

            switch (Sdars.GetAction(Sdars.VERTICAL_MENU))
            {
                case Action.UP:
                    TutorialState.targetEntity--;
                    if (TutorialState.targetEntity < 0)
                    {
                        TutorialState.targetEntity = 2;
                    }
                    break;

                case Action.DOWN:
                    TutorialState.targetEntity++;
                    if (TutorialState.targetEntity > 2)
                    {
                        TutorialState.targetEntity = 0;
                    }
                    break;
            }

            if (Sdars.GetAction(Sdars.TUTORIAL_GO_TO_ENTITY_MENU) == Action.TRAVEL)
            {
                beeper.BeepAcknowledge();
                if (TutorialState.targetEntity == ProgramConstant.ORBIT_STATION)
                {
                    TutorialState.inEntity = TutorialState.targetEntity;
                }
            }

            if (input.spaceKey)
            {
                spaceLock = true;
                beeper.BeepAcknowledge();
                if (TutorialState.targetEntity == ProgramConstant.ORBIT_STATION)
                {
                    TutorialState.inEntity = TutorialState.targetEntity;
                }
            }

            // The checks run in the order: X down while above 32, Z down while above 16, X up
            // while below 32, Z up while below 16. For example, from (-32, -12) it takes 64 calls
            // east and then 28 south, and the following call advances.
            if (TutorialState.inEntity == ProgramConstant.ORBIT_STATION)
            {
                if (TutorialState.systemPosX > 32)
                {
                    TutorialState.systemPosX -= 1;
                    TutorialState.gridX += 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_WEST;
                }
                else if (TutorialState.systemPosZ > 16)
                {
                    TutorialState.systemPosZ -= 1;
                    TutorialState.gridY += 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_NORTH;
                }
                else if (TutorialState.systemPosX < 32)
                {
                    TutorialState.systemPosX += 1;
                    TutorialState.gridX -= 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_EAST;
                }
                else if (TutorialState.systemPosZ < 16)
                {
                    TutorialState.systemPosZ += 1;
                    TutorialState.gridY -= 1;
                    TutorialState.shipDirection = ProgramConstant.DIRECTION_SOUTH;
                }
                else
                {
                    NextStage();
                }
            }
        }

        private void ProcessDockMenu()
        {
            // DOCK is offered only while the body is exactly at (2, 0). Elsewhere the dock menu
            // cannot return it.
            Sdars.availableActions[Action.DOCK] = TutorialState.bodyPosX == 2 && TutorialState.bodyPosZ == 0;
            if (Sdars.GetAction(Sdars.TUTORIAL_DOCK_MENU) == Action.DOCK)
            {
                NextStage();
            }
        }

        private void ProcessGoToScrapyard()
        {
            Sdars.availableActions[Action.COMMUNICATE] = true;
            if (Sdars.GetAction(Sdars.TUTORIAL_STATION_MENU) == Action.COMMUNICATE)
            {
                NextStage();
            }
        }

        private void ProcessScrapyard()
        {
            // SELL stays offered while subStage, which counts sales here, is below
            // HIGH_SELL_AMOUNT.
            Sdars.availableActions[Action.SELL] = (TutorialState.subStage < ProgramConstant.HIGH_SELL_AMOUNT);
            if (Sdars.GetAction(Sdars.TUTORIAL_SELL_MENU) == Action.SELL)
            {
                // The stage needs HIGH_SELL_AMOUNT sales in total. If it were 3, the sales at
                // subStage 0 and 1 only beep and count, and the third sale, at subStage 2,
                // advances.
                if (TutorialState.subStage >= ProgramConstant.HIGH_SELL_AMOUNT - 1)
                {
                    NextStage();
                }
                else
                {
                    beeper.BeepMessage();
                    TutorialState.subStage++;
                }
            }
        }

        private void ProcessLeaveStation()
        {
            Sdars.availableActions[Action.UNDOCK] = true;
            if (Sdars.GetAction(Sdars.TUTORIAL_LEAVE_STATION_MENU) == Action.UNDOCK)
            {
                NextStage();
            }
        }

        /// <summary>
        /// Shared exit for every stage. It beeps, resets Sdars, moves to the next stage, clears
        /// subStage so multi-step goals start over, and queues that stage's prompt.
        /// </summary>
        private void NextStage()
        {
            beeper.BeepAcknowledge();
            Sdars.Reset();
            TutorialState.stage++;
            TutorialState.subStage = 0;
            // The prompt text key is built from the new stage number. For example, moving to stage
            // 4 looks up "tutorialPrompt4".
            TutorialUtil.Prompt(ProgramState.language.GetText("tutorialPrompt" + TutorialState.stage.ToString()));
        }

        private void ProcessTimers()
        {
            long now = ProgramUtil.GetMillis();
            ProcessPromptTimer(now);
        }

        private void ProcessPromptTimer(long currentTime)
        {
            // An unlocked space press reveals the rest of the prompt at once by ticking
            // repeatedly. The loop ends only when promptCharacters reaches the prompt's length.
            if (!spaceLock && input.spaceKey)
            {
                while (TutorialState.promptCharacters < TutorialState.prompt.Length)
                {
                    TutorialUtil.TickPrompt(ProgramState.midScreenX);
                }
            }

            // The lock is released only while space is up, so a new press is needed before space
            // can skip again.
            if (!input.spaceKey)
            {
                spaceLock = false;
            }

            // Otherwise the prompt advances one tick each PROMPT_TIMING milliseconds. The
            // timestamp is reset to now rather than stepped, so a long stall does not cause a
            // burst of catch-up ticks.
            if (currentTime >= (lastPromptTime + ProgramConstant.PROMPT_TIMING))
            {
                TutorialUtil.TickPrompt(ProgramState.midScreenX);
                lastPromptTime = currentTime;
            }
        }
    }
}
