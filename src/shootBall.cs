/*
 * The same drag-and-release slingshot as SlingshotController, except that each throw ends on
 * conditions rather than after a fixed delay. Once timer passes 25 seconds, youCanNowPlay lets
 * Update reset the throw when ball has nearly stopped sideways or dropped below y -150, leaving a
 * copy of the rock and returning this object to ball2's pose. The arrow keys pan the camera by
 * hand and set lockCamera, which holds off the automatic pan back.
 */
using UnityEngine;



[System.Serializable]
public class shootBall : MonoBehaviour {
	public bool lockCamera;
	
	public GameObject ball;
	public GameObject ball2;
	public GameObject dummyRock;
	public bool resetCamera;
	
	public PhysicMaterial myMaterial;
	public AudioClip rubberBandSound;
	public AudioClip launch;
	private GameObject focusObj;
	public GameObject slingtie1;
	public GameObject slingtie2;
	public GameObject slingjoin;
	public GameObject slingjoin2;
	public Texture2D elasticTexture;
	private LineRenderer lineRenderer;


	public void Start () {
		// Points run tie2, join2, join, tie1 at indices 0 to 3, and every redraw keeps this order.
		lineRenderer = (LineRenderer)this.gameObject.AddComponent(typeof(LineRenderer));
		lineRenderer.material = new Material(Shader.Find("Unlit/Texture"));
		lineRenderer.material.mainTexture = elasticTexture;
		lineRenderer.SetWidth(7,9);
		lineRenderer.SetVertexCount(4);
		lineRenderer.SetPosition(3,slingtie1.transform.position);
		lineRenderer.SetPosition(2,slingjoin.transform.position);
		lineRenderer.SetPosition(0,slingtie2.transform.position);
		lineRenderer.SetPosition(1,slingjoin2.transform.position);

	}
	
	bool juicy=true;
	/// <summary>
	/// Seconds since the last launch; it is set to zero only at launch, so it keeps counting after
	/// a throw ends.
	/// </summary>
	public float timer;
	public bool youCanNowPlay;


