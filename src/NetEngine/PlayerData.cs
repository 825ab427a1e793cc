using System.Collections.Generic;

namespace NetEngine
{
    /// <summary>
    /// A player's game data as the server keeps it: coins, best score, and for every GunID whether
    /// the player owns that gun.
    /// </summary>
    public class PlayerData
    {
        public int money;
        public int score;
        public Dictionary<GunID, bool> guns;
    }
}
