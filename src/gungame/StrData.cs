/*
 * Holds the GameDB string table, indexed by STR value and optionally formatted, and builds once a
 * string of every distinct character in the table plus a fixed set of ASCII and full-width
 * symbols.
 */
using System;
using System.Text;

namespace gungame
{
    public class StrData
    {
        private static String allCharacters = null;
        private static String[] strData;

        public static void init()
        {
            strData = MyGame.GameDB.strTable;
            getAllCharacters();
        }

        public static String GetStr(STR index)
        {
            // Uses the enum's int value as the index, so STR order must match strTable; a value
            // past the end throws IndexOutOfRangeException.
            String result = strData[(int)index];
            return result;
        }

        public static String GetStr(STR index, object value)
        {
            String result = strData[(int)index];
            // The entry supplies the {0} and {1} placeholders for String.Format.
            result = String.Format(result, value);
            return result;
        }

        public static String GetStr(STR index, object value, object value2)
        {
            String result = strData[(int)index];
            result = String.Format(result, value, value2);
            return result;
        }

        public static String getAllCharacters()
        {
            if (allCharacters == null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string s in strData)
                {
                    for (int i = 0; i < s.Length; i++)
                    {
                        char c = s[i];
                        // Rebuilds the builder string per character to skip repeats, so cost grows
                        // with the square of the table size.
                        if (sb.ToString().IndexOf(c.ToString()) == -1)
                        {
                            sb.Append(c);
                        }
                    }
                }
                //一些特殊符合

                sb.Append("1234567890asdfghjklqwertyuiopzxcvbnmQWERTYUIOPASDFGHJKLZXCVBNM!@#$%^&*()_+{}|\":<>?,./;'[]\\=-`~~！@#￥%……&*（）——+=-~·{}|【】、：“；‘《》？，。/");
                allCharacters = sb.ToString();
                UnityEngine.Debug.LogWarning(">>>"+allCharacters);
            }
            return allCharacters;
        }
    }
}
