/*
 * Derives a skinned decal projector group that adds nothing to its base class.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_SkinnedDecalProjectorGroup : SkinnedDecalProjectorGroup {

}
