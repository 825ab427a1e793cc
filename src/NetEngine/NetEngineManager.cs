using UnityEngine;

namespace NetEngine
{
    public class NetEngineManager
    {
        private const string IMEI = "IMEI";

        public static readonly NetEngineManager instance = new NetEngineManager();

        /// <summary>
        /// The saved device id, or a new one until saveImei keeps it.
        /// </summary>
        public string getImei()
        {
            if (PlayerPrefs.HasKey(IMEI))
            {
                return PlayerPrefs.GetString(IMEI);
            }
            return System.Guid.NewGuid().ToString("N");
        }

        public void saveImei(string imei)
        {
            PlayerPrefs.SetString(IMEI, imei);
        }
    }
}
