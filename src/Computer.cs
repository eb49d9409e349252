/*
 * Drives a computer-controlled Yatzy player. Each call to AI clears the shared hold flags and
 * walks a fixed priority list of checks over the current dice. It then either writes a score into
 * one open gamePlan category or marks dice in the hold array for another throw. Scoring goes
 * through Ready, which resets the throw counter, counts down the remaining rounds, sets finish on
 * the last one and records in lastPoint which pointDict key changed, by comparing against the
 * snapshot AI took before deciding. The Hold_ helpers only set flags in the hold array that the
 * constructor shares with its caller, so the caller sees the computer's choice. countDices is a
 * small count-per-face record whose ordering puts the most frequent face, and among ties the
 * higher face, first; DicesMestAv and DiceAntalAvMest use it to find that face and its count.
 */
namespace YatzyXNA
{
    using Yatzy;
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// AI returns -1 when it has written a score (through Ready) and 0 when it has only set hold
    /// flags or found nothing to do. A gamePlan category counts as open while its value is -1, and
    /// every write in AI is guarded by that check.
    /// </summary>
    internal class Computer : Player
    {
        // Calculates the points of the maxi yatzy game.
        MaxiYatzy yatzyp = new MaxiYatzy();

        // Constants.
        const int cSix = 6;
        const int cFive = 5;
        const int cFour = 4;
        const int cThree = 3;
        const int cTwo = 2;
        const int cOne = 1;

        // 3 Number of throw for each round of the game.
        const int cNumberOfThrows = 3;

        // Dices that computer, at the mement, wants to hold.
        private bool[] hold;


        /// <summary>
        /// The list created by this initializer is discarded, because the constructor always
        /// assigns the caller's list. AI and the helpers read the current throw from it, and
        /// DicesMestAv and DiceAntalAvMest index entries 0 to 4, so at least five dice are needed.
        /// </summary>
        List<int> tarningar = new List<int>();

        // The copy of the point dictionary. Used to find out what point picked this over.
        Dictionary<string, int> copyGamePlan;

        // Constructor.
        public Computer(string name, List<int> tarningar, bool[] hold)
            : base(name)
        {
            // The dice list and the hold array are stored as references, not copied. Dice changed
            // by the caller are what AI evaluates next, and holds set here are seen by the caller.
            // hold must have at least as many entries as tarningar, since every loop indexes it by
            // dice position.
            this.tarningar = tarningar;
            this.hold = hold;
        }

