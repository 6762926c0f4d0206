/*
 * Derives a skinned decal projector component that adds nothing to its base class.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_SkinnedDecalProjector : SkinnedDecalProjectorComponent {

}
