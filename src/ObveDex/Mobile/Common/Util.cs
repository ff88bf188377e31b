/*
 * Small generic helpers: swapping two variables by reference and shuffling a list in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObveDex.Mobile.Common
{
    public static class Util
    {
        public static void Swap<T>(ref T lhs, ref T rhs)
        {
            T tmp = lhs;
            lhs = rhs;
            rhs = tmp;
        }

        /// <summary>
        /// Fisher–Yates: each position i swaps with a random index in [i, Count), possibly itself,
        /// and a new Random is created for every call.
        /// </summary>
        public static void Shuffle<T>(IList<T> list)
        {
            var rnd = new Random();
            for (int i = 0; i < list.Count; i++)
            {
                int rndI = rnd.Next(i, list.Count);
                T tmp = list[i];
                list[i] = list[rndI];
                list[rndI] = tmp;
            }
        }
    }
}