        // The AI that decides. It uses the Hold_... functions to provide the dices
        // that the computer wants to hold. Then the users can decide to hold theses, also.
        public int AI()
        {
            // Every hold flag is cleared first, so each decision starts with all dice open and
            // never inherits holds from the previous throw. The parameterless Hold_Par relies on
            // this when it skips held dice.
            open_Dices();
            // Snapshot of the score table before any category is written. Ready compares it entry
            // by entry with gamePlan.pointDict to find the key this call changed, so it must be
            // taken before the first assignment below.
            copyGamePlan = new Dictionary<string, int>(gamePlan.pointDict);

            // Gör ett dictionary som liknar gamePlan.
            // I slutet går vi igenom dictionary, finner vi en ändring så spara den i lastPoint.
            
            if (gamePlan.Yatzy == -1 && yatzyp.point_Yatzy(tarningar) > 0)
            {
                // Vi ska få yatzi.
                gamePlan.Yatzy = yatzyp.point_Yatzy(tarningar);
                // Yatzy and both straights are taken as soon as they score above 0, and Kak once
                // it scores above 15, on any throw and before the single faces are considered. A
                // lower Kak score is only accepted further down, after the face and pair checks.
                return Ready();
            }

            else if (gamePlan.LitenStege == -1 && yatzyp.point_LitenStege(tarningar) > 0)
            {
                gamePlan.LitenStege = yatzyp.point_LitenStege(tarningar);
                return Ready();
            }

            else if (gamePlan.StorStege == -1 && yatzyp.point_StorStege(tarningar) > 0)
            {
                gamePlan.StorStege = yatzyp.point_StorStege(tarningar);
                return Ready();
            }

            else if (gamePlan.Kak == -1 && yatzyp.point_Kak(tarningar) > 15)
            {
                gamePlan.Kak = yatzyp.point_Kak(tarningar);
                return Ready();
            }

            // Kollar om sexor är värd något.
            if (yatzyp.point_Antal(tarningar, cSix) > 12)
            {
                // The thresholds in each face block are twice and three times the face value: 12
                // and 18 for sixes, down to 2 and 3 for ones. With countThrow at 0 the block
                // scores; otherwise it only holds dice. Ready resets countThrow to cNumberOfThrows
                // after every score.
                if (countThrow == 0)
                {
                    // Above the higher threshold the face category is preferred, then Fyrtal.
                    // Between the two thresholds TreTal comes before the face category. If every
                    // category named in the chosen branch is filled, nothing returns and the fives
                    // block is tried next.
                    if (yatzyp.point_Antal(tarningar, cSix) > 18)
                    {
                        if (gamePlan.Sexor == -1)
                        {
                            gamePlan.Sexor = yatzyp.point_Antal(tarningar, cSix);
                            return Ready();
                        }
                        else if (gamePlan.Fyrtal == -1)
                        {
                            gamePlan.Fyrtal = yatzyp.point_Fyrtal(tarningar);
                            return Ready();
                        }
                    }
                    else
                    {
                        if (gamePlan.TreTal == -1)
                        {
                            gamePlan.TreTal = yatzyp.point_Tretal(tarningar);
                            return Ready();
                        }
                        else if (gamePlan.Sexor == -1)
                        {
                            gamePlan.Sexor = yatzyp.point_Antal(tarningar, cSix);
                            return Ready();
                        }
                    }
                }
                else
                {
                    // With throws left, all sixes are held while Sexor, Fyrtal or TreTal is open.
                    // Once those are filled, sixes are only kept for an open Yatzy, and only above
                    // the higher threshold of 18.
                    if (gamePlan.Sexor == -1)
                    {
                        Hold_Dices(cSix);
                        return 0;
                    }
                    else if (gamePlan.Fyrtal == -1)
                    {
                        Hold_Dices(cSix);
                        return 0;
                    }
                    else if (gamePlan.TreTal == -1)
                    {
                        Hold_Dices(cSix);
                        return 0;
                    }
                    else if (yatzyp.point_Antal(tarningar, cSix) > 18 && gamePlan.Yatzy == -1)
                    {
                        Hold_Dices(cSix);
                        return 0;
                    }
                }
            }

            // Kollar om femmor är värd något.
            if (yatzyp.point_Antal(tarningar, cFive) > 10)
            {
                // Same pattern as the sixes with thresholds 10 and 15; reached only when no sixes
                // rule returned.
                if (countThrow == 0)
                {
                    if (yatzyp.point_Antal(tarningar, cFive) > 15)
                    {
                        if (gamePlan.Femmor == -1)
                        {
                            gamePlan.Femmor = yatzyp.point_Antal(tarningar, cFive);
                            return Ready();
                        }
                        else if (gamePlan.Fyrtal == -1)
                        {
                            gamePlan.Fyrtal = yatzyp.point_Fyrtal(tarningar);
                            return Ready();
                        }
                    }
                    else
                    {
                        if (gamePlan.TreTal == -1)
                        {
                            gamePlan.TreTal = yatzyp.point_Tretal(tarningar);
                            return Ready();
                        }
                        else if (gamePlan.Femmor == -1)
                        {
                            gamePlan.Femmor = yatzyp.point_Antal(tarningar, cFive);
                            return Ready();
                        }
                    }
                }
                else
                {
                    if (gamePlan.Femmor == -1)
                    {
                        Hold_Dices(cFive);
                        return 0;
                    }
                    else if (gamePlan.Fyrtal == -1)
                    {
                        Hold_Dices(cFive);
                        return 0;
                    }
                    else if (gamePlan.TreTal == -1)
                    {
                        Hold_Dices(cFive);
                        return 0;
                    }
                    else if (yatzyp.point_Antal(tarningar, cFive) > 15 && gamePlan.Yatzy == -1)
                    {
                        Hold_Dices(cFive);
                        return 0;
                    }
                }
            }

            // Kollar om fyror är värd något.
            if (yatzyp.point_Antal(tarningar, cFour) > 8)
            {
                // Fours follow the sixes pattern with thresholds 8 and 12, except for one case.
                // With throws left, an open TreTal alone does not make the computer hold fours.
                if (countThrow == 0)
                {
                    if (yatzyp.point_Antal(tarningar, cFour) > 12)
                    {
                        if (gamePlan.Fyraor == -1)
                        {
                            gamePlan.Fyraor = yatzyp.point_Antal(tarningar, cFour);
                            return Ready();
                        }
                        else if (gamePlan.Fyrtal == -1)
                        {
                            gamePlan.Fyrtal = yatzyp.point_Fyrtal(tarningar);
                            return Ready();
                        }
                    }
                    else
                    {
                        if (gamePlan.TreTal == -1)
                        {
                            gamePlan.TreTal = yatzyp.point_Tretal(tarningar);
                            return Ready();
                        }
                        else if (gamePlan.Fyraor == -1)
                        {
                            gamePlan.Fyraor = yatzyp.point_Antal(tarningar, cFour);
                            return Ready();
                        }
                    }
                }
                else
                {
                    if (gamePlan.Fyraor == -1)
                    {
                        Hold_Dices(cFour);
                        return 0;
                    }
                    else if (gamePlan.Fyrtal == -1)
                    {
                        Hold_Dices(cFour);
                        return 0;
                    }
                    else if (yatzyp.point_Antal(tarningar, cFour) > 12 && gamePlan.Yatzy == -1)
                    {
                        Hold_Dices(cFour);
                        return 0;
                    }
                }
            }

            // Kollar om treor är värd något.
            if (yatzyp.point_Antal(tarningar, cThree) > 6)
            {
                // From threes downward TreTal is no longer considered. Between the two thresholds
                // (6 and 9 for threes) only Treor is scored; above the higher one, Treor then
                // Fyrtal. With throws left, threes are held for Treor or, above 9, for an open
                // Yatzy.
                if (countThrow == 0)
                {
                    if (yatzyp.point_Antal(tarningar, cThree) > 9)
                    {
                        if (gamePlan.Treor == -1)
                        {
                            gamePlan.Treor = yatzyp.point_Antal(tarningar, cThree);
                            return Ready();
                        }
                        else if (gamePlan.Fyrtal == -1)
                        {
                            gamePlan.Fyrtal = yatzyp.point_Fyrtal(tarningar);
                            return Ready();
                        }
                    }
                    else
                    {
                        if (gamePlan.Treor == -1)
                        {
                            gamePlan.Treor = yatzyp.point_Antal(tarningar, cThree);
                            return Ready();
                        }
                    }
                }
                else
                {
                    if (gamePlan.Treor == -1)
                    {
                        Hold_Dices(cThree);
                        return 0;
                    }
                    else if (yatzyp.point_Antal(tarningar, cThree) > 9 && gamePlan.Yatzy == -1)
                    {
                        Hold_Dices(cThree);
                        return 0;
                    }
                }
            }

            // Kollar om tvåor är värd något.
            if (yatzyp.point_Antal(tarningar, cTwo) > 4)
            {
                // Twos repeat the threes rules with thresholds 4 and 6.
                if (countThrow == 0)
                {
                    if (yatzyp.point_Antal(tarningar, cTwo) > 6)
                    {
                        if (gamePlan.Tvaor == -1)
                        {
                            gamePlan.Tvaor = yatzyp.point_Antal(tarningar, cTwo);
                            return Ready();
                        }
                        else if (gamePlan.Fyrtal == -1)
                        {
                            gamePlan.Fyrtal = yatzyp.point_Fyrtal(tarningar);
                            return Ready();
                        }
                    }
                    else
                    {
                        if (gamePlan.Tvaor == -1)
                        {
                            gamePlan.Tvaor = yatzyp.point_Antal(tarningar, cTwo);
                            return Ready();
                        }
                    }
                }
                else
                {
                    if (gamePlan.Tvaor == -1)
                    {
                        Hold_Dices(cTwo);
                        return 0;
                    }
                    else if (yatzyp.point_Antal(tarningar, cTwo) > 6 && gamePlan.Yatzy == -1)
                    {
                        Hold_Dices(cTwo);
                        return 0;
                    }
                }
            }

            // Kollar om ettor är värd något.
            if (yatzyp.point_Antal(tarningar, cOne) > 2)
            {
                // Ones repeat them with thresholds 2 and 3. When Ettor is filled and the value is
                // not above 3, this block does nothing.
                if (countThrow == 0)
                {
                    if (yatzyp.point_Antal(tarningar, cOne) > 3)
                    {
                        if (gamePlan.Ettor == -1)
                        {
                            gamePlan.Ettor = yatzyp.point_Antal(tarningar, cOne);
                            return Ready();
                        }
                        else if (gamePlan.Fyrtal == -1)
                        {
                            gamePlan.Fyrtal = yatzyp.point_Fyrtal(tarningar);
                            return Ready();
                        }
                    }
                    else
                    {
                        if (gamePlan.Ettor == -1)
                        {
                            gamePlan.Ettor = yatzyp.point_Antal(tarningar, cOne);
                            return Ready();
                        }
                    }
                }
                else
                {
                    if (gamePlan.Ettor == -1)
                    {
                        Hold_Dices(cOne);
                        return 0;
                    }
                    else if (yatzyp.point_Antal(tarningar, cOne) > 3 && gamePlan.Yatzy == -1)
                    {
                        Hold_Dices(cOne);
                        return 0;
                    }
                }
            }

            // Kollar om tvåpar är värd något.
            if (yatzyp.point_TvaPar(tarningar) > 17)
            {
                // Two pairs are only considered when point_TvaPar exceeds 17. With throws left,
                // both pairs are held while TvaPar or Kak is open.
                if (countThrow == 0)
                {
                    if (gamePlan.TvaPar == -1)
                    {
                        gamePlan.TvaPar = yatzyp.point_TvaPar(tarningar);
                        return Ready();
                    }
                }
                else
                {
                    if (gamePlan.TvaPar == -1)
                    {
                        // Holds the highest qualifying face and then the highest other qualifying
                        // face; Hold_TwoPar shows how its two Hold_Par calls chain.
                        Hold_TwoPar();
                        return 0;
                    }
                    else if (gamePlan.Kak == -1)
                    {
                        Hold_TwoPar();
                        return 0;
                    }
                }
            }

            // Kollar om par är värd något.
            if (yatzyp.point_Par(tarningar) > 7)
            {
                // Par is scored on the last throw when point_Par exceeds 7. With throws left the
                // pair is held, and if TvaPar is also open a high kicker is added.
                if (countThrow == 0)
                {
                    if (gamePlan.Par == -1)
                    {
                        gamePlan.Par = yatzyp.point_Par(tarningar);
                        return Ready();
                    }
                }
                else
                {
                    if (gamePlan.Par == -1 && gamePlan.TvaPar == -1)
                    {
                        // The parameterless overload skips held dice, but all dice are open here
                        // after open_Dices. It holds two dice of the highest face passing its gate
                        // and returns that face, or 0.
                        int temp = Hold_Par();

                        // BigestOpenDice gives 5 or 6 only if such a die is still unheld after the
                        // pair; Hold_Biggest then holds one die of the highest face other than the
                        // pair's. Example: with a pair of 3s held and an open 6, 6 > 4, so one 6
                        // is kept too.
                        if (BigestOpenDice() > 4)
                        {
                            Hold_Biggest(temp);
                        }

                        return 0;
                    }
                    else if (gamePlan.Par == -1)
                    {
                        // With TvaPar filled, only the pair itself is kept, without a kicker.
                        Hold_Par();
                        return 0;
                    }
                }
            }

            // Kollar om kak fixar det; att den har raderat föregående kast
            if (gamePlan.Kak == -1 && yatzyp.point_Kak(tarningar) > 0)
            {
                // Any positive Kak is accepted here, since the earlier check demanded more than
                // 15. It applies on every throw, ahead of both the lower hold rules and the
                // last-throw fallback.
                gamePlan.Kak = yatzyp.point_Kak(tarningar);
                return Ready();
            }

            //Undersöker om något av de vanliga finns att ta
            if (countThrow != 0)
            {
                // From here on, with throws left and no earlier rule returned, the thresholds
                // equal the face value: 6 for sixes down to 1 for ones. Each face is held only for
                // its own open category, before pairs and straights are tried.
                if (yatzyp.point_Antal(tarningar, cSix) > 6)
                {
                    if (gamePlan.Sexor == -1)
                    {
                        Hold_Dices(cSix);
                        return 0;
                    }
                }

                if (yatzyp.point_Antal(tarningar, cFive) > 5)
                {
                    if (gamePlan.Femmor == -1)
                    {
                        Hold_Dices(cFive);
                        return 0;
                    }
                }

                if (yatzyp.point_Antal(tarningar, cFour) > 4)
                {
                    if (gamePlan.Fyraor == -1)
                    {
                        Hold_Dices(cFour);
                        return 0;
                    }
                } 

                if (yatzyp.point_Antal(tarningar, cThree) > 3)
                {
                    if (gamePlan.Treor == -1)
                    {
                        Hold_Dices(cThree);
                        return 0;
                    }
                }

                if (yatzyp.point_Antal(tarningar, cTwo) > 2)
                {
                    if (gamePlan.Tvaor == -1)
                    {
                        Hold_Dices(cTwo);
                        return 0;
                    }

                }

                if (yatzyp.point_Antal(tarningar, cOne) > 1)
                {
                    if (gamePlan.Ettor == -1)
                    {
                        Hold_Dices(cOne);
                        return 0;
                    }
                }

                //Pars
                if (yatzyp.point_Par(tarningar) > 7)
                {
                    // A pair value above 7 reaches this point only when Par is already filled,
                    // because the earlier Par block returns whenever Par is open. The pair and a 5
                    // or 6 kicker are then kept for TvaPar.
                    if (gamePlan.TvaPar == -1)
                    {
                        int temp = Hold_Par();

                        if (BigestOpenDice() > 4)
                        {
                            Hold_Biggest(temp);
                        }

                        return 0;
                    }
                }

                //Stor stege
                if (gamePlan.StorStege == -1)
                {
                    // A big straight is chased in two cases: point_Antal for ones is below 2 and
                    // no face repeats among the first five dice, or that ones value is 0 and no
                    // face appears three times. Example: dice 6,5,4,3,3 give DiceAntalAvMest 2,
                    // which fails the first rule's < 2, so the second rule decides.
                    if (yatzyp.point_Antal(tarningar, cOne) < 2 && DiceAntalAvMest() < 2)
                    {
                        Hold_BigStraight();
                        return 0;
                    }
                    else if (yatzyp.point_Antal(tarningar, cOne) == 0 && DiceAntalAvMest() < 3)
                    {
                        Hold_BigStraight();
                        return 0;
                    }
                }
                //Liten stege
                else if (gamePlan.LitenStege == -1)
                {
                    // Because of the else, this is considered only once StorStege is filled. The
                    // same two rules apply, using the sixes value (below 7, or 0) in place of the
                    // ones.
                    if (yatzyp.point_Antal(tarningar, cSix) < 7 && DiceAntalAvMest() < 2)
                    {
                        Hold_LittleStraight();
                        return 0;
                    }
                    else if (yatzyp.point_Antal(tarningar, cSix) == 0 && DiceAntalAvMest() < 3)
                    {
                        Hold_LittleStraight();
                        return 0;
                    }
                }

                // Last single-face holds for sixes, fives and fours: any such die is kept for its
                // open category, ahead of chasing Yatzy or Fyrtal below.
                if (yatzyp.point_Antal(tarningar, cSix) > 0)
                {
                    if (gamePlan.Sexor == -1)
                    {
                        Hold_Dices(cSix);
                        return 0;
                    }
                }

                if (yatzyp.point_Antal(tarningar, cFive) > 0)
                {
                    if (gamePlan.Femmor == -1)
                    {
                        Hold_Dices(cFive);
                        return 0;
                    }
                }

                if (yatzyp.point_Antal(tarningar, cFour) > 0)
                {
                    if (gamePlan.Fyraor == -1)
                    {
                        Hold_Dices(cFour);
                        return 0;
                    }
                }
               
                // With Yatzy or Fyrtal open, the most frequent face is held, with ties going to
                // the higher face, so dice 2,2,5,5,1 keep both 5s. This returns before the threes,
                // twos and ones holds are reached.
                if (gamePlan.Yatzy == -1 || gamePlan.Fyrtal == -1)
                {
                    Hold_Dices(DicesMestAv());
                    return 0;
                }


                if (yatzyp.point_Antal(tarningar, cThree) > 0)
                {
                    if (gamePlan.Treor == -1)
                    {
                        Hold_Dices(cThree);
                        return 0;
                    }
                }

                if (yatzyp.point_Antal(tarningar, cTwo) > 0)
                {
                    if (gamePlan.Tvaor == -1)
                    {
                        Hold_Dices(cTwo);
                        return 0;
                    }

                }

                if (yatzyp.point_Antal(tarningar, cOne) > 0)
                {
                    if (gamePlan.Ettor == -1)
                    {
                        Hold_Dices(cOne);
                        return 0;
                    }
                }

                //Stor stege

                if(gamePlan.StorStege == -1)
                {
                    // Final fallback with throws left: one die of each face from 6 to 2 is held,
                    // or from 5 to 1 when only LitenStege is open. If both straights are filled,
                    // AI falls through and returns 0 with every die open.
                    Hold_BigStraight();
                    return 0;
                }

                //Liten stege

                else if (gamePlan.LitenStege == -1)
                {
                    Hold_LittleStraight();
                    return 0;
                }
            }

            #region slaup

            else
            {
                // Last throw and nothing above scored, so Chans is used first, before any dump
                // choice.
                if (gamePlan.Chans == -1)
                {
                    gamePlan.Chans = yatzyp.point_Chance(tarningar);
                    return Ready();
                }

                // A single-face category is taken when getSum() plus its score would exceed 62,
                // checked from ones up to sixes. Example: getSum() of 55 and a score of 8 give 63,
                // so that category is written.
                if (gamePlan.Ettor == -1 &&
                    gamePlan.getSum() + yatzyp.point_Antal(tarningar, cOne) > 62)
                {
                    gamePlan.Ettor = yatzyp.point_Antal(tarningar, cOne);
                    return Ready();
                }

                if (gamePlan.Tvaor == -1 &&
                    gamePlan.getSum() + yatzyp.point_Antal(tarningar, cTwo) > 62)
                {
                    gamePlan.Tvaor = yatzyp.point_Antal(tarningar, cTwo);
                    return Ready();
                }

                if (gamePlan.Treor == -1 &&
                    gamePlan.getSum() + yatzyp.point_Antal(tarningar, cThree) > 62)
                {
                    gamePlan.Treor = yatzyp.point_Antal(tarningar, cThree);
                    return Ready();
                }

                if (gamePlan.Fyraor == -1 &&
                    gamePlan.getSum() + yatzyp.point_Antal(tarningar, cFour) > 62)
                {
                    gamePlan.Fyraor = yatzyp.point_Antal(tarningar, cFour);
                    return Ready();
                }

                if (gamePlan.Femmor == -1 &&
                    gamePlan.getSum() + yatzyp.point_Antal(tarningar, cFive) > 62)
                {
                    gamePlan.Femmor = yatzyp.point_Antal(tarningar, cFive);
                    return Ready();
                }

                if (gamePlan.Sexor == -1 &&
                    gamePlan.getSum() + yatzyp.point_Antal(tarningar, cSix) > 62)
                {
                    gamePlan.Sexor = yatzyp.point_Antal(tarningar, cSix);
                    return Ready();
                }

                // Otherwise categories are filled in a fixed dump order. Ettor takes whatever it
                // scores; the straights and Yatzy are set to 0 directly; the other combinations
                // and faces get their actual score.
                if (gamePlan.Ettor == -1)
                {
                    gamePlan.Ettor = yatzyp.point_Antal(tarningar, cOne);
                    return Ready();
                }

                if (gamePlan.LitenStege == -1)
                {
                    // Written as 0 without asking MaxiYatzy: a positive straight score would
                    // already have been taken at the top of AI while the category was open.
                    gamePlan.LitenStege = 0;
                    return Ready();
                }

                if (gamePlan.StorStege == -1)
                {
                    gamePlan.StorStege = 0;
                    return Ready();
                }

                if (gamePlan.Kak == -1)
                {
                    gamePlan.Kak = yatzyp.point_Kak(tarningar);
                    return Ready();
                }

                if (gamePlan.Fyrtal == -1)
                {
                    gamePlan.Fyrtal = yatzyp.point_Fyrtal(tarningar);
                    return Ready();
                }

                if (gamePlan.TreTal == -1)
                {
                    gamePlan.TreTal = yatzyp.point_Tretal(tarningar);
                    return Ready();
                }

                if (gamePlan.Par == -1)
                {
                    gamePlan.Par = yatzyp.point_Par(tarningar);
                    return Ready();
                }

                if (gamePlan.TvaPar == -1)
                {
                    gamePlan.TvaPar = yatzyp.point_TvaPar(tarningar);
                    return Ready();
                }

                if (gamePlan.Yatzy == -1)
                {
                    gamePlan.Yatzy = 0;
                    return Ready();
                }

                if (gamePlan.Tvaor == -1)
                {
                    gamePlan.Tvaor = yatzyp.point_Antal(tarningar, cTwo);
                    return Ready();
                }

                if (gamePlan.Treor == -1)
                {
                    gamePlan.Treor = yatzyp.point_Antal(tarningar, cThree);
                    return Ready();
                }

                if (gamePlan.Fyraor == -1)
                {
                    gamePlan.Fyraor = yatzyp.point_Antal(tarningar, cFour);
                    return Ready();
                }

                if (gamePlan.Femmor == -1)
                {
                    gamePlan.Femmor = yatzyp.point_Antal(tarningar, cFive);
                    return Ready();
                }

                if (gamePlan.Sexor == -1)
                {
                    gamePlan.Sexor = yatzyp.point_Antal(tarningar, cSix);
                    return Ready();
                }
            }

            #endregion

            // Reached only when nothing was held or scored. With throws left every die stays open;
            // on the last throw every category checked above is already filled.
            return 0;
        }
        /***************************************************************/
        private int Ready()
        {
            // Ends the computer's turn: countThrow goes back to cNumberOfThrows (3) and one round
            // is consumed. AI returns this method's result, always -1, so callers can tell a score
            // from a hold result of 0.
            countThrow = cNumberOfThrows;
            RoundsSet--;

            // Går igenom nyckel,ord par två dictionaries. Hittar den skillnad som skapats av datorn så registrerar vi det, för lastPoint.
            foreach (var kvp in copyGamePlan)
            {
                // Any key whose value differs from the snapshot is a candidate, and the totals are
                // skipped because they change along with the category. If several category keys
                // differ, whichever the loop visits last ends up in lastPoint.
                if (kvp.Value == gamePlan.pointDict[kvp.Key])
                {
                    // Else fortsätt leta.
                }
                else
                {
                    // Vilket värde har ändrats?
                    // Denna kan ha fastna på fel värde om sumBig and score ändras samtidigt.
                    if (kvp.Key != "sumBig" && kvp.Key != "score" && kvp.Key != "bonus" && kvp.Key != "sum")
                    lastPoint = kvp.Key;
                }
            }

            // finish turns true only when the decrement above brings RoundsSet to exactly 0.
            if (RoundsSet == 0)
            {
                finish = true;
            }

            return -1;
        }

