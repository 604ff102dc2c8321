namespace Game
{
    /// <summary>
    /// A picture of character cells: a character code (0 draws nothing) and a ConsoleColor for
    /// each cell.
    /// </summary>
    class Image
    {
        public int width;
        public int height;
        public short[,] characters;
        public byte[,] colours;

        /// <summary>
        /// Decodes the characters and colours from ArrayUtil's run-length text.
        /// </summary>
        public Image(int width, int height, string characters, string colours)
        {
            this.width = width;
            this.height = height;
            this.characters = ArrayUtil.ConvertRlesToShorts(characters, width, height);
            this.colours = ArrayUtil.ConvertRlesToBytes(colours, width, height);
        }
    }
}
