using GameServer;
using System.Collections.Generic;
using UnityEngine;

namespace NetEngine
{
    /// <summary>
    /// Sends the game's requests to its server. As over a network, each answer comes back on a later
    /// frame: the server's reply through the success callback, or the reason through the fail one.
    /// </summary>
    public class Messager : MonoBehaviour
    {
        private static Messager s_Instance = null;

        public static Messager Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new GameObject("Messager").AddComponent<Messager>();
                }
                return s_Instance;
            }
        }

        private Queue<System.Action> answers = new Queue<System.Action>();

        public void FindByUserId(string userId, DelegateGameDataSuccessCallBack onSuccess, DelegateGameDataFailCallBack onFail)
        {
            Answer(Server.FindByUserId(userId), onSuccess, onFail);
        }

        public void ActivityList(DelegateGameDataSuccessCallBack onSuccess, DelegateGameDataFailCallBack onFail)
        {
            Answer(Server.ActivityList(), onSuccess, onFail);
        }

        /// <summary>
        /// Sets these keys of the signed-in player's data on the server.
        /// </summary>
        public void RoleUploadKVChip(string[] keys, string[] values, DelegateGameDataSuccessCallBack onSuccess, DelegateGameDataFailCallBack onFail)
        {
            Answer(Server.RoleUploadKVChip(PlayerManager.Instance.SelfInfo.userId, keys, values), onSuccess, onFail);
        }

        public void UpdatePlayerInfo(PlayerInfo info, DelegateGameDataSuccessCallBack onSuccess, DelegateGameDataFailCallBack onFail)
        {
            Answer(Server.UpdatePlayerInfo(info.userId, JsonParser.ToString(info)), onSuccess, onFail);
        }

        private void Answer(string reply, DelegateGameDataSuccessCallBack onSuccess, DelegateGameDataFailCallBack onFail)
        {
            answers.Enqueue(() =>
            {
                if (reply != null && onSuccess != null)
                {
                    onSuccess(reply);
                }
                else if (reply == null && onFail != null)
                {
                    onFail("player not found");
                }
            });
        }

        void Update()
        {
            while (answers.Count > 0)
            {
                answers.Dequeue()();
            }
        }
    }
}
