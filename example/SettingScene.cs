// The host's settingScene: the volume sliders, login, register and cloud save.
using UnityEngine;
using UnityEngine.UI;

public static class SettingScene
{
    public static void Register()
    {
        Host.Scene("settingScene", Build);
    }

    public static void Build()
    {
        Transform canvas = Make.Canvas();
        // slideId 0 goes to the BGM slider and 1 to the effects slider, 100 pixels lower.
        Volume("bgmSlider", canvas, 0, 350);
        Volume("fxSlider", canvas, 1, 250);

        // LoginButtonScript and CloudSaveScript on one object, the two layouts under it.
        GameObject account = Make.UI("accountSystem", canvas, 0, -100, 1000, 500);
        LoginButtonScript login = account.Add<LoginButtonScript>();
        CloudSaveScript cloud = account.Add<CloudSaveScript>();
        login.serverAddress = Host.server;
        // Both scripts get the same Host.server address.
        cloud._address = Host.server;

        // The login and user layouts share one spot and size under accountSystem; userLayout is
        // hidden after it is filled, so the login form shows first.
        login.loginLayout = Make.UI("loginLayout", account.transform, 0, 0, 1000, 500);
        login.inputId = Field("loginId", login.loginLayout.transform, 100);
        login.inputPw = Field("loginPw", login.loginLayout.transform, 0);
        // The lambdas drop the event data, because Login and CallRegisterPanel take no argument.
        Make.Button("loginConfirm", login.loginLayout.transform, ev => login.Login(), -150, -150);
        Make.Button("registerButton", login.loginLayout.transform, ev => login.CallRegisterPanel(), 150, -150);

        login.userLayout = Make.UI("userLayout", account.transform, 0, 0, 1000, 500);
        login.userId = Make.Text("userIdText", login.userLayout.transform, 0, 150);
        Make.Button("cloudSave", login.userLayout.transform, ev => cloud.SaveCloud(), -250, 0);
        Make.Button("cloudLoad", login.userLayout.transform, ev => cloud.LoadCloud(), 0, 0);
        Make.Button("logout", login.userLayout.transform, ev => login.Logout(), 250, 0);
        login.userLayout.SetActive(false);

        // Like every Make.Panel, it starts closed at scale 0 and is added to Make.panels.
        login.registerPanel = Make.Panel("registerPanel", canvas);
        login.registerId = Field("registerId", login.registerPanel.transform, 100);
        login.registerPw = Field("registerPw", login.registerPanel.transform, 0);
        Make.Button("registerConfirm", login.registerPanel.transform, ev => login.Register(), 0, -200);

        // Five closed message panels, each with its own close button at (0, -250), handed to the
        // login and cloud scripts.
        login.successMessage = Message("loginSuccess", canvas);
        login.loginError = Message("loginError", canvas);
        login.registerError = Message("registerError", canvas);
        cloud.saveSuccessPanel = Message("saveSuccess", canvas);
        cloud.loadSuccessPanel = Message("loadSuccess", canvas);

        Make.BackButton(canvas, -850, 450);
    }

    /// <summary>A volume slider at its serialized value 1, its change bound to AdjustVolumesScript.</summary>
    static void Volume(string name, Transform canvas, int slideId, float y)
    {
        Slider slider = Make.UI(name, canvas, 0, y, 600, 40).Add<Slider>();
        // Set before the listener is added, so this start value, the top of the slider's default 0
        // to 1 range, calls nothing.
        slider.value = 1;
        AdjustVolumesScript adjust = slider.gameObject.Add<AdjustVolumesScript>();
        adjust.slideId = slideId;
        // The new value is not passed on, because OnValueChanged takes no argument.
        slider.onValueChanged.AddListener(value => adjust.OnValueChanged());
    }

    static InputField Field(string name, Transform parent, float y)
    {
        // A 500 by 80 field centred in its parent at height y.
        return Make.UI(name, parent, 0, y, 500, 80).Add<InputField>();
    }

    /// <summary>A closed message panel with a button that closes it.</summary>
    static GameObject Message(string name, Transform canvas)
    {
        GameObject panel = Make.Panel(name, canvas);
        Make.Closer(name + "Close", panel);
        return panel;
    }
}
