/*
 * Runs one round and is reached by other scripts through the static _instance. PowerGauge calls
 * SetForce, which launches the character and 0.3 s later sets IsJumped and starts the countdown.
 * When the time runs out, the countdown picks the success or failure slow motion by the stored
 * score. LateUpdate measures the distance between the two bodies each frame for the distance text
 * and for CalcLastScore. The slow-motion coroutines stop controls, set EndFlag and show the end
 * effect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameManager : MonoBehaviour
{
    DogezaBehave _dogezaCharacter;
    [SerializeField]
    GameObject _boss;
    [SerializeField]
    CameraChaser _camera;

    float _distanceBoss;    // distance, BossAndDogeza
    /// <summary>
    /// Set in Awake, so other scripts can use it from their Start onward; a later GameManager
    /// replaces it.
    /// </summary>
    public static GameManager _instance;

    Transform _dogezaBodyPosition;
    [SerializeField]
    Transform _bossBodyPosition;
    SafeAreaBehave _safeArea;

    [SerializeField]
    float _gameOverTime = 30f;

    bool _isJumped;
    bool _controllEnable;

    int _lastScoreDistance;
    int _lastScoreTime;
    int _lastScore;

    bool _endFlag;


    //프로퍼티
    public float DistanceBoss
    {

        get { return _distanceBoss; }
        set { _distanceBoss = value; }
    }

    public bool IsJumped
    {
        get { return _isJumped; }
    }

    public bool ControllEnable
    {
        get { return _controllEnable; }
        set { _controllEnable = value; }
    }

    public float GameOverTime
    {
        get { return _gameOverTime; }
        set { _gameOverTime = value; }
    }

    public bool EndFlag
    {
        get { return _endFlag; }
    }

    public int LastScoreDistance
    {
        get { return _lastScoreDistance; }
    }

    public int LastScoreTime
    {
        get { return _lastScoreTime; }
    }

    public int LastScore
    {
        get { return _lastScore; }
    }

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        _instance = this;
        _safeArea = GameObject.Find("SafeArea").GetComponent<SafeAreaBehave>();
        _dogezaCharacter = GameObject.Find("Dogeza").GetComponent<DogezaBehave>();
        // Needs objects named SafeArea and Dogeza carrying these components in the scene.
        _dogezaBodyPosition = _dogezaCharacter.GetBodyTransform();
    }

    void Start()
    {
        // Time.timeScale is static and survives scene loads, so it must be reset here after a
        // round has slowed it to 0.3.
        Time.timeScale = 1f;
        BossSetting();
    }

    public void ReplayNow()
    {
        BannerADFront._instance.GameOverSetADTimer();
        string sceneName = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
    }

    public void ToMainScene()
    {
        BannerADFront._instance.GameOverSetADTimer();
        Application.LoadLevel("MainScene");
    }

    public void SetForce(float angle, float force)
    {
        // Force is raised by 10%; for example, a gauge value of 1 launches with 1.1.
        _dogezaCharacter.SetMove(angle, force * 1.1f);
        StartCoroutine(IsJumpedDelay());
    }

    IEnumerator IsJumpedDelay()
    {
        yield return new WaitForSeconds(0.3f);
        SetTimerCall();
    }

    public void EnableControll()
    {
        _controllEnable = true;
        UIManager._instance.ButtonEnable(true);
    }

    public void BossAttacked()
    {
        StartCoroutine(SetFailSlowMove(true));
    }

    /// <summary>
    /// The time-scale test makes ending run once: after the first call the scale is 0.3, so later
    /// calls from the boss, the timer or SetSuccessSlowMove do nothing.
    /// </summary>
    IEnumerator SetFailSlowMove(bool byBoss)
    {
        if (Time.timeScale > 0.3f)
        {
            SoundManager._instance.PlayEndSound();
            _controllEnable = false;
            _endFlag = true;
            UIManager._instance.ButtonEnable(false);
            Time.timeScale = 0.3f;
            UIManager._instance.SetGameOverEff(false);
            if (byBoss)
            {
                yield return new WaitForSeconds(1.5f);
            }
            else
            {
                yield return new WaitForSeconds(1f);
            }
        }
    }

    IEnumerator SetSuccessSlowMove()
    {
        if (Time.timeScale > 0.3f)
        {
            SoundManager._instance.PlayEndSound();
            _controllEnable = false;
            _endFlag = true;
            UIManager._instance.ButtonEnable(false);
            Time.timeScale = 0.3f;
            UIManager._instance.SetGameOverEff(true);
            yield return new WaitForSeconds(1.5f);
        }
    }

    public void BossSetting()
    {
        UIManager._instance.ButtonEnable(false);
        _camera.CallCameraWorking();
    }

    public void AddTime()
    {
        // Each call adds 10 s of remaining time, which also raises the time score.
        _gameOverTime += 10f;
    }

    public void CalcLastScore()
    {
        // Each unit closer than 15 adds 10 points; at distance 20 the result is -50, and distance
        // 3.2 gives 118.
        _lastScoreDistance = (int)((15f - _distanceBoss) * 10f);
        // 15 points per second left, truncated; for example, 12.5 s gives 187, and with distance
        // 3.2 the total is 305.
        _lastScoreTime = (int)(_gameOverTime * 15);
        _lastScore = _lastScoreDistance + _lastScoreTime;
    }

    public void SetTimerCall()
    {
        _isJumped = true;
        UIManager._instance.CallTimer();
        StartCoroutine(SetTimerStart());
    }


    IEnumerator SetTimerStart()
    {
        while (true)
        {
            // At 9 s or less the timer runs at 80% speed, so the last 9 s take about 11.25 s.
            if (_gameOverTime > 9f)
            {
                _gameOverTime -= Time.deltaTime;
            }
            else
            {
                _gameOverTime -= Time.deltaTime * 0.8f;
            }
            UIManager._instance.SetTimer(_gameOverTime);
            yield return null;
            // The check comes after SetTimer, so the shown time can dip just below zero on the
            // last frame.
            if (_gameOverTime <= 0f)
            {
                break;
            }
            // Called every frame below 10 s; each repeat only sets the same pitch again.
            if (_gameOverTime < 10)
            {
                MusicManager._instance.EmergencyPlay();
            }
        }
        CameraChaser._instance.SetSafeMark(false);

        // The choice uses whatever CalcLastScore last stored in _lastScore.
        if (_lastScore > 0)
        {
            StartCoroutine(SetSuccessSlowMove());
        }
        else
        {
            StartCoroutine(SetFailSlowMove(false));
        }
    }

    void LateUpdate()
    {
        _distanceBoss = Vector3.Distance(_dogezaBodyPosition.position, _bossBodyPosition.position);     // 도게자와 보스의 거리
        // The text shows the distance truncated to whole units.
        UIManager._instance.SetDistacneText((int)_distanceBoss);
    }
}
