/// <summary>
/// Names the three item kinds: prop, gun and currency.
/// </summary>
[System.Serializable]
public enum ItemType
{
    Prop,
    Gun,
    Currency,
}
