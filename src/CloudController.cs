/*
 * Spawns drifting background clouds from a set of spawner points. SetupClouds gives each spawner a
 * random interval and speed, drawn once and then kept. It starts one coroutine chain per spawner,
 * and each link waits the interval, places a cloud under the spawner and passes it the speed
 * through CloudProp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CloudController : MonoBehaviour
{
    [SerializeField] private Transform[] spawners;
    [SerializeField] private Sprite[] clouds;
    [SerializeField] private GameObject cloud;
    [SerializeField] private float spawnRateMin;
    [SerializeField] private float spawnRateMax;
    [SerializeField] private float speedMin;
    [SerializeField] private float speedMax;

    private float[] spawnRate;
    private float[] speed;

    // Start is called before the first frame update
    void Start()
    {
        spawnRate = new float[spawners.Length];
        speed = new float[spawners.Length];
        SetupClouds();
    }

    private void SetupClouds()
    {
        for (int i = 0; i < spawners.Length; i++)
        {
            spawnRate[i] = Random.Range(spawnRateMin, spawnRateMax);
            speed[i] = Random.Range(speedMin, speedMax);

            // Integer Random.Range excludes its upper bound, so this picks an index from 0 to
            // clouds.Length - 1.
            int spriteNum = Random.Range(0, clouds.Length);

            StartCoroutine(SpawnClouds(speed[i], spawnRate[i], spawners[i], clouds[spriteNum]));
        }
    }

    private IEnumerator SpawnClouds(float spawnSpeed, float delayTime, Transform spawner, Sprite sprite)
    {
        yield return new WaitForSeconds(delayTime);

        // Parented to the spawner and placed where the spawner is.
        GameObject spawnCloud = Instantiate(cloud, spawner);
        spawnCloud.transform.position = spawner.transform.position;

        spawnCloud.GetComponent<SpriteRenderer>().sprite = sprite;
        spawnCloud.GetComponent<CloudProp>().speed = spawnSpeed;

        int cloudNum = Random.Range(0, clouds.Length);

        // Each link starts a fresh coroutine and then ends, so the chain repeats indefinitely
        // without deepening a call stack, with a new random sprite each time.
        StartCoroutine(SpawnClouds(spawnSpeed, delayTime, spawner, clouds[cloudNum]));
    }

}
