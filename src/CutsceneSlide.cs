/*
 * One cutscene slide: a display mode, up to three images and three text lines. Resource leaves an
 * image field null when the slide has no such image, and the hasImage properties report which ones
 * are set.
 */
namespace Game
{
    class CutsceneSlide
    {
        // 0 one image, 1 two alternating, 2 three cycling, 3 two side by side.
        public int mode;
        public Image image1;
        public Image image2;
        public Image image3;
        public string topLine;
        public string middleLine;
        public string bottomLine;

        /// <summary>
        /// True only when Resource loaded a first image for this slide.
        /// </summary>
        public bool hasImage1
        {
            get { return image1 != null; }
        }

        public bool hasImage2
        {
            get { return image2 != null; }
        }

        public bool hasImage3
        {
            get { return image3 != null; }
        }
    }
}
