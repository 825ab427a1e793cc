/*
 * Callback type that takes a single string when game data succeeds.
 */
namespace NetEngine
{
    public delegate void DelegateGameDataSuccessCallBack(string data);
}
