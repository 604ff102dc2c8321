namespace Game
{
    class Transmission
    {
        // The sender's character frame, 0 to 25.
        public byte frame;
        // Lines split by <br/>.
        public string text;

        public int lineCount
        {
            get { return text.Split("<br/>").Length; }
        }
    }
}
