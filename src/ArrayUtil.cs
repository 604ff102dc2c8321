/*
 * Turns 2D byte and short grids into run-length strings of "value,count," pairs and parses such
 * strings back into grids. Both directions walk the grid row by row: rows over height outside,
 * columns over width inside. A string can only be decoded into the width and height it was encoded
 * with. A separate helper finds the first index of a value in a short array.
 */
namespace Game
{
    public class ArrayUtil
    {
        public static string ConvertToRles(byte[,] bytes, int width, int height)
        {
            string rles = "";
            // The run starts as value 0 with length 0. A grid whose first cell is nonzero
            // therefore begins with a "0,0," pair, which decoding skips as an empty run.
            byte cur = 0;
            int count = 0;

            for (int j = 0; j < height; j++)
            {
                for (int i = 0; i < width; i++)
                {
                    if (bytes[i, j] == cur)
                    {
                        count++;
                    }
                    else
                    {
                        rles += cur.ToString() + "," + count.ToString() + ",";
                        cur = bytes[i, j];
                        count = 1;
                    }
                }
            }
            // The last run is never closed inside the loops, so it is written here. A 3x1 grid
            // holding 0,0,5 gives "0,2,5,1,".
            rles += cur.ToString() + "," + count.ToString() + ",";

            return rles;
        }

        public static string ConvertToRles(short[,] shorts, int width, int height)
        {
            string rles = "";
            short cur = 0;
            int count = 0;

            for (int j = 0; j < height; j++)
            {
                for (int i = 0; i < width; i++)
                {
                    if (shorts[i, j] == cur)
                    {
                        count++;
                    }
                    else
                    {
                        rles += cur.ToString() + "," + count.ToString() + ",";
                        cur = shorts[i, j];
                        count = 1;
                    }
                }
            }
            rles += cur.ToString() + "," + count.ToString() + ",";

            return rles;
        }

        public static byte[,] ConvertRlesToBytes(string rles, int width, int height)
        {
            byte[,] bytes = new byte[width, height];

            int count = 0;

            string[] singles = rles.Split(',');

            // The trailing comma leaves an empty last element, and stopping before Length-1 skips
            // it. "0,2,5,1," reads its pairs at indices 0 and 2.
            for (int i = 0; i < singles.Length - 1; i+=2)
            {
                byte num = byte.Parse(singles[i]);
                int len = int.Parse(singles[i + 1]);
                for (int j = 0; j < len; j++)
                {
                    // The running cell index becomes column count%width and row count/width, which
                    // matches the encoder's row-by-row order.
                    bytes[count % width, count / width] = num;
                    count++;
                }
            }
            return bytes;
        }

        public static short[,] ConvertRlesToShorts(string rles, int width, int height)
        {
            short[,] shorts = new short[width, height];

            int count = 0;

            string[] singles = rles.Split(',');

            // The bound skips the empty element left by the trailing comma, as in the byte
            // decoder.
            for (int i = 0; i < singles.Length - 1; i += 2)
            {
                short num = short.Parse(singles[i]);
                int len = int.Parse(singles[i + 1]);
                for (int j = 0; j < len; j++)
                {
                    shorts[count % width, count / width] = num;
                    count++;
                }
            }
            return shorts;
        }

        public static int GetPositionInArray(short[] array, short value)
        {
            // A linear scan returns the index of the first match, so later duplicates are never
            // reported.
            for (int i = 0; i < array.Length; i++)
            {
                if (value == array[i])
                {
                    return i;
                }
            }
            return -1; // not found
        }
    }
}
