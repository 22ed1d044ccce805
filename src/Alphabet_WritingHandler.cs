using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


/// <summary>
/// Traces the letters that are this object's children one at a time; a stroke counts only when the
/// tracing points touched in one drag match a tracing part's order exactly and earlier-priority
/// parts are done.
/// </summary>
public class Alphabet_WritingHandler : MonoBehaviour {

	public GameObject[] letters;
	public Sprite[] General;
	Vector3 currentPosition=Vector3.zero;
	public Transform Hand;
	public Alphabet_GameManager GameManager;
    public int currentLetterIndex;
	public int currentLetterDidex;
	bool clickBeganOrMovedOutOfLetterArea;	//checked true on TouchBegain or if user's finger starts or move finger out of letter area
	int previousTracingPointIndex;	//saves the value of previous tracingPoint Index which is to be added to list
	ArrayList currentTracingPoints;	//this is the array of tracingpoints the user has actually touched in a single drag. This array is checked against users accepted touch pattern in that letter
	Vector3 previousPosition;	//used to limit the number of circlePoints which are added to make line, as this much points are not needed
	public GameObject lineRendererPrefab;	//prefab which has lineRenderer attached to it
	public GameObject circlePointPrefab;	//this is the point which will be instantiated at points where line is drawn
	GameObject currentLineRender;	//currently drawing line, mainly used to load attributes like points, numberofpoints
	bool setRandomColor=true;	//change the color of lines for each letter
	public Material drawingMaterial;

	bool letterDone;
	bool clickStarted;
    public bool showCursor;

	public AudioClip cheeringSound;
	public AudioClip positiveSound;
	public AudioClip wrongSound;

	IEnumerator Start(){
		// Both indices are copied from the game manager before LoadLetter runs, so the starting
		// letter and the sprite set follow it.
		currentLetterIndex = GameManager.currentLetterIndex;
		currentLetterDidex = GameManager.currentLetterDidex;
		Cursor.visible = showCursor;

		currentTracingPoints = new ArrayList();
		Debug.Log ("当前数值：" + this.currentLetterIndex);
		string BGname = "";
		Color color = UnityEngine.Color.white;
		// If the course list lookup fails, BGname stays empty and the letters keep the white tint.
		try
		{
			BGname = SetMealMessageConfig.CurrentCourseList[SetMealMessageConfig.CurrentIndex].bgName;
		}
		catch (System.Exception ex)
		{
		    UnityEngine.Debug.Log("数据出错" + ex);
		}
		if (BGname.Contains("white")) {
			color = UnityEngine.Color.red;
		}
		letters = new GameObject[transform.childCount];
		for (int i = 0; i < transform.childCount; i++){
			letters[i] = transform.GetChild(i).gameObject;
			SpriteRenderer sp = letters [i].GetComponent<SpriteRenderer> ();
			sp.color = color;
			// A currentLetterDidex of 1 swaps in the General sprites, but only for children that
			// have a matching entry in the array.
			if (currentLetterDidex == 1 && General.Length>i) {
				sp.sprite = General [i];
			}
		}
		LoadLetter();
		yield return 0;
	}

	void Update () {
		
		// Input is ignored while the game is paused through timeScale.
		if (Time.timeScale == 0)
			return;
		if (letterDone) //return if the current letter is completed, we don't want to take touch input more.
			return;

		// A z of 10 places the hand sprite 10 units in front of the camera when converted to world
		// space.
		Vector3 newPos = new Vector3( Input.mousePosition.x,  Input.mousePosition.y, 10);
		Hand.position = Camera.main.ScreenToWorldPoint(newPos);
		RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
		if (hit.collider != null) {
			// Only a press that lands on a collider starts a drag; later frames extend it only
			// while clickStarted is set.
			if (Input.GetMouseButtonDown (0)) {
				TouchLetterHandle (hit.collider.gameObject, true, Camera.main.ScreenToWorldPoint (Input.mousePosition));
				clickStarted = true;
			} else if (clickStarted) {
				TouchLetterHandle (hit.collider.gameObject, false, Camera.main.ScreenToWorldPoint (Input.mousePosition));
			}
		}
		// The drag ends only on release after a press that began on a collider, so releases
		// elsewhere leave the drawn lines alone.
		if (Input.GetMouseButtonUp (0) && clickStarted) {//update is set if user have started clicking in the area. It won't make the drawn thing disappear if clicked above or below the alphabet area
			EndTouchLetterHandle ();//call when user have removed his/her finger
			clickStarted = false;
			clickBeganOrMovedOutOfLetterArea = false;
		}
	}

