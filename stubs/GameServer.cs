// Stand-in for the game's server, started with the game in the same process. It keeps each player as
// players/<user id>.json and the activity list as activities.json in the folder that the setting
// GUNGAME_SERVER names (default: ./server), and answers the four calls that NetEngine.Messager makes.
// An answer is the stored JSON text, or null where the call fails.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public static class Server
    {
        private static string Folder =>
            Directory.CreateDirectory(Path.GetFullPath(Environment.GetEnvironmentVariable("GUNGAME_SERVER") ?? "server")).FullName;

        private static string PlayerFile(string userId) =>
            Path.Combine(Directory.CreateDirectory(Path.Combine(Folder, "players")).FullName, userId + ".json");

        public static string FindByUserId(string userId)
        {
            string file = PlayerFile(userId);
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }

        /// <summary>Stores the whole player, a new one included.</summary>
        public static string UpdatePlayerInfo(string userId, string player)
        {
            File.WriteAllText(PlayerFile(userId), player);
            return player;
        }

        /// <summary>Sets those keys of the player's data (d_userData); numbers are kept as numbers.</summary>
        public static string RoleUploadKVChip(string userId, string[] keys, string[] values)
        {
            string stored = FindByUserId(userId);
            if (stored == null)
                return null;
            JObject player = JObject.Parse(stored);
            for (int i = 0; i < keys.Length; i++)
                player["d_userData"][keys[i]] = long.TryParse(values[i], out long n) ? new JValue(n) : new JValue(values[i]);
            return UpdatePlayerInfo(userId, player.ToString());
        }

        public static string ActivityList()
        {
            string file = Path.Combine(Folder, "activities.json");
            return File.Exists(file) ? File.ReadAllText(file) : "{\"arrayData\":[]}";
        }
    }
}
