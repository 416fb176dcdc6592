/*
 * Fades in the end-of-round panel and then reveals the result. While AlphaStart is set, Update
 * raises the panel's alpha. Past half opacity it shows the success or failure message, chosen by
 * IsSucecess, and starts the matching coroutine. The success path reads GameManager's last scores,
 * shows them in steps with sounds, lights the stars and saves the best star count for the scene.
 * Both paths end by showing the retry and exit buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;


public class EndUI : MonoBehaviour
{
    /// <summary>
    /// Its alpha is the fade level that Update raises and tests.
    /// </summary>
    private Image thisPannelImage;
    private bool _alphaStart = false;

    [SerializeField]
    private Text _endTimeScore;
    [SerializeField]
    private Text _endDistanceScore;
    [SerializeField]
    private Text _endTotalScore;

    [SerializeField]
    private GameObject _successMessage;
    [SerializeField]
    private GameObject _failedMessage;

    [SerializeField]
    private Button _retry;
    [SerializeField]
    private Button _exit;

    [SerializeField]
    private Image[] _enableStar;

    private bool _isSucecess;
    private int _resultStar = 0;

    public bool IsSucecess
    {
        get { return _isSucecess; }
        set { _isSucecess = value; }
    }

    public bool AlphaStart
    {
        get { return _alphaStart; }
        set { _alphaStart = value; }
    }


    void Start()
    {
        thisPannelImage = GetComponent<Image>();
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so at the 0.3 time scale GameManager sets when a round
    /// ends, each 0.2 s step lasts about 0.67 s of real time.
    /// </summary>
    IEnumerator SuccessShow()
    {
        int lastTimeScore = GameManager._instance.LastScoreTime;
        int lastDistanceScore = GameManager._instance.LastScoreDistance;
        int lastScore = GameManager._instance.LastScore;

        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.CallPlaySound(PublicSet.Sound.Tap);
        _endTimeScore.text = lastTimeScore.ToString();

        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.CallPlaySound(PublicSet.Sound.Landing);
        _endDistanceScore.text = lastDistanceScore.ToString();

        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.CallPlaySound(PublicSet.Sound.Tap);
        _endTotalScore.text = lastScore.ToString();



        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.CallPlaySound(PublicSet.Sound.Hit);
        // 450 or more lights every star, 200 to 449 all but the last, and below 200 only the
        // first; for example, a score of 300 gives 2.
        if (lastScore >= 450)
        {
            //별 세개는 점수 450부터
            _resultStar = 3;
            for (int i = 0; i < _enableStar.Length; i++)
            {
                _enableStar[i].GetComponent<Image>().enabled = true;
            }
        }
        else if (lastScore >= 200)
        {
            //450보다 작은데 200부터 450사이면 별 2개 일 때
            _resultStar = 2;
            for (int i = 0; i < _enableStar.Length - 1; i++)
            {
                _enableStar[i].GetComponent<Image>().enabled = true;
            }
        }
        else
        {
            //200보다 작으면 별 1개 일 때
            _resultStar = 1;
            _enableStar[0].GetComponent<Image>().enabled = true;
        }
        string sceneName = SceneManager.GetActiveScene().name;
        // GetInt gives 0 for an unsaved scene, so the first result is always stored; after that a
        // scene's best is never lowered.
        if (PlayerPrefs.GetInt(sceneName) <= _resultStar)
        {
            PlayerPrefs.SetInt(sceneName, _resultStar);
        }
        SetButtonEnable();
    }

    /// <summary>
    /// The message object's active state is the guard, so repeated calls from Update add nothing.
    /// </summary>
    void SetMessageEnable()
    {
        if (_isSucecess)
        {
            if (_successMessage.active == false)
            {
                _successMessage.SetActive(true);
                StartCoroutine(SuccessShow());
            }
        }
        else
        {
            if (_failedMessage.active == false)
            {
                _failedMessage.SetActive(true);
                StartCoroutine(FailedShow());
            }
        }
    }

    /// <summary>
    /// Failure shows no scores: it calls the banner ad, waits one frame, then shows the buttons.
    /// </summary>
    IEnumerator FailedShow()
    {
        BannerADFront._instance.CallAD();
        yield return null;
        SetButtonEnable();
    }

    /// <summary>
    /// Both buttons are switched on together, keyed only on the retry button's state.
    /// </summary>
    void SetButtonEnable()
    {
        if (_retry.gameObject.active == false)
        {
            _retry.gameObject.SetActive(true);
            _exit.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        if (_alphaStart)
        {
            // Alpha grows by Time.deltaTime each frame, so the fade takes about one second of
            // scaled time.
            if (thisPannelImage.color.a < 1f)
            {
                thisPannelImage.color += new Color(0f, 0f, 0f, Time.deltaTime);
                // The messages appear once the panel is half opaque, and the fade runs on to full;
                // SetMessageEnable starts the reveal only once.
                if (thisPannelImage.color.a > 0.5f)
                {
                    SetMessageEnable();
                }
            }
        }
    }
}
