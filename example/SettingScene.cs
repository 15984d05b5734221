// The host's settingScene: the volume sliders, login, register and cloud save.
using UnityEngine;

public static class SettingScene
{
    public static void Register()
    {
    }
}
