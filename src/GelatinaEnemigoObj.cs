/*
 * An enemy that shoots while it is on screen and stops when it leaves. Each Shoot spawns bullets
 * at shootPst, sends them their direction and schedules itself again after shootingInterval.
 * Damage lowers lives and briefly fades the sprite. For a boss, Damage also grows the sprite,
 * shortens the interval and updates a fill bar, and firing stops once lives fall to 15 or fewer.
 * At zero lives the enemy frees and shows its particle, then destroys itself.
 */
using UnityEngine;

public class GelatinaEnemigoObj : MonoBehaviour {

	public GameObject particle;
	public GameObject bulletPrefab;
	public enum ShootingType { left, right, both };
	public ShootingType shootingType;

	SpriteRenderer sprite;

	public float shootingInterval;
	float shootTime;
	public Transform shootPst;
	/// <summary>
	/// Guards OnBecameVisible and OnBecameInvisible so that only one Shoot loop is scheduled at a
	/// time.
	/// </summary>
	private bool nowIsShooting = false;
	public bool isBoss = false;
	public int lives = 3;
	public GameObject deleteAfterDeath;
	public GameObject bossLivesCont;
	public UISprite livesSpr;
	public Color healthbarColor;

	void Start () 
	{
		shootTime -= shootingInterval;
		sprite = GetComponent<SpriteRenderer>();
		if(livesSpr)
		{
			healthbarColor = livesSpr.color;
		}
	}
	
	void Shoot()
	{
		shootTime = Time.time;
		switch(shootingType)
		{
			case ShootingType.both:
				GameObject newBullet = Instantiate(bulletPrefab, shootPst.position, Quaternion.identity) as GameObject;
				newBullet.SendMessage("SetDirection", 1);
				 newBullet = Instantiate(bulletPrefab, shootPst.position, Quaternion.identity) as GameObject;
				newBullet.SendMessage("SetDirection", -1);
				break;
			case ShootingType.left:
				newBullet = Instantiate(bulletPrefab, shootPst.position, Quaternion.identity) as GameObject;
				newBullet.SendMessage("SetDirection", -1);
				break;
			case ShootingType.right:
				newBullet = Instantiate(bulletPrefab, shootPst.position, Quaternion.identity) as GameObject;
				newBullet.SendMessage("SetDirection", 1);
				break;
			default:
				break;
		}
		Invoke("Shoot", shootingInterval);

	}

	void OnBecameVisible()
	{
		if(nowIsShooting)
		{
			return;
		}
		nowIsShooting = true;
		// A boss at 15 lives or fewer does not start firing again when it reappears, matching the
		// cutoff in Damage.
		if(!isBoss || (isBoss && lives > 15))
		{
			Invoke("Shoot", shootingInterval);
		}
		if(bossLivesCont)
		{
			bossLivesCont.SetActive(true);
		}
	}

	void OnBecameInvisible()
	{
		if(!nowIsShooting)
		{
			return;
		}
		nowIsShooting = false;
		CancelInvoke("Shoot");
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player")
		{
			other.SendMessage("ChangeLives", -1);
		}
	}

	void ResetColor()
	{
		sprite.color = Color.white;
	}

	void Damage()
	{
		lives--;
		Color newColor = sprite.color;
		newColor.a = 0.1f;
		sprite.color = newColor;
		// Fades the sprite for about three frames of time; ResetColor then sets plain white rather
		// than the colour read above.
		Invoke("ResetColor", Time.deltaTime*3);

		if(isBoss == true)
		{
			transform.localScale *= 1.05f;

			shootingInterval-= 0.1f;
			// The bar treats 25 lives as full, so 20 lives gives a fill of 0.8.
			livesSpr.fillAmount = lives/25.0f;
			livesSpr.color = new Color(healthbarColor.r+0.05f/2.55f,healthbarColor.g-0.05f/2.55f,healthbarColor.b);
			healthbarColor =  livesSpr.color;
			if(lives <= 15)
			{
				CancelInvoke("Shoot");
			}

		}

		if(lives <= 0)
		{
			if(isBoss == true)
			{
				Destroy(deleteAfterDeath);
				bossLivesCont.SetActive(false);
			}
			GameObject.FindGameObjectWithTag("Player").SendMessage("PlayKillEnemySound");
			// Unparenting keeps the particle alive after Destroy(gameObject) removes this object.
			particle.transform.parent = null;
			particle.SetActive(true);
			Destroy(particle, 0.3f);
			Destroy(gameObject);
		}
	}

}
