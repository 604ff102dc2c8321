/*
 * Item numbers and cargo bay sizes: ten slots, laid out in rows of five.
 */
namespace Game
{
    static class ItemConstant
    {
        public const int ORE = 3;
        public const int CARGO_BAY_SIZE = 10;
        public const int CARGO_BAY_ROW_SIZE = 5;
    }
}
