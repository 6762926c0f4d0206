/*
 * Derives a decals mesh renderer that adds nothing to the decal system's base class.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_DecalsMeshRenderer : DecalsMeshRenderer {

}
