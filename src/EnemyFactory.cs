/*
 * Sends a level's obstacles from a fixed pool of six enemies, reused in turn, and one role gift,
 * all children of the factory and inactive until sent. SetLevelGrade copies one EnemyManager
 * grade's send interval, score range and gold scores; StartWork and Continue schedule SendEnemy,
 * which reschedules itself, and Pause or StopWork cancel it. InitObjectPool must run before any
 * send or ClearEnemys, and EnemyManager.InitAllEnemys before SetLevelGrade.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyFactory : MonoBehaviour
{
    /// <summary>
    /// Starts at 1 and counts enemy sends; the slot is (levelIndex - 1) mod 6, so the seventh send
    /// reuses enemy1.
    /// </summary>
    public int levelIndex = 1;
    public int mixScore;
    public int maxScore;
    public List<int> goldsIndexList = new List<int>();
    public int roleGiftId;

    private int _levelGrade;
    private float _sendTime;
    private bool _isWorking = false;
    private bool _sendRoleGift = false;
    private List<GameObject> _enemys = new List<GameObject>();
    private GameObject _roleGift;

    public void InitObjectPool()
    {
        for (int index = 1; index <= 6; index++)
            _enemys.Add(CreatePoolObject("enemy" + index, "Enemy"));
        _roleGift = CreatePoolObject("roleGift", "RoleGift");
    }

    private GameObject CreatePoolObject(string name, string tag)
    {
        GameObject poolObject = new GameObject(name);
        poolObject.tag = tag;
        poolObject.AddComponent<Collider>();
        poolObject.transform.parent = transform;
        poolObject.SetActive(false);
        return poolObject;
    }

    public void SetLevelGrade(int grade)
    {
        EnemyManager.LevelGrade levelGrade = EnemyManager.levelGrades[grade];
        _levelGrade = grade;
        _sendTime = levelGrade.sendTime;
        mixScore = levelGrade.mixScore;
        maxScore = levelGrade.maxScore;
        goldsIndexList = levelGrade.goldsIndexList;
        Main.instance.ResetLevelProgress();
    }

    public void StartWork()
    {
        _isWorking = true;
        Continue();
    }

    public void StopWork()
    {
        _isWorking = false;
        Pause();
    }

    public void Pause()
    {
        CancelInvoke("SendEnemy");
    }

    public void Continue()
    {
        if (!_isWorking)
            return;
        // Cancelling first leaves a single pending send even when Continue is called while one is
        // waiting.
        CancelInvoke("SendEnemy");
        Invoke("SendEnemy", _sendTime);
    }

    /// <summary>
    /// Sends the next pool object, the oldest sent coming back first, and schedules the next send
    /// before the guide may pause the level.
    /// </summary>
    private void SendEnemy()
    {
        Invoke("SendEnemy", _sendTime);
        if (_sendRoleGift)
        {
            _sendRoleGift = false;
            // A pending gift replaces one enemy send and leaves levelIndex as it was.
            _roleGift.SetActive(true);
            return;
        }
        _enemys[(levelIndex - 1) % _enemys.Count].SetActive(true);
        levelIndex++;
        if (_levelGrade == 0)
            Main.instance.guideMediator.ShowGuide();
    }

    public void ClearEnemys()
    {
        foreach (GameObject enemy in _enemys)
            enemy.SetActive(false);
        _roleGift.SetActive(false);
    }

    public void AddRoleGiftBy(int roleId)
    {
        roleGiftId = roleId;
        _sendRoleGift = true;
    }
}
