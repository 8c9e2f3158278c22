using UnityEngine;

public class CameraPosition : MonoBehaviour {

		/// <summary>
		/// Vector3 that describes the normal chapter camera position.
		/// </summary>
	public Vector3 ch01, 
		ch02, 
		ch03;

		/// <summary>
		/// Vector3 that describes the hard chapter camera position.
		/// </summary>
	public Vector3 ch01d, 
		ch02d, 
		ch03d;

		/// <summary>
		/// The speed at which the camera moves to its position.
		/// </summary>
	public float speed; 
		

	private Vector3 position;
	
	void Awake () {
	
		// A saved chapter overrides any value already set; when none is saved and none is set, it
		// falls back to "ch01".
		if(PlayerPrefs.HasKey ("currentChapter")){
			Level.currentChapter = PlayerPrefs.GetString("currentChapter");
		}
		
		if(Level.currentChapter == null){
			Level.currentChapter = "ch01";
		}	
	
		// A chapter other than the six listed leaves position at zero in Awake.
		switch (Level.currentChapter) {
			//normal position for ch01
			case "ch01":
				position = ch01;		
				break;
			
			//normal position for ch02
			case "ch02":
				position = ch02;		
				break;
			
			//normal position for ch03
			case "ch03":
				position = ch03;		
				break;
			
			//hard position for ch01	
			case "ch-01":
				position = ch01d;		
				break;
			
			//hard position for ch02
			case "ch-02":
				position = ch02d;		
				break;
			
			//hard position for ch03
			case "ch-03":
				position = ch03d;		
				break;
		}	
		
		//Set the camera to its position
		transform.position = position;
	}
	
	void Update () {
		// Recomputed every frame so a chapter change moves the camera; unknown chapters keep the
		// last target.
		switch (Level.currentChapter) {
			//normal position for ch01
			case "ch01":
				position = ch01;		
				break;

			//normal position for ch02
			case "ch02":
				position = ch02;		
				break;
		
			//normal position for ch03
			case "ch03":
				position = ch03;		
				break;
		
			//hard position for ch01	
			case "ch-01":
				position = ch01d;		
				break;
		
			//hard position for ch02
			case "ch-02":
				position = ch02d;		
				break;
		
			//hard position for ch03
			case "ch-03":
				position = ch03d;		
				break;
		}	

		// Eases toward the target each frame rather than snapping.
		transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * speed);
	}
}
