/*
 * Derives a skinned decals mesh renderer that adds nothing to its base class.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_SkinnedDecalsMeshRenderer : SkinnedDecalsMeshRenderer {

}
