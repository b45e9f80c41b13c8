/*
 * Draws integers from one Random shared by all instances. Passing max + 1 makes the upper bound
 * reachable, so RandomNumber(3, 5) gives 3, 4 or 5.
 */
using System;

namespace Obsalin
{
    public class RandomGenerator
    {
        private static readonly Random random = new Random();

        // Both bounds included.
        public int RandomNumber(int min, int max)
        {
            return random.Next(min, max + 1);
        }
    }
}
