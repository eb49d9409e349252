/*
 * Scores a list of die values against one named Yatzy category. point maps a category id to a
 * scoring method and returns -1 for an unknown id, and most methods return 0 when the dice don't
 * form their combination. Group checks work on a sorted copy, which leaves the caller's list in
 * its order, and they scan downward so the highest group is scored. Methods that read fixed
 * positions 0 to 5 need at least six dice, and the yatzy value depends on the static
 * Player.gameType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using YatzyXNA;

namespace Yatzy
{
    class MaxiYatzy
    {
        /// <summary>
        /// Scores count times face: dice 3, 3, 5, 3, 1, 6 with face 3 give 3 × 3 = 9.
        /// </summary>
        public int point_Antal(List<int> tarningar, int tarning)
        {
            int antal = 0;
            for (int i = 0; i < tarningar.Count; i++)
            {
                if (tarningar[i] == tarning)
                {
                    antal++;
                }
            }

            int summa = antal * tarning;

            return summa;
        }

        public int point_Par(List<int> tarningar)
        {
            int par = 0;

            //kopiera tarningarna och kolla i den kopian

            List<int> kopiaTarningar = new List<int>(tarningar);

            //sortera listan

            kopiaTarningar.Sort();

            //kolla från var sidan i listan och hämta värdet när vi har ett par

            for (int i = kopiaTarningar.Count - 1; i > 0; i--)
            {
                // Sorting makes equal values neighbours, and scanning downward makes the first hit
                // the highest: sorted 1, 2, 2, 4, 5, 5 returns 10 for the fives.
                if (kopiaTarningar[i] == kopiaTarningar[i - 1])
                {
                    par = kopiaTarningar[i] + kopiaTarningar[i - 1];
                    break;
                }
            }

            return par;

        }

        public int point_TvaPar(List<int> tarningar)
        {
            //kopiera tarningarna och kolla i den kopian

            List<int> kopiaTarningar = new List<int>(tarningar);

            //sortera listan

            kopiaTarningar.Sort();

            int TvaPar = 0;

            //kolla från var sidan i listan och hämta värdet när vi har ett par

            for (int i = kopiaTarningar.Count - 1; i > 0; i--)
            {
                if (kopiaTarningar[i] == kopiaTarningar[i - 1])
                {
                    // The first pair found, which is the highest, is kept. A later pair counts
                    // only if its sum differs, so four equal dice are not scored as two pairs.
                    if (TvaPar == 0)
                    {
                        TvaPar += kopiaTarningar[i] + kopiaTarningar[i - 1];
                    }
                    else
                    {
                        if (TvaPar == (kopiaTarningar[i] + kopiaTarningar[i - 1]))
                        {
                            continue;
                        }
                        else
                        {
                            TvaPar += kopiaTarningar[i] + kopiaTarningar[i - 1];
                            // Sorted 2, 2, 4, 5, 5, 6 finds the fives (10) and then the twos,
                            // returning 14.
                            return TvaPar;
                        }
                    }
                    // Together with the loop's own decrement this steps past both dice of the
                    // pair, so a three of a kind can't supply a second pair from its overlapping
                    // die.
                    i--;
                }
            }



            // Fewer than two distinct pairs score 0.
            return 0;
        }


        /// <summary>
        /// Reads sorted positions 0 to 5, so fewer than six dice throw, and with more than six only
        /// the six lowest are checked.
        /// </summary>
        public int point_TrePar(List<int> tarningar)
        {
            //kolla först efter alla 2-par, sen kolla efter att par 1 och 2 och par 3 och 4 är olika varandra

            List<int> kopiaTarningar = new List<int>(tarningar);

            kopiaTarningar.Sort();

            int trePar = 0;


            // Kolla sen så att par 1 <> par 2 och par 3<>par 4



            if (kopiaTarningar[0] == kopiaTarningar[1] &&
                    kopiaTarningar[2] == kopiaTarningar[3] &&
                    kopiaTarningar[4] == kopiaTarningar[5])
            {

                // The distinct boundaries stop a four of a kind from counting as two pairs: 2, 2,
                // 4, 4, 6, 6 scores 24, while 3, 3, 3, 3, 5, 5 scores 0.
                if (kopiaTarningar[1] != kopiaTarningar[2] &&
                        kopiaTarningar[3] != kopiaTarningar[4])
                {

                    trePar = kopiaTarningar.Sum();

                }
            }



            return trePar;

        }



        public int point_Tretal(List<int> tarningar)
        {
            //sätt tarningarna i öknande ordning i en kopia

            List<int> kopiaTarningar = new List<int>(tarningar);

            kopiaTarningar.Sort();

            //kolla från sidorna av kopian och ta bort dem som börrjar vara en match
            int tretal = 0;

            for (int i = kopiaTarningar.Count - 1; i > 1; i--)
            {
                // In sorted order, equal values two positions apart mean three equal dice: 2, 4,
                // 4, 4, 6, 6 first matches at index 3 against index 1, giving 12.
                if (kopiaTarningar[i] == kopiaTarningar[i - 2])
                {
                    tretal = kopiaTarningar[i] * 3;
                    break;
                }
            }
            return tretal;
        }


        public int point_Fyrtal(List<int> tarningar)
        {
            //sätt tarningarna i öknande ordning i en kopia

            List<int> kopiaTarningar = new List<int>(tarningar);

            kopiaTarningar.Sort();

            //kolla från sidorna av kopian och ta bort dem som börrjar vara en match
            int fyrtal = 0;

            for (int i = kopiaTarningar.Count - 1; i > 2; i--)
            {
                // Same scan as the three of a kind with a gap of three positions, scoring four
                // times the face.
                if (kopiaTarningar[i] == kopiaTarningar[i - 3])
                {
                    fyrtal = kopiaTarningar[i] * 4;
                    break;
                }
            }
            return fyrtal;
        }

        public int point_Femtal(List<int> tarningar)
        {
            //sätt tarningarna i öknande ordning i en kopia

            List<int> kopiaTarningar = new List<int>(tarningar);

            kopiaTarningar.Sort();

            //kolla från sidorna av kopian och ta bort dem som börrjar vara en match
            int Femtal = 0;

            for (int i = kopiaTarningar.Count - 1; i > 3; i--)
            {
                // Same scan with a gap of four positions, scoring five times the face.
                if (kopiaTarningar[i] == kopiaTarningar[i - 4])
                {
                    Femtal = kopiaTarningar[i] * 5;
                    break;
                }
            }
            return Femtal;
        }

        /// <summary>
        /// Scores 15 when faces 1 to 5 each appear somewhere in the list, in any order, and 0
        /// otherwise.
        /// </summary>
        public int point_LitenStege(List<int> tarningar)
        {
            int litenStege = 15;

            //kolla igenom tarningar. i ska stega upp.
            for (int i = 1; i <= 5; i++)
            {
                for (int j = 0; j < tarningar.Count; j++)
                {
                    //kolla igenom tarningar. j ska stega upp

                    if (tarningar[j] == i)
                    {
                        break;
                    }
                    // Tested after the match check, so a face found at the last position still
                    // counts; reaching the last die without a match means the face is missing.
                    if (j == tarningar.Count - 1)
                    {

                        return 0;
                    }
                }

            }


            return litenStege;
        }

        /// <summary>
        /// Same search for faces 2 to 6, scoring 20.
        /// </summary>
        public int point_StorStege(List<int> tarningar)
        {
            int storStege = 20;

            //kolla igenom tarningar. i ska stega upp.
            for (int i = 2; i <= 6; i++)
            {
                for (int j = 0; j < tarningar.Count; j++)
                {

                    //kolla igenom tarningar. j ska stega upp

                    if (tarningar[j] == i)
                    {

                        break;
                    }
                    if (j == tarningar.Count - 1)
                    {

                        return 0;
                    }
                }

            }
            return storStege;
        }

        public int point_FullStege(List<int> tarningar)
        {
            //sort the list
            List<int> kopiaTarningar = new List<int>(tarningar);
            kopiaTarningar.Sort();

            int FullStege = 21;

            for (int i = 0; i < kopiaTarningar.Count; i++)
            {
                // Sorted position i must hold i + 1, so only 1, 2, 3 and onward with no gap or
                // repeat scores; six dice 1 to 6 give 21, their sum.
                if (!(kopiaTarningar[i] == (i + 1)))
                {
                    FullStege = 0;
                    break;
                }
            }

            return FullStege;
        }

        public int point_Kak(List<int> tarningar)
        {
            List<int> kopiaTarningar = new List<int>(tarningar);

            kopiaTarningar.Sort();


            int KakTvaPar = 0;
            int KakTretal = 0;



            //kolla från sidorna av kopian och ta bort dem som börrjar vara en match

            for (int i = kopiaTarningar.Count - 1; i > 1; i--)
            {
                if (kopiaTarningar[i] == kopiaTarningar[i - 2])
                {
                    KakTretal = kopiaTarningar[i] * 3;
                    break;
                }
            }

            // With no three of a kind there is no cabin, so the pair scan is skipped.
            if (KakTretal == 0)
            {
                return 0;
            }



            //kolla från sidorna av kopian och ta bort dem som börrjar vara en match
            for (int i = kopiaTarningar.Count - 1; i > 0; i--)
            {
                if (kopiaTarningar[i] == kopiaTarningar[i - 1])
                {
                    // KakTretal / 3 recovers the triple's face so its own dice aren't reused as
                    // the pair: 1, 3, 3, 3, 6, 6 gives 9 + 12 = 21, and 2, 2, 2, 5, 5, 5 takes the
                    // fives as the triple and the twos as the pair for 19.
                    if (KakTretal / 3 != kopiaTarningar[i])
                    {
                        KakTvaPar = KakTretal + kopiaTarningar[i] * 2;
                        break;
                    }
                }
            }

            return KakTvaPar;
        }

        public int point_Hus(List<int> tarningar)
        {
            List<int> kopiaTarningar = new List<int>(tarningar);

            kopiaTarningar.Sort();

            int Hus = 0;

            // After sorting, the first three and the last three dice are equal, with a change
            // between them: 1, 1, 1, 6, 6, 6 scores 21. Needs six dice.
            if (kopiaTarningar[0] == kopiaTarningar[2] &&
                    kopiaTarningar[3] == kopiaTarningar[5] &&
                        kopiaTarningar[2] != kopiaTarningar[3])
            {

                Hus = kopiaTarningar.Sum();

            }

            return Hus;
        }

        public int point_Torn(List<int> tarningar)
        {
            List<int> kopiaTarningar = new List<int>(tarningar);

            kopiaTarningar.Sort();

            int Torn = 0;

            // After sorting, the four equal dice come either first or last, so both layouts are
            // tested: 2, 2, 2, 2, 5, 5 and 1, 1, 4, 4, 4, 4 each score 18.
            if (
                    ((kopiaTarningar[0] == kopiaTarningar[3] &&
                        kopiaTarningar[4] == kopiaTarningar[5]) &&
                        kopiaTarningar[3] != kopiaTarningar[4])
                    ||
                    ((kopiaTarningar[0] == kopiaTarningar[1] &&
                        kopiaTarningar[2] == kopiaTarningar[5]) &&
                        kopiaTarningar[1] != kopiaTarningar[2]))
            {

                Torn = kopiaTarningar.Sum();

            }

            return Torn;
        }

        public int point_Yatzy(List<int> tarningar)
        {
            List<int> kopiaTarningar = new List<int>(tarningar);

            kopiaTarningar.Sort();

            int Yatzy = 0;

            // Equal smallest and largest sorted values mean every die matches; an empty list
            // throws here.
            if (kopiaTarningar[0] == kopiaTarningar[kopiaTarningar.Count - 1])
            {
                // 50 for GameType.Yatzy, 100 for any other game type.
                if(Player.gameType == GameType.Yatzy)   Yatzy = 50;
                else                                    Yatzy = 100;
            }

            return Yatzy;
        }


        public int point_Chance(List<int> tarningar)
        {
            int chance = 0;

            for (int i = 0; i < tarningar.Count; i++)
            {
                chance += tarningar[i];
            }

            return chance;
        }

        /// <summary>
        /// Ids are the same strings as the keys of YatzyGamePlan.pointDict.
        /// </summary>
        public int point(string id, List<int> tarningar)
        {
            switch (id)
            {
                case "ones":

                    return this.point_Antal(tarningar, 1);

                    

                case "twos":
                    return this.point_Antal(tarningar, 2);
                case "threes":
                    return this.point_Antal(tarningar, 3);
                case "fours":
                    return this.point_Antal(tarningar, 4);
                case "fives":
                    return this.point_Antal(tarningar, 5);
                case "sixes":
                    return this.point_Antal(tarningar, 6);
                case "pair":

                    return this.point_Par(tarningar);
                case "twopair":
                    return this.point_TvaPar(tarningar);

                case "threepair":
                    return this.point_TrePar(tarningar);

                case "3ofakind":
                    return this.point_Tretal(tarningar);

                case "4ofakind":
                    return this.point_Fyrtal(tarningar);

                case "5ofakind":
                    return this.point_Femtal(tarningar);

                case "smallstraight":
                    return this.point_LitenStege(tarningar);

                case "largestraight":
                    return this.point_StorStege(tarningar);

                case "fullstraight":
                    return this.point_FullStege(tarningar);

                case "cabin":
                    return this.point_Kak(tarningar);

                case "house":
                    return this.point_Hus(tarningar);

                case "tower":
                    return this.point_Torn(tarningar);

                case "chance":
                    return this.point_Chance(tarningar);

                case "yatzy":
                    return this.point_Yatzy(tarningar);

                default:


                    // -1 is also the value YatzyGamePlan uses for a box not yet filled.
                    return -1;
            }


        }

    }
}
