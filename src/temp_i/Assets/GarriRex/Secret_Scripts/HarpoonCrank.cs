/*
 * Turns a crank attachment's rotation into the harpoon's position on the BombLance it is mounted
 * to, and cocks the lance when fully cranked. Each frame the crank's X angle is turned into a
 * fraction between the movable part's limits. That fraction picks one of six crank sound clips
 * and, while the crank is mounted on a BombLance, slides the harpoon from its end position toward
 * its start position. Reaching the upper limit cocks the lance, detaches the crank and zeroes its
 * angle.
 */
using FistVR;
using UnityEngine;
using Cityrobo;

public class HarpoonCrank : MonoBehaviour
{
    public bool isOpen = false;
    public float curLerp = 0;
    public bool justAttached = false;
    public Transform handCrank;
    public FVRFireArmAttachment attachment;
    public MovableWeaponPartMk2 movableWeaponPartScript;
    private float prevLerp = 0;
    private SM.AudioSourcePool m_pool_handling;
    public AudioClip[] crankAudioClips;
    public AudioSource crankAudioSource;
    private int currentAudioSet = -1;
    private int previousAudioSet = -1;

    public void Awake()
    {

    }

    public void Update()
    {
        FVRViveHand hand = movableWeaponPartScript.m_hand;
        prevLerp = curLerp;
        // InverseLerp clamps to 0..1, so angles outside the limits give 0 or 1 and the clip index
        // below stays within 0..5.
        curLerp = Mathf.InverseLerp(movableWeaponPartScript.LowerLimit, movableWeaponPartScript.UpperLimit, handCrank.localEulerAngles.x);

        previousAudioSet = currentAudioSet;
        // Six equal bands of 0.16, with the last covering 0.8 to 1; for example, curLerp 0.5
        // selects set 3. crankAudioClips needs at least six entries.
        if (curLerp < 0.16)
        {
            currentAudioSet = 0;
        }
        else if (curLerp < 0.32)
        {
            currentAudioSet = 1;
        }
        else if (curLerp < 0.48)
        {
            currentAudioSet = 2;
        }
        else if (curLerp < 0.64)
        {
            currentAudioSet = 3;
        }
        else if (curLerp < 0.8)
        {
            currentAudioSet = 4;
        }
        else
        {
            currentAudioSet = 5;
        }

        if (hand != null)
        {
            // A new clip starts only while the crank is held, only when the band has changed and
            // only after the previous clip has finished, so fast cranking can skip band sounds.
            if (!crankAudioSource.isPlaying && previousAudioSet != currentAudioSet)
            {
                crankAudioSource.clip = crankAudioClips[currentAudioSet];
                crankAudioSource.Play();
            }
        }
        

        if (attachment.curMount == null)
        {
            justAttached = false;
            return;
        }
        if (!attachment.curMount.GetComponentInParent<BombLance>()) { return; }
        if (!justAttached)
        {
            // On the first frame after mounting, the crank is zeroed so the harpoon starts from
            // its end position.
            handCrank.localEulerAngles = new Vector3(0, handCrank.localEulerAngles.y, handCrank.localEulerAngles.z);
        }
        justAttached = true;
        BombLance parentHarpoonScript = attachment.curMount.GetComponentInParent<BombLance>();
        // The lerp runs from end to start, so curLerp 0 puts the harpoon at harpoonEndPosZ and 1
        // puts it at harpoonStartPosZ.
        parentHarpoonScript.harpoonLerp = Mathf.Lerp(parentHarpoonScript.harpoonEndPosZ, parentHarpoonScript.harpoonStartPosZ, curLerp);
        parentHarpoonScript.harpoonParent.localPosition = new Vector3(parentHarpoonScript.harpoonParent.localPosition.x, parentHarpoonScript.harpoonParent.localPosition.y, parentHarpoonScript.harpoonLerp);
        // An angle within LimitWiggleRoom of the upper limit counts as fully cranked, and isOpen
        // keeps this from firing on consecutive frames.
        if (movableWeaponPartScript.UpperLimit - handCrank.localEulerAngles.x <= movableWeaponPartScript.LimitWiggleRoom && !isOpen)
        {
            isOpen = true;
            parentHarpoonScript.isHarpoonCocked = true;
            attachment.DetachFromMount();
            handCrank.localEulerAngles = new Vector3(0, handCrank.localEulerAngles.y, handCrank.localEulerAngles.z);
        }
        else
        {
            isOpen = false;
        }
    }
}
