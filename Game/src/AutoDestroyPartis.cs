/*
 * Plays every ParticleSystem on this object each time it is enabled and, when autoDestroy is set,
 * stops them and destroys the whole GameObject destroyDelay seconds later.
 */
using UnityEngine;
using System.Collections;

public class AutoDestroyPartis : MonoBehaviour {

    public bool autoDestroy = true;
    public float destroyDelay = 0.8f;
    private void OnEnable()
    {
        for (int i = 0; i < this.GetComponents<ParticleSystem>().Length; i++)
        {
            this.GetComponents<ParticleSystem>()[i].Play();
        }

        if (autoDestroy)
        {
            StartCoroutine(corunDestroy());
        }
    }

    /// <summary>
    /// Cancels the pending destroy coroutine and stops the particles, but leaves the GameObject
    /// alive.
    /// </summary>
    public void ManualDestroy()
    {
        this.StopAllCoroutines();
        for (int i = 0; i < this.GetComponents<ParticleSystem>().Length; i++)
        {
            this.GetComponents<ParticleSystem>()[i].Stop();
        }
    }

    IEnumerator corunDestroy()
    {
        // WaitForSeconds uses scaled game time, 0.8 seconds by default.
        yield return new WaitForSeconds(destroyDelay);

        for (int i = 0; i < this.GetComponents<ParticleSystem>().Length; i++)
        {
            this.GetComponents<ParticleSystem>()[i].Stop();
        }
        this.StopAllCoroutines();
        Destroy(this.gameObject);
    }
}
