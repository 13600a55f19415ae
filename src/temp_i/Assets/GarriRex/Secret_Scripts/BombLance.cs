/*
 * Drives a harpoon-launcher firearm: each frame it maps the holding hand's trigger pull onto the
 * trigger model's rotation and fires once per pull past a threshold. Firing always plays a hammer
 * sound, but only when the harpoon is cocked (which HarpoonCrank sets) does it play the shot and
 * snap the harpoon to its end position. If the chamber also fires, it launches the round, applies
 * recoil, uncocks and empties the chamber.
 */
using FistVR;
using UnityEngine;

public class BombLance : MonoBehaviour
{
    public FVRFireArmChamber harpoonChamber;
    public Transform harpoonParent;
    public FVRFireArm bombLance;

    public float harpoonStartPosZ;
    public float harpoonLerp;
    public float harpoonEndPosZ;

    //handle the trigger var
    private float m_triggerFloat = 0;
    public Transform Trigger;
    public float Trigger_Rot_Forward;
    public float Trigger_Rot_Rearward;
    public float TriggerThreshold;

    public bool isHarpoonCocked = false;
    private bool hasAlreadyTriggeredOnce = false;

    public void Update()
    {
        // Reset every frame so the trigger model swings back to its forward angle when the gun is
        // dropped or the trigger is not yet armed.
        m_triggerFloat = 0f;
        FVRViveHand hand = bombLance.m_hand;

        if (hand == null)
            return;

        // Re-arms the one-shot latch only once the trigger is almost fully released, so holding it
        // past the threshold fires just once.
        if (hand.Input.TriggerFloat < 0.1f)
        {
            hasAlreadyTriggeredOnce = false;
        }

        // Trigger input is ignored until it has been released since the grab, so picking the gun
        // up with the trigger held does not fire.
        if (bombLance.m_hasTriggeredUpSinceBegin)
            m_triggerFloat = hand.Input.TriggerFloat;

        // A pull of 0.5 sets the trigger halfway between its forward and rearward angles.
        Trigger.localEulerAngles = new Vector3(Mathf.Lerp(Trigger_Rot_Forward, Trigger_Rot_Rearward, m_triggerFloat), 0f, 0f);
        if (m_triggerFloat > TriggerThreshold && !hasAlreadyTriggeredOnce)
        {
            hasAlreadyTriggeredOnce = true;
            FireHarpoon();
        }
    }

    public void FireHarpoon()
    {
        bombLance.PlayAudioEvent(FirearmAudioEventType.HammerHit, 1);

        if (isHarpoonCocked)
        {
            bombLance.PlayAudioEvent(FirearmAudioEventType.Shots_Main, 1);

            harpoonParent.localPosition = new Vector3(harpoonParent.localPosition.x, harpoonParent.localPosition.y, harpoonEndPosZ);
        }

        // The && short-circuits, so the chamber is only asked to fire while cocked.
        if (isHarpoonCocked && harpoonChamber.Fire())
        {
            bombLance.Fire(harpoonChamber, bombLance.MuzzlePos, true, 1, -1);
            bombLance.Recoil(bombLance.IsTwoHandStabilized(), bombLance.AltGrip != null, bombLance.IsShoulderStabilized(), null, 1);

            isHarpoonCocked = false;
            harpoonChamber.SetRound(null, false);
            Debug.Log("before" + harpoonParent.localPosition);
            harpoonParent.localPosition = new Vector3(harpoonParent.localPosition.x, harpoonParent.localPosition.y, harpoonEndPosZ);
            Debug.Log("after" + harpoonParent.localPosition);
        }
    }
}
