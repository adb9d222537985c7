// Stand-in for Exploder, the asset-store mesh-fracture package: Explode() breaks nothing and prints
// one line with where and how the explosion was set.
using System;
using UnityEngine;

namespace Exploder
{
    public class ExploderObject : MonoBehaviour
    {
        public float Force;
        public int TargetFragments;
        public float Radius;
        public bool UseForceVector;
        public bool ExplodeSelf;

        public void Explode() =>
            Console.WriteLine(FormattableString.Invariant($"Explode at {transform.position} Force {Force} Radius {Radius} TargetFragments {TargetFragments}"));
    }
}