        public void open_Dices()
        {
            // The loop runs over tarningar.Count, so hold entries beyond the number of dice are
            // left unchanged.
            for (int i = 0; i < tarningar.Count; i++)
            {
                //Öppna
                if (hold[i])
                {
                    hold[i] = false;
                }
            }
        }

        public void Hold_Dices(int value)
        {
            // Adds a hold for every die showing value without clearing any other hold, so
            // successive calls in one decision accumulate. A value that no die shows changes
            // nothing.
            for (int i = 0; i < tarningar.Count; i++)
            {
                if (tarningar[i] == value)
                {
                    hold[i] = true;
                }
            }
        }

        //Retunerar tärningsvärdet som ska hållas
        public int Hold_Par()
        {
            // Scans faces 6 down to 1. For a face whose point_Antal exceeds the face itself, it
            // holds unheld dice of that face until two new ones are held and returns that face; 0
            // means two were never held. count is declared in the loop header, so it keeps its
            // value when the scan moves to a lower face.
            for (int count = 0, y = 6; y > 0; y--)
            {
                //om tärningen i fråga finns i tillräcklig omgång
                if (yatzyp.point_Antal(tarningar, y) > y)
                {
                    for (int k = 0; k < tarningar.Count; k++)
                    {
                        //hålla alla tärningar ur yatzyp.tar som har ett visst värde
                        if (!hold[k])
                        {
                            if (tarningar[k] == y)
                            {
                                hold[k] = true;
                                count++;
                                if (count == 2)
                                    return y;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Unlike the parameterless version, this holds matching dice whether or not they are
        /// already held and skips the face notDice. It stops at the first face that passes the
        /// gate; the break leads to 0 if that face did not yield two dice.
        /// </summary>
        public int Hold_Par(int notDice)
        {

            for (int count = 0, y = 6; y > 0; y--)
            {
                if (notDice == y)
                { }
                else
                    //om tärningen i fråga finns i tillräcklig omgång
                    if (yatzyp.point_Antal(tarningar, y) > y)
                    {
                        for (int k = 0; k < tarningar.Count; k++)
                        {
                            //hålla alla tärningar ur yatzyp.tar som har ett visst värde
                            if (tarningar[k] == y)
                            {
                                hold[k] = true;
                                count++;
                                if (count == 2)
                                    return y;
                            }
                        }
                        break;
                    }
            }
            return 0;
        }

        public void Hold_TwoPar()
        {
            // Hold_Par(0) binds to the int overload, and 0 excludes no face because faces run from
            // 1 to 6. The inner call holds the highest face passing the gate and returns it; the
            // outer call skips that face and holds the next one. Example: if 6 and 3 both pass,
            // the 6s are held, 6 is returned, then the 3s are held.
            Hold_Par(Hold_Par(0));
        }

        /// <summary>
        /// Finds the highest face other than butNot that any die shows and holds one unheld die of
        /// it. The outer break stops after that face even when all its dice were already held, in
        /// which case nothing new is held.
        /// </summary>
        public void Hold_Biggest(int butNot)
        {
            for (int y = 6; y > 0; y--)
            {
                if (butNot == y)
                { }
                else if(yatzyp.point_Antal(tarningar, y) > 0)
                {
                        for (int k = 0; k < tarningar.Count; k++)
                        {
                            if (!hold[k])
                            {
                                if (tarningar[k] == y)
                                {
                                    hold[k] = true;
                                    break;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Holds the first die, by index, of each face from 5 down to 1 that appears, one per face,
        /// whether or not it was already held. Other dice, including sixes and duplicates, keep
        /// their current flag.
        /// </summary>
        public void Hold_LittleStraight()
        {
            for (int y = 5; y > 0; y--)
                if (yatzyp.point_Antal(tarningar, y) > 0)
                {
                    for (int k = 0; k < tarningar.Count; k++)
                    {
                        if (tarningar[k] == y)
                        {
                            hold[k] = true;
                            break;
                        }
                    }
                }
        }

        /// <summary>
        /// Same as Hold_LittleStraight over faces 6 down to 2, so ones are never held here.
        /// </summary>
        public void Hold_BigStraight()
        {
            for (int y = 6; y > 1; y--)
                if (yatzyp.point_Antal(tarningar, y) > 0)
                {
                    for (int k = 0; k < tarningar.Count; k++)
                    {
                        if (tarningar[k] == y)
                        {
                            hold[k] = true;
                            break;
                        }
                    }
                }
        }

        /// <summary>
        /// Returns the highest face from 6 to 2 that has at least one unheld die, or 0. A 1 is
        /// never returned because the loop stops before it.
        /// </summary>
        public int BigestOpenDice()
        {
            for (int y = 6; y > 1; y--)
                if (yatzyp.point_Antal(tarningar, y) > 0)
                {
                    for (int k = 0; k < tarningar.Count; k++)
                    {
                        if (tarningar[k] == y && !hold[k])
                        {
                            return y;
                        }
                    }
                }

            return 0;
        }

        /// <summary>
        /// Builds one counter per face 1 to 6, counts only the first five dice and sorts so the
        /// most frequent face comes first, with ties going to the higher face. Example: dice
        /// 2,2,5,5,1 give count 2 for both faces 2 and 5, and 5 is returned.
        /// </summary>
        public int DicesMestAv()
        {
            //Skapa list med tarnings objekt


            List<countDices> mangd = new List<countDices>();
            for (int i = 1; i < 7; i++)
            {
                mangd.Add(new countDices(i));
            }

            //Räkna upp varje tarning
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (tarningar[j] == i + 1)
                    {
                        mangd[i].antal++;
                    }

                }
            }

            // Sortera
            mangd.Sort();

            return mangd[0].diceId;
        }

        /// <summary>
        /// Uses the same counting and order as DicesMestAv but returns the top count, from 1 to 5
        /// when the first five dice show faces 1 to 6. AI reads a result below 2 as no repeated
        /// face among those dice.
        /// </summary>
        public int DiceAntalAvMest()
        {
            List<countDices> mangd = new List<countDices>();
            for (int i = 1; i < 7; i++)
            {
                mangd.Add(new countDices(i));
            }

            //Räkna upp varje tarning
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (tarningar[j] == i+1)
                    {
                        mangd[i].antal++;
                    }

                }
            }

            // Sortera
            mangd.Sort();

            return mangd[0].antal;
        }
    }

    /// <summary>
    /// Pairs a face (diceId) with how many dice show it (antal); its ordering lets List.Sort put
    /// the most frequent face first.
    /// </summary>
    class countDices : IComparable<countDices>
    {

        /// <summary>
        /// antal starts at 0 and is raised by the counting loops; diceId is set once by the
        /// constructor.
        /// </summary>
        public int diceId, antal = 0;

        public countDices(int diceId)
        {
            this.diceId = diceId;
        }

        public int CompareTo(countDices other)
        {
            // Compares other against this rather than the reverse, which gives descending order:
            // higher antal first, and on equal antal the higher diceId first. Example: face 5 with
            // count 2 sorts before face 2 with count 2, which sorts before face 1 with count 1.
            if (other.antal == this.antal)
                return other.diceId.CompareTo(this.diceId);
            else
                return other.antal.CompareTo(this.antal);
        }
    }
}
