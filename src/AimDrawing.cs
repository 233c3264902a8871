/*
 * Draws a GUITexture crosshair in the middle of the screen and changes its size and colour each
 * frame from a raycast along the main camera's forward direction. Awake sizes and centres the
 * inset once. Update sizes it by hit distance and colours it by the hit object's tag. SituarMira
 * is called after each size change so the inset is recentred around its current width.
 */
using System;
using System.Linq;
using UnityEngine;
[Serializable]
public class AimDrawing : MonoBehaviour {
	public Color ColorInactive;
    	public Color ColorActive;
    	public float VisibilityDist;
    	public int MaxTextureSize;
    	public int MinTextureSize;
    	// Set layers here to detect rigidbodies from 
    	public string[] DetectLayers;
    	// Set layers which can't be detected
    	public string[] IgnoreLayers;
    	
    	private float PixelInsetX;
    	private float PixelInsetY;
    	
    	public AimDrawing () {
    		ColorInactive = Color.green;
    		ColorActive = Color.red;
    		VisibilityDist = 100;
    		MaxTextureSize = 32;
    		MinTextureSize = 16;
    	}
    	
    	public virtual void Awake () 
    	{
    		// Set crosshair to position to player view
    		transform.position = Vector3.zero;
    		Vector3 position = transform.position;
    		position.z = 1;
    		transform.position = position;
    		transform.localScale = Vector3.zero;
    		
    		//Start crosshair pixel inset to center of screen. Will always stay there, until another object is detected.
    		Rect inset = guiTexture.pixelInset;
    		inset.width = Screen.width / 20;
    		guiTexture.pixelInset = inset;
    		
    		inset = guiTexture.pixelInset;
    		inset.height = Screen.width / 20;
    		guiTexture.pixelInset = inset;
    		
    		inset = guiTexture.pixelInset;
    		inset.x = Screen.width / 2 - guiTexture.pixelInset.width / 2;
    		guiTexture.pixelInset = inset;
    		
    		inset = guiTexture.pixelInset;
    		inset.y = Screen.height / 2 - guiTexture.pixelInset.width / 2;
    		guiTexture.pixelInset = inset;
    		
    		SituarMira();
    	}
    
    	/// <summary>
    	/// Recentres the crosshair without changing its size, so each size change in Update is
    	/// followed by a call here.
    	/// </summary>
    	public virtual void SituarMira() // Set location in front of player
    	{
    		transform.position = Vector3.zero;
    		Vector3 position = transform.position;
    		position.z = 1;
    		transform.position = position;
    		// A zero scale on a GUITexture lets pixelInset alone set its on-screen size in pixels.
    		transform.localScale = Vector3.zero;
    		
    		Rect inset = guiTexture.pixelInset;
    		inset.x = Screen.width / 2 - guiTexture.pixelInset.width / 2;
    		guiTexture.pixelInset = inset;
    		
    		inset = guiTexture.pixelInset;
    		inset.y = Screen.height / 2 - guiTexture.pixelInset.width / 2;
    		guiTexture.pixelInset = inset;
    	}
    	
    	public virtual void Update () {
    		RaycastHit rayhit = new RaycastHit();
    		Vector3 fwd = Camera.main.transform.TransformDirection(Vector3.forward);
    		
    		// After the inversion every bit is set except bit 9, so the ray hits all layers but
    		// layer 9.
    		int mask = 1 << 9;
    		// Ignore the layer only
    		mask = ~mask;
    		
    		// The colour is reset every frame and only becomes ColorActive below when the hit tag
    		// is listed in DetectLayers.
    		guiTexture.color = ColorInactive;
    		
    		if (Physics.Raycast (Camera.main.transform.position, fwd, out rayhit, VisibilityDist, mask)) 
    		{
    			for (int i = 0; i < IgnoreLayers.Length; i++) 
    			{  
    				// IgnoreLayers and DetectLayers are matched against the hit object's tag.
    				if (rayhit.transform.tag==IgnoreLayers[i]) 
    				{
    					// An ignored tag is drawn like a miss: minimum size and recentred. The
    					// early return skips the detect-colour check.
    					Rect minInset = guiTexture.pixelInset;
    					minInset.width = MinTextureSize;
    					minInset.height = MinTextureSize;
    					guiTexture.pixelInset = minInset;
    					SituarMira();
    					return;
    				}} 
    			float dist = Vector3.Distance(Camera.main.transform.position, rayhit.point); // get Distance to the rayhit
    			// Size shrinks linearly with distance: with MaxTextureSize 32 and VisibilityDist
    			// 100, a hit at 25 gives 32 - 25*32/100 = 24 pixels, and a hit at 60 gives 12.8,
    			// which is raised to MinTextureSize 16.
    			float newTextureSize = MaxTextureSize-dist*MaxTextureSize/VisibilityDist;
    			if (newTextureSize < MinTextureSize) newTextureSize = MinTextureSize;
    			
    			Rect inset = guiTexture.pixelInset;
    			inset.width = newTextureSize;
    			guiTexture.pixelInset = inset;
    			
    			inset = guiTexture.pixelInset;
    			inset.height = newTextureSize;
    			guiTexture.pixelInset = inset;
    			
    			for (int i = 0; i < DetectLayers.Length; i++) 
    	      {
    				if (rayhit.transform.tag==DetectLayers[i]) guiTexture.color = ColorActive;
    			} 
    		
    		} 
    		else 
    		{
    			// With no hit within VisibilityDist the crosshair drops to minimum size and stays
    			// ColorInactive.
    			Rect minInset = guiTexture.pixelInset;
    			minInset.width = MinTextureSize;
    			minInset.height = MinTextureSize;
    			guiTexture.pixelInset = minInset;
    		}
    		SituarMira();
    	}
}
