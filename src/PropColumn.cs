/// <summary>
/// Names five prop columns, ordered left to right from zero to four.
/// </summary>
[System.Serializable]
public enum PropColumn
{
    Left,
    LeftMiddle,
    Middle,
    RightMiddle,
    Right,
}
