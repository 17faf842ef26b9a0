/*
 * Holds one game server player's name, team, score and death count. The constructor sets these
 * once, and the properties only read them back.
 */
namespace LorlaRio
{
    /// <summary> Spieler eines Gameservers mit Team, Punkten und Toden </summary>
    public class Player
    {
        private int mDeaths;
        private int mScore;
        private string mName = "";
        private string mTeam = "";

        /// <summary>
        /// Null arguments are stored as given and replace the empty-string defaults.
        /// </summary>
        public Player(string name, string team, int score, int deaths)
        {
            mName = name;
            mTeam = team;
            mScore = score;
            mDeaths = deaths;
        }

        public int Deaths { get { return mDeaths; } }

        public string Name { get { return mName; } }

        public int Score { get { return mScore; } }

        public string Team { get { return mTeam; } }
    }
}
