/*
 * Aims a launcher at a held touch and fires while the GameController is not frozen. Update refills
 * one round per reloadRate seconds and turns the launcher toward a stationary touch. When fire
 * rate, ammo and touch position allow, it spawns a wave at the touch point and a missile at the
 * launcher, shrinks the ammo bar and increments the controller's firedF count.
 */
using UnityEngine;

public class Louncher: MonoBehaviour {
	
	public GameObject wave;
	public GameObject missile;
	public GameObject amoBar;
	
	private float nextFire;
	private float amoLeft;
	private float nextAmo;
	public float fireRate;
	public float amo;
	public float reloadRate;
	GameController gameController;
	
	float angle;
	
	// Use this for initialization
	void Start () {
		amoLeft = amo;
		
		// The bar's x scale is the remaining fraction, 1 when full and 0 when empty.
		amoBar.transform.localScale = new Vector3(amoLeft/amo,1,1);
		
		//game controller
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null ) {
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null) {
			Debug.Log ("Cannot find 'GameController' script");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!gameController.freez){
			//reloading
			if(Time.time > nextAmo && amoLeft < amo){
				amoLeft = amoLeft + 1;
				nextAmo = Time.time + reloadRate;	
				amoBar.transform.localScale = new Vector3(amoLeft/amo,1,1);
			}
			
			if (Input.touchCount > 0) {
				if(Input.GetTouch(0).phase == TouchPhase.Stationary){
				Vector3 click = new Vector3 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 10);
          		click = Camera.main.ScreenToWorldPoint(click);
									//ANGLE CALC
					float dx = transform.position.x - click.x;
					float dy = transform.position.y - click.y;
					// The vector runs from the touch to the launcher, so a touch straight above
					// gives atan2(negative, 0) = -90 degrees. quatb, 180 degrees off, turns the
					// missile's local right axis toward the touch.
					angle = (float)System.Math.Atan2(dy,dx) * Mathf.Rad2Deg;
	
					
					Quaternion quat = new Quaternion();
					quat.eulerAngles = new Vector3(0, 0, angle);
					
					Quaternion quatb = new Quaternion();
					quatb.eulerAngles = new Vector3(0, 0, angle - 180);
					
					transform.rotation = quat;
				if(Time.time > nextFire && amoLeft >0){
				//prevent shooting near launcher
				if(click.y > gameObject.transform.position.y - 0.1f ){
				//prevent shooting on touch buttons
				if(Input.GetTouch(0).position.y < Screen.height * 0.92f){
					amoLeft = amoLeft - 1;
					amoBar.transform.localScale = new Vector3(amoLeft/amo, 1,1);
					Instantiate(wave, click, Quaternion.identity);
					Instantiate(missile, transform.position, quatb);
					nextFire = Time.time + fireRate;
					gameController.firedF ++;
				}}}}}}}
}
