/*
 * Each frame, places this camera at the object named "cam", gives that object the Player-tagged
 * object's local rotation, then aims at "CamTarget".
 */
using UnityEngine;

public class cameranew : MonoBehaviour {
		private GameObject target;
		
		// Use this for initialization
		void Start ()
		{
			
			 target = GameObject.FindWithTag ("Player");
		}
		
		// Update is called once per frame
		void Update ()
		{
		
			transform.position = GameObject.Find ("cam").transform.position;
			GameObject.Find ("cam").transform.localRotation = target.transform.localRotation;
			transform.localRotation = GameObject.Find ("cam").transform.localRotation;
			
				// LookAt replaces the rotation that was copied just before.
				transform.LookAt (GameObject.Find ("CamTarget").transform);
		}
	}	
