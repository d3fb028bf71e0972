// A stand-in for two of the Unity engine's standard assets, not the assets: only the members
// PlayerManager uses.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour { }
}

namespace UnityStandardAssets.ImageEffects
{
    public class NoiseAndScratches : MonoBehaviour
    {
        public float grainIntensityMin, grainIntensityMax;
    }
}
