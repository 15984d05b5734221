// The host's shopScene: pets, costumes, coins for crystals, remove ads and the store buttons.
using UnityEngine;

public static class ShopScene
{
    public static void Register()
    {
    }
}
