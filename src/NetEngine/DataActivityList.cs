namespace NetEngine
{
    /// <summary>
    /// The server's activity list.
    /// </summary>
    public class DataActivityList
    {
        public string[] arrayData;
    }
}
