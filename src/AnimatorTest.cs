using UnityEngine;

/// <summary>
/// Pushes the inspector value into the animator every frame, so edits to time show up live.
/// </summary>
public class AnimatorTest : MonoBehaviour
{
    public float time;
    public Animator animator;

    // Update is called once per frame
    void Update()
    {
        // "Blend" must match a float parameter in the assigned controller.
        animator.SetFloat("Blend", time);
    }
}
