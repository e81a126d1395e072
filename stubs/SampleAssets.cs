// Stand-in for the engine's sample assets: the scripts hold an AeroplaneController and switch off
// an AutoCam, and flying and filming are the engine's, so both are empty scripts here.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Aeroplane
{
    public class AeroplaneController : MonoBehaviour { }
}

namespace UnitySampleAssets.Cameras
{
    public class AutoCam : MonoBehaviour { }
}

namespace UnitySampleAssets.CrossPlatformInput { }
