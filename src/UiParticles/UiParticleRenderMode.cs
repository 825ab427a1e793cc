/*
 * Two render modes for UI particles: Billboard and StreachedBillboard.
 */
using UnityEngine;

namespace UiParticles
{
    public enum UiParticleRenderMode
    {
        Billboard,
        StreachedBillboard
    }
}
