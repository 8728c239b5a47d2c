using UnityEngine;



[System.Serializable]
public class Eyes
{
	/// <summary>
	/// Index into HeadModel.materials; must be below the material count or the offset call throws
	/// each frame.
	/// </summary>
	public int IrisLeftIndex;			
	public int IrisRightIndex;			
	
	/// <summary>
	/// Right eye bounds in UV units; the left eye uses these negated, so Outward must stay positive
	/// and Inward negative.
	/// </summary>
	public float MaxIrisPanHoriOutward = 0.1f;	
	public float MaxIrisPanHoriInward = -0.07f;	
	public float MaxIrisPanVertUp = 0.15f;		
	public float MaxIrisPanVertDown = -0.15f;	
	
}

[System.Serializable]
public class XenoEyeIrisFocus : MonoBehaviour
{
	public bool InvertHorizontal;			//invert left and right looking
	public bool InvertVertical;				//invert up and down looking
	
	public Renderer HeadModel;				//head model for texture offset shifting
	public Transform EyeLevel;				//eye level of head (to make it looks natural)
	public Transform Target;				//target to look at
	public Eyes EyeSetting;					//eyes uv settings
	
	public float SpeedOfLooking = 1f;		//speed of moving of uvOffset eye
	
	
	private Vector2 uvAnimationRateR = Vector2.zero;	//right eye offest
	private Vector2 uvAnimationRateL = Vector2.zero;	//left eye offest
	private string textureName = "_MainTex";				//texture name
	
	
	
	/// <summary>
	/// Child of EyeLevel, so its localPosition gives the target in eye-level space.
	/// </summary>
	private GameObject	dummyTarget;								//Dummy Target
	
	/// <summary>
	/// EyeLevel must be assigned before Start, or setting the parent and rotation throws.
	/// </summary>
	void Start () 
	{
		//To make it looks more natural, create a duplicate of target that sit on top of eye level
		dummyTarget = new GameObject("DummyTarget");
		dummyTarget.transform.parent = EyeLevel;
		// Copies EyeLevel's own local rotation onto a child, so the dummy ends up with that
		// rotation applied twice relative to EyeLevel's parent.
		dummyTarget.transform.localRotation = EyeLevel.localRotation; 
	}
	

	/// <summary>
	/// Lerp by deltaTime * SpeedOfLooking; at 60 fps and speed 1 each frame closes about 1/60 of
	/// the gap, and a factor of 1 or more jumps straight to the goal.
	/// </summary>
	void Update () 
	{
			
		if(Target != null)
		{ 
			
			
			//if there is target ... move the dummy target to the target position
			dummyTarget.transform.position = Target.position;
			
			
			
			
			
			
		///////////////////// RIGHT EYE/////////////////////////////////////////////////////
			
			//offset Right Eye X based on target position
			if(!InvertHorizontal)
			uvAnimationRateR.x = Mathf.Lerp (uvAnimationRateR.x, dummyTarget.transform.localPosition.x, Time.deltaTime * SpeedOfLooking);
			
			else
			uvAnimationRateR.x = Mathf.Lerp (uvAnimationRateR.x, -dummyTarget.transform.localPosition.x, Time.deltaTime * SpeedOfLooking);
			
			
			
			//offset Right Eye Y based on target position
			if(!InvertVertical)
			uvAnimationRateR.y = Mathf.Lerp (uvAnimationRateR.y, -dummyTarget.transform.localPosition.y, Time.deltaTime * SpeedOfLooking);
			else
			uvAnimationRateR.y = Mathf.Lerp (uvAnimationRateR.y, dummyTarget.transform.localPosition.y, Time.deltaTime * SpeedOfLooking);
			
			
			
			//clamp the offset so that the iris wouldn't go outside the white of the eye.
			uvAnimationRateR = new Vector2 (Mathf.Clamp(uvAnimationRateR.x, EyeSetting.MaxIrisPanHoriInward, EyeSetting.MaxIrisPanHoriOutward), 
			                                Mathf.Clamp(uvAnimationRateR.y, EyeSetting.MaxIrisPanVertDown, EyeSetting.MaxIrisPanVertUp));
			
			
			
			
			/////////////////////////////////Left Eye/////////////////////////////////////////
			
			float tmpLeftOut=0;
			// Mirrors the right eye range: with defaults, the left clamp is -0.1 to 0.07.
			float tmpLeftIn=0;
			
			// Clamp needs min below max; this holds only while Outward is above Inward.
			tmpLeftOut = EyeSetting.MaxIrisPanHoriOutward  * -1;	//Left Iris PanHoriOutward is reckon on Negative value, therefore * -1
			tmpLeftIn = EyeSetting.MaxIrisPanHoriInward  * -1;	//Left Iris PanHoriInward is reckon on Positive value, therefore * -1
		
			
			
			//offset Left Eye X based on target position
			if(!InvertHorizontal)
			uvAnimationRateL.x = Mathf.Lerp (uvAnimationRateL.x,  dummyTarget.transform.localPosition.x, Time.deltaTime * SpeedOfLooking);
			
			else
			uvAnimationRateL.x = Mathf.Lerp (uvAnimationRateL.x, -dummyTarget.transform.localPosition.x, Time.deltaTime * SpeedOfLooking);
			

		
			//offset Left Eye Y based on target position
			if(!InvertVertical)
			uvAnimationRateL.y = Mathf.Lerp (uvAnimationRateL.y, -dummyTarget.transform.localPosition.y, Time.deltaTime * SpeedOfLooking);
			
			else
			uvAnimationRateL.y = Mathf.Lerp (uvAnimationRateL.y, dummyTarget.transform.localPosition.y, Time.deltaTime * SpeedOfLooking);
		
			

			//clamp the offset so that the iris wouldn't go outside the white of the eye.
			uvAnimationRateL = new Vector2 (Mathf.Clamp(uvAnimationRateL.x, tmpLeftOut , tmpLeftIn),
			                                Mathf.Clamp(uvAnimationRateL.y, EyeSetting.MaxIrisPanVertDown, EyeSetting.MaxIrisPanVertUp));
			
			
			
				
			
			//apply offset
			HeadModel.materials[EyeSetting.IrisLeftIndex].SetTextureOffset(textureName,uvAnimationRateL);
			// Reading Renderer.materials creates per-renderer material instances, so other
			// renderers sharing the material are unaffected.
			HeadModel.materials[EyeSetting.IrisRightIndex].SetTextureOffset(textureName,uvAnimationRateR);
				
			
		}
		else
		{
			//if there is no target lost it.. Iris will revert to default pos
			uvAnimationRateR = Vector2.Lerp (uvAnimationRateR, Vector2.zero, Time.deltaTime);
			// Recentres at a fixed rate that ignores SpeedOfLooking.
			uvAnimationRateL = Vector2.Lerp (uvAnimationRateL, Vector2.zero, Time.deltaTime);
			
			
			//apply offset
			HeadModel.materials[EyeSetting.IrisLeftIndex].SetTextureOffset(textureName,uvAnimationRateL);
			// HeadModel and EyeSetting must be assigned even with no target, since offsets are
			// still applied here.
			HeadModel.materials[EyeSetting.IrisRightIndex].SetTextureOffset(textureName,uvAnimationRateR);
				
			
		}
		
		
		
	}
    
}
