/*
 * Draws the transmission panel for the message selected by GameState.viewingTransmission, or a
 * placeholder panel when there is none. The panel's height follows the transmission's lineCount.
 * Under some ship or system conditions the portrait becomes a flashing static frame and the text
 * is scrambled. The scramble is redrawn from the Random field on every Draw call, so the noise
 * changes each frame.
 */
using System;

namespace Game
{
    class TransmissionsRenderer
    {
        /// <summary>
        /// Created once per renderer and reused, so each frame's scramble continues the same random
        /// sequence instead of reseeding.
        /// </summary>
        private Random random;

        public TransmissionsRenderer()
        {
            random = new Random();
        }

        public void Draw()
        {
            if (ProgramState.showUi)
            {
                DrawCurrentTransmission(1, 10);
            }
        }

        private void DrawCurrentTransmission(int x, int y)
        {
            Transmission transmission = null;
            // The transmission is null when the list is missing or the index is at or past its
            // end. In that case the placeholder is drawn.
            if (GameState.transmissions != null && GameState.viewingTransmission < GameState.transmissions.Count)
            {
                transmission = GameState.transmissions[GameState.viewingTransmission];
            }
            DrawTransmission(transmission, x, y);
        }

        private void DrawTransmission(Transmission transmission, int x, int y)
        {
            if (transmission == null)
            {
                DrawNoTransmission(x, y);
                return;
            }

            // Sizes grow with lineCount. For example, 3 lines gives an outer box from y to y + 12
            // and a text panel from y + 3 to y + 9, with the footer at y + 10.
            int lineCount = transmission.lineCount;

            Graphics2D.DrawRoundedBox(ProgramState.actionInterfaceColour, x, y, x + 64 + 2, y + lineCount + 9);
            Graphics2D.DrawText(ProgramState.language.GetText("transmissions"), x + 1, y + 1, 'r');

            Graphics2D.DrawRoundedBox(0, x + 1, y + 3, x + 9, y + 7);
            Graphics2D.DrawRoundedBox(0, x + 10, y + 3, x + 64, y + lineCount + 6);
            // The portrait switches to the alternating static frames 24 and 25 in four cases: the
            // transmission's own frame is already one of them, shipComponents[2] is set, or
            // transmissionStaticUpdate is still in the future.
            if (transmission.frame == 24 || transmission.frame == 25 || GameState.shipComponents[2] || GameState.transmissionStaticUpdate > ProgramUtil.GetMillis())
            {
                ImageDrawUtil.DrawCharacterFrame((ProgramState.flash) ? (byte)24 : (byte)25, x + 2, y + 3);
            }
            else
            {
                ImageDrawUtil.DrawCharacterFrame(transmission.frame, x + 2, y + 3);
            }

            // When the text is scrambled, each character has 1 in 10 odds of becoming a random
            // capital, 1 in 10 of becoming a lowercase letter, and 1 in 10 of becoming a digit.
            // Otherwise it is kept, so about 7 in 10 survive.
            if (GameState.shipComponents[2] || (SystemUtil.HasInterference(GameState.systems[GameState.inSystem]) && !AttributeUtil.Contains(GameState.addons, 151)))
            {
                string textStatic = "";
                string[] lines = transmission.text.Split("<br/>");
                for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                {
                    for (int charIndex = 0; charIndex < lines[lineIndex].Length; charIndex++)
                    {
                        char character = lines[lineIndex][charIndex];
                        switch (random.Next(10))
                        {
                            case 0:
                                textStatic += ((char)('A' + random.Next(ProgramConstant.LETTERS_IN_ALPHABET))).ToString();
                                break;

                            case 1:
                                textStatic += ((char)('a' + random.Next(ProgramConstant.LETTERS_IN_ALPHABET))).ToString();
                                break;

                            case 2:
                                textStatic += ((char)('0' + random.Next(10))).ToString();
                                break;

                            default:
                                textStatic += character.ToString();
                                break;
                        }
                    }
                    // "<br/>" is appended after every line, including the last, so the result
                    // keeps the original line breaks for DrawMultilineText.
                    textStatic += "<br/>";
                }

                Graphics2D.DrawMultilineText(textStatic, x + 11, y + 4);
            }
            else
            {
                Graphics2D.DrawMultilineText(transmission.text, x + 11, y + 4);
            }
            // The viewing index is shown 1-based. For example, index 0 of 4 reads as transmission
            // 1 of 4.
            Graphics2D.DrawText(ProgramState.language.GetText("transmission", GameState.viewingTransmission + 1, GameState.transmissions.Count), x + 10, y + 7 + lineCount);
            Graphics2D.DrawRightText(ProgramState.language.GetText("scrollTransmissions"), x + 64, y + 7 + lineCount);
        }

        private void DrawNoTransmission(int x, int y)
        {
            Graphics2D.DrawRoundedBox(ProgramState.actionInterfaceColour, x, y, x + 64 + 2, y + 9);
            Graphics2D.DrawText(ProgramState.language.GetText("transmissions"), x + 1, y + 1, 'r');

            Graphics2D.DrawRoundedBox(0, x + 1, y + 3, x + 9, y + 7);
            Graphics2D.DrawRoundedBox(0, x + 10, y + 3, x + 64, y + 6);
            Graphics2D.DrawText(ProgramState.language.GetText("noTransmissions"), x + 11, y + 4);
            // The ?? 0 lets this footer draw even when the transmission list is null.
            Graphics2D.DrawText(ProgramState.language.GetText("transmission", GameState.viewingTransmission, GameState.transmissions?.Count ?? 0), x + 10, y + 7);
        }
    }
}