	//handles cases if the user have touched the alphabet area or if he/she is dragging the finger on desired or undesired areas in a single touch
	// isTouchBegain is checked if this is the first touch on the drag or not
	//touch point is simply the touch location where user have touched
	void TouchLetterHandle(GameObject ob, bool isTouchBegain, Vector3 touchPos){
		string objectTag = ob.tag;
		//drag started.
		bool dragging = ((objectTag == "Letter" || objectTag == "TracingPoint" || objectTag == "Background") && currentLineRender != null);
		//drag started over tracing point
		bool dragStartedOverTracingpoint = objectTag == "TracingPoint" ? true : false;

		if (dragging && !isTouchBegain) {
			int index;
			if (objectTag == "TracingPoint") {//save the count of tracingpoints along with tracingpoints; Only save if the tracingpoint is not already added.
				Alphabet_TracingPoint tracingpoint = ob.GetComponent<Alphabet_TracingPoint> ();
				index = tracingpoint.index;
				// Single-touch points are completed by the initial press, so passing over them
				// mid-drag adds nothing.
				if (tracingpoint.single_touch) {
					return;
				}
				// Only a change of tracing point is recorded, so staying on the same point never
				// adds it twice in a row.
				if (index != previousTracingPointIndex) {
					currentTracingPoints.Add (index);
					previousTracingPointIndex = index;
				}
				//object is on background
			} else if (objectTag == "Background") {
				// Leaving the letter for the background ends the drag at once and marks it as
				// failed.
				clickBeganOrMovedOutOfLetterArea = true;
				EndTouchLetterHandle ();
				clickStarted = false;
				clickBeganOrMovedOutOfLetterArea = false;
				return;
			}
			currentPosition = touchPos;
			currentPosition.z = -5f;
			// Points closer than 0.1 units to the last added one are dropped to keep the vertex
			// count down; the comparison ignores z.
			if (Mathf.Abs (Vector3.Distance (currentPosition, new Vector3 (previousPosition.x, previousPosition.y, currentPosition.z))) <= 0.1f) {//points which are to be added in the lineRenderer are necessary. otherwise many points are created simply that are not necessary
				return;
			}
			previousPosition = currentPosition;

			InstaitaeCirclePoint (currentPosition, currentLineRender.transform);//instantiate point where his is draging

			LineRenderer linerenderer = currentLineRender.GetComponent<LineRenderer> ();
			Alphabet_LineRendererAttributes lineAttributes = currentLineRender.GetComponent<Alphabet_LineRendererAttributes> ();
			index = lineAttributes.NumberOfPoints;
			index++;
			lineAttributes.Points.Add (currentPosition);
			lineAttributes.NumberOfPoints = index;
			linerenderer.SetVertexCount (index);
			linerenderer.SetPosition (index - 1, currentPosition);
		} else if (dragStartedOverTracingpoint && isTouchBegain){
			Alphabet_TracingPoint tracing = ob.GetComponent<Alphabet_TracingPoint> ();
			int index = tracing.index;

			// previousTracingPointIndex is reset to 0 after each drag, so a press on a point whose
			// index is 0 adds nothing and starts no line.
			if (index != previousTracingPointIndex) {
				currentTracingPoints.Add (index);
				previousTracingPointIndex = index;

				if (currentLineRender == null) {
                    currentLineRender = Instantiate (lineRendererPrefab);

					// Only the first line of each letter picks a random colour; LoadLetter sets
					// the flag again for the next letter.
					if (setRandomColor) {
                        currentLineRender.GetComponent<Alphabet_LineRendererAttributes> ().SetRandomColor();
						setRandomColor = false;
					}
				}
				Vector3 currentPos = touchPos;
				currentPos.z = -5f;
				previousPosition = currentPos;

				if (tracing.single_touch) {//if the tracingpoint is single touch, only circle points are instantiated
					InstaitaeCirclePoint (currentPos, currentLineRender.transform);
				} else {//this point is also added in the lines points, later when touch ended, all the points are given as input to MakeSmoothCurve() to make line curve and smooth
					
					InstaitaeCirclePoint (currentPos, currentLineRender.transform);

					LineRenderer linerenderer = currentLineRender.GetComponent<LineRenderer> ();
					Alphabet_LineRendererAttributes lineAttributes = currentLineRender.GetComponent<Alphabet_LineRendererAttributes> ();
					index = lineAttributes.NumberOfPoints;
					index++;
					if (lineAttributes.Points == null) {
						lineAttributes.Points = new List<Vector3> ();
					}
					lineAttributes.Points.Add (currentPos);
					lineAttributes.NumberOfPoints = index;
					linerenderer.SetVertexCount (index);
					linerenderer.SetPosition (index - 1, currentPos);
				}
			}
		}
	}