	public void Update () {

		if(Input.GetMouseButtonDown(0) ||Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began){


			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			// A press that hits nothing returns early, so the camera, clamp, reset and timer steps
			// all skip this frame.
			if(!Physics.Raycast(ray,out hit,10000)) return;

			if(hit.transform.gameObject.tag=="ball") 
			{
				focusObj = hit.transform.gameObject;	
				audio.PlayOneShot(rubberBandSound);	
			}		
			
		}


		
		
		else if(!(Input.GetMouseButtonUp(0) && focusObj!=null ||
		        Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && focusObj!=null)){


			// Only a drag moves anything here, and it moves this object, not focusObj.
			if(focusObj){

			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved ||
			        Input.GetMouseButton(0)) {

					var mouse =Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));
					Vector3 pos = transform.position;
					pos.x=mouse.x;
					pos.y=mouse.y;
					transform.position = pos;
					

					lineRenderer.SetPosition(3,slingtie1.transform.position);
					lineRenderer.SetPosition(2,slingjoin.transform.position);
					lineRenderer.SetPosition(0,slingtie2.transform.position);
					lineRenderer.SetPosition(1,slingjoin2.transform.position);
					
					
						}

				}


		}
		
	       	else
		{

		


		focusObj=null;
		
	
		// A Rigidbody marks a shot in flight, so a release while one exists only clears focusObj.
		if(gameObject.rigidbody==null){
		gameObject.AddComponent(typeof(Rigidbody));
		gameObject.collider.material = myMaterial;
		gameObject.rigidbody.constraints=RigidbodyConstraints.FreezePositionZ;
		gameObject.rigidbody.mass=2; 
		gameObject.rigidbody.angularDrag=0.25f;
		audio.PlayOneShot(launch);
		lockCamera=false;
			
	
		float dist=Vector3.Distance(transform.position,slingtie1.transform.position);
	    Vector3 dir=(slingtie1.transform.position+slingtie2.transform.position)/2-transform.position;
			
		
		// The same force rule as SlingshotController applies: the offset to the ties' midpoint
		// times the pull length times 3.
		rigidbody.AddForce(dir* dist *3);
		
		lineRenderer.SetVertexCount(2);
		lineRenderer.SetPosition(0,slingtie1.transform.position);
		lineRenderer.SetPosition(1,slingtie2.transform.position);
	
		// Restarting the clock blocks the reset check for the next 25 seconds.
		timer=0;
		youCanNowPlay=false;
		}
		


		 }

		//camera shit
		if(Input.GetKey("right") ){
			// Holding an arrow key pans the camera by hand, and lockCamera then keeps the reset
			// pan from fighting it.
			lockCamera=true;
			Vector3 target = new Vector3(-550, 85, 200);
			float trackingSpeed = 0.2f;
			Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position, target, Time.deltaTime * trackingSpeed);
			
		}
		
		if(Input.GetKey("left") ){
			lockCamera=true;
			Vector3 target = new Vector3(-220, 85, 200);
			float trackingSpeed = 0.2f;
			Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position, target, Time.deltaTime * trackingSpeed);
		}
	





			//camera e attento                                         
			if( resetCamera ==juicy && !lockCamera){

				// Skipped while lockCamera holds; resetCamera clears once camera x rises above
				// -245.
				Vector3 target = new Vector3(-220, 85, 200);
				float trackingSpeed = 0.2f;
				Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position, target, Time.deltaTime * trackingSpeed);

				if(!(Camera.main.transform.position.x<=-245))
				resetCamera=false;

				}

		
		
			if(!(ball.transform.position.x>=-180) && focusObj==null && !resetCamera) {
				Vector3 target = new Vector3(-550, 85, 200);
				float trackingSpeed = 0.2f;
				Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position, target, Time.deltaTime * trackingSpeed);

			}




		//sling shot last update

		if(!(transform.position.x<=45) && focusObj)transform.position=new Vector3(45,transform.position.y,transform.position.z);
		// Together with the line above, this keeps the dragged object inside x -25..45 and y
		// -60..10.
		if(!(transform.position.x>=-25) && focusObj)transform.position=new Vector3(-25,transform.position.y,transform.position.z);
		if(!(transform.position.y<=10) && focusObj)transform.position=new Vector3(transform.position.x,10,transform.position.z);
		if(!(transform.position.y>=-60) && focusObj)transform.position=new Vector3(transform.position.x,-60,transform.position.z);
		if(focusObj ){

			lineRenderer.SetPosition(3,slingtie1.transform.position);
			lineRenderer.SetPosition(2,slingjoin.transform.position);
			lineRenderer.SetPosition(0,slingtie2.transform.position);
			lineRenderer.SetPosition(1,slingjoin2.transform.position);
		}

// The Rigidbody check keeps this block off between a reset and the next launch, even while
// youCanNowPlay stays true.
if( youCanNowPlay==juicy && gameObject.rigidbody){

		// Example: ball at x -200 drifting at 0.5 on x ends the throw, and so does ball at y -160
		// while this object is left of x 50.
		if((ball.rigidbody.velocity.x < 0.8 && ball.rigidbody.velocity.x > -0.8 && !resetCamera  && ball.transform.position.x<-35 ) || (ball.transform.position.y< -150 && transform.position.x<50) ) {

		youCanNowPlay=false;

		GameObject cloneRock = (GameObject)Instantiate(dummyRock,transform.position,transform.rotation);
		cloneRock.rigidbody.velocity=ball.rigidbody.velocity;

		
		resetCamera = true;
		
		Destroy(this.rigidbody);
		transform.position=ball2.transform.position;
		transform.rotation=ball2.transform.rotation;
		lineRenderer.SetVertexCount(4);
		lineRenderer.SetPosition(3,slingtie1.transform.position);
		lineRenderer.SetPosition(2,slingjoin.transform.position);
		lineRenderer.SetPosition(0,slingtie2.transform.position);
		lineRenderer.SetPosition(1,slingjoin2.transform.position);
				}
		}

		timer+=Time.deltaTime;
		
		if(timer>25) {
			youCanNowPlay=true;
		}
		
		
		// If the camera is still locked by hand more than 100 seconds after launch, the reset pan
		// takes over.
		if(timer>100 && lockCamera==juicy){
			youCanNowPlay=true;
			resetCamera=true;
			lockCamera=false;
		}


		}
}
