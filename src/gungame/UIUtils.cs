using UnityEngine;

namespace gungame
{
    public static class UIUtils
    {
        /// <summary>
        /// The child at this path, or null where it is missing.
        /// </summary>
        public static GameObject getGameObject(this GameObject item, string path)
        {
            Transform child = item.transform.Find(path);
            return child == null ? null : child.gameObject;
        }

        public static T getComponent<T>(this GameObject item, string path)
        {
            GameObject child = item.getGameObject(path);
            return child == null ? default(T) : child.GetComponent<T>();
        }

        /// <summary>
        /// Adds the screen to the child at this path and runs its Init.
        /// </summary>
        public static T addComponent<T>(this GameObject item, string path) where T : IScreen
        {
            GameObject child = item.getGameObject(path);
            T screen = child.AddComponent<T>();
            screen.SetRoot(child);
            screen.Init(child);
            return screen;
        }
    }
}
