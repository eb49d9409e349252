/*
 * Holds one player's name, throw count and YatzyGamePlan, and passes every score query on to that
 * plan. The static gameType is shared by all players and must be set before construction, because
 * the constructor uses it to fix the rounds at 15 for Yatzy or 20 otherwise.
 */
using System;
namespace YatzyXNA
{
    [Serializable]
    class Player : IComparable<Player>
    {
        public static GameType gameType;
        public string name = "";
        public int countThrow = -1;
        public int RoundsSet = 0;
        public bool HighScore = false;
        public bool finish=false;
        public YatzyGamePlan gamePlan=new YatzyGamePlan();
        public string lastPoint = "";
        public Player(string name)
        {
            this.name = name;
            if (gameType == GameType.Yatzy)
            {
                RoundsSet = 15;
            }
            else
            {
                RoundsSet = 20;
            }
        }
        public int GetSum()
        {
            return gamePlan.getSum();

        }
        public int GetBigSum()
        {
            return gamePlan.getBigSum();

        }
        public int GetScore()
        {
            return gamePlan.getScore();

        }
        public int GetMyBonus()
        {
            return gamePlan.GetMyBonus();

        }
        public void UpdateNumberOfTrow()
        {
            // Yatzy resets the count to three each turn, while other types add three to any unused
            // throws, so the first call from -1 gives 2.
            if (gameType == GameType.Yatzy)
            {
                countThrow = 3;
            }
            else
                countThrow += 3;
        }

        public int CompareTo(Player other)
        {
            // Comparing other against this reverses the order, so sorting puts the highest score
            // first: scores 150 and 200 sort as 200, 150.
            return other.gamePlan.getScore().CompareTo(this.gamePlan.getScore());
        }
    }
}
