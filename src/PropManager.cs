/*
 * Spawns pickup props in rows above the round's gun and applies their effects. Play takes the
 * gun's transform and reports the current coin count. Update lays rows up to a full view above the
 * gun, GunCollider passes each prop in reach to OnReach, and Clear destroys all props and stops
 * the laying. The props dictionary maps each live prop to its type, and OnReach and Clear both
 * rely on it.
 */
using gungame;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays rows of props ahead of the round's gun, one in each PropColumn lane, and gives what the gun
/// picks up.
/// </summary>
public class PropManager : MonoBehaviour
{
    public static PropManager Instance;

    private const float ROW_SPACE = 3f;

    private Dictionary<GameObject, PropType> props = new Dictionary<GameObject, PropType>();
    private Transform gun;
    private float nextRow;

    private System.Action<int> onCoinChanged;

    void Awake()
    {
        Instance = this;
    }

    public void SetOnCoinChangedEvent(System.Action<int> callback)
    {
        onCoinChanged = callback;
    }

    public void Play(Transform gun)
    {
        this.gun = gun;
        // The first row is three units up from the manager's origin, and each later row is
        // ROW_SPACE higher.
        nextRow = ROW_SPACE;
        if (onCoinChanged != null)
            onCoinChanged(MyGame.currency.GetCurrency(CurrencyID.COIN));
    }

    public void Clear()
    {
        foreach (GameObject prop in props.Keys)
        {
            Destroy(prop);
        }
        props.Clear();
        gun = null;
    }

    void Update()
    {
        if (gun == null)
            return;
        // Rows are laid up to a view's height above the gun.
        while (nextRow < gun.position.y + CameraManager.Instance.GetLimitY() * 2)
        {
            // Lays one prop for each PropColumn value from Left to Right inclusive.
            for (PropColumn column = PropColumn.Left; column <= PropColumn.Right; column++)
            {
                Lay(column, nextRow);
            }
            nextRow += ROW_SPACE;
        }
    }

    private void Lay(PropColumn column, float y)
    {
        // The integer Random.Range excludes its upper bound, so the + 1 lets Random itself be
        // drawn; GameDebug's PROP_TEST forces one chosen type instead.
        PropType type = GameDebug.Instance.PROP_TEST ? GameDebug.Instance.propType : (PropType)Random.Range(0, (int)PropType.Random + 1);
        // Lanes are a fifth of the view's width and centred on Middle: with a half-width of 3,
        // laneWidth is 1.2, so a column two steps left of Middle sits at x = -2.4.
        float laneWidth = CameraManager.Instance.GetLimitX() * 2 / 5;

        GameObject prop = Instantiate(Resources.Load("Props/" + type)) as GameObject;
        prop.transform.SetParent(transform, false);
        prop.transform.localPosition = new Vector3((column - PropColumn.Middle) * laneWidth, y, 0);
        props.Add(prop, type);
    }

    /// <summary>
    /// A prop the gun reached: it is used up.
    /// </summary>
    public void OnReach(GameObject prop)
    {
        // The prop must be one this manager laid, since the dictionary lookup needs its key; its
        // type is read before the entry is removed and the prop destroyed.
        PropType type = props[prop];
        props.Remove(prop);
        Destroy(prop);

        if (type == PropType.Random)
        {
            // A Random prop resolves to one of the types before it, because the excluded upper
            // bound means it never draws Random again.
            type = (PropType)Random.Range(0, (int)PropType.Random);
        }
        GunController gunController = PlayManager.Instance.GetGunController();
        switch (type)
        {
            case PropType.Coin:
                MyGame.currency.AddCurrency(CurrencyID.COIN, 1);
                if (onCoinChanged != null)
                    onCoinChanged(MyGame.currency.GetCurrency(CurrencyID.COIN));
                MyGame.soundManager.playSound(SoundType.Gold);
                break;
            case PropType.Ammo:
                gunController.Refill();
                MyGame.soundManager.playSound(SoundType.Ammo);
                break;
            case PropType.SpeedUp:
                gunController.SpeedUp();
                MyGame.soundManager.playSound(SoundType.SpeedUp);
                break;
            case PropType.Brick:
                // A brick cancels any upward speed and plays no sound; a type with no case here
                // has no effect.
                gunController.StopRise();
                break;
        }
    }
}
