/*
 * Keeps one player's score sheet in pointDict. Its keys are the category ids that MaxiYatzy.point
 * accepts plus the totals sum, bonus, sumBig and score, and -1 marks a box not yet filled. The
 * named properties read and write those same entries. getSum and getBigSum total the filled upper
 * and lower boxes and store the totals, getScore adds them to the bonus, and GetMyBonus decides
 * the bonus from the upper sum. CompareTo sorts by the stored score, so getScore must have run for
 * each plan before sorting.
 */
using System;
using System.Collections.Generic;

namespace YatzyXNA
{
    [Serializable]
    class YatzyGamePlan : IComparable<YatzyGamePlan>
    {

        //Piskor i övrerdelen
        public int Ettor { get { return pointDict["ones"]; } set { pointDict["ones"] = value; } }
        /// <summary>
        /// Each property reads or writes the pointDict entry for its category; every key is present
        /// from construction, so these lookups find their entries.
        /// </summary>
        public int Tvaor { get { return pointDict["twos"]; } set { pointDict["twos"] = value; } }
        public int Treor { get { return pointDict["threes"]; } set { pointDict["threes"] = value; } }
        public int Fyraor { get { return pointDict["fours"]; } set { pointDict["fours"] = value; } }
        public int Femmor { get { return pointDict["fives"]; } set { pointDict["fives"] = value; } }
        public int Sexor { get { return pointDict["sixes"]; } set { pointDict["sixes"] = value; } }



        // Piskor nedre delen

        public int Par { get { return pointDict["pair"]; } set { pointDict["pair"] = value; } }
        public int TvaPar { get { return pointDict["twopair"]; } set { pointDict["twopair"] = value; } }
        public int TrePar { get { return pointDict["threepair"]; } set { pointDict["threepair"] = value; } }
        public int TreTal { get { return pointDict["3ofakind"]; } set { pointDict["3ofakind"] = value; } }
        public int Fyrtal { get { return pointDict["4ofakind"]; } set { pointDict["4ofakind"] = value; } }
        public int Femtal { get { return pointDict["5ofakind"]; } set { pointDict["5ofakind"] = value; } }

        public int LitenStege { get { return pointDict["smallstraight"]; } set { pointDict["smallstraight"] = value; } }
        public int StorStege { get { return pointDict["largestraight"]; } set { pointDict["largestraight"] = value; } }
        public int FullStege { get { return pointDict["fullstraight"]; } set { pointDict["fullstraight"] = value; } }
        
        public int Kak { get { return pointDict["cabin"]; } set { pointDict["cabin"] = value; } }
        public int Hus { get { return pointDict["house"]; } set { pointDict["house"] = value; } }
        public int Torn { get { return pointDict["tower"]; } set { pointDict["tower"] = value; } }

        public int Chans { get { return pointDict["chance"]; } set { pointDict["chance"] = value; } }
        public int Yatzy { get { return pointDict["yatzy"]; } set { pointDict["yatzy"] = value; } }
        //poängen som ska visas på slutet

        public Dictionary<string, int> pointDict = new Dictionary<string, int>(){{"ones",-1},
                                                                                {"twos",-1},
                                                                                {"threes",-1},
                                                                                {"fours",-1},
                                                                                {"fives",-1},
                                                                                {"sixes",-1},
                                                                                {"sum",-1},
                                                                                {"bonus",-1},
                                                                                {"pair",-1},
                                                                                {"twopair",-1},
                                                                                {"threepair",-1},
                                                                                {"3ofakind",-1},
                                                                                {"4ofakind",-1},
                                                                                {"5ofakind",-1},
                                                                                {"smallstraight",-1},
                                                                                {"largestraight",-1},
                                                                                {"fullstraight",-1},
                                                                                {"cabin",-1},
                                                                                {"house",-1},
                                                                                {"tower",-1},
                                                                                {"chance",-1},
                                                                                {"yatzy",-1},
                                                                                {"sumBig",-1},
                                                                                {"score",-1}};

        /// <summary>
        /// Adds the six upper boxes and skips any still at -1: ones 3, twos unfilled and threes 9
        /// give 12.
        /// </summary>
        public int getSum()
        {
            int sum = 0;
            
           
            if (!(this.pointDict["ones"] == -1))
            {
                sum += this.pointDict["ones"];
            }
            if (!(this.pointDict["twos"] == -1))
            {
                sum += this.pointDict["twos"];
            }
            if (!(this.pointDict["threes"] == -1))
            {
                sum += this.pointDict["threes"];
            }
            if (!(this.pointDict["fours"] == -1))
            {
                sum += this.pointDict["fours"];
            }
            if (!(this.pointDict["fives"] == -1))
            {
                sum += this.pointDict["fives"];
            }
            if (!(this.pointDict["sixes"] == -1))
            {
                sum += this.pointDict["sixes"];
            }

           

            // A zero total returns 0 and leaves sum at its old value, which is -1 on a fresh
            // sheet.
            if (sum != 0)
                this.pointDict["sum"] = sum;
            else
                return 0;
            return sum;

        }

