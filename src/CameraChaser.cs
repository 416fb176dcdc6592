using UnityEngine;
using System.Collections;

/// <summary>
/// Opens the round: shows the boss, comes back to the Dogeza, then switches the power gauge on and
/// starts the help animation. Once the Dogeza is launched, the camera follows its body.
/// </summary>
public class CameraChaser : MonoBehaviour
{
    public static CameraChaser _instance;

    [SerializeField]
    Transform _boss;
    [SerializeField]
    Transform _dogezaBody;
    [SerializeField]
    GameObject _safeMark;
    [SerializeField]
    float _showBossTime = 1.5f;

    void Awake()
    {
        _instance = this;
    }

    public void CallCameraWorking()
    {
        StartCoroutine(CameraWorking());
    }

    IEnumerator CameraWorking()
    {
        LookAt(_boss);
        yield return new WaitForSeconds(_showBossTime);
        LookAt(_dogezaBody);
        yield return new WaitForSeconds(0.5f);
        UIManager._instance.EnableGauge();
        UIManager._instance.SetHelpAnimStart();
    }

    void LateUpdate()
    {
        if (GameManager._instance.IsJumped)
        {
            LookAt(_dogezaBody);
        }
    }

    void LookAt(Transform target)
    {
        transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
    }

    public void SetSafeMark(bool enable)
    {
        _safeMark.SetActive(enable);
    }
}
