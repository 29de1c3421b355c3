/*
 * Pairs a name with a score in a mutable struct, so assigning it copies both values.
 */
using System;

namespace WindowsPhoneGame1
{
    public struct HighScore
    {
        private String name;
        private int score;

        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public int Score
        {
            get { return this.score; }
            set { this.score = value; }
        }
    }
}
