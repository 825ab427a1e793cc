/// <summary>
/// Names the three currency kinds, numbered zero to two in declared order.
/// </summary>
[System.Serializable]
public enum CurrencyID
{
    COIN,
    GEM,
    MONEY,
}
