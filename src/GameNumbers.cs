/*
 * Holds a game number as an integer and as display text, plus a random sort key drawn when the
 * instance is built. Sorting a list of these orders it by that key, which shuffles it.
 */
using System;

namespace ShootNumbers
{
    public class GameNumbers : IComparable<GameNumbers>
    {
        public int nNumber;
        public string cNumber;
        private static Random _rnd = new Random((int)DateTime.Now.Ticks);
        private int nSort;
        
        public GameNumbers()
        {
            nSort = _rnd.Next();
        }
        public GameNumbers(int nNumber_)
        {
            nNumber = nNumber_;
            cNumber = nNumber.ToString();
            nSort = _rnd.Next();
        }
        /// <summary>
        /// Text and value are set independently, so cNumber need not be the digits of nNumber.
        /// </summary>
        public GameNumbers(string cNumber_, int nResult)
        {
            cNumber = cNumber_;
            nNumber = nResult;
            nSort = _rnd.Next();
        }
        /// <summary>
        /// Only the random keys are compared, never nNumber; equal keys give 0.
        /// </summary>
        public int CompareTo(GameNumbers obj)
        {
            return this.nSort.CompareTo(obj.nSort);
        }
    }
}
