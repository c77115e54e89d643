/*
 * Pops up world-space text that grows, drifts by an offset and shrinks away. The string overload
 * instantiates the FloatingText resource, sets its Text and parents it under the CanvasWorldSpace
 * object. The GameObject overload instantiates any object without a canvas, and both then share
 * animateGO.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace SDFrame
{
    public class FloatingText : MonoBehaviour
    {
        public const string canvasName = "CanvasWorldSpace";
        public const string resourceName = "FloatingText";

        private static GameObject floatingTextAsset = null;
        private static GameObject canvas;
        private static Vector3 floatingTextAssetScale;

        public static void generate(string text, Vector3 pos, Vector3 offset, float duration = 1.0f)
        {
            // Asset, canvas and scale are cached on first use and reloaded whenever the canvas
            // reference is null, as after the canvas is destroyed.
            if (canvas == null)
            {
                floatingTextAsset = Resources.Load(resourceName) as GameObject;
                canvas = GameObject.Find(canvasName);
                floatingTextAssetScale = floatingTextAsset.transform.localScale;
            }

            GameObject instance = Instantiate(floatingTextAsset, pos, Quaternion.identity) as GameObject;
            instance.GetComponent<Text>().text = text;
            // Assigning parent keeps the world position, so the text appears at pos.
            instance.transform.parent = canvas.transform;

            animateGO(duration, instance, offset, floatingTextAssetScale);
        }

        public static void generate(GameObject text, Vector3 pos, Vector3 offset, float duration = 1.0f)
        {
            GameObject instance = Instantiate(text, pos, Quaternion.identity) as GameObject;

            animateGO(duration, instance, offset, instance.transform.localScale);
        }

        private static void animateGO(float duration, GameObject go, Vector3 offset, Vector3 scale)
        {
            // Starts at zero scale; the move is relative, so the object ends at pos plus offset.
            go.transform.localScale = Vector3.zero;
            go.transform.DOMove(offset, duration).SetRelative().SetEase(Ease.InOutSine);
            // Grows with a bounce over the first half and shrinks over the second, e.g. 0.5 s up
            // and then 0.5 s down for a 1 s duration, and is then destroyed.
            DOTween.Sequence().Append(go.transform.DOScale(scale, duration / 2f).SetEase(Ease.OutBounce)).Append(go.transform.DOScale(Vector3.zero, duration / 2f).SetEase(Ease.InSine)).OnComplete(() => Destroy(go));
        }

    }
}
