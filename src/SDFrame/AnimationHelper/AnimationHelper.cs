/*
 * GameObject tweening helpers built on DOTween. fadeOutDestroy shrinks an object to zero scale,
 * destroys it when the tween completes and meanwhile strips components from it and its children.
 * fadeInInstantiate spawns a prefab that grows from zero to its own scale.
 */
using UnityEngine;
using DG.Tweening;

namespace SDFrame.AnimationHelper
{
    public static class AnimationHelper
    {
        public static void fadeOutDestroy(this GameObject go, float time, Ease ease = Ease.InSine, 
                                          bool removeColldiers = true, bool removeScripts = true, bool removeRigidbodies = false)
        {
            go.transform.DOScale(Vector3.zero, time).OnComplete(() => { Object.Destroy(go); });

            // Colliders go first, both 3D and 2D, so the shrinking object stops colliding.
            if(removeColldiers)
            {
                foreach (var collider in go.GetComponentsInChildren<Collider>())
                {
                    GameObject.Destroy(collider);
                }

                foreach (var collider in go.GetComponentsInChildren<Collider2D>())
                {
                    GameObject.Destroy(collider);
                }
            }

            if (removeScripts)
            {
                // Every MonoBehaviour in the hierarchy is destroyed, including those on child
                // objects.
                foreach (var monoBehaviour in go.GetComponentsInChildren<MonoBehaviour>())
                {
                    GameObject.Destroy(monoBehaviour);
                }
            }

            if(removeRigidbodies)
            {
                foreach (var rigidbody in go.GetComponentsInChildren<Rigidbody>())
                {
                    GameObject.Destroy(rigidbody);
                }

                foreach (var rigidbody2D in go.GetComponentsInChildren<Rigidbody2D>())
                {
					GameObject.Destroy(rigidbody2D);
                }
            }

        }

        public static void fadeInInstantiate(this MonoBehaviour go, GameObject prefab, float time, Vector3 pos)
        {
            var realGo = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
            // Captures the prefab's scale before zeroing it, e.g. (2, 2, 2), so the tween returns
            // to it.
            var realScale = realGo.transform.localScale;

            realGo.transform.localScale = Vector3.zero;

            realGo.transform.DOScale(realScale, time);
        }
    }
}
