/*
 * Spins its transform each frame by the x, y, z degrees per second read at Start, unless
 * GameDebug's SHOW_NO_ROTATE is set.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public float x = 90;
    public float y = 0;
    public float z = 0;

    Transform trans;
    Vector3 rotation;


    public void Start()
    {
        trans = transform;
        rotation = new Vector3(x, y, z);
    }

    public void Update()
    {
        if (!gungame.GameDebug.Instance.SHOW_NO_ROTATE)
        {
            trans.Rotate(rotation * Time.deltaTime);
        }
    }
}
