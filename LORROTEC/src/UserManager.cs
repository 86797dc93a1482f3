using System;
using System.Collections;
using System.Security.Cryptography;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Signs the player in. Stand-in: there is no sign-in service, so accounts are kept on this
/// machine (a salted password hash per email in its prefs); no mail can be sent, so a password
/// reset always fails. Each answer reaches CGameFSM's callbacks a frame later, as a service's
/// would, in their form: a true result means failure, with one of the error codes below.
/// </summary>
public class UserManager : Singleton<UserManager>
{
    public const int ERROR_NONE = 0;
    public const int ERROR_INVALID_DETAILS = 2000;
    public const int ERROR_USER_EXISTS = 2001;
    public const int ERROR_WRONG_PASSWORD = 2002;
    public const int ERROR_NO_SUCH_USER = 2003;
    public const int ERROR_NO_MAIL_SERVICE = 2004;

    private const string ACCOUNT_PREF = "LocalAccount_";
    private const int HASH_ITERATIONS = 100000;

    /// <summary>A user is signed in.</summary>
    public bool IsLoggedin;
    /// <summary>The signed-in user has just created the account, so has no data yet.</summary>
    public bool IsNewUser;
    /// <summary>The signed-in user's id (the email), or empty.</summary>
    public string UserName = string.Empty;

    private UserManager()
    {
    }

    /// <summary>Signs in with email and password; answers CGameFSM.LoginCompleted.</summary>
    public void LoginUsingShepHertz(string a_UserEmail, string a_UserPassWord)
    {
        int l_iError = CheckPassword(a_UserEmail, a_UserPassWord);
        if (l_iError == ERROR_NONE)
        {
            SignIn(a_UserEmail, a_UserPassWord, false);
        }
        Answer(() => CGameFSM.Instance.LoginCompleted(l_iError != ERROR_NONE, l_iError));
    }

    /// <summary>
    /// Creates the account and signs the new user in; answers CGameFSM.RegisterUserCallBack and,
    /// once created, CGameFSM.LoginCompleted.
    /// </summary>
    public void CreateShepHertzUser(string a_TeamName, string a_Password, string a_UserEmail)
    {
        string l_strKey = AccountKey(a_UserEmail);
        int l_iError = ERROR_NONE;
        if (l_strKey == null || string.IsNullOrEmpty(a_Password))
        {
            l_iError = ERROR_INVALID_DETAILS;
        }
        else if (PlayerPrefs.HasKey(l_strKey))
        {
            l_iError = ERROR_USER_EXISTS;
        }
        if (l_iError != ERROR_NONE)
        {
            Answer(() => CGameFSM.Instance.RegisterUserCallBack(true, l_iError));
            return;
        }
        byte[] l_salt = RandomNumberGenerator.GetBytes(16);
        PlayerPrefs.SetString(l_strKey, Convert.ToBase64String(l_salt) + ":" + Convert.ToBase64String(Hash(a_Password, l_salt)) + ":" + a_TeamName);
        SignIn(a_UserEmail, a_Password, true);
        Answer(() =>
        {
            CGameFSM.Instance.RegisterUserCallBack(false, ERROR_NONE);
            CGameFSM.Instance.LoginCompleted(false, ERROR_NONE);
        });
    }

    /// <summary>Asks for a password reset mail; answers CGameFSM.ForgotPasswordCallBack, always as failed.</summary>
    public void ResetUserPassword(string a_UserEmail)
    {
        string l_strKey = AccountKey(a_UserEmail);
        int l_iError = l_strKey != null && PlayerPrefs.HasKey(l_strKey) ? ERROR_NO_MAIL_SERVICE : ERROR_NO_SUCH_USER;
        Answer(() => CGameFSM.Instance.ForgotPasswordCallBack(true, l_iError));
    }

    private static int CheckPassword(string a_strEmail, string a_strPassword)
    {
        string l_strKey = AccountKey(a_strEmail);
        if (l_strKey == null || string.IsNullOrEmpty(a_strPassword))
        {
            return ERROR_INVALID_DETAILS;
        }
        string[] l_parts = PlayerPrefs.GetString(l_strKey, string.Empty).Split(':');
        if (l_parts.Length < 2)
        {
            return ERROR_NO_SUCH_USER;
        }
        byte[] l_hash = Hash(a_strPassword, Convert.FromBase64String(l_parts[0]));
        return CryptographicOperations.FixedTimeEquals(l_hash, Convert.FromBase64String(l_parts[1])) ? ERROR_NONE : ERROR_WRONG_PASSWORD;
    }

    private void SignIn(string a_strEmail, string a_strPassword, bool a_bNewUser)
    {
        IsLoggedin = true;
        IsNewUser = a_bNewUser;
        UserName = a_strEmail.Trim().ToLowerInvariant();
        // Kept for the next launch's automatic sign-in, which reads them back.
        PlayerPrefs.SetString("loginId", a_strEmail);
        PlayerPrefs.SetString("loginPassword", a_strPassword);
        PlayerPrefs.DeleteKey("issueOnLastLogin");
        ObscuredPrefs.SetString("UserID", UserName);
        if (CGameFSM.Instance != null)
        {
            CGameFSM.Instance.LastLoggedInUser = UserName;
        }
        PlayerPrefs.Save();
    }

    private static string AccountKey(string a_strEmail)
    {
        return string.IsNullOrWhiteSpace(a_strEmail) ? null : ACCOUNT_PREF + a_strEmail.Trim().ToLowerInvariant();
    }

    private static byte[] Hash(string a_strPassword, byte[] a_salt)
    {
        return Rfc2898DeriveBytes.Pbkdf2(a_strPassword, a_salt, HASH_ITERATIONS, HashAlgorithmName.SHA256, 32);
    }

    private static void Answer(Action a_answer)
    {
        if (CGameFSM.Instance != null)
        {
            CGameFSM.Instance.StartCoroutine(AnswerNextFrame(a_answer));
        }
    }

    private static IEnumerator AnswerNextFrame(Action a_answer)
    {
        yield return null;
        a_answer();
    }
}
