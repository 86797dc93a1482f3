/*
 * Account-creation page. OnOkButtonClicked hides every error marker, copies the input fields into
 * the m_User fields, and forwards them to the game state only when all are non-empty, the name is
 * letters and digits only, the passwords match and the name is not abusive. Afterwards it shows a
 * marker for each check that fails. The guest button skips the form and forwards generated
 * credentials instead. The Disable handlers hide single markers as the user edits.
 */
using System;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using UnityEngine;

public class CCreateAccountPage : CUIPage
{
    public UIInput m_InputTeamName;
    public UIInput m_InputEmail;
    public UIInput m_InputPassword;
    public UIInput m_InputReenteredPassword;

    public string m_UserTeamName;
    public string m_UserEmail;
    public string m_UserPassword;
    public string m_UserReenteredPassword;

    public GameObject m_ErrorEnterTeamName;
    public GameObject m_ErrorAbusiveTeamName;
    public GameObject m_ErrorEmail;
    public GameObject m_ErrorPassword;
    public GameObject m_ErrorRePassword;
    public GameObject m_ErrorPasswordsDoNotMatch;
    public GameObject m_BackButton;

    public CCreateAccountPage()
        : base()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.CREATE_ACCOUNT_PAGE;
    }

    protected override void OnStart()
    {
        base.OnStart();
        // Prefills the team name from settings; an OK click replaces it with the input's value.
        m_UserTeamName = CGameSettings.UserTeamName;
    }

    public void OnOkButtonClicked()
    {
        // The guest flag is cleared before validation, so it stays cleared even when validation
        // fails.
        CGameFSM.Instance.IsGuest = false;
        m_ErrorEnterTeamName.SetActive(false);
        m_ErrorAbusiveTeamName.SetActive(false);
        m_ErrorEmail.SetActive(false);
        m_ErrorPassword.SetActive(false);
        m_ErrorRePassword.SetActive(false);
        m_ErrorPasswordsDoNotMatch.SetActive(false);

        string teamName = m_InputTeamName.value;
        // Email is lowercased before it is stored or sent.
        string email = m_InputEmail.value.ToLower();
        string password = m_InputPassword.value;
        string reEnteredPassword = m_InputReenteredPassword.value;

        if (teamName != null || teamName != string.Empty)
        {
            m_UserTeamName = teamName;
        }
        if (email != null || email != string.Empty)
        {
            m_UserEmail = email;
        }
        if (password != null || password != string.Empty)
        {
            m_UserPassword = password;
        }
        if (reEnteredPassword != null || reEnteredPassword != string.Empty)
        {
            m_UserReenteredPassword = reEnteredPassword;
        }

        // Forwarding needs every field non-empty and a valid name. Matching passwords are then
        // checked before the abusive-name test.
        if (m_UserTeamName != string.Empty && IsUserIdValid(m_UserTeamName) && m_UserEmail != string.Empty && m_UserPassword != string.Empty && m_UserReenteredPassword != string.Empty)
        {
            if (m_UserPassword == m_UserReenteredPassword)
            {
                if(AbusiveData.Instance.IsAbusive(m_UserTeamName))
                {
                    m_ErrorAbusiveTeamName.SetActive(true);
                }
                else
                {

                    GameFSM.OnCreateAccountOkClicked(m_UserTeamName, m_UserEmail, m_UserPassword, m_UserReenteredPassword);
                }
            }
            else
            {
                m_ErrorPasswordsDoNotMatch.SetActive(true);
            }



        }

        // These checks run whether or not the block above forwarded the data, and each shows its
        // own marker.
        if (m_UserTeamName == string.Empty)
        {
            m_ErrorEnterTeamName.SetActive(true);
            m_ErrorEnterTeamName.GetComponent<UILabel>().text = "Please Enter User Name";
        }
        if (m_UserEmail == string.Empty)
        {
            m_ErrorEmail.SetActive(true);
        }
        if (m_UserPassword == string.Empty)
        {
            m_ErrorPassword.SetActive(true);
        }
        if (m_UserReenteredPassword == string.Empty)
        {
            m_ErrorRePassword.SetActive(true);
        }

        // An empty name passes the pattern, so its "Please Enter User Name" text is not replaced
        // here. A name such as "abc_1" fails and gets "Invalid Username".
        if (!IsUserIdValid(m_UserTeamName))
        {
            m_ErrorEnterTeamName.SetActive(true);
            m_ErrorEnterTeamName.GetComponent<UILabel>().text = "Invalid Username";

        }
    }

    public void OnGuestUserLogInClicked()
    {
        CGameFSM.Instance.IsGuest = true;
        // The guest choice is also saved in PlayerPrefs.
        PlayerPrefs.SetInt("IsGuest", 1);

        // ToFileTimeUtc counts 100-nanosecond intervals, so dividing by 10000 gives milliseconds,
        // and % 1000000000 keeps at most nine trailing digits. Leading zeros vanish, so a
        // remainder of 5 gives "g5".
        string Id = "g" + System.DateTime.UtcNow.ToFileTimeUtc() / 10000 % 1000000000;
        string emailId = Id + "@guest.com";
        // Sixteen random bytes become 32 hex characters after "guest". The same password is passed
        // as both entries so the pair matches.
        string password = "guest" + SecureToken(16);
        
        GameFSM.OnCreateAccountOkClicked(Id, emailId, password, password);
    }

    /// <summary>
    /// Returns byteCount cryptographically random bytes as a lowercase hexadecimal string.
    /// </summary>
    private static string SecureToken(int byteCount)
    {
        byte[] bytes = new byte[byteCount];
        using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
        {
            rng.GetBytes(bytes);
        }
        // BitConverter writes uppercase pairs joined by hyphens; removing the hyphens and
        // lowercasing turns bytes 0xAB, 0x01 into "ab01".
        return BitConverter.ToString(bytes).Replace("-", "").ToLower();
    }

    public void OnBackButtonPressed()
    {
        GameFSM.OnCreateAccountBackClicked();
    }

    public void OnNextButtonPressed()
    {
    }

    public void UpdateTeamNameTextField(string a_TextFieldData)
    {
    }

    public void AccountSucessfullyCreated()
    {
        DebugUtils.Log("Account Sucessfully Created", 0, DebugCategory.ALL);
    }

    public void CreateAccountFailed()
    {
        DebugUtils.Log("Create Account Failed", 0, DebugCategory.ALL);
    }

    public static bool IsUserIdValid(string a_userid)
    {
        // Letters and digits only; the * quantifier lets the empty string match, so "" returns
        // true.
        Regex r = new Regex("^[a-zA-Z0-9]*$");
        return r.IsMatch(a_userid);
    }

    public void DisableUserNameErrorMsg()
    {
        // Hides the name error marker only if it is showing; the three handlers below do the same
        // for their own markers.
        if (m_ErrorEnterTeamName.activeSelf == true)
        {
            m_ErrorEnterTeamName.SetActive(false);
        }
    }

    public void DisableEmailErrorMsg()
    {
        if (m_ErrorEmail.activeSelf == true)
        {
            m_ErrorEmail.SetActive(false);
        }
    }

    public void DisablePasswordErrorMsg()
    {
        if (m_ErrorPassword.activeSelf == true)
        {
            m_ErrorPassword.SetActive(false);
        }
    }

    public void DisableRePasswordErrorMsg()
    {
        if (m_ErrorRePassword.activeSelf == true)
        {
            m_ErrorRePassword.SetActive(false);
        }
    }
}
