/*
 * Treats a short as contained when ArrayUtil reports a position of zero or more for it.
 */
namespace Game
{
    static class AttributeUtil
    {
        public static bool Contains(short[] array, short value)
        {
            return ArrayUtil.GetPositionInArray(array, value) >= 0;
        }
    }
}
