/// <summary>
/// Names the prop kinds; None comes last, after Random, with value five.
/// </summary>
[System.Serializable]
public enum PropType
{
    Coin,
    SpeedUp,
    Ammo,
    Brick,
    Random,
    None,
}
