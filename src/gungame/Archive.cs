/*
 * Reads and writes whole byte files under Application.persistentDataPath, joined to the given name
 * with a slash; a missing file reads as null instead of throwing.
 */
using UnityEngine;
using System.IO;

namespace gungame
{
    public class Archive
    {
        //读取数据
        public static byte[] Read(string name)
        {
            name = Application.persistentDataPath + "/" + name;
            if (File.Exists(name))
            {
                FileStream fs = new FileStream(name, FileMode.Open, FileAccess.Read);
                int length = (int)fs.Length;
                byte[] data = new byte[length];
                fs.Read(data, 0, length);
                fs.Close();
                return data;
            }
            else
            {
                return null;
            }
        }

        //保存数据 
        public static void Save(string name, byte[] data)
        {
            name = Application.persistentDataPath + "/" + name;
            // FileMode.Create truncates an existing file, so each save replaces the previous
            // contents entirely.
            FileStream fs = new FileStream(name, FileMode.Create, FileAccess.Write);
            fs.Write(data, 0, data.Length);
            fs.Close();
        }
    }
}
