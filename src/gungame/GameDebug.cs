/*
 * Inspector switches for publishing and testing, exposed through a static Instance set in Awake;
 * other code reads Instance, so this object must wake before them.
 */
using UnityEngine;

namespace gungame
{
    public class GameDebug : MonoBehaviour
    {
        //发布相关
        [Header("Publishing")]

        public bool HIDE_UNITY_AD = false;//隐藏广告
        public bool HIDE_SHOP = false;//隐藏商店


        [Header("Test")]

        public bool CLEAR_STORAGE = false;//是否需要清理缓存

        public bool NO_SOUND = false;//测试没声音

        public bool MORE_CURRENCIES = false;//more currencies for test
        //道具
        public bool PROP_TEST = false;//道具测试
        public PropType propType = PropType.None;//道具类型

        public bool GAME_NO_ROTATE = false;//游戏中跑道和场景物件不转动
        public bool SHOW_NO_ROTATE = false;//展示时物件不转动

        [Header("Gun")]

        //枪械相关
        public bool UNLOCK_GUNS = false;//解锁所有的枪械

        public static GameDebug Instance;//调试的实例

        void Awake()
        {
            Instance = this;

            if (CLEAR_STORAGE)
            {
                // Wipes every PlayerPrefs key, including the used gun id that GunData stores
                // there.
                PlayerPrefs.DeleteAll();
            }

            if (NO_SOUND)
            {
                // Mutes globally, the same setting SoundManager.setEnabled writes.
                AudioListener.volume = 0;
            }
        }

    }
}
