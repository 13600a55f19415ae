// Stand-in for Cityrobo's H3VR scripts: the movable part that the hand crank turns on.
using FistVR;

namespace Cityrobo;

public class MovableWeaponPartMk2 : FVRInteractiveObject
{
    public float LowerLimit;
    public float UpperLimit;
    public float LimitWiggleRoom;
}