        /// <summary>
        /// Adds the filled lower boxes, from pair to yatzy, the same way getSum adds the upper
        /// ones.
        /// </summary>
        public int getBigSum()
        {
            int Bigsum = 0;
            //plusa ihop alla värden som är i lådorna

            if (!(this.pointDict["pair"] == -1))
            {
                Bigsum += this.pointDict["pair"];
            }
            if (!(this.pointDict["twopair"] == -1))
            {
                Bigsum += this.pointDict["twopair"];
            }
            if (!(this.pointDict["threepair"] == -1))
            {
                Bigsum += this.pointDict["threepair"];
            }
            if (!(this.pointDict["3ofakind"] == -1))
            {
                Bigsum += this.pointDict["3ofakind"];
            }
            if (!(this.pointDict["4ofakind"] == -1))
            {
                Bigsum += this.pointDict["4ofakind"];
            }

            if (!(this.pointDict["5ofakind"] == -1))
            {
                Bigsum += this.pointDict["5ofakind"];
            }
            if (!(this.pointDict["smallstraight"] == -1))
            {
                Bigsum += this.pointDict["smallstraight"];
            }
            if (!(this.pointDict["largestraight"] == -1))
            {
                Bigsum += this.pointDict["largestraight"];
            }
            if (!(this.pointDict["fullstraight"] == -1))
            {
                Bigsum += this.pointDict["fullstraight"];

            }
            if (!(this.pointDict["cabin"] == -1))
            {
                Bigsum += this.pointDict["cabin"];
            }
            if (!(this.pointDict["house"] == -1))
            {
                Bigsum += this.pointDict["house"];
            }
            if (!(this.pointDict["tower"] == -1))
            {
                Bigsum += this.pointDict["tower"];
            }
            if (!(this.pointDict["chance"] == -1))
            {
                Bigsum += this.pointDict["chance"];
            }
            if (!(this.pointDict["yatzy"] == -1))
            {
                Bigsum += this.pointDict["yatzy"];
            }

            // As in getSum, a zero total is returned without being stored in sumBig.
            if (Bigsum != 0)
                pointDict["sumBig"] = Bigsum;
            else
                return 0;
            return Bigsum;
        }

        /// <summary>
        /// Totals the sheet and stores the result in score; through getSum and getBigSum it also
        /// refreshes sum and sumBig.
        /// </summary>
        public int getScore()
        {
            int bonus = 0;
            int score = 0;
            // An undecided bonus (-1) counts as 0 rather than lowering the score.
            if (!(pointDict["bonus"] == -1))
            {
                bonus = pointDict["bonus"];
            }
            score = getSum() + getBigSum() + bonus;

            // A total of 0 returns -1 and leaves score unchanged, so a blank sheet keeps -1.
            if (score != 0)
                pointDict["score"] = score;
            else
                return -1;
            return score;
        }

        /// <summary>
        /// Returns the bonus once it is decided, stored in pointDict, and -1 while it is still
        /// open.
        /// </summary>
        public int GetMyBonus()
        {
            int sum = getSum();
            if (Player.gameType == GameType.Yatzy)
            {
                // More than 62 means at least 63, which is three of each face (21 × 3); the bonus
                // is 50.
                if (sum > 62)
                {

                    pointDict["bonus"] = 50;
                    return pointDict["bonus"];
                }
            }
            else
            {
                // Other game types need at least 84, which is four of each face (21 × 4), for a
                // bonus of 100.
                if (sum > 83)
                {
                    pointDict["bonus"] = 100;
                    return pointDict["bonus"];
                }
            }
            // Once all six upper boxes are filled without reaching the threshold, the bonus is
            // fixed at 0.
            if (pointDict["ones"] != -1 &&
                    pointDict["twos"] != -1 &&
                        pointDict["threes"] != -1 &&
                            pointDict["fours"] != -1 &&
                                pointDict["fives"] != -1 &&
                                    pointDict["sixes"] != -1)
            {
                pointDict["bonus"] = 0;
                return pointDict["bonus"];

            }


            
            // Some upper boxes are still open and the threshold isn't reached yet.
            return -1;
        }

        #region IComparable<YatzyGamePlan> Members

        public int CompareTo(YatzyGamePlan other)
        {
            // Comparing other to this reverses the order, so higher scores sort first: this at 150
            // and other at 200 give a positive result, which places this after other. Sheets never
            // scored keep -1 and sort last.
            return other.pointDict["score"].CompareTo(this.pointDict["score"]);
        }

        #endregion
    }
}
