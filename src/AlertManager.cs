/*
 * Shows the wave-clear alert for _showTime seconds: WaveClear stores the end time, and every
 * Update keeps the alert active only while Time.time is before it.
 */
using UnityEngine;

public class AlertManager : MonoBehaviour
{
    [SerializeField] private GameObject _waveClearAlert;
    [SerializeField] private float _showTime = 2;
    private float _hideTime;
    public static AlertManager Instance { get; private set; }

    private void Awake()
    {
        // Keeps the first instance; a later one destroys its object.
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        _waveClearAlert.SetActive(Time.time < _hideTime);
    }

    public void WaveClear()
    {
        _waveClearAlert.SetActive(true);
        _hideTime = Time.time + _showTime;
    }
}
