/*
 * Handles online account login, registration and logout from UI buttons, switching between a login
 * layout and a logged-in user layout. Login and Register read their input fields, hash the
 * password to lowercase hex SHA-256, and start a coroutine that sends the id and hash as query
 * parameters and waits for the text reply. A reply of "1" stores the id and hash in playerData,
 * saves them through SaveSystem and shows the user layout with a scaled-in success message. Only a
 * successful login then also loads the cloud save. Start shows the user layout directly when an id
 * is already stored, and Logout clears both values and saves.
 */
using DG.Tweening;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoginButtonScript : MonoBehaviour
{
    public GameObject loginLayout;
    public GameObject userLayout;
    public GameObject successMessage;
    public GameObject loginError;
    public GameObject registerError;
    public GameObject registerPanel;
    public Text userId;
    public InputField inputId;
    public InputField inputPw;
    public InputField registerId;
    public InputField registerPw;
    public string serverAddress = "http://203.0.113.10:3000/";

    public void Start()
    {
        // A non-empty stored id means an earlier login or registration was saved, so the login
        // form is skipped.
        if (playerData.onlineId != string.Empty)
        {
            loginLayout.SetActive(false);
            userLayout.SetActive(true);
            userId.text = "User : " + playerData.onlineId;
        }
    }

    public void Login()
    {
        string id = inputId.text;
        string pw = inputPw.text;

        StartCoroutine(LoginCoroutine(id, pw));
    }

    IEnumerator LoginCoroutine(string id, string pw)
    {
        string encryptPw = SHA256Hash(pw);   
        // Only the id is URL-escaped; the hash needs no escaping because it holds only hex digits.
        string _address = serverAddress + "login?id=" + WWW.EscapeURL(id) + "&pw=" + encryptPw;
        WWW wwwUri = new WWW(_address);     // 해당 url에 접속
        yield return wwwUri;                // 웹페이지 확인 후 리턴
        // Any other reply, including empty text, leaves the UI unchanged.
        if (wwwUri.text == "1")
        {
            playerData.onlineId = id;
            playerData.onlinePw = encryptPw;
            SaveSystem.SaveSettingData();
            loginLayout.SetActive(false);
            userLayout.SetActive(true);
            userId.text = "User : " + playerData.onlineId;
            successMessage.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutQuart);
            // Runs after the credentials are saved and needs a CloudSaveScript on this same
            // GameObject.
            GetComponent<CloudSaveScript>().LoadCloud();
        }
        else if (wwwUri.text == "-1" || wwwUri.text == "2")
        {
            loginError.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutQuart);
        }
    }

    public void CallRegisterPanel()
    {
        registerPanel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutQuart);
    }

    public void Register()
    {
        string id = registerId.text;
        string pw = registerPw.text;

        // The panel shrinks to zero before the reply arrives, so it closes whether or not
        // registration succeeds.
        registerPanel.transform.DOScale(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.OutQuart);

        StartCoroutine(RegisterCoroutine(id, pw));
    }

    IEnumerator RegisterCoroutine(string id, string pw)
    {
        string encryptPw = SHA256Hash(pw);
        string _address = serverAddress + "register?id=" + WWW.EscapeURL(id) + "&pw=" + encryptPw;
        WWW wwwUri = new WWW(_address);     // 해당 url에 접속
        yield return wwwUri;                // 웹페이지 확인 후 리턴
        if (wwwUri.text == "1")
        {
            playerData.onlineId = id;
            playerData.onlinePw = encryptPw;
            SaveSystem.SaveSettingData();
            loginLayout.SetActive(false);
            userLayout.SetActive(true);
            userId.text = "User : " + playerData.onlineId;
            successMessage.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutQuart);
        }
        else if (wwwUri.text == "-1")
        {
            registerError.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutQuart);
        }
    }

    public string SHA256Hash(string data)
    {
        SHA256 mySHA256 = new SHA256Managed();
        // Encoding.ASCII turns each non-ASCII character into '?' before hashing.
        byte[] hash = mySHA256.ComputeHash(Encoding.ASCII.GetBytes(data));
        StringBuilder sb = new StringBuilder();
        foreach (var b in hash)
        {
            // Each of the 32 hash bytes becomes two lowercase hex digits, giving 64 characters;
            // for example, byte 10 becomes "0a".
            sb.AppendFormat("{0:x2}", b);
        }
        return sb.ToString();
    }

    public void Logout()
    {
        playerData.onlineId = string.Empty;
        playerData.onlinePw = string.Empty;
        // Saving writes the cleared id and password into the stored settings.
        SaveSystem.SaveSettingData();
        loginLayout.SetActive(true);
        userLayout.SetActive(false);
    }
}
