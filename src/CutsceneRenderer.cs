/*
 * Draws the current cutscene slide, picked by GameState.cutsceneIndex and cutsceneSlide. The
 * slide's mode chooses the image layout, and every mode puts the same three centred text lines
 * below the image area. The animated modes choose a frame from GameState.cutsceneFrame, so the
 * image changes only as that counter moves. A slide index past the end of the slides array, or a
 * mode other than 0 to 3, draws nothing.
 */
namespace Game
{
    class CutsceneRenderer
    {
        public void Draw()
        {
            // This bounds check means that stepping cutsceneSlide one past the last slide blanks
            // the screen instead of throwing. cutsceneIndex itself is not checked here.
            if (GameState.cutsceneSlide < Resource.cutscenes[GameState.cutsceneIndex].slides.Length)
            {
                CutsceneSlide cutsceneSlide = Resource.cutscenes[GameState.cutsceneIndex].slides[GameState.cutsceneSlide];
                switch (cutsceneSlide.mode)
                {
                    // Mode 0 shows one still image, 16 columns left and 6 rows above the screen
                    // centre. It is skipped when the slide has no first image, but the text is
                    // still drawn.
                    case 0:
                        if (cutsceneSlide.hasImage1)
                        {
                            ImageDrawUtil.DrawImage(cutsceneSlide.image1, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                        }
                        // The text rows sit at midScreenY + 8, + 9 and + 10, under the image area.
                        Graphics2D.DrawCentreText(cutsceneSlide.topLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8);
                        Graphics2D.DrawCentreText(cutsceneSlide.middleLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8 + 1);
                        Graphics2D.DrawCentreText(cutsceneSlide.bottomLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8 + 2);
                        break;

                    // Mode 1 alternates two images by frame parity: even frames show image1 and
                    // odd frames show image2. If either image is missing, no image is drawn at
                    // all.
                    case 1:
                        if (cutsceneSlide.hasImage1 && cutsceneSlide.hasImage2)
                        {
                            ImageDrawUtil.DrawImage((GameState.cutsceneFrame % 2 == 0) ? cutsceneSlide.image1 : cutsceneSlide.image2, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                        }
                        Graphics2D.DrawCentreText(cutsceneSlide.topLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8);
                        Graphics2D.DrawCentreText(cutsceneSlide.middleLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8 + 1);
                        Graphics2D.DrawCentreText(cutsceneSlide.bottomLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8 + 2);
                        break;

                    // Mode 2 cycles three images on cutsceneFrame % 3. For example, frame 7 gives
                    // 1 and shows image2. All three images must be present, or none is drawn.
                    case 2:
                        if (cutsceneSlide.hasImage1 && cutsceneSlide.hasImage2 && cutsceneSlide.hasImage3)
                        {
                            switch (GameState.cutsceneFrame % 3)
                            {
                                case 0:
                                    ImageDrawUtil.DrawImage(cutsceneSlide.image1, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                                    break;

                                case 1:
                                    ImageDrawUtil.DrawImage(cutsceneSlide.image2, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                                    break;

                                case 2:
                                    ImageDrawUtil.DrawImage(cutsceneSlide.image3, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                                    break;
                            }
                        }
                        Graphics2D.DrawCentreText(cutsceneSlide.topLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8);
                        Graphics2D.DrawCentreText(cutsceneSlide.middleLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8 + 1);
                        Graphics2D.DrawCentreText(cutsceneSlide.bottomLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8 + 2);
                        break;

                    // Mode 3 places two images side by side: image1 at 26 columns left of centre
                    // and image2 at 6 left of centre. Each is drawn independently if present.
                    case 3:
                        if (cutsceneSlide.hasImage2)
                        {
                            ImageDrawUtil.DrawImage(cutsceneSlide.image2, ProgramState.midScreenX - 6, ProgramState.midScreenY - 6);
                        }
                        if (cutsceneSlide.hasImage1)
                        {
                            ImageDrawUtil.DrawImage(cutsceneSlide.image1, ProgramState.midScreenX - 26, ProgramState.midScreenY - 6);
                        }
                        Graphics2D.DrawCentreText(cutsceneSlide.topLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8);
                        Graphics2D.DrawCentreText(cutsceneSlide.middleLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8 + 1);
                        Graphics2D.DrawCentreText(cutsceneSlide.bottomLine, (int)ProgramState.midScreenX, ProgramState.midScreenY + 8 + 2);
                        break;
                }
            }
        }
    }
}
