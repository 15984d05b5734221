// The host's bossSelect and bossScene1 to bossScene4: the select buttons and the four boss fights.
using UnityEngine;

public static class BossScenes
{
    public static void Register()
    {
    }
}
