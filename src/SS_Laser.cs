using UnityEngine;

/// <summary>
/// On the gun: a shot hits the first collider along its facing.
/// </summary>
public class SS_Laser : MonoBehaviour
{
    SS_GameManager gameManager;

    void Start()
    {
        gameManager = FindObjectOfType<SS_GameManager>();
    }

    void Update()
    {
        if (gameManager.ShootLaser)
        {
            gameManager.ShootLaser = false;
            if (gameManager.currentShot > 0)
            {
                gameManager.currentShot--;
                Shoot();
            }
        }
        // Checked from the frame after a shot, once what it hit is gone, so a last shot that kills
        // the last enemy ends in level complete.
        else if (gameManager.currentShot <= 0 && GameObject.FindGameObjectsWithTag("Enemy").Length > 0)
        {
            SS_GameEvents.OnGameOver(null, null);
        }
    }

    void Shoot()
    {
        Collider2D hit = Physics2D.Raycast(transform.position, transform.right).collider;
        if (hit == null)
        {
            return;
        }
        if (hit.gameObject.tag == "Enemy")
        {
            Destroy(hit.gameObject);
        }
        SS_ParentExplosive explosive = hit.GetComponent<SS_ParentExplosive>();
        if (explosive != null)
        {
            explosive.Explode();
        }
    }
}
