using UnityEngine;

public class HoriZontalSlider : MonoBehaviour
{
	public GameObject _Filler;//filler object
	public GameObject _Thumb;//Thumb obj
	GameObject mFiller;
	Texture2D mTex;//texutre for the filler cube
	RaycastHit mHit;
	Ray mray;
	Color[] InitialColor;//inital colorsfor the filler
	Color[] colors;//to set all of the filler colors
	bool mThumbisSelected;
	GameObject mThumb;//to get the thumb gameobject
	float mMaxPosOnX;
	float mInitialPosOnX;
	// Use this for initialization
	void Start () 
	{
		// The thumb's starting x is kept as the slider's zero point.
		mInitialPosOnX = this.transform.position.x;//getting the initial position of the parent of the thumb
		mMaxPosOnX = this.transform.position.x + 4f;//getting the max position
		mFiller = Instantiate (_Filler)as GameObject;//Instantiate the Filler 
		// Pixel edits go to this copy, not to the texture the filler prefab refers to.
		mTex = Instantiate (mFiller.renderer.material.mainTexture) as Texture2D;//instantiate and set the texture to the filler
		mFiller.renderer.material.mainTexture = mTex;//setting the texture to the filler
		// Original pixels are kept so they can be painted back as the thumb moves.
		InitialColor = mTex.GetPixels ();//store all of the colors of the filler
		// SetPixels with a full array needs the texture to be exactly 66 by 67 pixels.
		colors = new Color[66 * 67];//set the size of the color array
		for(int i = 0; i < 66*67; i++)//set all of the pixel color value to clear = alpha as 0.
		{
			colors[i] = Color.clear;//setting the color to clear
		}
		mTex.SetPixels (colors);//set pixles to all the pixles to clear
		mTex.Apply ();//apply the texture to the texture object
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButton(0))//getting the mouse button event
		{
			mray = Camera.main.ScreenPointToRay (Input.mousePosition);//casting a ray from the mouse position
			if(Physics.Raycast(mray,out mHit,Mathf.Infinity))//checking if the raycast is hitten something
			{
				if(mHit.collider.gameObject.name == "Thumb")//checking for thumb name
				{
					mThumbisSelected = true;//bool to check if the thumb is selected by player
					mThumb = mHit.collider.gameObject;//storing the thumb object
				}
			}
			// Selection persists, so dragging continues while the button is held even after the
			// ray leaves the thumb.
			if(mThumbisSelected)//checking if which thumb is selected to set its position
			{
				Vector3 mVec = Camera.main.ScreenToWorldPoint (Input.mousePosition);//getting the world position of the mouse
				// Only x follows the mouse, keeping the thumb on its track.
				mThumb.transform.position = new Vector3(Mathf.Clamp(mVec.x, mInitialPosOnX, mMaxPosOnX),mThumb.transform.position.y,mThumb.transform.position.z);//setting x axix of the thumb only, on the track
				float mposPer = (mThumb.transform.position.x - mInitialPosOnX)/(mMaxPosOnX - mInitialPosOnX);//getting the position df the thumb for the change os slider
				Debug.Log(mposPer);
				// Revealed width is 66 times mposPer, truncated; at 0.5 that is 33 columns.
				for(int i = 0; i < 66*67; i++)//the art's own columns left of the thumb, clear right of it
					colors[i] = i % 66 < (int)(66 * mposPer) ? InitialColor[i] : Color.clear;
				mTex.SetPixels(colors);//set filler value according to the percentage
				mTex.Apply();
			}
		}
		else
			mThumbisSelected = false;//a release ends the drag
	}
	/// <summary>
	/// Returns the hit point as a fraction of the collider bounds; bounds min x 2, size 4, hit at 3
	/// gives 0.25.
	/// </summary>
	Vector2 TextureTouchPostion(Vector2 TouchPosition, RaycastHit hit)//getting the cube texture position
	{
		Vector2 mTempTouchPos;
		mTempTouchPos.x = (hit.point.x - hit.collider.bounds.min.x)/hit.collider.bounds.size.x;
		mTempTouchPos.y = (hit.point.y - hit.collider.bounds.min.y)/hit.collider.bounds.size.y;
		return mTempTouchPos;
	}
	/// <summary>
	/// Clears a (2*BrushWidth+1) by (2*BrushHeight+1) block centred on isPos; width 2 clears 5
	/// columns.
	/// </summary>
	void RectangulerBrush(Vector2 isPos, Texture2D Tex, int TextureWidth, int TextureHeight, int BrushWidth, int BrushHeight)
	{
		for(int wx = -BrushWidth; wx <= BrushWidth;wx++)
		{
			for(int wy = -BrushHeight; wy <= BrushHeight; wy++)
			{
				Tex.SetPixel((int)(isPos.x * TextureWidth + wx),(int)(isPos.y * TextureHeight + wy),Color.clear );//set 1 pixel clear
				Tex.Apply();//apply the texture
			}
		}
	}
	void CirCiulerBrush(Vector2 isPos, Texture2D Tex, int TextureWidth, int TextureHeight, int Radius)
	{
		for(int wx = -Radius; wx <= Radius; wx++)
		{
			// Half-height of this circle column; radius 5 at wx 3 gives sqrt(16) = 4, so rows -4
			// to 4.
			int wy = (int)(Mathf.Sqrt(Radius * Radius - wx*wx));//assigning the circuler ray
			for(int sy = -wy; sy <= wy; sy++)
			{
				Tex.SetPixel((int)(isPos.x * TextureWidth + wx),(int)(isPos.y * TextureHeight + sy), Color.clear);//set circle
				Tex.Apply();
			}
		}
	}
}
