/*
 * A player's id, name and game data; UpdatePlayerInfo sends it whole as JSON.
 */
namespace NetEngine
{
    public class PlayerInfo
    {
        public string userId;
        public string name;
        public PlayerData d_userData;
    }
}
