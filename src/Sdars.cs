/*
 * Maps the tutorial's action menus to keys read this frame. Each menu is a fixed list of actions,
 * and each action has one console key. GetAction checks a menu's actions in order against
 * availableActions and the shared Input. Program's constructor must set input before GetAction is
 * first called.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// The tutorial's action menus. Each menu is a list of actions; GetAction returns the first
    /// of them whose key was read this frame and that is available.
    /// </summary>
    static class Sdars
    {
        public const int TUTORIAL_GENERAL_MENU = 0;
        public const int TUTORIAL_CONTINUE_MENU = 1;
        public const int TUTORIAL_MINOR_PLANET_MENU = 2;
        public const int VERTICAL_MENU = 3;
        public const int CARDINAL_MOVEMENT_MENU = 4;
        public const int TUTORIAL_GO_TO_ENTITY_MENU = 5;
        public const int TUTORIAL_ZOOM_IN_MENU = 6;
        public const int TUTORIAL_OPEN_BUILD_MENU_MENU = 7;
        public const int CTRL_VERTICAL_MENU = 8;
        public const int TUTORIAL_BUILD_MENU = 9;
        public const int TUTORIAL_DESTROY_MENU = 10;
        public const int TUTORIAL_GENERAL_CARGO_BAY_MENU = 11;
        public const int TUTORIAL_CARGO_BAY_MENU = 12;
        public const int TUTORIAL_COLLECT_ORE_MENU = 13;
        public const int TUTORIAL_DOCK_MENU = 14;
        public const int TUTORIAL_STATION_MENU = 15;
        public const int TUTORIAL_SELL_MENU = 16;
        public const int TUTORIAL_LEAVE_STATION_MENU = 17;

        // Indexed by the menu constants above.
        private static readonly Action[][] MENUS =
        {
            new[] { Action.OPEN_MENU },
            new[] { Action.ACKNOWLEDGE },
            new[] { Action.CLOSE_VIEW },
            new[] { Action.UP, Action.DOWN },
            new[] { Action.UP, Action.DOWN, Action.LEFT, Action.RIGHT },
            new[] { Action.TRAVEL },
            new[] { Action.OPEN_MAP },
            new[] { Action.OPEN_BUILD_WINDOW },
            new[] { Action.CONTROL_UP, Action.CONTROL_DOWN },
            new[] { Action.BUILD },
            new[] { Action.DESTROY, Action.BUILD },
            new[] { Action.OPEN_CARGO_BAY },
            new[] { Action.JETTISON },
            new[] { Action.COLLECT },
            new[] { Action.DOCK },
            new[] { Action.COMMUNICATE },
            new[] { Action.SELL },
            new[] { Action.UNDOCK }
        };

        /// <summary>
        /// Several actions share a key: ACKNOWLEDGE and BUILD both use Space, and UP and CONTROL_UP
        /// both use the up arrow. GetAction tells them apart only by the menu asked for and, for
        /// the arrows, by Ctrl. TOGGLE_HELP has a key but is in no menu, so GetAction never returns
        /// it.
        /// </summary>
        private static readonly Dictionary<Action, ConsoleKey> KEYS = new Dictionary<Action, ConsoleKey>
        {
            { Action.OPEN_MENU, ConsoleKey.Escape },
            { Action.ACKNOWLEDGE, ConsoleKey.Spacebar },
            { Action.TOGGLE_HELP, ConsoleKey.H },
            { Action.COLLECT, ConsoleKey.C },
            { Action.DESTROY, ConsoleKey.X },
            { Action.BUILD, ConsoleKey.Spacebar },
            { Action.OPEN_BUILD_WINDOW, ConsoleKey.B },
            { Action.CLOSE_VIEW, ConsoleKey.Z },
            { Action.OPEN_MAP, ConsoleKey.M },
            { Action.TRAVEL, ConsoleKey.T },
            { Action.UP, ConsoleKey.UpArrow },
            { Action.DOWN, ConsoleKey.DownArrow },
            { Action.LEFT, ConsoleKey.LeftArrow },
            { Action.RIGHT, ConsoleKey.RightArrow },
            { Action.CONTROL_UP, ConsoleKey.UpArrow },
            { Action.CONTROL_DOWN, ConsoleKey.DownArrow },
            { Action.OPEN_CARGO_BAY, ConsoleKey.I },
            { Action.JETTISON, ConsoleKey.J },
            { Action.DOCK, ConsoleKey.Enter },
            { Action.COMMUNICATE, ConsoleKey.R },
            { Action.SELL, ConsoleKey.S },
            { Action.UNDOCK, ConsoleKey.U }
        };

        /// <summary>
        /// Every Action value maps to true after Reset; setting one to false makes GetAction skip
        /// it even when its key is pressed.
        /// </summary>
        public static Dictionary<Action, bool> availableActions = new Dictionary<Action, bool>();
        public static Input input;

        /// <summary>
        /// Fills availableActions before first use, so the dictionary lookup in GetAction finds
        /// every action.
        /// </summary>
        static Sdars()
        {
            Reset();
        }

        /// <summary>
        /// Also undoes any earlier disabling, making all actions available again.
        /// </summary>
        public static void Reset()
        {
            foreach (Action action in Enum.GetValues<Action>())
            {
                availableActions[action] = true;
            }
        }

        /// <summary>
        /// The menu number must be one of the constants above, from 0 to 17. Order decides ties: in
        /// the destroy menu, with both X and Space pressed in one frame, DESTROY is returned.
        /// </summary>
        public static Action GetAction(int menu)
        {
            foreach (Action action in MENUS[menu])
            {
                // Plain arrow actions require Ctrl to be up, so Ctrl+Up gives CONTROL_UP in the
                // Ctrl menu and nothing in the plain vertical menu.
                bool control = action == Action.CONTROL_UP || action == Action.CONTROL_DOWN;
                if (availableActions[action] && input.IsPressed(KEYS[action], control))
                {
                    return action;
                }
            }
            // Returned when no listed action is both available and pressed this frame.
            return Action.NONE;
        }
    }
}
