/*
 * Drives the stage-select menu. Start totals the stars saved in PlayerPrefs for every name in
 * PublicSet.SceneName and unlocks five more stages per ten stars. It then sorts the stage pictures
 * by name and selects stage 1. SelectStage shows the chosen stage's picture, its lock notice with
 * the missing star count, and its saved stars. StartStage loads the stage by build index only when
 * it is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// The highest unlocked stage number; GetStarPoint overwrites it before the first selection.
    /// </summary>
    int unlockStage = 5;

    /// <summary>
    /// Added to a stage number to get the scene to load, and subtracted to get the picture and
    /// save-key index.
    /// </summary>
    int _sceneStartNumber = 1;

    [SerializeField]
    Sprite[] _stageImgs;

    [SerializeField]
    Image _showStage;
    [SerializeField]
    GameObject _lockedImg;
    [SerializeField]
    Text _needStarText;
    [SerializeField]
    Image[] _emptyStar;
    [SerializeField]
    Image[] _enableStar;

    [SerializeField]
    GameObject _quitMenu;

    bool _firstSelectSoundSkiped = false;

    int _selectedStage;
    int _starPoint;

    void DoSortFrames()
    {
        // Names compare as text, so a name containing 10 sorts before one containing 2 unless
        // padded.
        System.Array.Sort(_stageImgs, (a, b) => { return a.name.CompareTo(b.name); });
    }

    public void ResetPoint()
    {
        // Zeroes every stage's saved stars, then reloads the menu so the totals are counted again.
        for (int i = 0; i < PublicSet.SceneName.Length; i++)
        {
            PlayerPrefs.SetInt(PublicSet.SceneName[i], 0);
        }
        Application.LoadLevel("MainScene");
    }

    public void SelectStage(int stage)
    {
        // Skips the click sound once, for the selection Start makes.
        if (_firstSelectSoundSkiped)
        {
            MenuSoundManager._instance.SetSoundButtonClick();
        }
        else
        {
            _firstSelectSoundSkiped = true;
        }

        // For example, stage 3 loads build index 4 and uses picture and save-key index 2.
        _selectedStage = stage + _sceneStartNumber;
        int imgInx = stage - _sceneStartNumber;
        _showStage.sprite = _stageImgs[imgInx];

        if (stage > unlockStage)
        {
            _lockedImg.SetActive(true);
            int needStarCount = 0;

            // Stages 6 to 10 need 10 stars, and each further block of five needs 10 more, up to 50
            // for stages 26 to 30.
            if (stage > 5 && stage <= 10)
            {
                needStarCount = 10;
            }
            else if (stage > 10 && stage <= 15)
            {
                needStarCount = 20;
            }
            else if (stage > 15 && stage <= 20)
            {
                needStarCount = 30;
            }
            else if (stage > 20 && stage <= 25)
            {
                needStarCount = 40;
            }
            else if (stage > 25 && stage <= 30)
            {
                needStarCount = 50;
            }
            // For example, with 14 stars, stage 12 needs 20, so the text asks for 6 more.
            int needMoreStar = needStarCount - _starPoint;

            Debug.Log("현재 갖고 있는 별 수 " + _starPoint);
            Debug.Log("필요 별 수 " + needStarCount);
            Debug.Log("더 필요한 별 수 " + needMoreStar);

            string starText = "NEED   <color=yellow>" + needMoreStar + "</color>  MORE STAR";
            _needStarText.text = starText;

            for (int i = 0; i < _emptyStar.Length; i++)
            {
                _emptyStar[i].GetComponent<Image>().enabled = false;
            }
        }
        else
        {
            _lockedImg.SetActive(false);
            for (int i = 0; i < _emptyStar.Length; i++)
            {
                _emptyStar[i].GetComponent<Image>().enabled = true;
            }
        }

        // The star images are cleared first so that a previous stage's stars do not stay lit; an
        // unsaved stage reads 0.
        int resultStar = PlayerPrefs.GetInt(PublicSet.SceneName[imgInx]);

        for (int i = 0; i < _enableStar.Length; i++)
        {
            _enableStar[i].GetComponent<Image>().enabled = false;
        }

        // Lights the first n star images for n from 1 to 3, and none for any other value.
        switch (resultStar)
        {
            case 0:
                { break; }
            case 1:
                { _enableStar[0].GetComponent<Image>().enabled = true; break; }
            case 2:
                {
                    _enableStar[0].GetComponent<Image>().enabled = true;
                    _enableStar[1].GetComponent<Image>().enabled = true;
                    break;
                }
            case 3:
                {
                    _enableStar[0].GetComponent<Image>().enabled = true;
                    _enableStar[1].GetComponent<Image>().enabled = true;
                    _enableStar[2].GetComponent<Image>().enabled = true;
                    break;
                }
            default:
                { break; }
        }
    }

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start()
    {
        GetStarPoint();
        BannerAD._instance.BannerAdShow();
        DoSortFrames();
        SelectStage(1);
    }

    void Update()
    {
        // Unity reports Android's back button as Escape; GetKey stays true on every frame the key
        // is held.
        if (Input.GetKey(KeyCode.Escape))
        {
            _quitMenu.SetActive(true);
        }
    }

    void GetStarPoint()
    {
        for (int i = 0; i < PublicSet.SceneName.Length; i++)
        {
            _starPoint += PlayerPrefs.GetInt(PublicSet.SceneName[i]);
        }

        // Fewer than 10 stars opens stages 1 to 5, each further 10 stars opens five more, and 50
        // or more opens all 30.
        if (_starPoint < 10)
        {
            unlockStage = 5;
            Debug.Log("5스테이지까지 열림");
        }
        else if (_starPoint < 20)
        {
            unlockStage = 10;
            Debug.Log("10스테이지까지 열림");
        }
        else if (_starPoint < 30)
        {
            unlockStage = 15;
            Debug.Log("15스테이지까지 열림");
        }
        else if (_starPoint < 40)
        {
            unlockStage = 20;
            Debug.Log("20스테이지까지 열림");
        }
        else if (_starPoint < 50)
        {
            unlockStage = 25;
            Debug.Log("25스테이지까지 열림");
        }
        else
        {
            unlockStage = 30;
            Debug.Log("30스테이지까지 열림");
        }
    }

    public void StartStage()
    {
        // _selectedStage already holds the build index, hence the offset; with stage 5 unlocked,
        // index 6 loads and index 7 does not.
        if (_selectedStage <= unlockStage + _sceneStartNumber)
        {
            BannerAD._instance.BannerHide();
            MenuSoundManager._instance.SetSoundButtonClick();
            Application.LoadLevel(_selectedStage);
        }
        else
        {
            Debug.Log("현재 언락 " + unlockStage + " 스테이지 선택  " + (_selectedStage - _sceneStartNumber));
        }
    }

    public void Quit()
    {
        Application.Quit();
    }
}
