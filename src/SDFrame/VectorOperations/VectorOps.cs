/*
 * Component-wise Vector3 product, e.g. (1, 2, 3) with (4, 5, 6) gives (4, 10, 18).
 */
using UnityEngine;

namespace SDFrame.VectorOperations
{
    public static class VectorOps
    {
        public static Vector3 componentMult(this Vector3 l, Vector3 r)
        {
            return new Vector3(r.x * l.x, r.y * l.y, r.z * l.z);
        }
    }
}
