/*
 * Names four sound kinds: Gold, Ammo, SpeedUp and Click, numbered zero to three.
 */
namespace gungame
{
    [System.Serializable]
    public enum SoundType
    {
        Gold,
        Ammo,
        SpeedUp,
        Click
    }
}
