/*
 * Drives a menu scene: buttons play a click and load scenes or open store pages, while three lanes
 * of images move across waypoints. Start fills an idle pool and draws one random image per lane.
 * Repeating AnimateImage calls tween each lane's head toward its current waypoint, and each
 * arrival calls ImageN. ImageN advances the waypoint or, after the last one, swaps the image with
 * the pool's head. The pool rotates first in, first out.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class UIManager : MonoBehaviour {

   


    private int nCount = 1;
	private string lName;


	public List<GameObject> Images_activated_holder = new List<GameObject>();
	/// <summary>
	/// Pool of idle images. Swaps take from the front and return to the back, so it must not be
	/// empty when a lane swaps.
	/// </summary>
	public List<GameObject> Images_deactivated_holder = new List<GameObject>();

	public GameObject[] Show_Images;

	public AudioClip buttonSound;

	string music;
    public AudioClip CoinSound;



	string isMusicOn;


    private GameObject new_prefab;

    public GameObject pathWay;


    /// <summary>
    /// Waypoint index per lane into Images_Position. Each lane starts at its own slot 0, 1 or 2,
    /// and the index never exceeds 2.
    /// </summary>
    private int Image_0;
    private int Image_1 = 1;
    private int Image_2 = 2;


	/// <summary>
	/// One list per lane. Index 0 is the image that the lane is moving.
	/// </summary>
	public List<GameObject> Images_activated_holder0 = new List<GameObject> ();
	public List<GameObject> Images_activated_holder1 = new List< GameObject> ();
	public List<GameObject> Images_activated_holder2 = new List< GameObject>();

	public List<GameObject> Images_Position = new List< GameObject>();

    private float zRotate;

    GameObject IMG0;
    private float speed;


    //UNITY EVENT
    void Start () {

       
        

        for (int i = 0; i < Show_Images.Length; i++) {

            // An existing scene object named Platform_i takes the place of prefab i.
            string myObject = "Platform_" + i.ToString();
            GameObject tempObject = GameObject.Find(myObject);



         
            if (tempObject == null)
            {

                // A missing object is spawned from the prefab at the origin, hidden and parented
                // under pathWay.
                new_prefab = Instantiate(Show_Images[i], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                new_prefab.name = "Image" + i.ToString();

                new_prefab.gameObject.SetActive(false);
                Images_deactivated_holder.Add(new_prefab.transform.gameObject);

                new_prefab.transform.parent = pathWay.transform;
            }
            else {
           
                Images_deactivated_holder.Add(tempObject);


            }
        }
          


        // Count shrinks with each removal, so the loop runs only while i is below the remaining
        // count. With six entries it draws four and leaves two in the pool. Only draws 0, 1 and 2
        // join a lane.
        for (int i = 0; i < Images_deactivated_holder.Count; i++)
        {
            int num = Random.Range(0, Images_deactivated_holder.Count);
            GameObject collec = Images_deactivated_holder[num];
            Images_deactivated_holder.RemoveAt(num);

            if (i == 0)
            {
                Images_activated_holder0.Add(collec);
            }

            if (i == 1)
            {
                Images_activated_holder1.Add(collec);
            }

            if (i == 2)
            {
                Images_activated_holder2.Add(collec);
            }
            collec.SetActive(true);
            // Draw i starts at waypoint i, matching each lane's starting index.
            collec.transform.position = Images_Position[i].transform.position;

        }





        zRotate = UnityEngine.Random.Range(25, -25);



        // Each lane re-issues its tween every 0.1 s until its first swap. After that it uses a 1 s
        // interval.
        InvokeRepeating("AnimateImage1", .1f, .1f);
        InvokeRepeating("AnimateImage2", .1f, .1f);
        InvokeRepeating("AnimateImage3", .1f, .1f);
        

       
    }

   

    //SCENE CHANGER

    private void SceneToChange() {
		// Adds a fade overlay and fades from half strength. After a 4 s delay it fades to clear,
		// then calls Reload on this object.
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(iTween.Hash("amount", 0.5));
		//naci call ang reload pagkatapos iexecute after 4secs                         
		iTween.CameraFadeTo(iTween.Hash("amount", 0, "delay", 4, "onComplete", "Reload", "onCompleteTarget", gameObject));    

	}
	
	private void Reload() {

        PlayButtonSound();
        // Loads whatever lName holds. Only PlayGame assigns it.
        Application.LoadLevel(lName);
	}
    

    /// <summary>
    /// Each scene button plays the click first, then loads a scene by name. Each name must be a
    /// scene included in the build.
    /// </summary>
    public void SelectBike()
    {
        PlayButtonSound();
        Application.LoadLevel("BikeSelection");

    }
    

    public void PlayGame() {

        PlayButtonSound();
		lName = "Bike";

        Application.LoadLevel(lName);
    }

    public void MainMenu() {

        PlayButtonSound();
        Application.LoadLevel("MainMenu");
	}

    public void LevelSelection() {

        PlayButtonSound();
        Application.LoadLevel("LevelSelection");
    }

   
    public void Credits() {

        PlayButtonSound();
        Application.LoadLevel("credits");
    }


    public void Helps()
    {

        PlayButtonSound();
        Application.LoadLevel("Help");
    }

    /// <summary>
    /// Opens an external store page in the default browser after the click.
    /// </summary>
    public void MoreGames()
    {
        PlayButtonSound();
		Application.OpenURL("https://play.google.com/store/search?q=AlmeVel&c=apps");
    }

    public void RateIT()
    {
        PlayButtonSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.AlmeVel.Xtreme_Moto&hl=en");
    }



    //ANIMATION IMAGES CODE

    private void AnimateImage1() {

       
      
        zRotate = UnityEngine.Random.Range(25, -25);
        
        // Reads the lane's current head, so after a swap in Image1 the next call moves the new
        // image.
        IMG0 = Images_activated_holder0[0];
        speed = UnityEngine.Random.Range(10,15);

        // Tweens at a fixed speed of 30 toward the lane's current waypoint. On arrival, iTween
        // sends Image1 to this object.
        iTween.MoveTo(IMG0.gameObject, iTween.Hash("position", Images_Position[Image_0].transform.position, "speed", 30.0f, "oncomplete", "Image1", "oncompletetarget", this.gameObject));

    }

    private void AnimateImage2() {

        zRotate = UnityEngine.Random.Range(25, -25);

        speed = UnityEngine.Random.Range(5, 10);
        GameObject moveImage = Images_activated_holder1[0];

        iTween.MoveTo(moveImage.gameObject, iTween.Hash("position", Images_Position[Image_1].transform.position, "speed", 30.0f, "oncomplete", "Image2", "oncompletetarget", this.gameObject));

    }

    private void AnimateImage3() {


        zRotate = UnityEngine.Random.Range(25, -25);

        speed = UnityEngine.Random.Range(20, 25);
        GameObject moveImage = Images_activated_holder2[0];

        // Same as AnimateImage1, but for lane 2 and ending in Image3. This lane starts at waypoint
        // 2, so its first arrival already triggers a swap.
        iTween.MoveTo(moveImage.gameObject, iTween.Hash("position", Images_Position[Image_2].transform.position, "speed", 30.0f, "oncomplete", "Image3", "oncompletetarget", this.gameObject));
        
    }



    
    void Image1() {
    


        // Each arrival advances the target 0 → 1 → 2. An arrival while the target is already 2
        // recycles the lane's image instead.
        if (Image_0 < 2)
        {
            Image_0 = Image_0 + 1;

        }
        else {
            
            CancelInvoke("AnimateImage1");
            // Resetting to 0 sends the new image, which is placed at waypoint 2, back toward
            // waypoint 0 on the next tween.
            Image_0 = 0;

            GameObject moveImage = Images_activated_holder0[0];
            Images_activated_holder0.RemoveAt(0);

            // The pool's oldest idle image becomes this lane's head, tilted by a random whole
            // number of degrees from -15 to 14.
            GameObject collec = Images_deactivated_holder[0];
            Images_activated_holder0.Add(collec);
            Images_deactivated_holder.RemoveAt(0);

            collec.gameObject.SetActive(true);
            collec.transform.Rotate(0, 0, UnityEngine.Random.Range(-15, 15));
            collec.transform.position = Images_Position[2].transform.position;

            // The retired image goes to the back of the pool, hidden.
            Images_deactivated_holder.Add(moveImage);
            moveImage.gameObject.SetActive(false);


            moveImage.gameObject.SetActive(false);

            InvokeRepeating("AnimateImage1", 1f, 1f);
        }


		
    }

    void Image2()
    {


       

        if (Image_1 < 2)
        {
            Image_1 = Image_1 + 1;

        }
        else
        {

            CancelInvoke("AnimateImage2");
            Image_1 = 0;

            GameObject moveImage = Images_activated_holder1[0];
            Images_activated_holder1.RemoveAt(0);

            GameObject collec = Images_deactivated_holder[0];
            Images_activated_holder1.Add(collec);
            Images_deactivated_holder.RemoveAt(0);

            collec.gameObject.SetActive(true);
            collec.transform.Rotate(0, 0, UnityEngine.Random.Range(-15, 15));
            collec.transform.position = Images_Position[2].transform.position;

            Images_deactivated_holder.Add(moveImage);
            moveImage.gameObject.SetActive(false);


            moveImage.gameObject.SetActive(false);

            InvokeRepeating("AnimateImage2", 1f, 1f);
        }



    }

    void Image3()
    {


       



        // Lane 2 version of Image1. As in every lane, the new image enters at waypoint 2.
        if (Image_2 < 2)
        {
            Image_2 = Image_2 + 1;

        }
        else
        {

            CancelInvoke("AnimateImage3");
            Image_2 = 0;

            GameObject moveImage = Images_activated_holder2[0];
            Images_activated_holder2.RemoveAt(0);

            GameObject collec = Images_deactivated_holder[0];
            Images_activated_holder2.Add(collec);
            Images_deactivated_holder.RemoveAt(0);

            collec.gameObject.SetActive(true);
            collec.transform.Rotate(0, 0, UnityEngine.Random.Range(-15, 15));
            collec.transform.position = Images_Position[2].transform.position;

            Images_deactivated_holder.Add(moveImage);
            moveImage.gameObject.SetActive(false);


            moveImage.gameObject.SetActive(false);

            InvokeRepeating("AnimateImage3", 1f, 1f);
        }



    }

    /// <summary>
    /// Recycles the third entry of Images_activated_holder as Image1 does, but without placing the
    /// new image. It then restarts AnimateImage1 after 1 s and every 2 s after that.
    /// </summary>
    void disableCollectableObject()
    {
      

        Debug.Log("I M A G E : " + Image_0);
        if (Image_0 > 2)
        {
            CancelInvoke("AnimateImage1");
            Image_0 = 0;
            Debug.Log("DISABLE");

            Debug.Log("DISABLE");


            InvokeRepeating("AnimateImage1", .01f, .01f);

        }
        else
        {
            CancelInvoke("AnimateImage1");

            GameObject moveImage = Images_activated_holder[2];
            Images_activated_holder.RemoveAt(2);

            GameObject collec = Images_deactivated_holder[0];
            Images_activated_holder.Add(collec);
            Images_deactivated_holder.RemoveAt(0);

            collec.gameObject.SetActive(true);

            Images_deactivated_holder.Add(moveImage);
            moveImage.gameObject.SetActive(false);


            moveImage.gameObject.SetActive(false);

            InvokeRepeating("AnimateImage1", 1f, 2f);
        }



	}

	
	
	public void PlayButtonSound(){
		isMusicOn = PlayerPrefs.GetString ("isMusic");
		// Plays the click once only when the preference is exactly "True". Otherwise the source is
		// paused and no click sounds. Requires an AudioSource on this object.
		if (isMusicOn == "True") {
			GetComponent<AudioSource> ().clip = buttonSound;
			GetComponent<AudioSource> ().loop = false;
			GetComponent<AudioSource> ().volume = 1.0f;
			GetComponent<AudioSource> ().Play ();
		} 	else {
			GetComponent<AudioSource> ().clip = buttonSound;
			GetComponent<AudioSource> ().loop = true;
			GetComponent<AudioSource> ().volume = 1.0f;
			GetComponent<AudioSource> ().Pause ();
		}
	}




}
