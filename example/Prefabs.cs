// The host's prefabs: what Resources.Load and the inspector fields hand the scripts (axes, trees, effects), art left blank.
using UnityEngine;

public static class Prefabs
{
    public static GameObject[] trees;
    public static GameObject slowMotionEffect1;
    public static GameObject slowMotionEffect2;
    public static GameObject[] costumeEffects;

    static readonly string[] treeNames = { "bigTree1-2", "bigTree2-2", "bigTree3-2", "tree1-2", "tree2-2", "tree3-2", "tree4-2" };

    public static void Build()
    {
        // The flag stays true for every axe, particle, tree and effect made below, and Build
        // clears it as its last step.
        Engine.makingPrefabs = true;
        // One axe per level, from 0 up to playerScript.axeCount - 1, each registered under its
        // level, for example prefab/axes/3.
        for (int level = 0; level < playerScript.axeCount; level++)
            Resources.Register("prefab/axes/" + level, Axe(level));

        GameObject particle = new GameObject("par1");
        particle.Add<ParticleSystem>();
        particle.Add<AxeParticleScript>();
        Resources.Register("prefab/effect/par1", particle);

        trees = new GameObject[treeNames.Length];
        for (int i = 0; i < treeNames.Length; i++)
            trees[i] = Tree(treeNames[i]);

        slowMotionEffect1 = Effect("slowMotionEffect1");
        slowMotionEffect2 = Effect("slowMotionEffect2");
        // There are nine slots, but the loop starts at 1, so costumeEffects[0] stays null and
        // costumes 1 to 8 get costumeEffect1 to costumeEffect8.
        costumeEffects = new GameObject[9];
        for (int costume = 1; costume < costumeEffects.Length; costume++)
        {
            costumeEffects[costume] = Effect("costumeEffect" + costume);
            costumeEffects[costume].Add<effectColorChanger>();
        }
        Engine.makingPrefabs = false;
    }

    /// <summary>An axe of a level: launch speed rising with the level, child 0 its sprite.</summary>
    static GameObject Axe(int level)
    {
        GameObject axe = new GameObject(level.ToString());
        axe.tag = "axe";
        AxeScript script = axe.Add<AxeScript>();
        // Launch speed grows by 0.1 per level: level 0 gives 5 and level 20 gives 7.
        script.firstVelocity = 5f + level * 0.1f;
        script.DelayDragTime = 0.4f;
        Rigidbody2D body = axe.Add<Rigidbody2D>();
        // With gravity off, only velocity set on the body moves the axe.
        body.gravityScale = 0;
        axe.Add<TrailRenderer>();
        axe.Add<AudioSource>();
        axe.Add<CircleCollider2D>();
        // Child 0 of the axe; its sprite path ends in the level, for example
        // ImageResources/axes/3.
        Make.Obj("axeSprite", axe.transform).Add<SpriteRenderer>().sprite = Resources.Load<Sprite>("ImageResources/axes/" + level);
        return axe;
    }

    /// <summary>A pooled tree: the root the pool names, its child the trunk that TreeScript chops.</summary>
    static GameObject Tree(string name)
    {
        GameObject tree = new GameObject(name);
        // TreeScript and the body go on this child, not on the root that carries the pooled name.
        GameObject trunk = Make.Obj("trunk", tree.transform);
        trunk.Add<SpriteRenderer>();
        trunk.Add<Rigidbody2D>().gravityScale = 0;
        trunk.Add<TreeScript>();
        return tree;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = new GameObject(name);
        effect.Add<ParticleSystem>();
        return effect;
    }
}
