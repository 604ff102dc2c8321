/*
 * Holds the loaded game as static fields that the processors and renderers read and change. Load
 * replaces the transmissions, systems, addons and ship components from game.json and clears the
 * captain's log.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Game
{
    static class GameState
    {
        /// <summary>
        /// Empty until Load runs, so the log editor cannot index a line before then.
        /// </summary>
        public static string[] captainsLog = new string[0];
        public static int captainsLogLine;

        public static List<Transmission> transmissions = new List<Transmission>();
        /// <summary>
        /// Index into transmissions; TransmissionsProcessor keeps it from 0 up to Count - 1.
        /// </summary>
        public static int viewingTransmission;
        public static long transmissionStaticUpdate;
        public static bool[] shipComponents = new bool[0];
        public static StarSystem[] systems = new StarSystem[0];
        public static int inSystem;
        public static short[] addons = new short[0];

        /// <summary>
        /// These three are set back to 0 by CutsceneProcessor.Open and then advanced by it.
        /// </summary>
        public static int cutsceneIndex;
        public static int cutsceneSlide;
        public static int cutsceneFrame;

        /// <summary>
        /// Puts the state of a new game in place: the file's transmissions, systems, addons and
        /// ship components, and an empty captain's log.
        /// </summary>
        public static void Load(string path)
        {
            // IncludeFields is needed because Transmission and StarSystem keep their data in
            // public fields; without it those fields stay at their defaults.
            JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
            JsonNode game = JsonNode.Parse(File.ReadAllText(path));
            transmissions = game["transmissions"].Deserialize<List<Transmission>>(options);
            viewingTransmission = 0;
            transmissionStaticUpdate = 0;
            // Plain arrays of bools and shorts deserialise without the field option.
            shipComponents = game["shipComponents"].Deserialize<bool[]>();
            systems = game["systems"].Deserialize<StarSystem[]>(options);
            inSystem = (int)game["inSystem"];
            addons = game["addons"].Deserialize<short[]>();

            // Fills all 16 lines with empty strings, so every line the editor opens has a length
            // it can check.
            captainsLog = Enumerable.Repeat("", ProgramConstant.NO_CAPTAINS_LOG_LINES).ToArray();
            captainsLogLine = 0;
        }
    }
}
