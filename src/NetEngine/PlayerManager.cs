namespace NetEngine
{
    public class PlayerManager
    {
        public static readonly PlayerManager Instance = new PlayerManager();

        /// <summary>
        /// The signed-in player, set when the server finds the device id.
        /// </summary>
        public PlayerInfo SelfInfo;
    }
}
