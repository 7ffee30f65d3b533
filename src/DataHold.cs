/// <summary>
/// Plain holder of four values with unchecked get and set properties: a GameObject, a bool, and
/// previous and next screen names that start empty rather than null. Nothing is computed; callers
/// own every value.
/// </summary>
public class DataHold
{
	private UnityEngine.GameObject activeObject;
	private bool textTypePassword;
	private string previousScreen = string.Empty;
	private string nextScreen = string.Empty;
	
	public UnityEngine.GameObject activeObj
	{
		set
		{
			activeObject = value;
		}
		get
		{
			return activeObject;
		}
	}
	
	public bool textPasswordType
	{
		set
		{
			textTypePassword = value;
		}
		get
		{
			return textTypePassword;
		}
	}
	
	public string previousScreenVal
	{
		set
		{
			previousScreen = value;
		}
		get
		{
			return previousScreen;
		}
	}
	
	public string nextScreenVal
	{
		set
		{
			nextScreen = value;
		}
		get
		{
			return nextScreen;
		}
	}
	
	public DataHold()
	{
	}
}
