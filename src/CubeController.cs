/*
 * Moves the player's cube: a tap sets an upward velocity, an enemy collision ends the round once
 * through RoleOverCallback, an enemy trigger scores a point, and a role-gift trigger unlocks that
 * role and hides the gift. ResetInit restores the Awake position and stops the cube.
 */
using UnityEngine;
using System;

public class CubeController : MonoBehaviour
{
    public Rigidbody playerRigidbody;
    public bool isPaush = false;
    public bool isRoleOver = false;
    public Action RoleOverCallback;
    public Action<int> GainScoreCallback;

    private Vector3 _startPosition;

    private void Awake()
    {
        _startPosition = transform.position;
    }

    public void ResetInit()
    {
        transform.position = _startPosition;
        playerRigidbody.velocity = Vector3.zero;
        gameObject.SetActive(true);
    }

    public void Jump()
    {
        if (isPaush || isRoleOver)
            return;
        playerRigidbody.velocity = new Vector3(0, 10, 0);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (isRoleOver || collision.gameObject.tag != "Enemy")
            return;
        // ResetInit does not clear this flag, so the caller must clear it before the next round,
        // or jumps stay ignored.
        isRoleOver = true;
        RoleOverCallback();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            GainScoreCallback(1);
        }
        else if (other.gameObject.tag == "RoleGift")
        {
            Main.instance.UnlockRoleById(Main.instance.enemyFactory.roleGiftId);
            other.gameObject.SetActive(false);
        }
    }
}
