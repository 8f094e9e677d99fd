using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// Really Simple Audio Example.
/// </summary>
public class ReallySimpleAudioSpawner : MonoBehaviour
{
    public float spawnInterval = 2;
    public AudioSource prefab;
    public AudioSource musicPrefab;		// A prefab with a looping clip

    private SpawnPool pool;

    void Start()
    {
        // The SpawnPool must be on this same GameObject.
        pool = GetComponent<SpawnPool>();
        StartCoroutine(Spawner());
        // The looping-music demo runs only when a music prefab is assigned.
        if (musicPrefab != null)
            StartCoroutine(MusicSpawner());
    }

    /// <summary>
    /// This function demonstrates a number of things you can do with a looping clip.
    /// </summary>
    IEnumerator MusicSpawner()
    {
        // Play the music
        AudioSource music = pool.Spawn(musicPrefab);
        yield return new WaitForSeconds(2);

        // Now despawn and respawn it to see how it doesn't respawn synced still.
        // ActivateWithParent set to true
        pool.Despawn(music.transform);
        yield return new WaitForSeconds(1f);
        // Spawns the music again after one second despawned.
        music = pool.Spawn(musicPrefab);	// goes back to point before despawn

        yield return new WaitForSeconds(2);

        // Now stop it and let it despawn on its own
        music.Stop();
        yield return new WaitForSeconds(1f);
        // The stopped clip is spawned again here.
        music = pool.Spawn(musicPrefab);	// resumes on play

        yield return new WaitForSeconds(2);
        music.Stop();							// stop the clip, see how it resumes on next spawn
    }

    /// <summary>
    /// Wait's forever, spawing a new sound every time.
    /// </summary>
    IEnumerator Spawner()
    {
        // Never ends. One sound is spawned right away, then one every spawnInterval seconds, and
        // none are despawned here.
        while (true)
        {
            AudioSource sound = pool.Spawn(prefab, transform.position, transform.rotation);

            // Float Random.Range gives a pitch between 0.7 and 1.4.
            sound.pitch = Random.Range(.7f, 1.4f);
            yield return new WaitForSeconds(spawnInterval);
        }
    }
}