	//called when user completes his/her single drag. It compares the dragged tracing points with the tracing parts to decide which drag is success
	//method then reset all the variables for a fresh drag session
	void EndTouchLetterHandle(){
		if (currentLineRender == null||currentTracingPoints.Count==0)//this get called even where touch is began on background or out of the letter area
			return;

		Alphabet_TracingPart[] tParts = letters [currentLetterIndex].GetComponents<Alphabet_TracingPart>();//we get the componnets of the tracing parts of that letter which the user have most likely have drawn
		bool done=false;

		// A drag that wandered onto the background can never succeed, even if its points happen to
		// match.
		if (!clickBeganOrMovedOutOfLetterArea) {
			foreach (Alphabet_TracingPart part in tParts) {
				if (currentTracingPoints.Count == part.order.Length &&//the dragged point count should equal to the order count which is set to that alphabet part
				    part.succeded == false &&
				   PreviousLettersPartsSucceeded (part, tParts)) {//each tracing part is succeded on its priority. Priority is the sequence number which is to be drawn. tracing part having priority 1 is to be drawn is the first stroke of the alphabet

					// done is set before the order check and cleared on any mismatch, so it stays
					// true only on an exact point-by-point match.
					done = true;
					for (int i = 0; i < currentTracingPoints.Count; i++) {//each point in our currentTracing point is compared to the one to that of tracing parts
						if ((int)currentTracingPoints [i] != part.order [i]) {
							done = false;
							break;
						}
					}
				}
				if (done) {
					part.succeded = true;
					break;//this is to break the loop of tracing parts which is already done as it may be succeded for a single drag
				}
			}
		}//click for a letter end

		if (done) {
			if (currentLineRender != null) {
				// A single-point stroke has no line to smooth, so the line is just released and
				// its circle stays as it is.
				if (currentTracingPoints.Count != 1) {//we have to customly call smooth if it is single tracingpoint, As now we call make smooth after end touch
					StartCoroutine (SmoothCurrentLine ());
				} else {
					currentLineRender = null;
				}
			} 
			PlayPositiveSound ();

		} else {//the drag is not succeded and we clear all made points and the gameobject too
			PlayWrongSound ();
			// A failed drag removes its line object together with the circle points parented under
			// it.
			Destroy (currentLineRender);
			currentLineRender = null;
		}

		// Reset for the next drag; previousTracingPointIndex returns to 0 as well.
		previousPosition = Vector2.zero;
		currentTracingPoints.Clear ();
		previousTracingPointIndex = 0;

		CheckLetterDone ();//check if the letter is completed all strokes successfully or not
	}

