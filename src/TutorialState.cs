/*
 * Static progress of the tutorial, which TutorialRenderer reads to draw the prompt and the status
 * line. Reset sets every field back to its starting value.
 */
namespace Game
{
    static class TutorialState
    {
        public static byte stage;
        public static int subStage;

        public static string prompt = "";
        public static int promptCharacters;
        /// <summary>
        /// Drawn from row 1 down by TutorialRenderer; the status line goes on the row after the
        /// last of them.
        /// </summary>
        public static string[] promptLines = new string[0];

        /// <summary>
        /// Counts of arrow presses kept for the tutorial.
        /// </summary>
        public static int upPresses;
        public static int downPresses;
        public static int leftPresses;
        public static int rightPresses;

        public static int bodyPosX;
        public static int bodyPosZ;
        public static int gridX;
        public static int gridY;
        public static int shipDirection;

        public static int targetEntity;
        public static int inEntity;
        public static int systemPosX;
        public static int systemPosZ;

        public static int buildMenuChoice;
        public static int cargoChoice;

        /// <summary>
        /// Puts every field back to the start of the tutorial: stage 0, orbiting nothing.
        /// </summary>
        public static void Reset()
        {
            stage = 0;
            subStage = 0;
            prompt = "";
            promptCharacters = 0;
            // A new empty array rather than null, so the renderer draws no prompt lines and puts
            // the status line on row 2.
            promptLines = new string[0];
            upPresses = 0;
            downPresses = 0;
            leftPresses = 0;
            rightPresses = 0;
            bodyPosX = 0;
            bodyPosZ = 0;
            gridX = 0;
            gridY = 0;
            // DIRECTION_NORTH is 0, the same as the field's default, but it is set by name so the
            // ship starts facing north.
            shipDirection = ProgramConstant.DIRECTION_NORTH;
            targetEntity = 0;
            inEntity = 0;
            systemPosX = 0;
            systemPosZ = 0;
            buildMenuChoice = 0;
            cargoChoice = 0;
        }
    }
}
