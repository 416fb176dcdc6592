/*
 * Holds the in-game HUD and exposes it through a static instance. Other code calls it to show
 * distance and time, enable the control buttons and gauge, start the help animation and switch to
 * the end screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    [SerializeField]
    private EndUI _endUI;
    private ButtonFoldBody _buttonFold;
    private ButtonUnfoldBody _buttonUnFold;
    [SerializeField]
    private Text _distacneText;
    [SerializeField]
    private Text _timer;
    [SerializeField]
    private PowerGauge _powerGauge;
    [SerializeField]
    private ButtonGiveUp _giveUpButton;
    [SerializeField]
    private GameObject _backToMain;

    private Animator _helpAnim;

    public static UIManager _instance;
    // Use this for initialization

    void Awake()
    {
        _instance = this;
        _buttonFold = GetComponentInChildren<ButtonFoldBody>();
        _buttonUnFold = GetComponentInChildren<ButtonUnfoldBody>();
        // Takes the first Animator found among the children, which must be the help animation.
        _helpAnim = GetComponentInChildren<Animator>();
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, and this only activates the back-to-main
        // panel.
        if (Input.GetKey(KeyCode.Escape))
        {
            _backToMain.SetActive(true);
        }
    }

    /// <summary>
    /// Sets the ad timer, hands success to the end UI, starts its fade-in and hides the distance
    /// and timer.
    /// </summary>
    public void SetGameOverEff(bool isSuccess)
    {
        BannerADFront._instance.GameOverSetADTimer();
        _endUI.IsSucecess = isSuccess; // 엔드 UI를 보여줄지 말지
        _endUI.AlphaStart = true;
        _distacneText.gameObject.SetActive(false);
        _timer.gameObject.SetActive(false);
    }

    public void ButtonEnable(bool enable)
    {
        _buttonFold.gameObject.SetActive(enable);
        _buttonUnFold.gameObject.SetActive(enable);
        _giveUpButton.gameObject.SetActive(enable);
    }

    public void EnableGauge()
    {
        _powerGauge.State = PublicSet.StartPowerState.AngleCharge;
    }

    /// <summary>
    /// For example, 12 is shown as "12 m".
    /// </summary>
    public void SetDistacneText(int distance)
    {
        _distacneText.text = distance.ToString() + " m";
    }

    /// <summary>
    /// This enables only the Text component. After SetGameOverEff has deactivated the timer's
    /// GameObject, the timer stays hidden.
    /// </summary>
    public void CallTimer()
    {
        _timer.enabled = true;
    }

    public void SetHelpAnimStart()
    {
        _helpAnim.SetTrigger("help");
    }

    public void SetTimer(float timer)
    {
        // Negative time is clamped to 0 and shown with two decimals, so -0.3 is shown as "0.00"
        // and 5.5 as "5.50".
        if(timer < 0)
        {
            timer = 0;
        }
        _timer.text = timer.ToString("F2");
    }
}
