/*
 * Callback type that takes a single string when heart data succeeds.
 */
namespace NetEngine
{
    public delegate void DelegateHeartDataSuccessCallBack(string data);
}
