using UnityEngine;

/// <summary>
/// The gun's trigger: hands each prop within its reach to PropManager.
/// </summary>
public class GunCollider : MonoBehaviour
{
    private const float RADIUS = 0.5f;

    void Update()
    {
        Transform props = PropManager.Instance.transform;
        for (int i = props.childCount - 1; i >= 0; i--)
        {
            Transform prop = props.GetChild(i);
            if (Vector3.Distance(prop.position, transform.position) < RADIUS)
            {
                PropManager.Instance.OnReach(prop.gameObject);
            }
        }
    }
}