	//each tracing part of that letter is iterated to check if all the tracing parts are successfully tracing
	void CheckLetterDone(){
		bool done = true;

		Alphabet_TracingPart[] tParts = letters[currentLetterIndex].GetComponents<Alphabet_TracingPart>();//we get the componnets of the tracing parts of that letter which the user have most likely have drawn, but this time it is to check if the letter drawth is completed or not.
		foreach (Alphabet_TracingPart part in tParts) {
			
			if (!part.succeded) {
				done = false;
				break;
			}
		}
		if (done) {
			letterDone = true;
			// Earlier lines are hidden by tag rather than destroyed.
			GameObject[] lines = GameObject.FindGameObjectsWithTag ("LineRenderer");
			foreach (GameObject ob in lines) {//on letter completion, we clear all the drawn stuffs from the screen
				ob.GetComponent<LineRenderer> ().enabled = false;	
			}
			GameObject[] points = GameObject.FindGameObjectsWithTag ("CirclePoint");
			foreach (GameObject ob in points) {
				ob.GetComponent<MeshRenderer> ().enabled = false;	
			}

			letters [currentLetterIndex].SetActive (false);
			
			Debug.Log ("一个字母书写成功");
			LoadNextLetter();
		}
	}

	/// <summary>
	/// Refreshes the process. We reset the succeeded state of the current letter's tracing parts
	/// </summary>
	public void RefreshProcess(){
		foreach (Alphabet_TracingPart part in letters[currentLetterIndex].GetComponents<Alphabet_TracingPart>()) {
			part.succeded = false;
		}
		letterDone = false;
	}

	//as user drew the line, it is not smooth, it is a raw drag formed by many points and lines, we smooth it using special mathematical algorithms
	IEnumerator SmoothCurrentLine(){
		Alphabet_LineRendererAttributes lineAttributes = currentLineRender.GetComponent<Alphabet_LineRendererAttributes> ();
		LineRenderer linerenderer = currentLineRender.GetComponent<LineRenderer> ();

		Vector3[] points=MakeSmoothCurve(lineAttributes.Points.ToArray (), 10f);//call this function to algo smooth the drawn points and lines

		// childCount is read once into i, so destroying children during the loop does not shift
		// the bound.
		for (int i = currentLineRender.transform.childCount, j = 0; j < i; j++) {//We destroy all the circle points which are instantiate in drag as they are ugly
			Destroy (currentLineRender.transform.GetChild(j).gameObject);
		}

		lineAttributes.Points.Clear ();//set new points again in the Points array, which is used to store the points of each line so we can iterate later to need some modification in the line
		for (int i = 0; i < points.Length; i++) {
			if ((i == 0 || i == points.Length - 1)) {
				// After smoothing, only the two end points get a circle again.
				InstaitaeCirclePoint (points [i], currentLineRender.transform);//we need some circlepoints which we destroyed, as the point list will be emptied, so we instantiate once more the circlepoints
			}
			lineAttributes.NumberOfPoints = i + 1;
			lineAttributes.Points.Add (points [i]);
			linerenderer.SetVertexCount (i + 1);
			linerenderer.SetPosition (i, points [i]);
		}

		currentLineRender = null;
		yield return new WaitForSeconds (0f);
	}
	/// <summary>
	/// Evaluates the Bezier curve whose control points are the drawn points with de Casteljau's
	/// method, sampling pointsLength*round(smoothness) points from t=0 to t=1. Example: 5 points at
	/// smoothness 10 gives curvedLength 49 and returns 50 points. The cost grows with the square of
	/// the input size for every sample.
	/// </summary>
	public Vector3[] MakeSmoothCurve(Vector3[] arrayToCurve, float smoothness){
		List<Vector3> points;
		List<Vector3> curvedPoints;
		int pointsLength = 0;
		int curvedLength = 0;

		// Smoothness below 1 is clamped to 1, so the sample count is never less than the input
		// count.
		if (smoothness < 1.0f)
			smoothness = 1.0f;

		pointsLength = arrayToCurve.Length;

		curvedLength = (pointsLength * Mathf.RoundToInt (smoothness)) - 1;
		curvedPoints = new List<Vector3> (curvedLength);

		float t = 0.0f;
		for (int pointInTimeOnCurve = 0; pointInTimeOnCurve < curvedLength+1; pointInTimeOnCurve++) {
			// InverseLerp maps sample 0 to t=0 and sample curvedLength to t=1, so the first and
			// last drawn points are kept.
			t = Mathf.InverseLerp (0, curvedLength, pointInTimeOnCurve);

			// The control points are copied again for each sample because the inner loops
			// overwrite them in place.
			points = new List<Vector3> (arrayToCurve);

			for (int j = pointsLength - 1; j > 0; j--) {
				for (int i = 0; i < j; i++) {
					points [i] = (1 - t) * points [i] + t * points [i + 1];
				}
			}

			curvedPoints.Add (points [0]);
		}

		return curvedPoints.ToArray ();
	}

