/*
 * Lets the player drag this object back with mouse or touch and release it to fire. Each frame
 * Update takes one of three paths: a press raycasts for a "ball"-tagged object and keeps it in
 * focusObj, a held drag moves this object, and a release adds a Rigidbody and pushes it toward the
 * middle of the ties. createNewBall then waits, leaves a copy behind, puts this object back at
 * ball2's pose and sets resetCamera so the camera pans back.
 */
using UnityEngine;
using System.Collections;

	

[System.Serializable]
public class SlingshotController : MonoBehaviour {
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
		// The band's points run tie2, join2, join, tie1 at indices 0 to 3, and every redraw below
		// repeats this order.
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
	
	/// <summary>
	/// Never changed, so resetCamera == juicy just tests resetCamera.
	/// </summary>
	bool juicy=true;
	public void Update () {

		if(Input.GetMouseButtonDown(0) ||Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began){


			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			// A press that hits nothing returns from Update, which skips the camera and clamp
			// steps for this frame.
			if(!Physics.Raycast(ray,out hit,10000)) return;
			 
			if(hit.transform.gameObject.tag=="ball") 
			{
				focusObj = hit.transform.gameObject;	
				audio.PlayOneShot(rubberBandSound);	
			}		
			
		}


		
		
		else if(!(Input.GetMouseButtonUp(0) && focusObj!=null ||
		        Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && focusObj!=null)){


			// The drag moves this object, not focusObj, and keeps its z.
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
		
	
		// The Rigidbody also marks a shot in flight, so another release changes nothing until
		// createNewBall destroys it.
		if(gameObject.rigidbody==null){
		gameObject.AddComponent(typeof(Rigidbody));
		
		gameObject.collider.material = myMaterial;
		gameObject.rigidbody.constraints=RigidbodyConstraints.FreezePositionZ;
		gameObject.rigidbody.mass=2; 
		audio.PlayOneShot(launch);
		
		
			
	
		float dist=Vector3.Distance(transform.position,slingtie1.transform.position);
	    // Force scales with pull length times the offset from the middle of the ties, so a longer
	    // pull gives a much stronger shot.
	    Vector3 dir=(slingtie1.transform.position+slingtie2.transform.position)/2-transform.position;
			
		
		// Example: with ties at (10,0) and (-10,0) and a pull to (0,-30), dir is (0,30) and dist
		// is about 31.6, so the force is about (0,2846).
		rigidbody.AddForce(dir* dist *3);
		
		lineRenderer.SetVertexCount(2);
		lineRenderer.SetPosition(0,slingtie1.transform.position);
		lineRenderer.SetPosition(1,slingtie2.transform.position);
		StartCoroutine(createNewBall());
		}
		

	
		 }


			//camera e attento                                         
			if( resetCamera ==juicy){

				Vector3 target = new Vector3(-220, 85, 10);
				float trackingSpeed = 0.2f;
				// Each frame covers Time.deltaTime * 0.2 of the remaining gap, about 0.3% at 60
				// fps, and resetCamera clears once camera x rises above -245.
				Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position, target, Time.deltaTime * trackingSpeed);

				if(!(Camera.main.transform.position.x<=-245))
				resetCamera=false;

				}

		
		
			// Follows the shot toward x -550 once ball passes x -180, as long as nothing is held
			// and no reset pan is running.
			if(!(ball.transform.position.x>=-180) && focusObj==null && !resetCamera) {
				Vector3 target = new Vector3(-550, 85, 10);
				float trackingSpeed = 0.2f;
				Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position, target, Time.deltaTime * trackingSpeed);

			}




		//sling shot last update
		
		if(!(transform.position.x<=45) && focusObj)transform.position=new Vector3(45,transform.position.y,transform.position.z);
		// Together with the line above, this holds the dragged object inside x -25..45 and y
		// -100..10, which bounds the pull and so the launch force.
		if(!(transform.position.x>=-25) && focusObj)transform.position=new Vector3(-25,transform.position.y,transform.position.z);
		if(!(transform.position.y<=10) && focusObj)transform.position=new Vector3(transform.position.x,10,transform.position.z);
		if(!(transform.position.y>=-100) && focusObj)transform.position=new Vector3(transform.position.x,-100,transform.position.z);

		// Redrawn after clamping so the band uses this frame's final positions.
		if(focusObj ){

			lineRenderer.SetPosition(3,slingtie1.transform.position);
			lineRenderer.SetPosition(2,slingjoin.transform.position);
			lineRenderer.SetPosition(0,slingtie2.transform.position);
			lineRenderer.SetPosition(1,slingjoin2.transform.position);
		}
		}
		
	
	public IEnumerator createNewBall(){
		// Runs 40 seconds after every launch, wherever the shot is.
		yield return  new WaitForSeconds(40);
		
		GameObject cloneRock = (GameObject)Instantiate(dummyRock,transform.position,transform.rotation);
		// The clone takes ball's velocity, not this object's.
		cloneRock.rigidbody.velocity=ball.rigidbody.velocity;

		
		resetCamera = true;
		
		// Dropping the Rigidbody re-arms the launch branch in Update.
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
