/*
 * Checks, without a window, the rules the game features are built on: MaxiYatzy.point for each
 * box, the YatzyGamePlan sums and bonus, a Player's rounds and throws, and the moves Computer.AI
 * makes. Player.gameType is static, so every test whose result depends on the game type sets it
 * first. Faces are written as strings of digits and turned into a dice list.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Yatzy;

namespace YatzyXNA.Tests
{
    /// <summary>The rules the features rest on: scoring, the sheet, throws and rounds, the computer.</summary>
    public class RulesTests
    {
        /// <summary>
        /// Subtracts the character '0' from each character, so "11234" becomes 1, 1, 2, 3, 4.
        /// </summary>
        static List<int> Dice(string faces) { return faces.Select(c => c - '0').ToList(); }

        [Theory]
        [InlineData("ones", "11234", 2)]
        [InlineData("ones", "23456", 0)]
        [InlineData("twos", "22234", 6)]
        [InlineData("threes", "33312", 9)]
        [InlineData("fours", "44123", 8)]
        [InlineData("fives", "55512", 15)]
        [InlineData("sixes", "66612", 18)]
        [InlineData("pair", "33556", 10)]
        [InlineData("pair", "12345", 0)]
        [InlineData("twopair", "22556", 14)]
        [InlineData("twopair", "55552", 0)]
        [InlineData("threepair", "112233", 12)]
        [InlineData("threepair", "111123", 0)]
        [InlineData("3ofakind", "44455", 12)]
        [InlineData("3ofakind", "11223", 0)]
        [InlineData("4ofakind", "22223", 8)]
        [InlineData("4ofakind", "22233", 0)]
        [InlineData("5ofakind", "333331", 15)]
        [InlineData("5ofakind", "333311", 0)]
        [InlineData("smallstraight", "52341", 15)]
        [InlineData("smallstraight", "23456", 0)]
        [InlineData("largestraight", "65432", 20)]
        [InlineData("largestraight", "12345", 0)]
        [InlineData("fullstraight", "123456", 21)]
        [InlineData("fullstraight", "123455", 0)]
        [InlineData("cabin", "22333", 13)]
        [InlineData("cabin", "33334", 0)]
        [InlineData("house", "222555", 21)]
        [InlineData("house", "222256", 0)]
        [InlineData("tower", "111166", 16)]
        [InlineData("tower", "111123", 0)]
        [InlineData("chance", "12345", 15)]
        [InlineData("sum", "12345", -1)]
        public void Point_ScoresEachBox(string box, string faces, int expected)
        {
            Assert.Equal(expected, new MaxiYatzy().point(box, Dice(faces)));
        }

        [Fact]
        public void Point_YatzyIs50InClassicAnd100InMaxi()
        {
            // The game type is set before point is called, because a yatzy is worth 50 in Classic
            // and 100 in Maxi.
            Player.gameType = GameType.Yatzy;
            Assert.Equal(50, new MaxiYatzy().point("yatzy", Dice("44444")));
            Assert.Equal(0, new MaxiYatzy().point("yatzy", Dice("44443")));
            Player.gameType = GameType.PointYatzy;
            Assert.Equal(100, new MaxiYatzy().point("yatzy", Dice("444444")));
        }

        [Fact]
        public void Sheet_SumsLeaveFreeBoxesOut_AndTheScoreAddsTheBonus()
        {
            YatzyGamePlan plan = new YatzyGamePlan();
            // Boxes that are still free, holding -1, are left out of the sums, so an empty sheet
            // sums to 0, while its score is -1.
            Assert.Equal(0, plan.getSum());
            Assert.Equal(-1, plan.getScore());
            plan.Ettor = 3;
            plan.Sexor = 24;
            plan.Par = 12;
            plan.Chans = 20;
            // The upper sum is 3 + 24 = 27 and the lower is 12 + 20 = 32, so the score is 59. A
            // bonus of 50 raises it to 109.
            Assert.Equal(27, plan.getSum());
            Assert.Equal(32, plan.getBigSum());
            Assert.Equal(59, plan.getScore());
            plan.pointDict["bonus"] = 50;
            Assert.Equal(109, plan.getScore());
        }

        [Fact]
        public void Bonus_63Gives50InClassic_84Gives100InMaxi_ZeroOnceTheUpperBoxesAreSetBelow()
        {
            foreach ((GameType type, int needed, int bonus) in new[] { (GameType.Yatzy, 63, 50), (GameType.PointYatzy, 84, 100) })
            {
                Player.gameType = type;
                YatzyGamePlan plan = new YatzyGamePlan();
                // The upper total is needed - 1, that is 62 in Classic or 83 in Maxi, and the
                // bonus stays -1 while boxes are open. Treor = 1 brings the total up to the
                // threshold.
                plan.Fyraor = 16; plan.Femmor = 20; plan.Sexor = needed - 37;
                Assert.Equal(-1, plan.GetMyBonus());
                plan.Treor = 1;
                Assert.Equal(bonus, plan.GetMyBonus());

                // With all six upper boxes set and a total of 62 or 83, the bonus is decided as 0.
                plan.Treor = 0; plan.Ettor = 0; plan.Tvaor = 0;
                Assert.Equal(0, plan.GetMyBonus());
            }
        }

        [Fact]
        public void Rounds_Classic15WithThreeThrows_Maxi20CarriesUnusedThrowsOver()
        {
            foreach ((GameType type, int rounds, int throwsAfterOneLeft) in new[] { (GameType.Yatzy, 15, 3), (GameType.PointYatzy, 20, 4) })
            {
                Player.gameType = type;
                Player player = new Player("A");
                Assert.Equal(rounds, player.RoundsSet);
                // With one throw left, Classic goes back to 3, while Maxi adds the leftover throw
                // to its 3 and gives 4.
                player.countThrow = 1;
                player.UpdateNumberOfTrow();
                Assert.Equal(throwsAfterOneLeft, player.countThrow);
            }
        }

        static Computer Bot(string faces, bool[] hold, int countThrow)
        {
            Player.gameType = GameType.Yatzy;
            // The bot shares the dice list and the hold array passed in, so the holds AI chooses
            // appear in the caller's array.
            Computer bot = new Computer("Bot", Dice(faces), hold);
            bot.countThrow = countThrow;
            return bot;
        }

        [Fact]
        public void Computer_HoldsDiceOnAnEarlyThrow()
        {
            bool[] hold = new bool[6];
            Computer bot = Bot("61666", hold, 2);
            // With throws left, AI returns 0 and keeps throwing. It holds the four sixes at
            // indices 0, 2, 3 and 4 and does not use a round.
            Assert.Equal(0, bot.AI());
            Assert.Equal(new[] { true, false, true, true, true, false }, hold);
            Assert.Equal(15, bot.RoundsSet);
        }

        [Fact]
        public void Computer_FillsABoxOnTheLastThrow()
        {
            Computer bot = Bot("12356", new bool[6], 0);
            // With no throws left, AI returns -1 and fills chance with 1 + 2 + 3 + 5 + 6 = 17.
            // That uses a round and gives three throws again.
            Assert.Equal(-1, bot.AI());
            Assert.Equal(17, bot.gamePlan.Chans);
            Assert.Equal("chance", bot.lastPoint);
            Assert.Equal(14, bot.RoundsSet);
            Assert.Equal(3, bot.countThrow);

            // With chance taken, an upper box that reaches the bonus with these dice comes first.
            bot = Bot("12356", new bool[6], 0);
            bot.gamePlan.Chans = 20;
            // The upper boxes already hold 57, so the single six gives 6 and reaches 63. Small
            // straight stays empty.
            bot.gamePlan.Ettor = 1; bot.gamePlan.Tvaor = 6; bot.gamePlan.Treor = 9; bot.gamePlan.Fyraor = 16; bot.gamePlan.Femmor = 25;
            Assert.Equal(-1, bot.AI());
            Assert.Equal(6, bot.gamePlan.Sexor);
            Assert.Equal(-1, bot.gamePlan.LitenStege);
        }

        [Fact]
        public void Computer_FillsThreeOfAKindLastAndFinishes()
        {
            Computer bot = Bot("12356", new bool[6], 0);
            foreach (string box in new[] { "ones", "twos", "threes", "fours", "fives", "sixes", "pair", "twopair", "4ofakind", "smallstraight", "largestraight", "cabin", "chance", "yatzy" })
                bot.gamePlan.pointDict[box] = 0;
            bot.RoundsSet = 1;
            Assert.Equal(-1, bot.AI());
            // The only free box is scored with 0 because there is no triple, and that last round
            // finishes the bot's game.
            Assert.Equal(0, bot.gamePlan.TreTal);
            Assert.True(bot.finish);
        }
    }
}
