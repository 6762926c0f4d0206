/*
 * Derives a decal projector component that adds nothing to the decal system's base class.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_DecalProjector : DecalProjectorComponent {

}