	//its use is to check if the last priority tracing part is wrongly drawn, so that we do not draw the part which is not supposed to be drawn in the middle of drawing
	//for example in W there is a middle part which is there to be drawn lastly and in the same drag, while the part before it should be drawn first, the part After it should be by new drags other than that one.
	public static bool PreviousLettersPartsSucceeded (Alphabet_TracingPart currentpart, Alphabet_TracingPart[] lparts)//l parts are the tracing parts of all the alphabet which we check if they are already drawn before this time
	{
		int lowerPriority = currentpart.priority;
		// Priority 1 parts can always be drawn first.
		if (lowerPriority == 1) {
			return true;
		}

		bool good=true;
		foreach (Alphabet_TracingPart part in lparts) {
			// Unfinished single-point parts of lower priority do not block this part.
			if (part.priority < lowerPriority && part.succeded == false && part.order.Length != 1) {
				good = false;
				break;
			}
		}

		return good;
	}

	void PlayPositiveSound(){
		if(positiveSound!=null)
			AudioSource.PlayClipAtPoint (positiveSound, new Vector3 (0, 0, 0), 1f);
	}
	void PlayWrongSound(){
		if (wrongSound != null)
			AudioSource.PlayClipAtPoint (wrongSound, new Vector3 (0, 0, 0), 1f);
	}
	//load the next letter in a sequential way
	public void LoadNextLetter(){
		// After the last letter the game ends instead of advancing.
		if (currentLetterIndex == letters.Length - 1) {
			GameManager.FGUI.GameEnd (2, -1, -1);
		}else if(currentLetterIndex>=0 && currentLetterIndex < letters.Length-1){
			// The finished letter is shown again before moving on to the next one.
			letters [currentLetterIndex].SetActive (true);
			currentLetterIndex++;
			LoadLetter ();
		}
		if (cheeringSound != null)
			AudioSource.PlayClipAtPoint (cheeringSound, new Vector3 (0, 0, 0), 1f);
	}

	/// <summary>
	/// Resets the letter's parts and shows only that letter; an out-of-range index or missing
	/// letter leaves the state unchanged.
	/// </summary>
	void LoadLetter(){//load only that letter or object which is currently to be drawn, we think this one will load in later update and the user can then draw it
		if (letters == null)
			return;
		if (currentLetterIndex < 0 || currentLetterIndex >= letters.Length)
			return;
		if (letters [currentLetterIndex] == null)
			return;
		letterDone = false;
		RefreshProcess();	//as user have just started he can start from current letter only so we need to reset the data also

		HideLetters ();

		letters [currentLetterIndex].SetActive (true);

		setRandomColor = true;	//resetting for new letter, lineRenderers created for next letter will set any random color
	}

	void HideLetters(){//we hide all the childs of the parent container gameobject
		if (letters == null)
			return;
		foreach (GameObject obj in letters) {
			if(obj!=null)
				obj.SetActive (false);
		}
	}

	//as the instantiate method requires a parent too, we set the current lineRenderer created in the drag session, this way they can be destroyed or cleared too.
	void InstaitaeCirclePoint(Vector3 position,Transform parent){
		GameObject circle=Instantiate(circlePointPrefab);
		circle.transform.parent = parent;

		// Needs currentLineRender to be set, since the circle takes its material from the current
		// line.
		circle.GetComponent<Renderer> ().material = currentLineRender.GetComponent<Alphabet_LineRendererAttributes> ().material;
		circle.transform.position = position;
	}
}
