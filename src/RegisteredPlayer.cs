/*
 * Player subtype with a Key string and a time counter; its rounds come from the static gameType
 * when it is built.
 */
using System;
namespace YatzyXNA
{
    [Serializable]
    class RegisteredPlayer : Player
    {
        public string Key = "";
        public int time = 8;
        public RegisteredPlayer()
            : base("")
        {

        }


    }

}
