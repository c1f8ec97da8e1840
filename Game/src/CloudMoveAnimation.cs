/*
 * Drives five UI cloud images back and forth on endless loops using DOTween. OnEnable fills
 * hard-coded start and end points and turns each pair into a three-point path that goes out and
 * comes back to its start. It then launches one coroutine per cloud, and each coroutine replays
 * its path with a fresh random duration. OnDisable clears the shared ismove flag and stops the
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CloudMoveAnimation : MonoBehaviour {
    private Vector3[] startposition =new Vector3[5];
    private Vector3[] endposition = new Vector3[5];

    private Vector3[] path0 = new Vector3[3];
    private Vector3[] path1 = new Vector3[3];
    private Vector3[] path2 = new Vector3[3];
    private Vector3[] path3 = new Vector3[3];
    private Vector3[] path4 = new Vector3[3];
    private bool ismove;
    /// <summary>
    /// The coroutines index this from 0 to 4, so it needs at least five images assigned in the
    /// inspector.
    /// </summary>
    public UnityEngine.UI.Image[] cloud;
    void OnEnable ()
    {
        startposition[0] = new Vector3(420f, 1170f, 0f);
        startposition[1] = new Vector3(172.3f, 61f, 0f);
        startposition[2] = new Vector3(591f, -4f, 0f);
        startposition[3] = new Vector3(1348.4f, 49.3f, 0f);
        startposition[4] = new Vector3(1847.6f, 161.6f, 0f);

        endposition[0]= new Vector3(281f, 1317f, 0f);
        endposition[1]=new Vector3( -183f, -138f, 0f);
        endposition[2]= new Vector3(582f, -177f, 0f);
        endposition[3]= new Vector3(1296f, -256f, 0f);
        endposition[4]=new Vector3( 2203f, 188f, 0f);

        ismove = true;

        // Ending each path on its start point makes one run a round trip, so the next tween begins
        // where the last one left the cloud.
        path0[0] = startposition[0];
        path0[1] = endposition[0];
        path0[2] = startposition[0];

        path1[0] = startposition[1];
        path1[1] = endposition[1];
        path1[2] = startposition[1];

        path2[0] = startposition[2];
        path2[1] = endposition[2];
        path2[2] = startposition[2];

        path3[0] = startposition[3];
        path3[1] = endposition[3];
        path3[2] = startposition[3];

        path4[0] = startposition[4];
        path4[1] = endposition[4];
        path4[2] = startposition[4];

        // Each cloud has its own coroutine, so their random durations drift apart and the clouds
        // fall out of step with each other.
        StartCoroutine(CloudAnimation0());
        StartCoroutine(CloudAnimation1());
        StartCoroutine(CloudAnimation2());
        StartCoroutine(CloudAnimation3());
        StartCoroutine(CloudAnimation4());
    }
    void OnDisable()
    {
        ismove = false;
        StopAllCoroutines();
    }
    IEnumerator CloudAnimation0()
    {
        while (ismove)
        {
            // Random.Range on floats returns a value from 20.5 to 25.5 inclusive, and the same
            // value is used for both the tween and the wait below.
            float atime = Random.Range(20.5f,25.5f);
            cloud[0].transform.DOPath(path0, atime, PathType.Linear, PathMode.Full3D, 10);
            // Waiting exactly the tween length starts the next round trip as this one finishes.
            // For example, a 22.3 s tween is followed by a 22.3 s wait.
            yield return new WaitForSeconds(atime);
        }
    }
    IEnumerator CloudAnimation1()
    {
        while (ismove)
        {
            float atime = Random.Range(20.5f, 25.5f);
            cloud[1].transform.DOPath(path1, atime, PathType.Linear, PathMode.Full3D, 10);
            yield return new WaitForSeconds(atime);
        }
    }
    IEnumerator CloudAnimation2()
    {
        while (ismove)
        {
            float atime = Random.Range(20.5f, 25.5f);
            cloud[2].transform.DOPath(path2, atime, PathType.Linear, PathMode.Full3D, 10);
            yield return new WaitForSeconds(atime);
        }
    }
    IEnumerator CloudAnimation3()
    {
        while (ismove)
        {
            float atime = Random.Range(20.5f, 25.5f);
            cloud[3].transform.DOPath(path3, atime, PathType.Linear, PathMode.Full3D, 10);
            yield return new WaitForSeconds(atime);
        }
    }
    IEnumerator CloudAnimation4()
    {
        while (ismove)
        {
            float atime = Random.Range(20.5f, 25.5f);
            cloud[4].transform.DOPath(path4, atime, PathType.Linear, PathMode.Full3D, 10);
            yield return new WaitForSeconds(atime);
        }
    }
}
