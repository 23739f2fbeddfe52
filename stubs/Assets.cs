// Stand-ins for the Unity asset-store packages the scripts in src/ use: the Realistic Car
// Controller (RCCCarControllerV2, RCCCarCamera), Unity Standard Assets (MotionBlur and the two
// namespaces PlayerCarExtraEffects imports) and the AdColony SDK types that IAds names. No car
// physics, camera, image effect or ad runs here: they hold the values the scripts set.

public class RCCCarControllerV2 : UnityEngine.Behaviour
{
    public float maxspeed, engineTorque, gasInput, brakeInput;
    public bool engineRunning = true, useAccelerometerForSteer, steeringWheelControl;

    /// <summary>Applies brakeInput; with no physics here there is nothing more to do.</summary>
    public void Braking()
    {
    }
}

public class RCCCarCamera : UnityEngine.Behaviour
{
}

namespace UnityStandardAssets.ImageEffects
{
    public class MotionBlur : UnityEngine.Behaviour
    {
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>Only imported by PlayerCarExtraEffects; nothing in it is called.</summary>
    internal static class Unused
    {
    }
}

namespace UnityStandardAssets.Vehicles.Car
{
    /// <summary>Only imported by PlayerCarExtraEffects; nothing in it is called.</summary>
    internal static class Unused
    {
    }
}

namespace AdColony
{
    public class AppOptions
    {
    }

    public class AdOptions
    {
    }

    public class Zone
    {
    }

    public class InterstitialAd
    {
    }
}
