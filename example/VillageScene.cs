// The host's villageScene: the buildings, their purchase panel, the advertisement board and the revenue texts.
using UnityEngine;

public static class VillageScene
{
    public static void Register()
    {
    }
}
