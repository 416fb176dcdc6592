using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours the zone red, yellow or green from _state. Judging runs at most once per 0.1 s, but the
/// colour is reapplied every frame.
/// </summary>
public class SafeAreaBehave : MonoBehaviour {

    private bool _isCanJudge; // 범위 안인지 판단하는 값
    private PublicSet.SafeZoneState _state;
    private SpriteRenderer _renderer; // 범위의 스프라이트 랜더러
    private DogezaBehave _dogezaCharacter; // 몸 에있는 Dogeza 스크립트

    /// <summary>
    /// Countdown for the judging slot. LateUpdate reloads it to 0.1 and raises canColor. At 60 fps
    /// that is roughly every 6th frame.
    /// </summary>
    private float frameSkip = 0.1f;
    private bool canColor = false;

    public bool IsCanJudge
    {
        get
        {
            return _isCanJudge;
        }

        set
        {
            _isCanJudge = value;
        }
    }

    private void Awake()
    {
        _state = PublicSet.SafeZoneState.Out;
        _renderer = GetComponent<SpriteRenderer>();
        // Needs an object named "Dogeza" carrying DogezaBehave in the scene. Without it, Find
        // returns null and Awake throws.
        _dogezaCharacter = GameObject.Find("Dogeza").GetComponent<DogezaBehave>();
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(PublicSet.bodyTag))
        {
            _state = PublicSet.SafeZoneState.Out;
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // While control is off, _state is not touched, so the colour stays at its last value.
        if(!GameManager._instance.ControllEnable) // 캐릭터 컨트롤 불가능할 때
        {
            return;
        }

        if (canColor) // 0.1초마다
        {
            // Only the body uses up the slot, so another collider staying in the trigger cannot
            // take the body's judgment.
            if (other.gameObject.CompareTag(PublicSet.bodyTag)) // 들어온 오브젝트 태그가 몸통
            {
                canColor = false;
                PublicSet.Result result = _dogezaCharacter.CalcResult(); // SafeZone 벗어난 여부검사

                if (result == PublicSet.Result.Perfect || result == PublicSet.Result.Half) // 범위 안
                {
                    _state = PublicSet.SafeZoneState.Dogeza; // 도게자
                    // This runs again on every 0.1 s slot while the body stays and the result is
                    // still Perfect or Half.
                    GameManager._instance.CalcLastScore(); // 마지막 점수 계산
                    GameManager._instance.GameOverTime = 0f; // 게임오버 타임을 0초로
                }
                else // 범위 밖 이면 노랑(충돌 아님)
                {
                    _state = PublicSet.SafeZoneState.In;
                }
            }
            else // 범위 밖 이면 빨강(충돌)
            {
                _state = PublicSet.SafeZoneState.Out;
            }

        }
    }

    void LateUpdate()
    {
        frameSkip -= Time.deltaTime;
        if (frameSkip < 0)
        {
            frameSkip = 0.1f;
            canColor = true;
            
        }

        // The colour follows _state every frame, whether or not judging ran this frame.
        switch (_state) // 범위 상태에 따른 색
        {
            case PublicSet.SafeZoneState.Out:
                _renderer.color = PublicSet.ColorSelect.Red;
                break;
            case PublicSet.SafeZoneState.In:
                _renderer.color = PublicSet.ColorSelect.Yellow;
                break;
            case PublicSet.SafeZoneState.Dogeza:
                _renderer.color = PublicSet.ColorSelect.Green;
                break;
            default:
                _renderer.color = PublicSet.ColorSelect.Red;
                break;
        }
    }
}
