/*
 * Runs wave-based zombie spawning through one shared instance. Each frame it counts the Zombie
 * objects under it. When none remain and the current wave's quota is spent, it advances the wave.
 * Spawns are spaced by a cooldown, and each zombie is parented here so the count finds it. Start
 * reads PlayerManager.Instance, so that instance must already exist.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ZombieManager : MonoBehaviour
{
    [SerializeField]
    private Transform[] _spawnPositions;
    [SerializeField]
    private GameObject[] _zombiePrefab;
    [SerializeField]
    private float _cooldown;
    [SerializeField]
    private int[] _waves;
    [SerializeField]
    private float _specialZombieSpawnRate = 0.15f;

    private int _killedZombies = 0;
    private Transform _player;
    private float _nextSpawnTime;
    private int _enemiesToSpawn = 0;
    private int _waveIndex = 0;
    public int ZombieCount;
    public static ZombieManager Instance { get; private set; }
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            // A second manager removes itself so Instance keeps pointing at the first.
            Destroy(gameObject);
        }
    }
    private void Start()
    {
        _player = PlayerManager.Instance.PlayerTransform;
        _enemiesToSpawn = _waves[_waveIndex];
    }
    void Update()
    {
        ZombieCount = GetComponentsInChildren<Zombie>().Length;
        if (ZombieCount <= 0 && _enemiesToSpawn <= 0)
        {
            NextWave();
        }
        CreateZombie();
    }
    public void OnWeaponChange(int currentIndex)
    {
        // Weapon changes reach only BaloonController objects under this manager.
        var balloons = GetComponentsInChildren<BaloonController>();
        foreach (var balloon in balloons)
        {
            balloon.OnWeaponChange(currentIndex);
        }
    }
    public void CreateZombie()
    {
        if (_nextSpawnTime > Time.time)
        {
            return;
        }
        if (_enemiesToSpawn <= 0)
        {
            return;
        }
        Vector3 spawnPosition = _spawnPositions[Random.Range(0, _spawnPositions.Length)].position;
        // The special zombie is the last prefab. If Random.value is above the rate, a regular
        // prefab is picked from all but the last one. Otherwise the last prefab is used, so with
        // 0.15 it appears about 15% of the time.
        GameObject zombiePrefab = Random.value > _specialZombieSpawnRate ? _zombiePrefab[Random.Range(0, _zombiePrefab.Length - 1)] : _zombiePrefab[_zombiePrefab.Length - 1]; 
        GameObject zombieGameObject = Instantiate(zombiePrefab, spawnPosition, Quaternion.identity, transform);
        var zombie = zombieGameObject.GetComponent<Zombie>();
        zombie.Target = _player;
        // The integer overload excludes 3, so recipes are 0, 1 or 2.
        zombie.SetRecipe(Random.Range(0, 3));
        _enemiesToSpawn -= 1;
        _nextSpawnTime = _cooldown + Time.time;
    }

    private void NextWave()
    {
        _waveIndex += 1;
        if (_waveIndex >= _waves.Length)
        {
            _waveIndex = 0;
            // After the final wave, the index wraps to zero and the scene with the next build
            // index loads.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        _enemiesToSpawn = _waves[_waveIndex];
        // Holds off the new wave's first spawn for one cooldown.
        _nextSpawnTime = _cooldown + Time.time;
        AlertManager.Instance.WaveClear();
    }
}
