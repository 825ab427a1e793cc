/*
 * Holds one shared instance carrying the activity list as strings.
 */
namespace NetEngine
{
    public class GameInfoManager
    {
        public static readonly GameInfoManager instance = new GameInfoManager();

        public string[] DataActivityList;
    }
}
