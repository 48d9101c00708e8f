/*
 * Fades a GUI texture and text in together, holds them at full opacity, then fades them out and
 * destroys the game object.
 */
using UnityEngine;

public class ChallengeDisplay : MonoBehaviour
{
	public float _fadeInSpeed = 0.5f;
	public float _fadeOutSpeed = 1.0f;
	public float _displayTime = 2.0f;

	public float mfDisplayTime;

	public GUIText _text;
	public GUITexture _guiTexture;

	/// <summary>
	/// Defaults to FADE_IN, the enum's first value, so fading starts on the first Update.
	/// </summary>
	private eState meCurrentState;

	enum eState
	{
		FADE_IN,
		FADE_OUT
	}

	private float mCurrentAlpha;

	private void Start()
	{
		_guiTexture.color = new Color(_guiTexture.color.r, _guiTexture.color.g, _guiTexture.color.b, 0);
		_text.color = new Color(_text.color.r, _text.color.g, _text.color.b, 0);
	}

	private void Update()
	{
		if ( meCurrentState == eState.FADE_IN )
		{
			// MoveTowards stops exactly on 1, so the equality check below fires; at speed 0.5,
			// fading in takes 2 seconds.
			mCurrentAlpha = Mathf.MoveTowards( mCurrentAlpha, 1, _fadeInSpeed * Time.deltaTime );
			_guiTexture.color = new Color(_guiTexture.color.r, _guiTexture.color.g, _guiTexture.color.b, mCurrentAlpha);
			_text.color = new Color(_text.color.r, _text.color.g, _text.color.b, mCurrentAlpha);

			if ( mCurrentAlpha == 1 )
				mfDisplayTime += Time.deltaTime;

			if ( mfDisplayTime > _displayTime )
				meCurrentState = eState.FADE_OUT;
		}

		// A separate if, so fading out begins in the same frame the state switches.
		if ( meCurrentState == eState.FADE_OUT )
		{
			mCurrentAlpha = Mathf.MoveTowards( mCurrentAlpha, 0, _fadeOutSpeed * Time.deltaTime);
			_guiTexture.color = new Color(_guiTexture.color.r, _guiTexture.color.g, _guiTexture.color.b, mCurrentAlpha);
			_text.color = new Color(_text.color.r, _text.color.g, _text.color.b, mCurrentAlpha);

			if ( mCurrentAlpha == 0 )
				Destroy( gameObject );
		}
	}

	public void SetText( string mText )
	{
		_text.text = mText;
	}
}
