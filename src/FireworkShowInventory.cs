using System.Collections.Generic;
using Fireworks.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Screen list of the player's flares, built from Inventory at start. It exposes static access to
/// its transforms.
/// </summary>
public class FireworkShowInventory : MonoBehaviour {

	private static FireworkShowInventory _instance;
	
	[SerializeField]
	private Canvas _canvas;
	
	// The prefab for Consumable Prefab - ( Flare )
	[SerializeField]
	private Consumable _prefab;
	
	[SerializeField]
	protected Transform _parent;
	
	[SerializeField]
	protected ContentSizeFitter _contentSizeFitter;
	
	[Space]
	public UnityEvent OnInstantiated;
	
	// The main list of Flares
	private List<Consumable> _consumables = new List<Consumable>();
	
	private void Awake()	{
		
		// Always instantiate Inventory to create the necessary data
		Inventory.Instantiation();
		_instance = this;
	}

	/// <summary>
	/// One consumable per saved flare. None are created when the inventory is empty.
	/// </summary>
	private void Start()	{
		
		// When this class start, get all the Flare data from Inventory 
		FlareInfo[] infos = Inventory.Flares;
		if( infos != null && infos.Length > 0 )	{
			
			// Then initialize each one of the Flare
			for( int i = 0 ; i < infos.Length ; i++ )	{
				Consumable consumable = Instantiate( _prefab, _parent, false );
				consumable.Init( this, infos[i] );
				consumable.Resize();
				_consumables.Add( consumable );
			}
		}
		
		// Enabled only after all entries are added, so the layout is sized once with full content.
		if( _contentSizeFitter != null ) 	{	_contentSizeFitter.enabled = true;		}
		
		if( OnInstantiated != null )	{	OnInstantiated.Invoke();	}
	}
	
	/// <summary>
	/// In-memory add only. No entry is created on screen and nothing is saved.
	/// </summary>
	public void Add( FlareInfo flareInfo )		{	
		Inventory.Add( flareInfo );
	}

	/// <summary>
	/// In-memory removal only. Nothing is saved here.
	/// </summary>
	public void ConsumeFlare( FlareInfo flareInfo )	{
		Inventory.Remove(flareInfo);
	}
	
	/// <summary>
	/// Static access. It throws if no instance has run Awake.
	/// </summary>
	public static Transform GetThisTransform()	{
		return _instance._parent != null ? _instance._parent : _instance.transform;
	}
	
	public static Transform GetCanvasTransform()	{
		return _instance._canvas != null ? _instance._canvas.transform : _instance.transform;
	}
	
}
