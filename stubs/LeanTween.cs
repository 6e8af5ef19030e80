// Stand-in for LeanTween (a tween library): only scale(RectTransform, Vector3, float),
// run frame by frame by a lazily created runner object.
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
    class Tween
    {
        public RectTransform target;
        public Vector3 from;
        public Vector3 to;
        public float time;
        public float elapsed;
    }

    static readonly List<Tween> tweens = new List<Tween>();
    static LeanTween runner;

    public static void scale(RectTransform rectTransform, Vector3 to, float time)
    {
        // In this stub, a new scale cancels any earlier scale tween on the same target; the real
        // LeanTween keeps both running unless cancelled.
        tweens.RemoveAll(t => t.target == rectTransform);
        if (time <= 0f)
        {
            rectTransform.localScale = to;
            return;
        }
        tweens.Add(new Tween { target = rectTransform, from = rectTransform.localScale, to = to, time = time });
        if (runner == null)
        {
            var go = new GameObject("LeanTween");
            Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTween>();
        }
    }

    private void Update()
    {
        foreach (var t in tweens.ToArray())
        {
            if (t.target == null)
            {
                tweens.Remove(t);
                continue;
            }
            t.elapsed += Time.deltaTime;
            if (t.elapsed >= t.time)
            {
                t.target.localScale = t.to;
                tweens.Remove(t);
            }
            else
            {
                t.target.localScale = t.from + (t.to - t.from) * (t.elapsed / t.time);
            }
        }
    }
}
