/*
 * Drives the plug-in and the three scripts through the stubbed engine: each test builds objects by
 * hand, fills the fields the scripts read, then calls Update directly or moves the stub clock with
 * Time.Advance, and checks the firearm's Log, transforms and audio sources. The stub clock, the
 * live object list and OtherLoader.LoadedBundles are static, so what one test leaves in them
 * carries over to the next.
 */
using BridaRex.Bomb_Lance;
using Cityrobo;
using FistVR;
using UnityEngine;
using Xunit;

public class BombLanceTests
{
    [Fact]
    public void PluginStartLoadsItsBundleFromItsFolder()
    {
        // The OtherLoader stub throws FileNotFoundException for a missing bundle, so this passes
        // only with bridarex-bomblance copied beside the built assembly.
        new GameObject().AddComponent<Bomb_LancePlugin>().gameObject.SendMessage("Awake");
        string folder = Path.GetDirectoryName(typeof(Bomb_LancePlugin).Assembly.Location);
        Assert.Contains(Path.Combine(folder, "bridarex-bomblance"), OtherLoader.OtherLoader.LoadedBundles["BridaRex.Bomb_Lance"]);
    }

    private static BombLance Lance()
    {
        BombLance lance = new GameObject().AddComponent<BombLance>();
        lance.bombLance = new FVRFireArm { m_hand = new FVRViveHand() };
        lance.harpoonChamber = new FVRFireArmChamber { m_round = new FVRFireArmRound() };
        lance.harpoonParent = new GameObject().transform;
        lance.harpoonEndPosZ = 1f;
        lance.Trigger = new GameObject().transform;
        lance.Trigger_Rot_Rearward = 20f;
        lance.TriggerThreshold = 0.8f;
        return lance;
    }

    /// <summary>
    /// Each value is one frame: the trigger is set, then Update runs. Log is one list, so it keeps
    /// entries from earlier pulls.
    /// </summary>
    private static List<string> Pull(BombLance lance, params float[] triggers)
    {
        foreach (float trigger in triggers)
        {
            lance.bombLance.m_hand.Input.TriggerFloat = trigger;
            lance.Update();
        }
        return lance.bombLance.Log;
    }

    [Fact]
    public void TriggerFiresTheCockedHarpoonOncePerPullPastItsThreshold()
    {
        BombLance lance = Lance();
        lance.isHarpoonCocked = true;
        // With m_hasTriggeredUpSinceBegin still false, a full pull of a cocked lance records
        // nothing.
        Assert.Empty(Pull(lance, 1f));
        lance.bombLance.m_hasTriggeredUpSinceBegin = true;
        // 0.5 is under the 0.8 threshold, 1 fires and 0.9 continues the same pull, so exactly one
        // shot's four events appear.
        Assert.Equal(new[] { "HammerHit", "Shots_Main", "Fire", "Recoil" }, Pull(lance, 0.5f, 1f, 0.9f));
        Assert.False(lance.isHarpoonCocked);
        Assert.Null(lance.harpoonChamber.m_round);
        Assert.Equal(1f, lance.harpoonParent.localPosition.z);
        // 20 rearward degrees times the last pull of 0.9 gives 18.
        Assert.Equal(18f, lance.Trigger.localEulerAngles.x);
        // A new pull adds one entry, not another four, since the lance is no longer cocked.
        Assert.Equal(5, Pull(lance, 0.05f, 1f).Count);
    }

    [Fact]
    public void CrankPullsTheHarpoonBackAndCocksTheLanceOnlyWhenMountedOnIt()
    {
        BombLance lance = Lance();
        HarpoonCrank crank = new GameObject().AddComponent<HarpoonCrank>();
        crank.handCrank = new GameObject().transform;
        crank.attachment = new FVRFireArmAttachment { curMount = new GameObject().AddComponent<FVRFireArmAttachmentMount>() };
        crank.movableWeaponPartScript = new MovableWeaponPartMk2 { UpperLimit = 90f, LimitWiggleRoom = 5f };
        crank.crankAudioSource = new AudioSource();
        crank.crankAudioClips = Enumerable.Range(0, 6).Select(i => new AudioClip { length = 0.1f }).ToArray();
        void Turn(float angle)
        {
            crank.handCrank.localEulerAngles = new Vector3(angle, 0f, 0f);
            crank.Update();
        }

        // Without the mount under the lance, turning plays nothing and the angle stays where it
        // was set.
        Turn(88f);
        Assert.False(crank.crankAudioSource.isPlaying);
        Assert.Equal(88f, crank.handCrank.localEulerAngles.x);
        crank.attachment.curMount.transform.parent = lance.transform;
        crank.movableWeaponPartScript.m_hand = new FVRViveHand();
        Turn(0f);
        Turn(45f);
        // 45 of UpperLimit 90 puts the harpoon half way to harpoonEndPosZ 1.
        Assert.Equal(0.5f, lance.harpoonParent.localPosition.z);
        Assert.Same(crank.crankAudioClips[0], crank.crankAudioSource.clip);
        Time.Advance(0.2f);
        // 88 is within LimitWiggleRoom 5 of 90, so the crank counts as fully wound: the last clip
        // plays, the lance is cocked, the crank leaves its mount and springs back to 0.
        Turn(88f);
        Assert.Same(crank.crankAudioClips[5], crank.crankAudioSource.clip);
        Assert.True(lance.isHarpoonCocked);
        Assert.Null(crank.attachment.curMount);
        Assert.Equal(0f, crank.handCrank.localEulerAngles.x);
    }

    [Fact]
    public void HarpoonExplodesWhereItIsWhenItsFuseRunsOut()
    {
        GameObject harpoonObject = new GameObject { transform = { localPosition = new Vector3(1f, 2f, 3f) } };
        ExplosiveHarpoon harpoon = harpoonObject.AddComponent<ExplosiveHarpoon>();
        harpoon.fuseTimer = 3;
        harpoon.ExplosionVFX = new GameObject("VFX");
        harpoon.ExplosionSFX = new GameObject("SFX");
        harpoon.audioSource = new AudioSource { clip = new AudioClip { length = 1f } };
        harpoonObject.SendMessage("Awake");
        // At 2.5 s, before the fuse ends, Update already starts the sound.
        Time.Advance(2.5f);
        harpoon.Update();
        Assert.True(harpoon.audioSource.isPlaying);
        Assert.True(harpoonObject);
        // Reaching the 3 s fuse destroys the harpoon, stops its sound and spawns both clones, with
        // the VFX at the harpoon's (1, 2, 3).
        Time.Advance(0.5f);
        Assert.False(harpoonObject);
        Assert.False(harpoon.audioSource.isPlaying);
        Assert.Equal(harpoonObject.transform.position, GameObject.Find("VFX(Clone)").transform.position);
        Assert.NotNull(GameObject.Find("SFX(Clone)"));
    }
}
