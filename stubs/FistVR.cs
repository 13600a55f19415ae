// Stand-in for H3VR's game code (FistVR): the hand, firearm, chamber and attachment.
using System.Collections.Generic;
using UnityEngine;

namespace FistVR;

public enum FirearmAudioEventType { HammerHit, Shots_Main }

public struct HandInput
{
    public float TriggerFloat;
}

public class FVRViveHand : MonoBehaviour
{
    public HandInput Input;
}

public class FVRInteractiveObject : MonoBehaviour
{
    public FVRViveHand m_hand;
    public bool m_hasTriggeredUpSinceBegin;
}

public class FVRAlternateGrip : FVRInteractiveObject { }

public class FVRFireArmRecoilProfile { }

public class FVRFireArmRound : MonoBehaviour { }

public class FVRFireArm : FVRInteractiveObject
{
    public Transform MuzzlePos;
    public FVRAlternateGrip AltGrip;
    // What the game did, for the host to read.
    public readonly List<string> Log = new();

    /// <summary>
    /// These three only add their event name to Log here, ignoring their other arguments; in H3VR
    /// they play the sound, spawn the projectile and apply recoil.
    /// </summary>
    public void PlayAudioEvent(FirearmAudioEventType eType, float pitchmod) => Log.Add(eType.ToString());
    public void Fire(FVRFireArmChamber chamber, Transform muzzle, bool doBuffer, float velocityMult, float rangeOverride) => Log.Add("Fire");
    public void Recoil(bool twoHandStabilized, bool foregripStabilized, bool shoulderStabilized, FVRFireArmRecoilProfile overrideprofile, float verticalRecoilMult) => Log.Add("Recoil");
    // No second hand or shoulder here.
    public bool IsTwoHandStabilized() => false;
    public bool IsShoulderStabilized() => false;
}

public class FVRFireArmChamber : MonoBehaviour
{
    public FVRFireArmRound m_round;
    public bool IsSpent;

    public bool Fire()
    {
        if (m_round == null || IsSpent) return false;
        IsSpent = true;
        return true;
    }

    public void SetRound(FVRFireArmRound round, bool animate)
    {
        m_round = round;
        IsSpent = false;
    }
}

public class FVRFireArmAttachmentMount : MonoBehaviour { }

public class FVRFireArmAttachment : FVRInteractiveObject
{
    public FVRFireArmAttachmentMount curMount;

    public void DetachFromMount() => curMount = null;
}
