// Small working replacement for the iTween tween library, which no registry serves: the one call
// that src/ makes.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInBounce }

    Vector3 to;
    float fromY, time, elapsed;

    public static Hashtable Hash(params object[] args) => new Hashtable(Enumerable.Range(0, args.Length / 2).ToDictionary(i => args[i * 2], i => args[i * 2 + 1]));

    // Puts the target at the given y and moves it back to where it stands over the given time.
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.to = target.transform.position;
        tween.fromY = (float)args["y"];
        tween.time = (float)args["time"];
        target.transform.position = new Vector3(tween.to.x, tween.fromY, tween.to.z);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Min(elapsed / time, 1);
        transform.position = new Vector3(to.x, Mathf.Lerp(fromY, to.y, EaseInBounce(t)), to.z);
        enabled = t < 1;
    }

    // Three rising bounces off the start, then the rise to the end.
    static float EaseInBounce(float t)
    {
        float u = 1 - t, k = 7.5625f;
        return u < 1 / 2.75f ? 1 - k * u * u
            : u < 2 / 2.75f ? 0.25f - k * MathF.Pow(u - 1.5f / 2.75f, 2)
            : u < 2.5f / 2.75f ? 0.0625f - k * MathF.Pow(u - 2.25f / 2.75f, 2)
            : 0.015625f - k * MathF.Pow(u - 2.625f / 2.75f, 2);
    }
}
