/*
 * Moves an enemy around a loop of relative offsets, takes damage from DangerousObject and, as a
 * boss, spawns HomeBat children every two seconds. Movement is driven by target, the offset still
 * to travel, which Update shrinks toward zero each frame before loading the next entry of paths.
 * OnEnable calls Reset, so whenever its object is enabled again the bat returns to its start, full
 * HP and first path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DumbBat : MonoBehaviour { 
	SpriteRenderer spriteRenderer;
	CircleCollider2D circleCollider;
	
	public int speed = 1; // 60 == 1 unit
	public int currentPath;
	public Vector3[] paths = new Vector3[2];
	
	public int maxHP = 1; 
	public int HP = 1;
	/// <summary>
	/// Stored in frames here and divided by 60 in Awake, which gives 2 seconds.
	/// </summary>
	private float spawnSpeed = 2.0f * 60f; // seconds
	
	public Vector3 target;
	
	public List<HomeBat> spawnedBats = new List<HomeBat>();
	
	public Vector3 startPosition;
	public Vector3 realStartPosition;
	
	public bool isBoss;
	public HomeBat spawnableBat;
	public SwitchTarget itemToSpawn;
	
	private float spawnCount;
	
	private bool isDead;
	
	void Awake() { 
		tag = "Enemy";
		target = paths[currentPath];
		realStartPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
		
		spawnSpeed = spawnSpeed/60f;
		spriteRenderer = GetComponent<SpriteRenderer>();
		circleCollider = GetComponent<CircleCollider2D>();

	}

	// Use this for initialization
	void Start () { 
		if(isBoss){
			// Starting the count full lets a boss spawn its first child on its first Update.
			spawnCount = spawnSpeed;
		}
	}
	

	void  OnEnable() {
		Reset();
	}


	void Update () {
		
		if(isDead)
		{
			return;
		}
		
		// Killing the bat flips its linked switch target, so the same item can be turned on or
		// off.
		if(HP <= 0) {
			if(itemToSpawn) {
				itemToSpawn.on = !itemToSpawn.on;
			}
			Die();
		}
			
		if(isBoss)
		{
			spawnCount += Time.deltaTime;
			
			if(spawnCount >= spawnSpeed){
				SpawnChild();
				spawnCount = 0;
			}
		}
		
		// Example: speed 1 with a frame of 1/60 second gives finalSpeed 1, so each axis that still
		// has distance moves 1/64 unit.
		float finalSpeed =  speed * 60 * Time.deltaTime;
		Vector3 v = new Vector3();
		
		if(target.x < 0) 
		{
			v.x = -1.0f/64.0f * finalSpeed;
			target.x -= v.x;
			// Overshoot is clamped so each axis lands on exactly zero, which the path switch below
			// depends on.
			if(target.x > 0)
			{
				target.x = 0;
			}
		}
		else if(target.x > 0)
		{
			v.x = 1.0f/64.0f * finalSpeed;
			target.x -= v.x;
			if(target.x < 0)
			{
				target.x = 0;
			}
		}
		
		if(target.y < 0)
		{
			v.y = -1.0f/64.0f * finalSpeed;
			target.y -= v.y;
			if(target.y > 0)
			{
				target.y = 0;
			}
		}
		else if(target.y > 0)
		{
			v.y = 1.0f/64.0f * finalSpeed;
			target.y -= v.y;
			if(target.y < 0)
			{
				target.y = 0;
			}
		}
		
		
		transform.position = new Vector3(transform.position.x + v.x, transform.position.y + v.y, transform.position.z);
		
		// Paths are offsets from where the bat stands, not positions: with paths (2,0,0) and
		// (-2,0,0) it goes right 2 units, back 2, and repeats.
		if(target == new Vector3())
		{
			currentPath++;
			
			if(currentPath >= paths.Length)
			{
				currentPath = 0;
			}
			
			target = paths[currentPath];
		}

	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		if(isDead)
		{
			return;
		}
	}
	
	void SpawnChild()
	{
		HomeBat newBat = Instantiate(spawnableBat, transform.position, Quaternion.identity);
        newBat.gameObject.transform.parent = transform.parent;
		newBat.speed = 2;
		newBat.isSpawn = true;
		spawnedBats.Add(newBat);
	}
	
	public void Die()
	{
		isDead = true;
        spriteRenderer.enabled = false;
        circleCollider.enabled = false;
		transform.localPosition = realStartPosition;
    }
                
	public void Save() {
		
	}
	
	public void Reset() {
		// For a boss this branch destroys any surviving children and empties the list.
		if(!isBoss) {
			isDead = false;
            spriteRenderer.enabled = true;
            circleCollider.enabled = true;
		}
		else {
			foreach(HomeBat hb in spawnedBats) {
				if(hb != null) {
					Destroy(hb.gameObject);
				}
			}	
			spawnedBats = new List<HomeBat>();
		}
		
		HP = maxHP;
		transform.localPosition = realStartPosition;
		currentPath = 0;
		target = paths[currentPath];
		
	}
	
	public void FlashDamage()
	{
		StartCoroutine(FlashAnimation());
	}

	IEnumerator FlashAnimation()
	{
		spriteRenderer.color = new Color(1f, 0f, 0f, 1f);
		yield return new WaitForSeconds(.1f);
		spriteRenderer.color = new Color(1f, 1f, 1f, 1f);
	}	
}
