/*
 * Callback type that takes a single string when heart data fails.
 */
namespace NetEngine
{
    public delegate void DelegateHeartDataFailCallBack(string data);
}
