/*
 * Starts a fuse as soon as the harpoon object is created, looping a fuse sound while it burns.
 * When it runs out, it spawns explosion effect and sound objects at its position and destroys
 * itself.
 */
using UnityEngine;

public class ExplosiveHarpoon : MonoBehaviour
{
    [Header("Harpoon Config")]
    public int fuseTimer;
    public GameObject ExplosionVFX;
    public GameObject ExplosionSFX;
    public AudioSource audioSource;
    public bool isFuseActive = false;
    private bool hasExploded = false;

    public void Awake()
    {
        hasExploded = false;
        isFuseActive = false;
        audioSource.Play();
        // Invoke counts in seconds, so the integer fuseTimer gives whole-second delays.
        Invoke("Explode", fuseTimer);
        isFuseActive = true;
    }

    private void Explode()
    {
        // Guards against a second explosion if Explode runs again before the object is destroyed.
        if (hasExploded) { return; }

        isFuseActive = false;
        audioSource.Stop();

        hasExploded = true;
        Instantiate(ExplosionVFX, gameObject.transform.position, Quaternion.identity);
        Instantiate(ExplosionSFX, gameObject.transform.position, Quaternion.identity);
        Destroy(gameObject);
    }

    public void Update()
    {
        if (audioSource != null)
        {
            // Restarting the clip whenever it ends keeps the fuse sound looping until Explode
            // clears isFuseActive.
            if (!audioSource.isPlaying && isFuseActive)
            {
                audioSource.Play();
            }
            else if (!isFuseActive)
            {
                audioSource.Stop();
            }
        }
    }
}
