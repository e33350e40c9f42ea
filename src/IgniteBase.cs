using UnityEngine;

// Base class for Ignition explosion - has 2 methods for explosion Delay, and info set
public abstract class IgniteBase<T> : MonoBehaviour {

	[SerializeField]
	private float _delay = 1f;
	
	protected T _info;
	
	public virtual void SetInfo( T info )	{
		this._info = info;
	}

	// Ignite with set delay
	public virtual void Ignite()	{
		Ignite( this._delay );
	}

	/// <summary>
	/// Passes zero delay to Ignite.
	/// </summary>
	public virtual void IgniteWithDelay()	{
		Ignite( 0f );
	}
	
	public abstract void Ignite(float delay);
	
}
