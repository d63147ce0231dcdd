/*
 * Builds the wings DragonBones armature from its Resources data at Start, plays Idle, and places
 * it at the same local position ModelScript uses for effects.
 */
using DragonBones;
using UnityEngine;
using UnityEngine.UI;

public class TestAnimation : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        UnityFactory.factory.LoadDragonBonesData("Jurus_Sayap/wings_1_ske");
        UnityFactory.factory.LoadTextureAtlasData("Jurus_Sayap/wings_1_tex");
        var armatureComponent = UnityFactory.factory.BuildArmatureComponent("Wings_1");
        armatureComponent.animation.Play("Idle");
        armatureComponent.transform.localPosition = new Vector3(32,210, 0);
    }
}
