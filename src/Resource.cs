/*
 * Parses resources.json into the character frames and the cutscenes, each cutscene built from its
 * slides. Each image is built by passing its width, height and run-length texts to Image, which
 * decodes them with ArrayUtil. Load must run before anything draws a frame or plays a cutscene.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace Game
{
    /// <summary>
    /// The art and the cutscenes, loaded from resources.json. Images there are a width, a height
    /// and their characters and colours as run-length text.
    /// </summary>
    static class Resource
    {
        public static Image[] characterFrames;
        public static Cutscene[] cutscenes;

        public static void Load(string path)
        {
            JsonNode resources = JsonNode.Parse(File.ReadAllText(path));
            // Kept in file order, so a transmission's frame number picks the face at that index.
            characterFrames = resources["characterFrames"].AsArray().Select(LoadImage).ToArray();
            // Slides keep their file order, which is the order CutsceneProcessor steps through
            // them.
            cutscenes = resources["cutscenes"].AsArray().Select(cutscene => new Cutscene { slides = cutscene["slides"].AsArray().Select(LoadSlide).ToArray() }).ToArray();
        }

        private static CutsceneSlide LoadSlide(JsonNode slide)
        {
            return new CutsceneSlide
            {
                mode = (int)slide["mode"],
                image1 = LoadImage(slide["image1"]),
                image2 = LoadImage(slide["image2"]),
                image3 = LoadImage(slide["image3"]),
                topLine = (string)slide["topLine"],
                middleLine = (string)slide["middleLine"],
                bottomLine = (string)slide["bottomLine"]
            };
        }

        private static Image LoadImage(JsonNode image)
        {
            // A missing or JSON null image key gives a null node; returning null lets a slide
            // leave out images, and hasImage then reports false.
            if (image == null)
            {
                return null;
            }
            return new Image((int)image["width"], (int)image["height"], (string)image["characters"], (string)image["colours"]);
        }
    }
}
