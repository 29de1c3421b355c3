/*
 * Tracks one player's name and score, plus hits and misses both for the current level and as
 * running totals. The setters store values without checks, so calling code has to keep the
 * per-level counters and the total counters in step.
 */
using System;

namespace WindowsPhoneGame1
{
    class Player
    {
        private int score;
        private String name;

        private int currentLevelHits;
        private int currentLevelMisses;

        private int totalHits;
        private int totalMisses;


        public int Score
        {
            get { return score; }
            set { score = value;  }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public int CurrentLevelHits
        {
            get { return currentLevelHits; }
            set { this.currentLevelHits = value; }
        }

        public int CurrentLevelMisses
        {
            get { return currentLevelMisses; }
            set { this.currentLevelMisses = value; }
        }

        public int TotalHits
        {
            get { return totalHits; }
            set { this.totalHits = value; }
        }

        public int TotalMisses
        {
            get { return totalMisses; }
            set { this.totalMisses = value; }
        }
    }
}
