/*
 * Serializable container for a registration and separate player lists for MaxiYatzy and Yatzy.
 */
using System;
using System.Collections.Generic;

namespace YatzyXNA
{
    [Serializable]
    class Higscore_reg
    {
       
        public registration reg;
        public List<Player> MaxiYatzy;
        public List<Player> Yatzy;
       
    }
}
