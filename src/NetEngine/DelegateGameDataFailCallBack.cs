/*
 * Callback type that takes a single string when game data fails.
 */
namespace NetEngine
{
    public delegate void DelegateGameDataFailCallBack(string data);
}
