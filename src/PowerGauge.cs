/*
 * Runs the two-tap launch gauge, which does nothing while State is Disable. In AngleCharge, Update
 * sweeps the angle fill back and forth, and a tap fixes a clamped angle and moves to PowerCharge.
 * There the power circle grows and shrinks, and a second tap fixes its scale as the force and
 * hides the gauge. That tap then passes the angle and force to GameManager.SetForce and enables
 * controls. The state returns to Disable, so one cycle launches once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerGauge : MonoBehaviour
{
    [SerializeField]
    Image _circleAngle;
    [SerializeField]
    Image _circlePower;
    [SerializeField]
    Text _powerAndAngle;
    [SerializeField]
    Text _holdAndRelease;

    [SerializeField]
    protected PublicSet.StartPowerState _state;
    bool _isReverseAngle = false;
    bool _isReversePower = false;

    float _fixedAngle;
    float _fixedForce;

    /// <summary>
    /// The angle fill bounces between these limits; the power scale bounces between 0.2 and the
    /// maximum that Start reads.
    /// </summary>
    float _minAngle = 0.01f;
    float _maxAngle = 0.25f;
    float _minPower = 0.2f;
    float _maxPower = 1f;

    //프로퍼티
    public PublicSet.StartPowerState State
    {
        get { return _state; }
        set { _state = value; }
    }

    public float FixedAngle
    {
        get { return _fixedAngle; }
        set { _fixedAngle = value; }
    }

    public float FixedForce
    {
        get { return _fixedForce; }
        set { _fixedForce = value; }
    }



    void Start()
    {
        _state = PublicSet.StartPowerState.AngleCharge;
        // The power maximum is the circle's starting x scale; the state ends as Disable, so
        // nothing sweeps until State is set.
        _maxPower = _circlePower.transform.localScale.x;
        _state = PublicSet.StartPowerState.Disable;
    }

    void Update()
    {
        if (_state != PublicSet.StartPowerState.Disable)
        {
            switch (_state)
            {
                case PublicSet.StartPowerState.AngleCharge:
                    {
                        // The tap is read before this frame's sweep step, so the stored angle is
                        // the fill from the previous frame.
                        if (Input.GetKeyDown(KeyCode.Mouse0))
                        {
                            _fixedAngle = _circleAngle.fillAmount;

                            // Clamped to 0.03–0.2 although the sweep covers 0.01–0.25; for
                            // example, a tap at 0.24 launches at 0.2.
                            if (_fixedAngle < 0.03f)
                            {
                                Debug.Log("각도가 일정 미만이므로 예외처리 " + _fixedAngle);
                                _fixedAngle = 0.03f;
                            }
                            if (_fixedAngle > 0.2f)
                            {
                                Debug.Log("각도가 일정 이상이므로 예외처리 " + _fixedAngle);
                                _fixedAngle = 0.2f;
                            }

                            _state = PublicSet.StartPowerState.PowerCharge;
                        }
                        _powerAndAngle.text = "ANGLE";
                        _holdAndRelease.text = "- Touch Screen -";
                        if (_isReverseAngle)
                        {
                            // At 0.5 fill per second, one pass from 0.01 to 0.25 takes about 0.48
                            // s; a limit can be passed by one frame's step.
                            _circleAngle.fillAmount -= Time.deltaTime * 0.5f;
                            if (_circleAngle.fillAmount <= _minAngle)
                            {
                                _isReverseAngle = false;
                            }
                        }
                        else
                        {
                            _circleAngle.fillAmount += Time.deltaTime * 0.5f;
                            if (_circleAngle.fillAmount >= _maxAngle)
                            {
                                _isReverseAngle = true;
                            }
                        }
                        break;
                    }
                case PublicSet.StartPowerState.PowerCharge:
                    {
                        if (Input.GetKeyDown(KeyCode.Mouse0))
                        {
                            // The force is the circle's x scale at the tap, and GameManager
                            // multiplies it by 1.1.
                            _fixedForce = _circlePower.transform.localScale.x;
                            _powerAndAngle.enabled = false;
                            _holdAndRelease.enabled = false;
                            _state = PublicSet.StartPowerState.Disable;
                            // SetForce launches the character and starts the timer delay;
                            // EnableControll then turns the in-game buttons on.
                            GameManager._instance.SetForce(_fixedAngle, _fixedForce);
                            GameManager._instance.EnableControll();
                            _circleAngle.enabled = false;
                            _circlePower.enabled = false;
                        }
                        _powerAndAngle.text = "POWER";
                        _holdAndRelease.text = "- Touch Screen -";
                        if (_isReversePower)
                        {
                            // Scale changes by 2 per second on x and y, so with a starting scale
                            // of 1, a pass from 0.2 to 1 takes 0.4 s.
                            _circlePower.transform.localScale -= Time.deltaTime * new Vector3(1f, 1f, 0) * 2;
                            if (_circlePower.transform.localScale.x <= _minPower)
                            {
                                _isReversePower = false;
                            }
                        }
                        else
                        {
                            _circlePower.transform.localScale += Time.deltaTime * new Vector3(1f, 1f, 0) * 2;
                            if (_circlePower.transform.localScale.x >= _maxPower)
                            {
                                _isReversePower = true;
                            }
                        }
                        break;
                    }
            }
        }
    }

}
