/*
 * Copies Image cells into the Graphics2D buffer at a screen position. Cells whose character code
 * is 0 are skipped, so whatever is already drawn there still shows.
 */
namespace Game
{
    static class ImageDrawUtil
    {
        /// <summary>
        /// x may be a float such as midScreenX; the cast drops the fraction, so 12.7 draws from
        /// column 12.
        /// </summary>
        public static void DrawImage(Image image, float x, int y)
        {
            for (int j = 0; j < image.height; j++)
            {
                for (int i = 0; i < image.width; i++)
                {
                    if (image.characters[i, j] != 0)
                    {
                        Graphics2D.DrawCharacter(image.colours[i, j], (char)image.characters[i, j], (int)x + i, y + j);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a sender's face: one of the 7 by 5 character frames.
        /// </summary>
        public static void DrawCharacterFrame(byte frame, int x, int y)
        {
            // The frame must be a valid index into Resource.characterFrames, which holds the
            // frames in file order.
            DrawImage(Resource.characterFrames[frame], x, y);
        }
    }
}
