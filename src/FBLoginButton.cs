/*
 * Drives a Facebook button. A tap, or extClick with "shareOnly", leads half a second later to
 * AfterClick. AfterClick picks from the login state and the IsAskForLives and IsShare flags
 * whether to raise LoginEvent, set FBMainMenu flags for after login, or share or invite.
 * LoggedInEventHandler runs once at Start and again on FBMainMenu.LoggedInEvent while the button
 * is enabled. It sets the label and may hide the button after login.
 */
using UnityEngine;


public class FBLoginButton : MonoBehaviour {

    public TextMesh LoginText;
    public GameObject[] RefBtn;
    public bool IsAskForLives;
    public bool IsShare,IsBeatShare,IsFactShare,ShouldBeActive,InviteFbShare,InviteOnly;
    public bool ShowFriendsOnLoggedIn;
    public delegate void Login();




    /// <summary>
    /// The event is static, so its handlers are shared by all buttons. AfterClick raises it to
    /// start or act on a login.
    /// </summary>
    public static event Login LoginEvent; 
    public static FBLoginButton Obj;
    void Awake()
    {
        Obj = this; 
    }

    void Start() {
        // Applies the current login state once, so the label is right before any LoggedInEvent
        // arrives.
        LoggedInEventHandler(FB.IsLoggedIn);
    }
    void openLvlselection()
    {
        if (PlusButtonsAPIExample.mee)
        {
            PlusButtonsAPIExample.mee.HideButtons();
        }
    }
    /// <summary>
    /// Only "shareOnly" does anything here. It sets IsShare permanently on this instance, so later
    /// taps also take the share branches.
    /// </summary>
    public void extClick(string action = "")
    {
        if (action == "shareOnly")
        {
            IsShare = true;
            Invoke("AfterClick", 0.5f);
        }
    }

    void AfterClick() {
        // All click handling is skipped while an FBMainMenu popup is open.
        if (FBMainMenu.IsFBPopupOpened)
		{
			return; 
		}
		
        Debug.Log(" fb : " + FB.IsLoggedIn);

            if (!FB.IsLoggedIn)
            {

                // When not logged in, the code records what to do once login completes, then
                // raises LoginEvent.
                if (IsShare)
                {
                    FBMainMenu.IsShareOnLoggedIn = true;
                }
                if (IsAskForLives)
                {
                    FBMainMenu.OpenPopupOnLoggedIn = true;
                }
                if (ShowFriendsOnLoggedIn)
                {
                    FBMainMenu.ShouldShowScores = true;
                }

                if (LoginEvent != null)
                    LoginEvent();

            }
            else
            {
                if (IsAskForLives)
                {

                    if (FBMainMenu.IsFBPopupOpened)
                        return;

                }
                else if (IsShare)
                {
				
					// An invite share wins over the other share kinds. A plain level-complete
					// share runs only when neither IsBeatShare nor IsFactShare is set.
					if (!InviteFbShare)
						{
						 if(!IsBeatShare && !IsFactShare)
						{
							Debug.Log("lshare");

							FBMainMenu.Instance.ShareLevelComplete();
						}
						Debug.Log ("sharing..");
						}
					else {
					Debug.Log ("invitesharing..");
					FBMainMenu.Instance.InviteShare ();
				}
            }
                else
                {
                    // When logged in with no ask or share flag, the button's label reads
                    // Disconnect and it raises LoginEvent unless InviteOnly is set.
                    if (!InviteOnly && LoginEvent != null)
                        LoginEvent();
                }
            }
    }

    void OnMouseDown()
    {
        if (!gameConfigs.IsSubscribePopupOpened)
        {
            // The 0.5 s wait before AfterClick matches the punch animation's length.
            iTween.PunchScale(this.gameObject, iTween.Hash("x", 0.2, "y", 0.2, "time", 0.5));
            Invoke("AfterClick",0.5f);
        }
    }

    void OnEnable()
    {
        // This pairs with the removals in OnDisable and OnDestroy, so a disabled button gets no
        // login updates.
        FBMainMenu.LoggedInEvent += LoggedInEventHandler;
    }

    void OnDisable()
    {
        FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
    }

    void OnDestroy()
    {
        FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
    }

    void LoggedInEventHandler(bool isLoggedIn)
    {
        if (!LoginText)
        {
            return;
        }

        if (isLoggedIn)
        {
            
                if (IsAskForLives)
                {
                    LoginText.text = "Get Lives";
                }
                else if (IsShare)
                {
                    LoginText.text = "Share It";
                }
                else
                {
                    LoginText.text = "Disconnect";
                }

                // After login the button hides itself unless ShouldBeActive is set. It also stays
                // visible in the Menu scene when it has RefBtn entries.
                if (this.gameObject.activeInHierarchy && !ShouldBeActive)
                {
                    if (!(RefBtn.Length > 0 && Application.loadedLevelName=="Menu"))
                    {
                        this.gameObject.SetActive(false);
                    }
                }
        }
        else
        {
            // When logged out, share buttons keep their text, ask-for-lives buttons show Get
            // Lives, and all others show Connect.
            if (!IsShare)              
                 LoginText.text = "Connect";
            if(IsAskForLives)
            LoginText.text = "Get Lives";
                    
        }


    }

}
