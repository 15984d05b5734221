// The host's collectionScene: the axe collection and its items.
using UnityEngine;

public static class CollectionScene
{
    public static void Register()
    {
    }
}
